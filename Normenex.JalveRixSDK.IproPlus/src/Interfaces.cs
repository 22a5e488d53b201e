/*
 * Declares the COM interfaces that managed code uses to reach the recognition engine. The runtime
 * builds each implementation from the ComImport and dual-interface attributes, so every member
 * call goes straight to the engine's object. Most of these objects also return their owning
 * Engine, and several return their Document. The collections (table cells, dictionary items,
 * sections and UI languages) share one shape: an enumerator at DispId -4, a default indexer at
 * DispId 0, and a Count. User dictionaries nest from the manager's UDSections, to each section's
 * UDItems, to items that carry a string value and an ITEMATTRIBUTE.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// interface IStatistics
    /// The object implementing this interface will contain the statistics of the specified document
    /// </summary>
    [ComImport, TypeLibType((short) 0x10c0), Guid("A5835B5E-BEB5-400C-B398-7E9D62FC3B4B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IStatistics
    {
        /// <summary>
        /// Members must stay in the engine's vtable order, because early-bound calls on a dual
        /// interface use slot position; inserting or reordering a member sends every later call to
        /// the wrong method. Each DispId must also match the engine's dispatch ID for late-bound
        /// calls.
        /// </summary>
        int CharNum { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int WordNum { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int RejectedCharNum { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int SuspectWordNum { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int ZoneNum { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int TableNum { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int GraphicsNum { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The timing values arrive as plain ints with no conversion or unit attached here.
        /// </summary>
        int RecognitionTime { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int ImageLoadTime { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int FullRecognitionTime { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int PreprocTime { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int DecompTime { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Engine and Document give back the owning objects, so code holding only the statistics
        /// can reach its source.
        /// </summary>
        IEngine Engine { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// enum ITEMATTRIBUTE
    /// specifies the way items are interpreted by OCR engine
    /// </summary>
    [Guid("A19320AF-CFAF-4661-9566-2AA953BEC288")]
    public enum ITEMATTRIBUTE
    {
        /// <summary>
        /// The engine receives the integer value, so these numbers cannot be changed. WALITERAL is
        /// 0, which makes it default(ITEMATTRIBUTE) and the value IUDItems.Remove sends when its
        /// Attribute argument is omitted.
        /// </summary>
        WAREGEXP = 1,
        WALITERAL = 0
    }

    /// <summary>
    /// interface ITableCell
    /// The object of this interface will contain the properties and methods of the specified table cell
    /// </summary>
    [ComImport, Guid("D54C84C7-3583-4F5D-B181-C75BD5DCF5EE"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface ITableCell
    {
        /// <summary>
        /// Dispatch IDs in this interface start at 0x65, not 1, and must keep matching the
        /// engine's.
        /// </summary>
        IEngine Engine { [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The returned rectangle depends on the Mapping argument, so one cell can give different
        /// IPRORECT values under different CELLMAPPING values.
        /// </summary>
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        IPRORECT Rect([In] CELLMAPPING Mapping);
        /// <summary>
        /// The getter and setter share DispId 0x68, as COM property get and put do.
        /// </summary>
        ZONETYPE Type { [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }

    /// <summary>
    /// interface ITableCells
    /// does the manipulations with the cells of tables found by OCR engine 
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short) 0x10c0), Guid("B61532FB-7547-462D-A2A9-95BC964E7A22")]
    internal interface ITableCells
    {
        /// <summary>
        /// DispId -4 is the standard new-enum ID. EnumeratorToEnumVariantMarshaler wraps the
        /// engine's variant enumerator as an IEnumerator, which lets foreach walk the cells.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        /// <summary>
        /// As DispId 0, the indexer is the collection's default member.
        /// </summary>
        ITableCell this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(0x64), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// LocateCells returns nothing. Its result can be seen only by reading Count, ColumnCount,
        /// RowCount and the width and height getters afterwards.
        /// </summary>
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        void LocateCells();
        /// <summary>
        /// Columns comes before Rows. For example, SetGrid(3, 5) asks for 3 columns and 5 rows, so
        /// swapped arguments give a transposed grid whenever the counts differ.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        void SetGrid([In] int Columns, [In] int Rows);
        /// <summary>
        /// Widths and heights are read and written one column or row at a time by index, as plain
        /// ints.
        /// </summary>
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        int GetColumnWidth([In] int Column);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnWidth([In] int Column, [In] int Width);
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        int GetRowHeight([In] int Row);
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        void SetRowHeight([In] int Row, [In] int Height);
        /// <summary>
        /// An omitted Row is filled in with -1 through the Optional and DefaultParameterValue
        /// attributes, so MergeColumns(1, 2) sends Start 1, End 2 and Row -1. MergeRows does the
        /// same with Column.
        /// </summary>
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        void MergeColumns([In] int Start, [In] int End, [In, Optional, DefaultParameterValue(-1)] int Row);
        [DispId(0x6e), MethodImpl(MethodImplOptions.InternalCall)]
        void MergeRows([In] int Start, [In] int End, [In, Optional, DefaultParameterValue(-1)] int Column);
        /// <summary>
        /// Position and Row both default to -1. To give Row while leaving Position out, a C# caller
        /// must use a named argument, because positional calls fill Position first.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        void SplitColumn([In] int Column, [In, Optional, DefaultParameterValue(-1)] int Position, [In, Optional, DefaultParameterValue(-1)] int Row);
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        void SplitRow([In] int Row, [In, Optional, DefaultParameterValue(-1)] int Position, [In, Optional, DefaultParameterValue(-1)] int Column);
        /// <summary>
        /// TableBorder and CellBorder are separate read-write CELLBORDERSTYLE properties, each with
        /// one DispId shared by get and set.
        /// </summary>
        CELLBORDERSTYLE TableBorder { [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        CELLBORDERSTYLE CellBorder { [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// ColumnCount and RowCount are separate from Count, which has its own DispId, 0x64.
        /// </summary>
        int ColumnCount { [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int RowCount { [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IUDItem
    /// The object of this interface will contain the properties and methods of the user dictionary item
    /// </summary>
    [ComImport, TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("FBDBBD15-E3B4-469F-94A6-F1004126C7F6")]
    internal interface IUDItem
    {
        string Value { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Value and Attribute have no setters. Changing an item therefore means removing it and
        /// adding it again.
        /// </summary>
        ITEMATTRIBUTE Attribute { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IUDItems
    /// The object of this interface will contain the properties and methods of the user dictionary items collection
    /// </summary>
    [ComImport, TypeLibType((short) 0x10c0), Guid("BDDA186F-FDC0-4EA5-8F5F-CDCE6671F120"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IUDItems
    {
        /// <summary>
        /// Same enumerator pattern as the table cells, so foreach works over the items.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IUDItem this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int NewIndex { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Add sends the text as a BSTR together with its ITEMATTRIBUTE, and returns the item the
        /// engine created.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        IUDItem Add([In, MarshalAs(UnmanagedType.BStr)] string Item, [In] ITEMATTRIBUTE Flag);
        /// <summary>
        /// Item is marshaled as a VARIANT, so its type is not fixed. If Attribute is omitted,
        /// WALITERAL is sent even when the entry was added with WAREGEXP.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Item, [In, Optional, DefaultParameterValue(ITEMATTRIBUTE.WALITERAL)] ITEMATTRIBUTE Attribute);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
    }

    /// <summary>
    /// interface IUDManager
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short) 0x10c0), Guid("CB1F1186-E407-4F19-B952-8DBF77B58D6D")]
    internal interface IUDManager
    {
        /// <summary>
        /// UDSections is the entry point to the dictionary's content: from it come the sections,
        /// then their UDItems.
        /// </summary>
        IUDSections UDSections { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// IsDirty and Embedded arrive as VARIANT_BOOL values and are converted to bool by the
        /// MarshalAs attribute.
        /// </summary>
        bool IsDirty { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        bool Embedded { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        IEngine Engine { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Save is DispId 50 decimal, which is 0x32, so the following hex IDs 0x33 through 0x38 run
        /// on in sequence.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
        /// <summary>
        /// Document defaults to null, so a C# caller may pass only the name. Open takes the same
        /// pair of arguments.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string UDName, [In, Optional, DefaultParameterValue(null)] IDocument Document);
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        void Create();
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string UDName, [In, Optional, DefaultParameterValue(null)] IDocument Document);
        /// <summary>
        /// Export takes a UDSAVESTYLE that chooses the output style.
        /// </summary>
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        void Export([In, MarshalAs(UnmanagedType.BStr)] string UDName, [In] UDSAVESTYLE Style);
        /// <summary>
        /// When Section is omitted, the string "0" is sent, not null or an empty string.
        /// KeepSections goes across as a VARIANT_BOOL.
        /// </summary>
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)]
        void Import([In, MarshalAs(UnmanagedType.BStr)] string UDName, [In, MarshalAs(UnmanagedType.VariantBool)] bool KeepSections, [In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("0")] string Section);
    }

    /// <summary>
    /// interface IUDSection
    /// </summary>
    [ComImport, TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("C049E1A9-34E4-4D76-8B8D-1535B1CA49AD")]
    internal interface IUDSection
    {
        /// <summary>
        /// A section holds only its name, its items and its engine; entries are added and removed
        /// through UDItems.
        /// </summary>
        string Name { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        IUDItems UDItems { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IUDSections
    /// </summary>
    [ComImport, Guid("E54A79B4-0BBE-41CD-A008-B64C59327CAE"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short) 0x10c0)]
    internal interface IUDSections
    {
        /// <summary>
        /// Same enumerator pattern as the other collections.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Unlike the int indexers elsewhere in this file, Index is an object marshaled as a
        /// VARIANT, so the argument type is not fixed to int.
        /// </summary>
        IUDSection this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The new section's name goes across as a BSTR, and the created section is returned.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        IUDSection Add([In, MarshalAs(UnmanagedType.BStr)] string NewSection);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
    }

    /// <summary>
    /// interface IUILanguage
    /// </summary>
    [ComImport, Guid("783398CA-0C05-4155-8A5F-ABFC4A5ECAA1"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IUILanguage
    {
        /// <summary>
        /// All members are read-only; Name and Name_639_2B both come back as BSTR strings.
        /// </summary>
        LANGUAGES ID { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Engine is DispId 3, not 2. Dispatch IDs must match the engine's, so don't renumber to
        /// close the gap.
        /// </summary>
        IEngine Engine { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string Name_639_2B { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// interface IUILanguages
    /// </summary>
    [ComImport]
    [GuidAttribute("CF25197F-6285-4883-AD12-3A397AB1DB9A")]
    [TypeLibTypeAttribute((short) 0x10c0)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    internal interface IUILanguages
    {
        /// <summary>
        /// Same enumerator, int indexer and Count pattern, all read-only.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IUILanguage this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
