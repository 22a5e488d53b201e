/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the scanners. A
 * scanner is a device, so this is a plain stand-in: the engine lists one scanner, whose feeder is
 * a folder. Init takes the folder (its FileName argument) and loads the feeder with the folder's
 * image files in name order; each Document.ScanImage takes the next one as a new page (its text,
 * for recognition, is the .txt file beside it). Init and each scan raise the scanner's events.
 * Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class Scanner : ConnectionPointContainer, IScanner
    {
        static readonly string[] Images = { ".png", ".jpg", ".jpeg", ".tif", ".tiff", ".bmp", ".gif" };
        readonly Engine engine;
        readonly Queue<string> feeder = new Queue<string>();
        bool initialized;

        public Scanner(Engine engine)
        {
            this.engine = engine;
        }

        /// <summary>Takes the next image file of the feeder; FireScanFinished reports the scan.</summary>
        internal string Scan()
        {
            if (!initialized)
                throw new COMException("The scanner is not initialized.", unchecked((int)0x80004005));
            string file = feeder.Count == 0 ? null : feeder.Dequeue();
            foreach (IScannerEvents sink in Sinks<IScannerEvents>())
                sink.FireScanFinished(this, file == null ? unchecked((int)0x80004005) : 0);
            if (file == null)
                throw new COMException("The feeder holds no more pages.", unchecked((int)0x80004005));
            return file;
        }

        string IScanner.Name { get { return "Folder scanner"; } }
        string IScanner.Version { get { throw Com.NotImplemented(); } }
        bool IScanner.Initialized { get { return initialized; } }
        bool IScanner.Scanning { get { return false; } }
        RSDST IScanner.AvailableUIModes { get { throw Com.NotImplemented(); } }
        RSDPS IScanner.AvailablePaperSources { get { throw Com.NotImplemented(); } }
        RSDPS IScanner.PaperSource { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        RSDPS IScanner.AvailableADFModes { get { throw Com.NotImplemented(); } }
        RSDPS IScanner.ADFMode { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        RSDDX IScanner.AvailableDuplexModes { get { throw Com.NotImplemented(); } }
        RSDDX IScanner.DuplexMode { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        RSDRS IScanner.AvailableResolutions { get { throw Com.NotImplemented(); } }
        int IScanner.Resolution { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        RSDOR IScanner.AvailableOrientations { get { throw Com.NotImplemented(); } }
        RSDOR IScanner.Orientation { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IScanner.AvailableAutoBrightness { get { throw Com.NotImplemented(); } }
        int IScanner.BrightnessMax { get { throw Com.NotImplemented(); } }
        int IScanner.BrightnessDefault { get { throw Com.NotImplemented(); } }
        int IScanner.GetBrightness(bool Percent) { throw Com.NotImplemented(); }
        void IScanner.SetBrightness(bool Percent, int Brightness) { throw Com.NotImplemented(); }
        int IScanner.ContrastMax { get { throw Com.NotImplemented(); } }
        int IScanner.ContrastDefault { get { throw Com.NotImplemented(); } }
        int IScanner.GetContrast(bool Percent) { throw Com.NotImplemented(); }
        void IScanner.SetContrast(bool Percent, int Contrast) { throw Com.NotImplemented(); }
        RSDII IScanner.AvailableColorModes { get { throw Com.NotImplemented(); } }
        RSDII IScanner.ColorMode { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        RSDLC IScanner.AvailableDropouts { get { throw Com.NotImplemented(); } }
        RSDLC IScanner.Dropout { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        RSDAS IScanner.ADFStatus { get { throw Com.NotImplemented(); } }
        IEngine IScanner.Engine { get { return engine; } }
        void IScanner.Init(bool Asynchronously, string FileName)
        {
            if (string.IsNullOrEmpty(FileName) || !Directory.Exists(FileName))
                throw Com.InvalidArgument("FileName");
            feeder.Clear();
            foreach (string file in Directory.GetFiles(FileName).Where(file => Images.Contains(Path.GetExtension(file).ToLowerInvariant())).OrderBy(file => file, StringComparer.Ordinal))
                feeder.Enqueue(file);
            initialized = true;
            foreach (IScannerEvents sink in Sinks<IScannerEvents>())
                sink.FireScanInitFinished(this, 0);
        }
        void IScanner.SetDefaults() { throw Com.NotImplemented(); }
        void IScanner.SaveSettings(string FileName) { throw Com.NotImplemented(); }
        void IScanner.LoadSettings(string FileName) { throw Com.NotImplemented(); }
        void IScanner.ResetScanner() { throw Com.NotImplemented(); }
        void IScanner.ReserveScanner() { throw Com.NotImplemented(); }
        void IScanner.ReleaseScanner() { throw Com.NotImplemented(); }
        RSDST IScanner.GetUIMode(out bool Keep) { throw Com.NotImplemented(); }
        void IScanner.SetUIMode(RSDST UIMode, bool Keep) { throw Com.NotImplemented(); }
        void IScanner.GetScannerSize(out int Width, out int Height) { throw Com.NotImplemented(); }
        void IScanner.GetFlatbedSize(out int Width, out int Height) { throw Com.NotImplemented(); }
        void IScanner.GetADFSize(out int Width, out int Height) { throw Com.NotImplemented(); }
        void IScanner.GetTransparencySize(out int Width, out int Height) { throw Com.NotImplemented(); }
        bool IScanner.IsPaperSizeSupported(RSDPP PaperSize, bool Portrait, RSDPS PaperSource) { throw Com.NotImplemented(); }
        void IScanner.SetPaperSize(int Width, int Height) { throw Com.NotImplemented(); }
        void IScanner.GetPaperSize(out int Width, out int Height) { throw Com.NotImplemented(); }
        void IScanner.SetScanArea(int left, int top, int Width, int Height) { throw Com.NotImplemented(); }
        void IScanner.GetScanArea(out int left, out int top, out int Width, out int Height) { throw Com.NotImplemented(); }
        void IScanner.PreloadADF() { throw Com.NotImplemented(); }
        void IScanner.UnloadADF() { throw Com.NotImplemented(); }
        void IScanner.ReloadADF() { throw Com.NotImplemented(); }
        void IScanner.ScanPages(string FileName, IMF_FORMAT Format, bool Asynchronously, bool Append) { throw Com.NotImplemented(); }
        bool IScanner.PaperSizeAdjustable { get { throw Com.NotImplemented(); } }
        bool IScanner.MarginsAdjustable { get { throw Com.NotImplemented(); } }
        void IScanner.GetStandardPaperSize(RSDPP PaperSize, out int Width, out int Height) { throw Com.NotImplemented(); }
        IScanner IScanner.CloneAt(ISettingManager SettingManager) { throw Com.NotImplemented(); }
        void IScanner.CopyTo(ISettingManager SettingManager) { throw Com.NotImplemented(); }
        void IScanner.CopyFrom(ISettingManager SettingManager) { throw Com.NotImplemented(); }
        void IScanner.Select() { throw Com.NotImplemented(); }
        bool IScanner.Selected { get { return true; } }
        RSDSUPPORTEDPAPER[] IScanner.SupportedPapers(RSDPS PaperSource) { throw Com.NotImplemented(); }
        void IScanner.Unselect() { throw Com.NotImplemented(); }
    }

    internal class Scanners : IScanners
    {
        readonly Engine engine;
        readonly Scanner scanner;

        public Scanners(Engine engine)
        {
            this.engine = engine;
            scanner = new Scanner(engine);
        }

        IEnumerator IScanners.GetEnumerator() { return new[] { scanner }.GetEnumerator(); }
        IScanner IScanners.this[object Item]
        {
            get
            {
                if (Item is string ? (string)Item != ((IScanner)scanner).Name : Convert.ToInt32(Item) != 0)
                    throw Com.InvalidArgument("Item");
                return scanner;
            }
        }
        int IScanners.Count { get { return 1; } }
        SCCFG_LOC IScanners.ConfigFileLocation { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        IEngine IScanners.Engine { get { return engine; } }
        void IScanners.ScannerWizard(string ApplicationName, IntPtr hWnd, bool Asynchronously) { throw Com.NotImplemented(); }
        void IScanners.LoadSettings(string FileName) { throw Com.NotImplemented(); }
        void IScanners.SaveSettings(string FileName) { throw Com.NotImplemented(); }
        void IScanners.GetPaperSize(RSDPP PaperFormat, out int Width, out int Height) { throw Com.NotImplemented(); }
        IScanner IScanners.Selected(ISettingManager Setting) { return scanner; }
    }
}
