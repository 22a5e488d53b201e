/*
 * Declares the COM interfaces behind the document classifier wrappers: the engine's collection of
 * classifier projects, one project (a collection of classes), one class (a collection of sample
 * documents) and one document. The event interfaces are the outgoing interfaces fired through the
 * connection points of the projects collection, a project and a class; the wrappers' nested sink
 * classes implement them. It also declares the DCNGRAM and DCATTRIBUTE enums that travel in the
 * n-gram and attribute arrays. The collections share one shape: an enumerator at DispId -4, a
 * default indexer at DispId 0, and a Count.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// enum DCNGRAM
    /// Element type of the n-gram arrays read and written per language on a classifier class. The
    /// wrappers only pass these arrays through and name no value.
    /// </summary>
    [Guid("4138BD25-4AC0-495F-8105-E1D996A208C4")]
    public enum DCNGRAM
    {
    }

    /// <summary>
    /// enum DCATTRIBUTE
    /// Element type of the attribute arrays reported by classifier classes and documents. The
    /// wrappers only pass these arrays through and name no value.
    /// </summary>
    [Guid("C500F37A-B712-4740-8FA7-8E352873A27F")]
    public enum DCATTRIBUTE
    {
    }

    /// <summary>
    /// interface IDocumentClassifierDocument
    /// One sample document of a classifier class, with the image it was made from.
    /// </summary>
    [ComImport, Guid("ABB01D36-8400-4B83-AB01-EFD952F97A22"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IDocumentClassifierDocument
    {
        IEngine Engine { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocumentClassifierProject Project { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocumentClassifierClass Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IntPtr UniqueID { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Hidden { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        DCATTRIBUTE[] Attributes { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] get; }
        bool Editable { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        string[] Warnings { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] get; }
        IImage Image { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribute([In, MarshalAs(UnmanagedType.BStr)] string Key);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void SetAttribute([In, MarshalAs(UnmanagedType.BStr)] string Key, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// Returns an int alongside the path; the wrapper hands it back uninterpreted.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        int GetOriginalPath([MarshalAs(UnmanagedType.BStr)] out string Path);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void SetClass([In] IDocumentClassifierClass Class);
    }

    /// <summary>
    /// interface IDocumentClassifierClass
    /// One class of a classifier project: a collection of sample documents with a name, a hidden
    /// flag, attributes and per-language n-grams.
    /// </summary>
    [ComImport, Guid("930D2E66-2403-4688-8531-A3297DA4F1BA"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IDocumentClassifierClass
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IDocumentClassifierDocument this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocumentClassifierProject Project { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Editable { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        IntPtr UniqueID { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string Name { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        bool Hidden { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        DCATTRIBUTE[] Attributes { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] get; }
        string[] Warnings { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] get; }
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        DCNGRAM[] GetNGrams([In] LANGUAGES Language);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void SetNGrams([In] LANGUAGES Language, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] DCNGRAM[] NGrams);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribute([In, MarshalAs(UnmanagedType.BStr)] string Key);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void SetAttribute([In, MarshalAs(UnmanagedType.BStr)] string Key, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// IndexOrDocument is a VARIANT holding an index or a document interface.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object IndexOrDocument);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        IDocumentClassifierDocument ItemByUniqueID([In] IntPtr ID);
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        IDocumentClassifierDocument AddFile([In, MarshalAs(UnmanagedType.BStr)] string File, [In] int Page);
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        IDocumentClassifierDocument AddImage([In] IImageFile File, [In] int Page);
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        IDocumentClassifierDocument AddPage([In] IPage Page);
    }

    /// <summary>
    /// interface IDocumentClassifierClassEvents
    /// Outgoing interface of a class, implemented by DocumentClassifierClass's nested sink. Because
    /// it derives from IUnknown, the engine calls through the vtable in declaration order.
    /// </summary>
    [ComImport, Guid("A7F8C40A-6D9C-4A9D-AB19-F2E760E3B224"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IDocumentClassifierClassEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentAdded([In] IDocumentClassifierDocument Document, [In] IntPtr UniqueID);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireDocumentRemoved([In] IDocumentClassifierDocument Document, [In] IntPtr UniqueID);
    }

    /// <summary>
    /// interface IDocumentClassifierProject
    /// One classifier project: a named collection of classes.
    /// </summary>
    [ComImport, Guid("90BB856A-72CB-464B-A24C-FCD2354095D8"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IDocumentClassifierProject
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IDocumentClassifierClass this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IntPtr UniqueID { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Editable { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        string Name { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        IDocumentClassifierClass Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// IndexOrClass is a VARIANT holding an index or a class interface.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object IndexOrClass);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        IDocumentClassifierClass ItemByUniqueID([In] IntPtr ID);
    }

    /// <summary>
    /// interface IDocumentClassifierProjectEvents
    /// Outgoing interface of a project, implemented by DocumentClassifierProject's nested sink;
    /// called through the vtable in declaration order.
    /// </summary>
    [ComImport, Guid("37EF662F-68F7-4ED9-987C-0BF57F74DA37"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IDocumentClassifierProjectEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireClassAdded([In] IDocumentClassifierClass Class, [In] IntPtr UniqueID);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireClassRemoved([In] IDocumentClassifierClass Class, [In] IntPtr UniqueID);
    }

    /// <summary>
    /// interface IDocumentClassifierProjects
    /// The engine's collection of open classifier projects.
    /// </summary>
    [ComImport, Guid("A82D3247-2608-46A7-858E-4F5AA0CA7318"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IDocumentClassifierProjects
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IDocumentClassifierProject this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The wrapper sends null for SettingManager when its caller omits it.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        IDocumentClassifierProject Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, DefaultParameterValue(null)] ISettingManager SettingManager);
        /// <summary>
        /// Item is a VARIANT holding an index or a project interface.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
        /// <summary>
        /// Omitted arguments take the wrapper's defaults: no embedding document, no setting
        /// manager, and Editable false.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        IDocumentClassifierProject Open([In, MarshalAs(UnmanagedType.BStr)] string Project, [In, Optional, DefaultParameterValue(null)] IDocument EmbeddingDocument, [In, Optional, DefaultParameterValue(null)] ISettingManager SettingManager, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Editable);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        IDocumentClassifierProject ItemByUniqueID([In] IntPtr ID);
    }

    /// <summary>
    /// interface IDocumentClassifierProjectsEvents
    /// Outgoing interface of the projects collection, implemented by DocumentClassifierProjects'
    /// nested sink; called through the vtable in declaration order.
    /// </summary>
    [ComImport, Guid("61A7EFC9-C029-4B5B-8243-0A51D7892A72"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IDocumentClassifierProjectsEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireProjectAdded([In] IDocumentClassifierProject DocumentClassifierProject, [In] IntPtr UniqueID);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireProjectRemoved([In] IDocumentClassifierProject DocumentClassifierProject, [In] IntPtr UniqueID);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void FireProjectNameChanged([In] IDocumentClassifierProject DocumentClassifierProject, [In] IntPtr UniqueID, [In, MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
