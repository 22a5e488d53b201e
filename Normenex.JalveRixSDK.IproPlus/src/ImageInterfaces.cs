/*
 * Declares the COM interfaces behind the image and zone wrappers: IImage (one page image with its
 * preprocessing operations), IImageFile (a multi-page image file), IUserZone and IUserZones (the
 * zones a caller defines on a page), IOCRZone and IOCRZones (the read-only zones the engine
 * found), and IRemovedLine and IRemovedLines (the lines taken out of an image). Every member is
 * declared in the form the wrappers call it. The file also holds the enumerators that the
 * UserZones, OCRZones and RemovedLines wrappers hand to foreach, which wrap each raw item.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// interface IImage
    /// One image of a page, addressed through IMAGEINDEX, with its preprocessing operations
    /// </summary>
    [ComImport, Guid("242E9346-1B88-44ED-8443-5AC19ACC14F2"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IImage
    {
        /// <summary>
        /// Members of a ComImport interface take vtable slots in the order they are declared, after
        /// the IUnknown and IDispatch slots that a dual interface carries. Inserting, removing or
        /// reordering members here therefore sends every later early-bound call to a different
        /// native method. DispIds only steer late-bound calls. When Image is omitted, the call
        /// passes II_CURRENT.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        IImageInfo ImageInfo([In, Optional, DefaultParameterValue(IMAGEINDEX.II_CURRENT)] IMAGEINDEX Image);
        /// <summary>
        /// VariantBool marshals the native 16-bit VARIANT_BOOL, in which true is -1, to and from a
        /// CLR bool. Every bool in this file carries it, on returns and on setter parameters alike.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool Paletted([In, Optional, DefaultParameterValue(IMAGEINDEX.II_CURRENT)] IMAGEINDEX Image);
        /// <summary>
        /// UnmanagedType.Struct on an object return means the value arrives as a VARIANT and is
        /// unpacked to whatever CLR type its contents map to. Callers have to test the runtime type
        /// rather than assume one.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Palette([In, Optional, DefaultParameterValue(IMAGEINDEX.II_CURRENT)] IMAGEINDEX Image);
        /// <summary>
        /// Engine and Document are get-only. Each read is a separate call across the COM boundary,
        /// so code that needs the value several times can keep the returned reference.
        /// </summary>
        IEngine Engine { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Write-only, as the wrapper only ever sets it.
        /// </summary>
        IPROSIZE Resolution { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool MatchFileFormat([In] IMF_FORMAT ImgFileFormat);
        /// <summary>
        /// Rect goes by ref, so the native side receives a pointer to the caller's IPRORECT. C#
        /// therefore requires a variable as the argument, not a property value or a constructor
        /// expression.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        IMemoryBitmap GetToMemory([In] IMAGEINDEX Image, [In] ref IPRORECT Rect);
        /// <summary>
        /// The point goes in by ref, and the result comes back as a separate IPROPOINT return
        /// value. SrcImage and DstImage are both required here, unlike the optional Image
        /// parameters above.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        IPROPOINT TransformCoordinates([In] IMAGEINDEX SrcImage, [In] ref IPROPOINT Point, [In] IMAGEINDEX DstImage);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool IsBlank();
        /// <summary>
        /// DetectSkew yields two results: an IMG_ROTATE return value and an int Slope through an
        /// out parameter. Deskew takes an int Slope of the same type, so the out value can be
        /// passed straight on.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        IMG_ROTATE DetectSkew(out int Slope);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void Deskew([In] int Slope);
        /// <summary>
        /// Despeckle and IsBlank take no arguments here. Their IImageFile counterparts take a page
        /// number.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void Despeckle();
        /// <summary>
        /// Invert takes its rectangle by ref, as GetToMemory does, while Render and RenderToMemory
        /// take theirs by value. Each form has to match the native signature, so changing one
        /// changes what the native side receives.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void Invert([In] ref IPRORECT Rect);
        /// <summary>
        /// Rotate takes the same IMG_ROTATE type that DetectSkew returns.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void Rotate([In] IMG_ROTATE Rotation);
        /// <summary>
        /// Omitted optional arguments take the declared defaults: Brightness 50, Threshold 127 and
        /// ResolEnh cast from 0. For example, Convert2BW(c) sends c, 50, 127 and 0, exactly as if
        /// the caller had written them out.
        /// </summary>
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        void Convert2BW([In] IMG_CONVERSION Conversion, [In, Optional, DefaultParameterValue(50)] int Brightness, [In, Optional, DefaultParameterValue(127)] int Threshold, [In, Optional, DefaultParameterValue((IMG_RESENH) 0)] IMG_RESENH ResolEnh);
        /// <summary>
        /// DC is a raw device-context handle; the rectangles go by value.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        void Render([In] IntPtr DC, [In] IPRORECT SourceRect, [In] IPRORECT DestRect, [In, Optional, DefaultParameterValue(IMAGEINDEX.II_CURRENT)] IMAGEINDEX Image);
        /// <summary>
        /// Returns an IMemoryBitmap. RenderToMemoryByParams takes the same first three parameters,
        /// makes Image mandatory and adds stretch mode, line order, RGB order and the Strict flag.
        /// </summary>
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        IMemoryBitmap RenderToMemory([In] IPRORECT SourceRect, [In] IPROSIZE DestSize, [In, Optional, DefaultParameterValue(IMAGEINDEX.II_CURRENT)] IMAGEINDEX Image);
        /// <summary>
        /// Both results come back through out parameters. Source arrives as a BSTR that the
        /// marshaler converts to a CLR string, and the page number arrives as an int.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        void GetOrigin([MarshalAs(UnmanagedType.BStr)] out string Source, out int PageNamber);
        /// <summary>
        /// Takes the area by ref, together with a DESPECKLE_METHOD and an int Level. Despeckle
        /// above takes nothing.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void DespeckleByMethod([In] ref IPRORECT Rect, [In] DESPECKLE_METHOD Method, [In] int Level);
        /// <summary>
        /// The rectangles travel as safe arrays of IPRORECT records, in and out.
        /// </summary>
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
        IPRORECT[] DetectPunchHoles([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)] IPRORECT[] ROIs, [In] int MinDiameter, [In] int MaxDiameter);
        /// <summary>
        /// Takes the same safe-array-of-IPRORECT shape that DetectPunchHoles returns. A detected
        /// array can therefore be passed back as it is, or after entries are dropped from it.
        /// </summary>
        [DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
        void RemovePunchHoles([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)] IPRORECT[] Holes);
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveBorders([In] int MaxWidth);
        /// <summary>
        /// Flags is a plain int rather than an enum, so the marshaler passes any bit pattern
        /// through unchecked.
        /// </summary>
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        void AutoCrop([In] int LeftRightMargin, [In] int TopBottomMargin, [In] int Flags);
        /// <summary>
        /// Erode and Dilate share the ERO_DIL_TYPE parameter type.
        /// </summary>
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        void Erode([In] ERO_DIL_TYPE Type);
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        void Dilate([In] ERO_DIL_TYPE Type);
        /// <summary>
        /// BitsPerPixel and Flags are both plain ints, so the marshaler checks neither.
        /// </summary>
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
        void Convert([In] int BitsPerPixel, [In] int Flags);
        /// <summary>
        /// Color is a uint, so a full 32-bit value passes through without a sign. Merge takes its
        /// Color the same way.
        /// </summary>
        [DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
        void Fill([In] ref IPRORECT Rect, [In] uint Color, [In] FILLAREA_FLAGS Flags);
        /// <summary>
        /// Every parameter is required here. Strict is marshaled as a VARIANT_BOOL, and the
        /// rectangle and size go by value.
        /// </summary>
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
        IMemoryBitmap RenderToMemoryByParams([In] IPRORECT SourceRect, [In] IPROSIZE DestSize, [In] IMAGEINDEX Image, [In] IMG_STRETCHMODE StretchMode, [In] IMG_LINEORDER LineOrder, [In] IMG_RGBORDER RGBOrder, [In, MarshalAs(UnmanagedType.VariantBool)] bool Strict);
        /// <summary>
        /// Copy and Merge take the source image as its raw interface, which may be null.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        void Copy([In] ref IPRORECT RectTarget, [In] IImage ImageSource, [In] ref IPRORECT RectSource);
        /// <summary>
        /// Takes Copy's parameters in the same order, then a uint Color.
        /// </summary>
        [DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
        void Merge([In] ref IPRORECT RectTarget, [In] IImage ImageSource, [In] ref IPRORECT RectSource, [In] uint Color);
    }

    /// <summary>
    /// interface IImageFile
    /// A multi-page image file; every page operation names its page by number
    /// </summary>
    [ComImport, Guid("6806ADF9-2252-4695-92D1-FEF866D8EA1D"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IImageFile
    {
        /// <summary>
        /// FileName is get-only, while Name has both accessors under the same DispId, as COM
        /// property get and put do.
        /// </summary>
        string FileName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        bool AlwaysOpen { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        int PageCount { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Page has [Optional] but no DefaultParameterValue, so a C# call that omits it passes
        /// default(int), which is 0. Members declared with DefaultParameterValue(-1), such as
        /// SaveAs, pass -1 instead. Because both kinds sit in this interface, omitting Page does
        /// not send the same number everywhere.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        IMF_FORMAT Format([In, Optional] int Page);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        IImageInfo Info([In, Optional] int Page);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool Paletted([In, Optional] int Page);
        /// <summary>
        /// GetPalette returns a VARIANT and SetPalette takes one, so a value read from one page can
        /// be handed back for another page unchanged.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPalette([In, Optional] int Page);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPalette([In] int Page, [In, MarshalAs(UnmanagedType.Struct)] object Palette);
        IEngine Engine { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The format is required. An omitted Page becomes -1.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] IMF_FORMAT Format, [In, Optional, DefaultParameterValue(-1)] int Page);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveArea([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] IMF_FORMAT Format, [In] int Page, [In] ref IPRORECT Rect);
        /// <summary>
        /// An omitted Page becomes 0 here. CreateMemoryBitmapArea makes the page and the rectangle
        /// mandatory.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        IMemoryBitmap CreateMemoryBitmap([In, Optional] int Page);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        IMemoryBitmap CreateMemoryBitmapArea([In] int Page, [In] ref IPRORECT Rect);
        /// <summary>
        /// An omitted DstFormat passes the IMF_FORMAT cast from 45, and an omitted Page passes -1.
        /// The same 45 default appears on each page-creating and page-copying member below, so
        /// changing it in one place makes them differ.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePage([In] IImageInfo Info, [In, Optional, DefaultParameterValue(-1)] int Page, [In, Optional, DefaultParameterValue((IMF_FORMAT) 45)] IMF_FORMAT DstFormat);
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePageFromBitmap([In] IMemoryBitmap Bitmap, [In, Optional, DefaultParameterValue(-1)] int Page, [In, Optional, DefaultParameterValue((IMF_FORMAT) 45)] IMF_FORMAT DstFormat);
        /// <summary>
        /// Page is optional without a value here, so it becomes 0 when omitted.
        /// CreatePageFromBitmap's Page becomes -1.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        void UpdatePageFromBitmap([In] IMemoryBitmap Bitmap, [In, Optional] int Page, [In, Optional, DefaultParameterValue((IMF_FORMAT) 45)] IMF_FORMAT DstFormat);
        /// <summary>
        /// The source file goes across as a raw IImageFile interface. An omitted SrcPage becomes -1
        /// here and in InsertPage, while UpdatePage makes SrcPage mandatory.
        /// </summary>
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        void AppendPage([In] IImageFile SrcImage, [In, Optional, DefaultParameterValue(-1)] int SrcPage, [In, Optional, DefaultParameterValue((IMF_FORMAT) 45)] IMF_FORMAT DstFormat);
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        void InsertPage([In] int Page, [In] IImageFile SrcImage, [In, Optional, DefaultParameterValue(-1)] int SrcPage, [In, Optional, DefaultParameterValue((IMF_FORMAT) 45)] IMF_FORMAT DstFormat);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void UpdatePage([In] int Page, [In] IImageFile SrcImage, [In] int SrcPage, [In, Optional, DefaultParameterValue((IMF_FORMAT) 45)] IMF_FORMAT DstFormat);
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePage([In] int Page);
        [DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
        void Pack();
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool IsBlank([In, Optional] int Page);
        /// <summary>
        /// Clear and Invert both take the rectangle by ref, and an omitted Page becomes -1.
        /// </summary>
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear([In] ref IPRORECT Rect, [In, Optional, DefaultParameterValue(-1)] int Page);
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        void Invert([In] ref IPRORECT Rect, [In, Optional, DefaultParameterValue(-1)] int Page);
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        void Rotate([In] IMG_ROTATE Rotation, [In, Optional, DefaultParameterValue(-1)] int Page);
        /// <summary>
        /// Size goes by ref, as it does in the other Transform members. An omitted Page becomes -1.
        /// </summary>
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
        void Transform([In] int BitsPerPixel, [In] ref IPROSIZE Size, [In, Optional, DefaultParameterValue(-1)] int Page);
        [DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPalette([In] ref IPROSIZE Size, [In, Optional, DefaultParameterValue(-1)] int Page);
        /// <summary>
        /// Original and Transformed are VARIANTs holding the point sets.
        /// </summary>
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
        void TransformByPoints([In, MarshalAs(UnmanagedType.Struct)] object Original, [In, MarshalAs(UnmanagedType.Struct)] object Transformed, [In] ref IPROSIZE Size, [In, Optional] int Page);
        /// <summary>
        /// Passes eight doubles by value, named M00 through M21, then Size by ref. Page is optional
        /// with no value, so it becomes 0 when omitted.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        void TransformByMatrix([In] double M00, [In] double M01, [In] double M02, [In] double M10, [In] double M11, [In] double M12, [In] double M20, [In] double M21, [In] ref IPROSIZE Size, [In, Optional] int Page);
        /// <summary>
        /// ResolEnh is optional with no explicit value, so an omitted argument becomes 0, the same
        /// number IImage.Convert2BW declares. An omitted Page becomes -1.
        /// </summary>
        [DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
        void Convert2BW([In] IMG_CONVERSION Conversion, [In, Optional, DefaultParameterValue(50)] int Brightness, [In, Optional, DefaultParameterValue(127)] int Threshold, [In, Optional] IMG_RESENH ResolEnh, [In, Optional, DefaultParameterValue(-1)] int Page);
        /// <summary>
        /// An omitted Page becomes 0 for DetectSkew, Deskew and Despeckle, but -1 for Deskew3D.
        /// </summary>
        [DispId(32), MethodImpl(MethodImplOptions.InternalCall)]
        IMG_ROTATE DetectSkew(out int Slope, [In, Optional] int Page);
        [DispId(33), MethodImpl(MethodImplOptions.InternalCall)]
        void Deskew([In] int Slope, [In, Optional] int Page);
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
        void Deskew3D([In, Optional, DefaultParameterValue(-1)] int Page);
        [DispId(35), MethodImpl(MethodImplOptions.InternalCall)]
        void Despeckle([In, Optional] int Page);
        /// <summary>
        /// Returns an IRemovedLines collection. RemovedLineEnumerator below wraps each of its
        /// IRemovedLine items as a RemovedLine.
        /// </summary>
        [DispId(36), MethodImpl(MethodImplOptions.InternalCall)]
        IRemovedLines RemoveLines([In] ref IPRORECT Rect, [In, Optional] int Page);
        int UniqueID { [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IUserZone
    /// A zone defined by the caller on a page, with its recognition settings
    /// </summary>
    [ComImport, Guid("A43D4E5B-D5C2-4940-97CF-D6347F56ABA9"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IUserZone
    {
        /// <summary>
        /// IUserZone and IOCRZone give the same DispIds to their same-named members. Each setter
        /// reuses its getter's DispId, as COM property put and get do.
        /// </summary>
        IEngine Engine { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        ZONETYPE Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        IPRORECT BoundingRect { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The counts are separate calls from the indexed getters Rect and Point. A loop reads the
        /// count once, then makes one native call per index.
        /// </summary>
        int RectCount { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int PointCount { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        IPRORECT Rect([In] int Index);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        IPROPOINT Point([In] int Index);
        RECOGNITIONMODULE Module { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        FILLINGMETHOD ZoneFillingMethod { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        CHR_FILTER Filter { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        string UserDictSection { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The boolean settings from here through CorrectProperNames each carry VariantBool twice:
        /// on the getter's return and on the setter's parameter. Dropping either attribute changes
        /// how that direction is marshaled.
        /// </summary>
        bool IgnoreCase { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool DisableUserDict { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool DisableVerticalDict { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool DisableSpellLangDict { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool DisableCorrection { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool DisableUserCheck { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool IgnoreWhiteSpace { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool CheckFullLines { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool IncludePunctuation { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        bool CorrectProperNames { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        ITableCells TableCells { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// AddRect and SubRect both take the rectangle by ref, so the argument must be a variable.
        /// </summary>
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        void AddRect([In] ref IPRORECT Rect);
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        void SubRect([In] ref IPRORECT Rect);
        /// <summary>
        /// Passes an IPROPOINT by ref. ShiftZones on IUserZones takes the same shape.
        /// </summary>
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        void Shift([In] ref IPROPOINT Shift);
        /// <summary>
        /// Percent is a float, as it is for ScaleZones on IUserZones.
        /// </summary>
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
        void Scale([In] float Percent);
        string FormFieldName { [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        int UniqueID { [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Selected { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
    }

    /// <summary>
    /// interface IUserZones
    /// The user zones of a page
    /// </summary>
    [ComImport, Guid("F37E9BFF-9EE5-4D29-ACC3-E6B69001632F"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IUserZones
    {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, the standard COM id for a collection's enumerator.
        /// EnumeratorToEnumVariantMarshaler turns the returned IEnumVARIANT into an IEnumerator
        /// that implements ICustomAdapter. UserZonesEnumerator.Dispose depends on that adapter.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the default member for late-bound
        /// callers. It returns the raw IUserZone, unwrapped.
        /// </summary>
        IUserZone this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ToFile is a VARIANT_BOOL that becomes false when omitted. FileName is always required.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveTemplate([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.VariantBool)] bool ToFile);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool RestoreUserZones();
        /// <summary>
        /// Omitting both arguments passes ZONETYPE.TEXT and -1. The new zone comes back as a raw
        /// IUserZone.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        IUserZone Add([In, Optional, DefaultParameterValue(ZONETYPE.TEXT)] ZONETYPE Type, [In, Optional, DefaultParameterValue(-1)] int Index);
        /// <summary>
        /// Item is a VARIANT: the zone's interface, or whatever else the caller passed.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void ShiftZones([In] ref IPROPOINT Shift);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void ScaleZones([In] float Percent);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        IUserZone ItemByUniqueID([In] int ID);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectAll();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void DeselectAll();
    }

    /// <summary>
    /// interface IOCRZone
    /// A zone found by the engine; its settings are read-only
    /// </summary>
    [ComImport, Guid("A0AD44BD-E34E-4113-85B9-28261011114D"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IOCRZone
    {
        IEngine Engine { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        ZONETYPE Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IPRORECT BoundingRect { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int RectCount { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int PointCount { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        IPRORECT Rect([In] int Index);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        IPROPOINT Point([In] int Index);
        RECOGNITIONMODULE Module { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        FILLINGMETHOD ZoneFillingMethod { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        CHR_FILTER Filter { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string UserDictSection { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        bool IgnoreCase { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool DisableUserDict { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool DisableVerticalDict { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool DisableSpellLangDict { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool DisableCorrection { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool DisableUserCheck { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool IgnoreWhiteSpace { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool CheckFullLines { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool IncludePunctuation { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        bool CorrectProperNames { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        ITableCells TableCells { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string FormFieldName { [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        int UniqueID { [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IOCRZones
    /// The zones the engine found on a page
    /// </summary>
    [ComImport, Guid("DA84BBE9-1247-40DA-A589-DEB5E1CDADE2"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IOCRZones
    {
        /// <summary>
        /// Uses the same DISPID_NEWENUM and custom marshaler as IUserZones. OcrZoneEnumerator wraps
        /// what this returns.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IOCRZone this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Carries DispId 11, as in IUserZones, and leaves 4 through 10 unused here. Early-bound
        /// calls still reach it through the sixth declared member's slot.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        IOCRZone ItemByUniqueID([In] int ID);
    }

    /// <summary>
    /// interface IRemovedLine
    /// One line taken out of an image, in pixel coordinates
    /// </summary>
    [ComImport, Guid("A0B7AA33-74FC-4D3C-A593-2AA143EC8654"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IRemovedLine
    {
        /// <summary>
        /// Each of the six properties is its own native call, so reading a whole line takes six
        /// round trips.
        /// </summary>
        int StartX { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int StartY { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int EndX { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int EndY { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Width { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Vertical { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
    }

    /// <summary>
    /// interface IRemovedLines
    /// The lines removed by one RemoveLines call
    /// </summary>
    [ComImport, Guid("1379FF08-3E8F-483D-B19D-6351E24B86CC"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IRemovedLines
    {
        /// <summary>
        /// Same enumerator pattern as the zone collections. RemovedLineEnumerator wraps the result.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes the indexer the default member. It returns a raw IRemovedLine.
        /// </summary>
        IRemovedLine this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Hands out each IUserZone item of the inner enumerator as a new UserZone wrapper and anything else as
    /// it is; Dispose releases the engine's enumerator when the inner one is a marshaler adapter.
    /// </summary>
    internal class UserZonesEnumerator : IEnumerator, IDisposable
    {
        /// <summary>
        /// The inner enumerator is stored as passed, not copied. Advancing this wrapper therefore
        /// advances it.
        /// </summary>
        private IEnumerator pEnum;

        /// <summary>
        /// Does no null check. A null enumerator is stored, and the first MoveNext throws
        /// NullReferenceException.
        /// </summary>
        public UserZonesEnumerator(IEnumerator pEnumerator)
        {
            pEnum = pEnumerator;
        }

        public virtual object Current
        {
            get
            {
                // Every read of Current builds a new UserZone around the same IUserZone. Reading
                // it twice at one position gives two distinct wrapper objects.
                object val = pEnum.Current;
                IUserZone pItem = val as IUserZone;
                // Items that are not IUserZone, null included, are returned unchanged rather than
                // wrapped.
                return pItem != null ? new UserZone(pItem) : val;
            }
        }

        /// <summary>
        /// Reset and MoveNext only forward to the inner enumerator. This class keeps no position of
        /// its own.
        /// </summary>
        public virtual void Reset()
        {
            pEnum.Reset();
        }

        public virtual bool MoveNext()
        {
            return pEnum.MoveNext();
        }

        /// <summary>
        /// With disposing false nothing is released, and this class declares no finalizer. The
        /// method is virtual so that a derived class can add its own cleanup.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only an enumerator produced by the custom marshaler implements ICustomAdapter.
                // Any other IEnumerator is left alone.
                ICustomAdapter adapter = pEnum as ICustomAdapter;
                if (adapter != null)
                {
                    // ReleaseComObject decrements the runtime callable wrapper's count on the
                    // native IEnumVARIANT, so the native enumerator is let go now rather than
                    // whenever garbage collection runs.
                    Marshal.ReleaseComObject(adapter.GetUnderlyingObject());
                }
            }
        }

        /// <summary>
        /// foreach calls Dispose on an enumerator that implements IDisposable. A loop over the
        /// collection therefore releases the native enumerator on normal exit, break or exception.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Hands out each IOCRZone item of the inner enumerator as a new OCRZone wrapper and anything else as
    /// it is; Dispose releases the engine's enumerator when the inner one is a marshaler adapter.
    /// </summary>
    internal class OcrZoneEnumerator : IEnumerator, IDisposable
    {
        /// <summary>
        /// Any IEnumerator can be passed in. Only one made by the custom marshaler has its native
        /// object released in Dispose.
        /// </summary>
        private IEnumerator pEnum;

        public OcrZoneEnumerator(IEnumerator pEnumerator)
        {
            pEnum = pEnumerator;
        }

        public virtual object Current
        {
            get
            {
                object val = pEnum.Current;
                IOCRZone pItem = val as IOCRZone;
                // Builds a new OCRZone on each read and passes non-IOCRZone items through
                // unchanged, so identity comparisons between two reads fail.
                return pItem != null ? new OCRZone(pItem) : val;
            }
        }

        public virtual void Reset()
        {
            pEnum.Reset();
        }

        public virtual bool MoveNext()
        {
            // The inner result is returned as it is, so false signals the end of the sequence.
            return pEnum.MoveNext();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ICustomAdapter adapter = pEnum as ICustomAdapter;
                if (adapter != null)
                {
                    // Releases the native enumerator behind the adapter, not the adapter itself.
                    Marshal.ReleaseComObject(adapter.GetUnderlyingObject());
                }
            }
        }

        /// <summary>
        /// foreach invokes this through IDisposable, so a loop over OCR zones frees the native
        /// enumerator when it ends.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Hands out each IRemovedLine item of the inner enumerator as a new RemovedLine wrapper and anything else as
    /// it is; Dispose releases the engine's enumerator when the inner one is a marshaler adapter.
    /// </summary>
    internal class RemovedLineEnumerator : IEnumerator, IDisposable
    {
        /// <summary>
        /// Holds the inner enumerator whose items are IRemovedLine interfaces.
        /// </summary>
        private IEnumerator pEnum;

        public RemovedLineEnumerator(IEnumerator pEnumerator)
        {
            pEnum = pEnumerator;
        }

        public virtual object Current
        {
            get
            {
                object val = pEnum.Current;
                IRemovedLine pItem = val as IRemovedLine;
                // Builds a new RemovedLine on each read. Any other item, null included, passes
                // through unchanged.
                return pItem != null ? new RemovedLine(pItem) : val;
            }
        }

        public virtual void Reset()
        {
            pEnum.Reset();
        }

        public virtual bool MoveNext()
        {
            // Forwards directly. The wrapper does no bookkeeping between calls.
            return pEnum.MoveNext();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ICustomAdapter adapter = pEnum as ICustomAdapter;
                if (adapter != null)
                {
                    // Releases the underlying IEnumVARIANT through the adapter, the same way the
                    // two zone enumerators do.
                    Marshal.ReleaseComObject(adapter.GetUnderlyingObject());
                }
            }
        }

        /// <summary>
        /// Dispose(true) releases the native enumerator, and SuppressFinalize keeps any finalizer a
        /// derived class adds from running afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
