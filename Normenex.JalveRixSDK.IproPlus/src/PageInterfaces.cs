/*
 * Declares the COM interfaces behind a page of a document: the page itself (IPage), the pages
 * collection of a document (IPages) with its outgoing event interface (IPagesEvents), and the
 * recognition results a page hands out, its characters (ICharacters/ICharacter) and background
 * zones (IBackgroundZones/IBackgroundZone). Members are declared in the form the wrappers call
 * them; the collections share the usual shape: an enumerator at DispId -4, a default indexer at
 * DispId 0, and a Count.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// interface IPage
    /// One page of a document: its image, zones, recognition results and per-page data.
    /// </summary>
    [ComImport, Guid("5505C799-7B01-4E9F-A6D5-F6630987CA1D"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IPage
    {
        /// <summary>
        /// IPage is a dual interface that the runtime calls through its vtable, so its members must
        /// stay in this order to line up with the native slots; the DispIds are used only for
        /// late-bound IDispatch calls. PageNumber and UniqueID are separate values:
        /// IPages.ItemByUniqueID, ActivePageID, UniqueIDs and the page events all work with
        /// UniqueID.
        /// </summary>
        int PageNumber { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// These booleans have no MarshalAs, but a bool in a COM interop method crosses as
        /// VARIANT_BOOL by default, so they match the members that spell it out.
        /// </summary>
        bool Active { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Preprocessed { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Recognized { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Image, UserZones, OCRZones and Statistics are getters only: the page hands out these
        /// objects, and a caller cannot replace them through this interface.
        /// </summary>
        IImage Image { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IUserZones UserZones { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IOCRZones OCRZones { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IStatistics Statistics { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int FrameCount { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Both arguments are VARIANTs; an omitted one arrives as Missing.Value.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        ICharacters Characters([In, Optional, MarshalAs(UnmanagedType.Struct)] object OCRZoneIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CellNumber);
        /// <summary>
        /// CharacterArray takes the same two optional VARIANTs as Characters but returns the
        /// results as a SAFEARRAY of IPROCHARACTER records instead of a collection of ICharacter
        /// objects. IPROCHARACTER must therefore keep the native field layout for the record
        /// marshaling to work.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
        IPROCHARACTER[] CharacterArray([In, Optional, MarshalAs(UnmanagedType.Struct)] object OCRZoneIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CellNumber);
        /// <summary>
        /// Selected is writable for one page at a time; IPages has SelectAll, DeselectAll,
        /// SelectPages and the *SelectedPages calls for working on whole sets.
        /// </summary>
        bool Selected { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Note is a read/write BSTR; a null C# string crosses as a null BSTR.
        /// </summary>
        string Note { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        bool FindAdditionalZones { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// SaveImage and SaveImageArea differ only in the IPRORECT argument. Format chooses the
        /// IMF_FORMAT, and Append is a plain bool that still crosses as VARIANT_BOOL.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveImage([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] IMF_FORMAT Format, [In] IMAGEINDEX IMAGEINDEX, [In] bool Append);
        /// <summary>
        /// Rect is passed by reference, so the native side receives a pointer to an IPRORECT; the
        /// In attribute marks it as an input.
        /// </summary>
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveImageArea([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] IMF_FORMAT Format, [In] ref IPRORECT Rect, [In] IMAGEINDEX IMAGEINDEX, [In] bool Append);
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        IRemovedLines RemoveLines();
        /// <summary>
        /// None of ImagePreprocess, LocateZones or Recognize takes an argument or returns a value.
        /// Without PreserveSig, a failing HRESULT from any of them surfaces as an exception in the
        /// caller.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void ImagePreprocess();
        /// <summary>
        /// The template calls share one shape, a template name as BSTR plus an Embedded flag: three
        /// apply a preprocess, zone or form template, and SaveFormTemplate writes one.
        /// </summary>
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        void ApplyPreprocessTemplate([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool Embedded);
        [DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
        void ApplyZoneTemplate([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool Embedded);
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
        void ApplyFormTemplate([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool Embedded);
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveFormTemplate([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool Embedded);
        /// <summary>
        /// RecommendUserZone gives back two results: the zone type as the return value and the
        /// rectangle through the out parameter. x and y are a single point passed as two ints.
        /// </summary>
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        ZONETYPE RecommendUserZone([In] int x, [In] int y, out IPRORECT Rect);
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        void LocateZones();
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
        void CreateFormTemplate();
        [DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
        void Recognize();
        /// <summary>
        /// Converter is an IConverter interface pointer, not a wrapper object.
        /// </summary>
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertResults([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] IConverter Converter);
        /// <summary>
        /// The CD members manage named data per CD_TYPE. CDCount and CDName let a caller walk the
        /// names of one type by index, CDSetData and CDGetData write and read a value by name, and
        /// CDRemove drops a name.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        void CDRemove([In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
        int CDCount([In] CD_TYPE Type);
        [DispId(32), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CDName([In] CD_TYPE Type, [In] int Index);
        /// <summary>
        /// Data is a VARIANT, so it can hold any value that COM automation can carry. CDGetData
        /// returns the VARIANT as object, and the caller must cast it.
        /// </summary>
        [DispId(33), MethodImpl(MethodImplOptions.InternalCall)]
        void CDSetData([In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object Data);
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object CDGetData([In] CD_TYPE Type, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// CopyPage and MovePage take the target IDocument. PageIndex is an optional VARIANT, so a
        /// position the caller leaves out does not arrive as a number.
        /// </summary>
        [DispId(35), MethodImpl(MethodImplOptions.InternalCall)]
        void CopyPage([In] IDocument Document, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PageIndex);
        [DispId(36), MethodImpl(MethodImplOptions.InternalCall)]
        void MovePage([In] IDocument Document, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PageIndex);
        [DispId(37), MethodImpl(MethodImplOptions.InternalCall)]
        void DetectFillingMethod();
        /// <summary>
        /// DetectDropoutColorWeights returns three weights through out ints. It reads the area from
        /// Rect, passed by reference, and takes the image from CSImgIndex.
        /// </summary>
        [DispId(38), MethodImpl(MethodImplOptions.InternalCall)]
        void DetectDropoutColorWeights(out int WRed, out int WGreen, out int WBlue, [In] ref IPRORECT Rect, [In] IMAGEINDEX CSImgIndex);
        /// <summary>
        /// GetFrameInfo returns an IPROFRAME struct by value, so that struct must also keep its
        /// native layout.
        /// </summary>
        [DispId(39), MethodImpl(MethodImplOptions.InternalCall)]
        IPROFRAME GetFrameInfo([In] int Index, [In] IMAGEINDEX Image);
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertToDirectTXT([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] DTXTOUTPUTFORMATS Format);
        bool KeepZoneOrder { [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] set; }
        bool Bookmarked { [DispId(42), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(42), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// State is a plain int here, while IPages and IPagesEvents use PAGESTATE for page states.
        /// </summary>
        int State { [DispId(43), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int UniqueID { [DispId(44), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IBackgroundZones BackgroundZones { [DispId(45), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// PreprocessInfo returns a PREPROCINFO struct by value.
        /// </summary>
        PREPROCINFO PreprocessInfo { [DispId(46), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Language returns a SAFEARRAY whose elements cross as VT_I4, one LANGUAGES value per
        /// element.
        /// </summary>
        LANGUAGES[] Language { [DispId(47), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] get; }
    }

    /// <summary>
    /// interface IPages
    /// The pages of a document: indexed access, selection, copy/move/remove by state, undo and
    /// redo. Its events are raised through IPagesEvents.
    /// </summary>
    [ComImport, Guid("7A446144-BAD9-4B42-AFAE-EC99A082B0DF"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IPages
    {
        /// <summary>
        /// IPages is also called through its vtable in this member order. The enumerator at DispId
        /// -4 goes through EnumeratorToEnumVariantMarshaler, which wraps the native IEnumVARIANT as
        /// an IEnumerator so that foreach works over the collection.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IPage this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ActivePageIndex and ActivePageID both identify the active page, the first by position
        /// and the second by UniqueID. FireActivePageChanged reports the old and new value of each.
        /// </summary>
        int ActivePageIndex { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Item and the positions are VARIANTs: a page interface or an index.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void MoveAt([In, MarshalAs(UnmanagedType.Struct)] object OldPosition, [In, MarshalAs(UnmanagedType.Struct)] object NewPosition);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectAll();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void DeselectAll();
        /// <summary>
        /// CopyPages, MovePages, RemovePages, CountByState, Indices, UniqueIDs and SelectPages all
        /// select pages by the same pair of PAGESTATE values, PageFlags and Mask, passed through
        /// unchanged.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void CopyPages([In] PAGESTATE PageFlags, [In] PAGESTATE Mask, [In] IDocument Document, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PageIndex);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void MovePages([In] PAGESTATE PageFlags, [In] PAGESTATE Mask, [In] IDocument Document, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PageIndex);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void RemovePages([In] PAGESTATE PageFlags, [In] PAGESTATE Mask);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAllPages();
        /// <summary>
        /// CopyAllPages, MoveAllPages, CopySelectedPages and MoveSelectedPages take a target
        /// IDocument plus an optional PageIndex VARIANT for the position in the target.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void CopyAllPages([In] IDocument Document, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PageIndex);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void MoveAllPages([In] IDocument Document, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PageIndex);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        IPage ItemByUniqueID([In] int ID);
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        int CountByState([In] PAGESTATE PageFlags, [In] PAGESTATE Mask);
        /// <summary>
        /// Indices and UniqueIDs return SAFEARRAYs of VT_I4 elements: the positions or the
        /// UniqueIDs of the pages that match the state pair.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        int[] Indices([In] PAGESTATE PageFlags, [In] PAGESTATE Mask);
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        int[] UniqueIDs([In] PAGESTATE PageFlags, [In] PAGESTATE Mask);
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectPages([In] PAGESTATE PageFlags, [In] PAGESTATE Mask);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedPages();
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        void CopySelectedPages([In] IDocument Document, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PageIndex);
        [DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
        void MoveSelectedPages([In] IDocument Document, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PageIndex);
        int ActivePageID { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// CanUndo and CanRedo are read-only and sit next to the Undo and Redo calls.
        /// </summary>
        bool CanUndo { [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool CanRedo { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        void Undo();
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
        void Redo();
    }

    /// <summary>
    /// interface IPagesEvents
    /// Outgoing interface of a pages collection, implemented by Pages.IPagesEventsClass and reached
    /// through the collection's connection point. Each callback carries the collection itself.
    /// </summary>
    [ComImport, Guid("1AB5BC59-7180-46F0-A95E-5C8BB55D9113"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IPagesEvents
    {
        /// <summary>
        /// The native source calls this IUnknown-based sink interface through its vtable, so the
        /// method order must match the native interface; the DispIds are not used for these calls.
        /// Most callbacks carry a page's UniqueID together with its index.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FirePageStateChanged([In] IPages Pages, [In] int PageUniqueID, [In] int PageIndex, [In] PAGESTATE OldPageState, [In] PAGESTATE NewPageState);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireActivePageChanged([In] IPages Pages, [In] int OldPageUniqueID, [In] int NewPageUniqueID, [In] int OldPageIndex, [In] int NewPageIndex);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void FireStatisticsChanged([In] IPages Pages, [In] int PageUniqueID, [In] int PageIndex);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void FirePageInserted([In] IPages Pages, [In] int PageUniqueID, [In] int PageIndex);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void FirePageRemoved([In] IPages Pages, [In] int PageUniqueID, [In] int PageIndex);
        /// <summary>
        /// The bulk callbacks carry SAFEARRAYs of VT_I4. FirePagesRemoved passes UniqueIDs and
        /// indices in two arrays, and FirePagesMoved passes them in three arrays with the old and
        /// new indices kept apart.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void FirePagesRemoved([In] IPages Pages, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] int[] PageUniqueIDs, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] int[] PageIndices);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void FirePageMoved([In] IPages Pages, [In] int PageUniqueID, [In] int OldPageIndex, [In] int NewPageIndex);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void FirePagesMoved([In] IPages Pages, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] int[] PageUniqueIDs, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] int[] OldPageIndices, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] int[] NewPageIndices);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void FireImageChanged([In] IPages Pages, [In] int PageUniqueID, [In] int PageIndex);
        /// <summary>
        /// FirePagesReordered carries only the collection, with no IDs or indices.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void FirePagesReordered([In] IPages Pages);
    }

    /// <summary>
    /// interface ICharacters
    /// The recognized characters of a page, or of one OCR zone or table cell of it.
    /// </summary>
    [ComImport, Guid("B603FC87-27F6-4D0E-B47E-C6B4D03D7BCB"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface ICharacters
    {
        /// <summary>
        /// ICharacters has the same shape as the other collections: an IEnumverator-marshaled
        /// enumerator, an int indexer and Count.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        ICharacter this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface ICharacter
    /// One recognized character: its UTF-16 code, the engine's confidence value (0 is sure) and
    /// its rectangle on the image, in pixels.
    /// </summary>
    [ComImport, Guid("D8875DDE-3FF2-451F-81F7-150C07B47726"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface ICharacter
    {
        ushort Code { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Confidence { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IPRORECT Rect { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IBackgroundZones
    /// The background zones that the layout analysis found on a page.
    /// </summary>
    [ComImport, Guid("7BB16D8C-BE2F-49F6-8655-161385E4581D"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IBackgroundZones
    {
        /// <summary>
        /// IBackgroundZones follows the same collection shape.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IBackgroundZone this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IBackgroundZone
    /// One background zone: its rectangle on the image, in pixels, and its colour as an RGB value.
    /// </summary>
    [ComImport, Guid("6F5548D2-5A21-42E8-AD58-F75E970961BC"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IBackgroundZone
    {
        IPRORECT Rect { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        uint Color { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
