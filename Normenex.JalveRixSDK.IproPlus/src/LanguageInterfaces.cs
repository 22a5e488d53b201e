/*
 * Declares the COM interfaces behind the language and dictionary wrappers: one recognition
 * language and the recognition-language collection with its outgoing IRecognitionLanguagesEvents,
 * one spell-checking language and its collection, one vertical (special-field) dictionary and its
 * collection, and ISearchText, the text-search object that IDocument.GetFindText returns. The
 * collections share one shape: an enumerator at DispId -4, a default indexer at DispId 0, and a
 * Count. Strings cross as BSTR and booleans as VARIANT_BOOL.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// interface IRecognitionLanguage
    /// One recognition language: its identifiers and names, the modules that support it, its
    /// script group and continent, and whether the engine uses it.
    /// </summary>
    [ComImport, Guid("46A4EECE-F63B-4304-AD89-B9399636D4A6"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IRecognitionLanguage
    {
        LANGUAGES ID { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Name_639_1 { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Name_639_2B { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Name_639_3 { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Name_Win { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// A set of RM_FLAGS bits; more than one module may be named.
        /// </summary>
        RM_FLAGS UsableModule { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        BASIC_LANGUAGE_CHARSET LanguageGroup { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        CONTINENT Continent { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int WinLangID { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The only writable property; getter and setter share one DispId.
        /// </summary>
        bool Enabled { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        IEngine Engine { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IRecognitionLanguages
    /// The recognition languages of the engine or of a document, with bulk enabling and the
    /// character-support queries.
    /// </summary>
    [ComImport, Guid("C1F076AE-2CAC-497A-9C2C-ACB4B2AA6B81"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IRecognitionLanguages
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IRecognitionLanguage this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void DisableAll();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void EnableAll();
        /// <summary>
        /// Takes the character codes as a SAFEARRAY of unsigned shorts and answers one
        /// VARIANT_BOOL per code, in the same order.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BOOL)]
        bool[] SupportedCharacters([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI2)] ushort[] Characters);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BOOL)]
        bool[] EnabledCharacters([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI2)] ushort[] Characters);
    }

    /// <summary>
    /// interface IRecognitionLanguagesEvents
    /// Outgoing interface of the recognition-language collection, implemented by
    /// RecognitionLanguages.IRecognitionLanguagesEventsClass and reached through the collection's
    /// connection point, whose GUID is this interface's.
    /// </summary>
    [ComImport, Guid("B105DDA4-35B8-4C38-8F57-10B7F22548CA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IRecognitionLanguagesEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireLanguageChanged([In] LANGUAGES Language, [In, MarshalAs(UnmanagedType.VariantBool)] bool Enabled);
    }

    /// <summary>
    /// interface ISpellLanguage
    /// One spell-checking language; read-only.
    /// </summary>
    [ComImport, Guid("A46D2605-0B70-4C5D-8E6F-51636871534D"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface ISpellLanguage
    {
        LANGUAGES ID { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface ISpellLanguages
    /// The spell-checking languages of the engine.
    /// </summary>
    [ComImport, Guid("976B6A66-C929-4FB6-8E92-12DC5DB469F9"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface ISpellLanguages
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        ISpellLanguage this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IVerticalDictionary
    /// One vertical dictionary: its language, name and name ID, and whether the engine uses it.
    /// </summary>
    [ComImport, Guid("292EF69B-B980-45DB-8C58-4CFA0D6E1BE7"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IVerticalDictionary
    {
        LANGUAGES Language { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        bool Enabled { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.VariantBool)] set; }
        IEngine Engine { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int NameID { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IVerticalDictionaries
    /// The vertical dictionaries of the engine or of a document, with bulk enabling.
    /// </summary>
    [ComImport, Guid("E70A7B7F-9C17-4EC0-B287-6243AD18717D"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IVerticalDictionaries
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Index is a VARIANT, as VerticalDictionaries.GetItem passes an object.
        /// </summary>
        IVerticalDictionary this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IEngine Engine { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IDocument Document { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void EnableAll();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void DisableAll();
    }

    /// <summary>
    /// interface ISearchText
    /// A text search over a document: step to the next hit, act on it or redact it, and read the
    /// hit's text together with its FINDTEXTCONTEXT.
    /// </summary>
    [ComImport, Guid("C7271109-6005-4ACD-A0F4-6465D4B9F8EF"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface ISearchText
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Process([In] FindTextAction Action, [In, MarshalAs(UnmanagedType.VariantBool)] bool Set);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Redact();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Text(out FINDTEXTCONTEXT Context);
    }
}
