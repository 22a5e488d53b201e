/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the Engine object.
 * Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    [Guid("839267A9-694B-466D-AF5A-AD0053F6EA4E")]
    internal class Engine : ConnectionPointContainer, IEngine
    {
        readonly Documents documents;
        Scanners scanners;
        SettingManager settings;
        ImageFiles imageFiles;
        UDManager userDictionary;
        RecognitionLanguages languages;
        readonly Converters converters;
        MemoryBitmaps memoryBitmaps;
        string productName = "";
        int timeOut;

        public Engine()
        {
            documents = new Documents(this);
            converters = new Converters(this);
        }

        internal void Closed(Document document)
        {
            documents.Closed(document);
        }

        internal IConverter DefaultConverter
        {
            get { return ((IConverters)converters)[0]; }
        }

        int IEngine.Version { get { Version version = GetType().Assembly.GetName().Version; return version.Major * 100 + version.Minor; } }
        string IEngine.SerialNumber { get { throw Com.NotImplemented(); } }
        IntPtr IEngine.WindowHandle { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        string IEngine.ProductName { get { return productName; } set { productName = value ?? ""; } }
        int IEngine.TimeOut { get { return timeOut; } set { timeOut = value; } }
        IDocuments IEngine.Documents { get { return documents; } }
        IModuleInfos IEngine.ModuleInfos { get { return new ModuleInfos(this); } }
        IUILanguages IEngine.UILanguages { get { return new UILanguages(this); } }
        IScanners IEngine.Scanners { get { return scanners ?? (scanners = new Scanners(this)); } }
        IConverters IEngine.Converters { get { return converters; } }
        IVerticalDictionaries IEngine.VerticalDictionaries { get { return new VerticalDictionaries(this, null); } }
        IRecognitionLanguages IEngine.RecognitionLanguages { get { return Languages; } }
        internal RecognitionLanguages Languages { get { return languages ?? (languages = new RecognitionLanguages(this, null, null)); } }
        ISpellLanguages IEngine.SpellLanguages { get { return new SpellLanguages(this); } }
        IBarcodeTypes IEngine.BarcodeTypes { get { throw Com.NotImplemented(); } }
        IImageFiles IEngine.ImageFiles { get { return imageFiles ?? (imageFiles = new ImageFiles(this)); } }
        IMemoryBitmaps IEngine.MemoryBitmaps { get { return memoryBitmaps ?? (memoryBitmaps = new MemoryBitmaps(this)); } }
        LANGUAGES IEngine.UILang { get { return LANGUAGES.LANG_ENG; } set { UILanguages.Check(value); } }
        IUDManager IEngine.UDManager { get { return userDictionary ?? (userDictionary = new UDManager(this)); } }
        ISettingManager IEngine.SettingManager { get { return Settings; } }
        internal SettingManager Settings { get { return settings ?? (settings = new SettingManager(this, null, null)); } }
        void IEngine.SetDialogFolderPath(DIALOG_FOLDER Type, string Path) { throw Com.NotImplemented(); }
        string IEngine.GetDialogFolderPath(DIALOG_FOLDER Type) { throw Com.NotImplemented(); }
        int IEngine.ProcessID { get { return System.Diagnostics.Process.GetCurrentProcess().Id; } }
        void IEngine.Init(string CompanyName, string ProductName, string OEMLicenseFileName, string OEMLicenseKey)
        {
            if (!string.IsNullOrEmpty(OEMLicenseFileName) || !string.IsNullOrEmpty(OEMLicenseKey))
                throw Com.LicenseRefused();
            productName = ProductName ?? "";
        }
        void IEngine.SetDefaults() { ((ISettingManager)Settings).SetDefaults(); }
        void IEngine.SaveSettings(string FileName) { ((ISettingManager)Settings).Save(FileName, false, false); }
        void IEngine.LoadSettings(string FileName) { ((ISettingManager)Settings).Load(FileName); }
        void IEngine.LoadLicenseFile(string FileName, int OEMID, int OEMPW) { throw Com.LicenseRefused(); }
        bool IEngine.IsMultiPageFormat(IMF_FORMAT ImgFileFormat) { throw Com.NotImplemented(); }
        string IEngine.GetErrorInfo(int Error, out string Name)
        {
            Name = Enum.IsDefined(typeof(RECERR), Error) ? ((RECERR)Error).ToString() : "0x" + Error.ToString("X8");
            return new COMException(null, Error).Message;
        }
        IWFDescInfo IEngine.GetWFFileInfo(string FileName) { return WFDescInfo.Load(FileName); }
        ILinks IEngine.Links(LINKTYPE Type) { return new Links(this); }
        IWFDescInfo IEngine.GetEmptyWFInfo() { return new WFDescInfo(); }
    }
}
