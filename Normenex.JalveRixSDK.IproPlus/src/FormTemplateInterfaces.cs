/*
 * Declares the COM interfaces behind the form template wrappers: a single template, the library
 * that holds templates, the collection of libraries, and the result of matching a page against a
 * library (one match and the collection of matches). The two event interfaces are the outgoing
 * interfaces that the libraries collection and a library fire through their connection points;
 * the wrappers' nested sink classes implement them. Every member is declared in the form the
 * wrappers call it. The collections share one shape: an enumerator at DispId -4, a default indexer
 * at DispId 0, and a Count.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// interface IFormTemplate
    /// One form template stored in a library; it can be applied to a page, saved to a file or
    /// loaded from and saved to a page.
    /// </summary>
    [ComImport, Guid("AF8E9D0F-3CFA-40F3-AF0D-95EC394D4DA9"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IFormTemplate
    {
        IEngine Engine { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Identity of the template; the wrapper's Equals and GetHashCode rest on it.
        /// </summary>
        IntPtr UniqueID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Editable { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        string Name { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string Folder { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        int Page { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        IFormTemplateLibrary Library { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IUserZones UserZones { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void Apply([In] IPage Page);
        /// <summary>
        /// The wrapper sends null for EmbeddingDocument when its caller omits it.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string Template, [In, Optional, DefaultParameterValue(null)] IDocument EmbeddingDocument);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveToPage([In] IPage Page);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromPage([In] IPage Page);
    }

    /// <summary>
    /// interface IFormTemplateLibrary
    /// A collection of form templates that can be saved, extended and matched against a page.
    /// </summary>
    [ComImport, Guid("18F24AA0-C833-4A53-8C79-BAAB584EFBB8"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IFormTemplateLibrary
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IFormTemplate this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IntPtr UniqueID { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Editable { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool Dirty { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        string Name { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string Library, [In, Optional, DefaultParameterValue(null)] IDocument EmbeddingDocument, [In, Optional, DefaultParameterValue(null)] ISettingManager SettingManager);
        /// <summary>
        /// PageOrTemplateFile is a VARIANT holding either a template file name or a page
        /// interface. When Folder is omitted the string "0" is sent, as in the wrapper.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        IFormTemplate Add([In, MarshalAs(UnmanagedType.Struct)] object PageOrTemplateFile, [In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("0")] string Folder);
        /// <summary>
        /// IndexOrFormTemplate is a VARIANT holding an index or a template interface.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object IndexOrFormTemplate);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        IFormTemplate ItemByUniqueID([In] IntPtr ID);
        /// <summary>
        /// Omitted filters take the wrapper's defaults: "0" for both strings and -1 for both page
        /// numbers.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        IMatchingFormTemplates Match([In] IPage Page, [In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("0")] string Folder, [In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("0")] string Name, [In, Optional, DefaultParameterValue(-1)] int FirstPage, [In, Optional, DefaultParameterValue(-1)] int LastPage);
    }

    /// <summary>
    /// interface IFormTemplateLibraryEvents
    /// Outgoing interface of a library, implemented by FormTemplateLibrary's nested sink. Because
    /// it derives from IUnknown, the engine calls through the vtable in declaration order.
    /// </summary>
    [ComImport, Guid("B8109E3E-9810-48B4-8D5A-85FB7DC9B6D3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IFormTemplateLibraryEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireTemplateAdded([In] IFormTemplate FormTemplate, [In] IntPtr UniqueID);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireTemplateRemoved([In] IFormTemplate FormTemplate, [In] IntPtr UniqueID);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void FireTemplateNameChanged([In] IFormTemplate FormTemplate, [In] IntPtr UniqueID, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void FireTemplateFolderChanged([In] IFormTemplate FormTemplate, [In] IntPtr UniqueID, [In, MarshalAs(UnmanagedType.BStr)] string Folder);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void FireTemplatePageChanged([In] IFormTemplate FormTemplate, [In] IntPtr UniqueID, [In] int Page);
    }

    /// <summary>
    /// interface IFormTemplateLibraries
    /// The engine's collection of open form template libraries.
    /// </summary>
    [ComImport, Guid("536146DD-26E9-4CB3-A85D-C96CE35C0B2D"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IFormTemplateLibraries
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IFormTemplateLibrary this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        IFormTemplateLibrary Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Item is a VARIANT holding an index or a library interface.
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
        IFormTemplateLibrary Open([In, MarshalAs(UnmanagedType.BStr)] string Library, [In, Optional, DefaultParameterValue(null)] IDocument EmbeddingDocument, [In, Optional, DefaultParameterValue(null)] ISettingManager SettingManager, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Editable);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        IFormTemplateLibrary ItemByUniqueID([In] IntPtr ID);
    }

    /// <summary>
    /// interface IFormTemplateLibrariesEvents
    /// Outgoing interface of the libraries collection, implemented by FormTemplateLibraries'
    /// nested sink; called through the vtable in declaration order.
    /// </summary>
    [ComImport, Guid("15AC8349-3A53-451C-BC1A-8ED91CEE20A6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IFormTemplateLibrariesEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireLibraryAdded([In] IFormTemplateLibrary FormTemplateLibrary, [In] IntPtr UniqueID);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireLibraryRemoved([In] IFormTemplateLibrary FormTemplateLibrary, [In] IntPtr UniqueID);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void FireLibraryNameChanged([In] IFormTemplateLibrary FormTemplateLibrary, [In] IntPtr UniqueID, [In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// interface IMatchingFormTemplate
    /// One result of IFormTemplateLibrary.Match: a template together with the page that fitted it
    /// best and the confidence of that fit. All properties are read-only.
    /// </summary>
    [ComImport, Guid("47D5A79D-A670-4FD0-9DF4-69C93D7BECC3"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IMatchingFormTemplate
    {
        IEngine Engine { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IntPtr UniqueID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string Name { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Folder { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        int Page { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Pages { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Confidence { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IFormTemplateLibrary Library { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void Apply([In] IPage Page);
    }

    /// <summary>
    /// interface IMatchingFormTemplates
    /// The collection returned by IFormTemplateLibrary.Match.
    /// </summary>
    [ComImport, Guid("5E539E54-5746-442E-8F4C-A67F03622287"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IMatchingFormTemplates
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IMatchingFormTemplate this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IFormTemplateLibrary Library { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Possibly multi-line text about the matching process.
        /// </summary>
        string Info { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        IMatchingFormTemplate BestMatch { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        IMatchingFormTemplate ItemByUniqueID([In] IntPtr ID);
    }
}
