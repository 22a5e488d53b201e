/*
 * Turns engine interface references into the matching managed wrapper classes of the IproPlus
 * namespace. Each marshaler class has a static InterfaceToClass that returns null for null and
 * otherwise a newly constructed wrapper, so each call yields a distinct object even for the same
 * interface. DocumentEnumerator applies the same wrapping to each item of an inner enumeration of
 * documents and releases that enumeration's COM object when disposed. PageInterfaceMarshaler2 adds
 * a pass-through ObjectToObject for loose values.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Normenex.JalveRix.CSDK.IproPlus;

/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class SettingManagerMarshaler
{
    /// <summary>
    /// Null yields null instead of a wrapper with no interface behind it. The reverse mapping is
    /// SettingManagerClassMarshaler.ClassToInterface.
    /// </summary>
    public static SettingManager InterfaceToClass(ISettingManager pInterface)
    {
        if (pInterface != null)
        {
            return new SettingManager(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class StatisticsMarshaler
{
    /// <summary>
    /// Nothing is cached, so each call returns a new Statistics even for the same interface.
    /// </summary>
    public static Statistics InterfaceToClass(IStatistics pInterface)
    {
        if (pInterface != null)
        {
            return new Statistics(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class SearchTextMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new SearchText.
    /// </summary>
    public static SearchText InterfaceToClass(ISearchText pInterface)
    {
        if (pInterface != null)
        {
            return new SearchText(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Same shape as the enumerators over image files and converters: it delegates MoveNext and Reset,
/// wraps each IDocument read from Current in a new Document, and releases the inner adapter's COM
/// object on Dispose.
/// </summary>
internal class DocumentEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public DocumentEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            // Null items and items that are not an IDocument come back unchanged.
            Normenex.JalveRix.CSDK.IproPlus.IDocument pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IDocument);
            if (pTempValue != null)
            {
                return (new Normenex.JalveRix.CSDK.IproPlus.Document(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Release happens only on an explicit Dispose and only when the inner enumerator is an
            // ICustomAdapter.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release first, then suppress finalization of this instance.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class UILanguagesMarshaler
{
    /// <summary>
    /// Takes the fully qualified interface type but follows the same rule: null to null, otherwise
    /// a new UILanguages.
    /// </summary>
    public static UILanguages InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IUILanguages pInterface)
    {
        if (pInterface != null)
        {
            return new Normenex.JalveRix.CSDK.IproPlus.UILanguages(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class ConvertersMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new Converters collection wrapper.
    /// </summary>
    public static Converters InterfaceToClass(Normenex.JalveRix.CSDK.IproPlus.IConverters pInterface)
    {
        if (pInterface != null)
        {
            return new Normenex.JalveRix.CSDK.IproPlus.Converters(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class ImageInfoMarshaler
{
    /// <summary>
    /// The reverse mapping is ImageInfoClassMarshaler.ClassToInterface.
    /// </summary>
    public static ImageInfo InterfaceToClass(IImageInfo pInterface)
    {
        if (pInterface != null)
        {
            return new Normenex.JalveRix.CSDK.IproPlus.ImageInfo(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class DocumentsMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new Documents wrapper.
    /// </summary>
    public static Documents InterfaceToClass(IDocuments pInterface)
    {
        if (pInterface != null)
        {
            return new Documents(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of helping class that represents the interface
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class PageInterfaceMarshaler2
{
    /// <summary>
    /// Wraps an IPage in a new Page; null and values that do not implement IPage pass through
    /// unchanged.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.IPage pTempValue_IPage = (obj as Normenex.JalveRix.CSDK.IproPlus.IPage);
        if (pTempValue_IPage != null)
        {
            return (new Normenex.JalveRix.CSDK.IproPlus.Page(pTempValue_IPage));
        }

        return obj;
    }

    /// <summary>
    /// Typed counterpart of ObjectToObject: null maps to null by explicit check, and the parameter
    /// type excludes unrelated objects.
    /// </summary>
    public static Page InterfaceToClass(IPage pInterface)
    {
        if (pInterface != null)
        {
            return new Page(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class PagesMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new Pages wrapper per call.
    /// </summary>
    public static Pages InterfaceToClass(IPages pInterface)
    {
        if (pInterface != null)
        {
            return new Pages(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class LinksMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new Links wrapper.
    /// </summary>
    public static Links InterfaceToClass(ILinks pInterface)
    {
        if (pInterface != null)
        {
            return new Links(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class RemovedLinesMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new RemovedLines.
    /// </summary>
    public static RemovedLines InterfaceToClass(IRemovedLines pInterface)
    {
        if (pInterface != null)
        {
            return new RemovedLines(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class WFDescInfoMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new WFDescInfo per call.
    /// </summary>
    public static WFDescInfo InterfaceToClass(IWFDescInfo pInterface)
    {
        if (pInterface != null)
        {
            return new WFDescInfo(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class RecognitionLanguagesMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new RecognitionLanguages.
    /// </summary>
    public static RecognitionLanguages InterfaceToClass(IRecognitionLanguages pInterface)
    {
        if (pInterface != null)
        {
            return new RecognitionLanguages(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class SpellLanguagesMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new SpellLanguages.
    /// </summary>
    public static SpellLanguages InterfaceToClass(ISpellLanguages pInterface)
    {
        if (pInterface != null)
        {
            return new SpellLanguages(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class BarcodeTypesMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new BarcodeTypes wrapper.
    /// </summary>
    public static BarcodeTypes InterfaceToClass(IBarcodeTypes pInterface)
    {
        if (pInterface != null)
        {
            return new BarcodeTypes(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class ImageFilesMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new ImageFiles collection wrapper.
    /// </summary>
    public static ImageFiles InterfaceToClass(IImageFiles pInterface)
    {
        if (pInterface != null)
        {
            return new ImageFiles(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class VerticalDictionariesMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new VerticalDictionaries.
    /// </summary>
    public static VerticalDictionaries InterfaceToClass(IVerticalDictionaries pInterface)
    {
        if (pInterface != null)
        {
            return new VerticalDictionaries(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class UDManagerMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new UDManager.
    /// </summary>
    public static UDManager InterfaceToClass(IUDManager pInterface)
    {
        if (pInterface != null)
        {
            return new UDManager(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class ScannersMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new Scanners wrapper.
    /// </summary>
    public static Scanners InterfaceToClass(IScanners pInterface)
    {
        if (pInterface != null)
        {
            return new Scanners(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class WFHandlerMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new WFHandler.
    /// </summary>
    public static WFHandler InterfaceToClass(IWFHandler pInterface)
    {
        if (pInterface != null)
        {
            return new WFHandler(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class TableCellsMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new TableCells.
    /// </summary>
    public static TableCells InterfaceToClass(ITableCells pInterface)
    {
        if (pInterface != null)
        {
            return new TableCells(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class ConverterEnumValuesInterfaceMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new ConverterEnumValues collection wrapper.
    /// </summary>
    public static ConverterEnumValues InterfaceToClass(IConverterEnumValues pInterface)
    {
        if (pInterface != null)
        {
            return new ConverterEnumValues(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class ModuleInfosMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new ModuleInfos.
    /// </summary>
    public static ModuleInfos InterfaceToClass(IModuleInfos pInterface)
    {
        if (pInterface != null)
        {
            return new ModuleInfos(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class MemoryBitmapsMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new MemoryBitmaps wrapper.
    /// </summary>
    public static MemoryBitmaps InterfaceToClass(IMemoryBitmaps pInterface)
    {
        if (pInterface != null)
        {
            return new MemoryBitmaps(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class FormTemplateLibraryMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new FormTemplateLibrary.
    /// </summary>
    public static FormTemplateLibrary InterfaceToClass(IFormTemplateLibrary pInterface)
    {
        if (pInterface != null)
        {
            return new FormTemplateLibrary(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class FormTemplateMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new FormTemplate.
    /// </summary>
    public static FormTemplate InterfaceToClass(IFormTemplate pInterface)
    {
        if (pInterface != null)
        {
            return new FormTemplate(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class MatchingFormTemplateMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new MatchingFormTemplate.
    /// </summary>
    public static MatchingFormTemplate InterfaceToClass(IMatchingFormTemplate pInterface)
    {
        if (pInterface != null)
        {
            return new MatchingFormTemplate(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class MatchingFormTemplatesMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new MatchingFormTemplates collection wrapper.
    /// </summary>
    public static MatchingFormTemplates InterfaceToClass(IMatchingFormTemplates pInterface)
    {
        if (pInterface != null)
        {
            return new MatchingFormTemplates(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class UserZonesMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new UserZones collection wrapper.
    /// </summary>
    public static UserZones InterfaceToClass(IUserZones pInterface)
    {
        if (pInterface != null)
        {
            return new UserZones(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class DocumentClassifierProjectMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new DocumentClassifierProject.
    /// </summary>
    public static DocumentClassifierProject InterfaceToClass(IDocumentClassifierProject pInterface)
    {
        if (pInterface != null)
        {
            return new DocumentClassifierProject(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class DocumentClassifierClassMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new DocumentClassifierClass.
    /// </summary>
    public static DocumentClassifierClass InterfaceToClass(IDocumentClassifierClass pInterface)
    {
        if (pInterface != null)
        {
            return new DocumentClassifierClass(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class DocumentClassifierDocumentMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise a new DocumentClassifierDocument.
    /// </summary>
    public static DocumentClassifierDocument InterfaceToClass(IDocumentClassifierDocument pInterface)
    {
        if (pInterface != null)
        {
            return new DocumentClassifierDocument(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class ImageMarshaler
{
    /// <summary>
    /// The reverse mapping is ImageClassMarshaler.ClassToInterface.
    /// </summary>
    public static Image InterfaceToClass(IImage pInterface)
    {
        if (pInterface != null)
        {
            return new Image(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Creates a new instance of class that represents the interface
/// </summary>
internal class ScannerMarshaler
{
    /// <summary>
    /// The reverse mapping is ScannerClassMarshaler.ClassToInterface.
    /// </summary>
    public static Scanner InterfaceToClass(IScanner pInterface)
    {
        if (pInterface != null)
        {
            return new Scanner(pInterface);
        }

        return null;
    }
}
#pragma warning restore 1591
