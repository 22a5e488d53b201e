/*
 * Unwraps managed wrapper objects back to the engine interface reference each one stores in its
 * pInterface field, the reverse of the interface-to-class helpers. ClassToInterface returns null
 * for a null wrapper. ObjectToObject, where present, unwraps a matching wrapper and passes null or
 * any other object through unchanged. No object is created; the result is whatever the wrapper's
 * pInterface field holds at the time of the call.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices.ComTypes;
using Normenex.JalveRix.CSDK.IproPlus;

/// <summary>
/// Retruns a pointer to an interface of the Class object
/// </summary>
internal class SettingManagerClassMarshaler
{
    /// <summary>
    /// Reads the field directly, so the caller receives the very reference the wrapper holds.
    /// </summary>
    public static ISettingManager ClassToInterface(SettingManager pClass)
    {
        if (pClass != null)
        {
            return pClass.pInterface;
        }

        return null;
    }
}
/// <summary>
/// Retruns a pointer to an interface of the Class object
/// </summary>
internal class ScannerClassMarshaler
{
    /// <summary>
    /// Null wrapper gives null; otherwise returns the Scanner's stored interface.
    /// </summary>
    public static IScanner ClassToInterface(Scanner pClass)
    {
        if (pClass != null)
        {
            return pClass.pInterface;
        }

        return null;
    }
}
/// <summary>
/// Retruns a pointer to an interface of the Class object
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class DocumentMarshaler
{
    /// <summary>
    /// Example: a Document yields its IDocument, while a string or null comes back exactly as
    /// passed, so any value can be sent through without a type check.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Document pDoc = (obj as Document);
        if (pDoc != null)
        {
            return pDoc.pInterface;
        }

        return obj;
    }

    /// <summary>
    /// Typed form: returns null for null, otherwise the stored IDocument.
    /// </summary>
    public static IDocument ClassToInterface(Document pClass)
    {
        if (pClass != null)
        {
            return pClass.pInterface;
        }

        return null;
    }
}
/// <summary>
/// Retruns a pointer to an interface of the Class object
/// </summary>
internal class ImageClassMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise the Image's pInterface field.
    /// </summary>
    public static IImage ClassToInterface(Image pClass)
    {
        if (pClass != null)
        {
            return pClass.pInterface;
        }

        return null;
    }
}
/// <summary>
/// Retruns a pointer to an interface of the Class object
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class MemoryBitmapMarshaler
{
    /// <summary>
    /// Inverse of MemoryBitmapInterfaceMarshaler.ObjectToObject: this unwraps a MemoryBitmap, and
    /// that wraps an IMemoryBitmap.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        MemoryBitmap pMemoryBitmap = (obj as MemoryBitmap);
        if (pMemoryBitmap != null)
        {
            return pMemoryBitmap.pInterface;
        }

        return obj;
    }

    public static IMemoryBitmap ClassToInterface(MemoryBitmap pClass)
    {
        if (pClass != null)
        {
            return pClass.pInterface;
        }

        return null;
    }
}
/// <summary>
/// Retruns a pointer to an interface of the Class object
/// </summary>
internal class ImageInfoClassMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise the stored IImageInfo.
    /// </summary>
    public static IImageInfo ClassToInterface(ImageInfo pClass)
    {
        if (pClass != null)
        {
            return pClass.pInterface;
        }

        return null;
    }
}
/// <summary>
/// Retruns a pointer to an interface of the Class object
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class ConverterClassMarshaler
{
    /// <summary>
    /// Unwraps a Converter to its IConverter; non-converter values pass through.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Converter pConverter = (obj as Converter);
        if (pConverter != null)
        {
            return pConverter.pInterface;
        }

        return obj;
    }

    public static IConverter ClassToInterface(Converter pClass)
    {
        if (pClass != null)
        {
            return pClass.pInterface;
        }

        return null;
    }
}
/// <summary>
/// Retruns a pointer to an interface of the Class object
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class ImageFileMarshaler
{
    /// <summary>
    /// Inverse of ImageFileInterfaceMarshaler.ObjectToObject: an ImageFile yields its interface,
    /// and other values return unchanged.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        ImageFile pImageFile = (obj as ImageFile);
        if (pImageFile != null)
        {
            return pImageFile.pInterface;
        }

        return obj;
    }

    /// <summary>
    /// Returns null for null, otherwise the wrapper's stored IImageFile.
    /// </summary>
    public static IImageFile ClassToInterface(ImageFile pClass)
    {
        if (pClass != null)
        {
            return pClass.pInterface;
        }

        return null;
    }
}
/// <summary>
/// Retruns a pointer to an interface of the Class object
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class PageClassMarshaler
{
    /// <summary>
    /// A Page yields its IPage; any other value, such as a file name string or null, comes back
    /// unchanged.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Page pPage = (obj as Page);
        if (pPage != null)
        {
            return pPage.pInterface;
        }

        return obj;
    }

    /// <summary>
    /// Returns null for null, otherwise the Page's stored IPage.
    /// </summary>
    public static IPage ClassToInterface(Page pClass)
    {
        if (pClass != null)
        {
            return pClass.pInterface;
        }

        return null;
    }
}
/// <summary>
/// Retruns a pointer to an interface of the Class object
/// </summary>
internal class DocumentClassifierClassClassMarshaler
{
    /// <summary>
    /// Returns null for null, otherwise the wrapper's stored IDocumentClassifierClass.
    /// </summary>
    public static IDocumentClassifierClass ClassToInterface(DocumentClassifierClass pClass)
    {
        if (pClass != null)
        {
            return pClass.pInterface;
        }

        return null;
    }
}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class FormTemplateClassMarshaler
{
    /// <summary>
    /// A FormTemplate yields its IFormTemplate; an index, null or any other value passes through.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        FormTemplate pFormTemplate = (obj as FormTemplate);
        if (pFormTemplate != null)
        {
            return pFormTemplate.pInterface;
        }

        return obj;
    }
}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class FormTemplateLibraryClassMarshaler
{
    /// <summary>
    /// A FormTemplateLibrary yields its IFormTemplateLibrary; an index, null or any other value
    /// passes through.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        FormTemplateLibrary pLibrary = (obj as FormTemplateLibrary);
        if (pLibrary != null)
        {
            return pLibrary.pInterface;
        }

        return obj;
    }
}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class DocumentClassifierProjectClassMarshaler
{
    /// <summary>
    /// A DocumentClassifierProject yields its IDocumentClassifierProject; an index, null or any other value
    /// passes through.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        DocumentClassifierProject pProject = (obj as DocumentClassifierProject);
        if (pProject != null)
        {
            return pProject.pInterface;
        }

        return obj;
    }
}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class DocumentClassifierDocumentClassMarshaler
{
    /// <summary>
    /// A DocumentClassifierDocument yields its IDocumentClassifierDocument; an index, null or any other value
    /// passes through.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        DocumentClassifierDocument pDocument = (obj as DocumentClassifierDocument);
        if (pDocument != null)
        {
            return pDocument.pInterface;
        }

        return obj;
    }
}
#pragma warning restore 1591
