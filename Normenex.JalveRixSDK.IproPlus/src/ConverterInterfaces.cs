/*
 * Declares the COM interfaces of one output converter and of the barcode types, which complete the
 * converter interfaces declared in Normenex.JalveRixSDK.IproPlus.cs. IConverter is one converter
 * taken from IConverters: it gives its name, its display name and its settings by name (the name
 * "." gives the property that holds the converter's top-level options). IConverterEnumValue is one
 * allowed value of an enum-typed converter property. IBarcodeTypes is the collection of barcode
 * types reached from the engine or a document, and IBarcodeType one item of it; no caller reads a
 * member of a single barcode type, so that interface declares none.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// interface IConverter
    /// One output converter of the engine, with its settings as a tree of IConverterProperty
    /// </summary>
    [ComImport, Guid("BB5E637D-AA7A-4649-A6FA-1CB810B48974"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IConverter
    {
        /// <summary>
        /// The default member: a setting of the converter by its name; "." returns the property
        /// whose children are the converter's top-level options. An unknown name fails with a
        /// COMException.
        /// </summary>
        IConverterProperty this[[In, MarshalAs(UnmanagedType.BStr)] string Name] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The dotted name by which IConverters finds the converter.
        /// </summary>
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string DisplayName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// interface IConverterEnumValue
    /// One allowed value of an enum-typed converter property
    /// </summary>
    [ComImport, Guid("CEECDAA4-571C-4078-B1F8-78CB0A1526FD"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IConverterEnumValue
    {
        /// <summary>
        /// The value that the property takes when this member is chosen.
        /// </summary>
        int Value { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string DisplayName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// interface IBarcodeTypes
    /// The barcode types known to the engine or used by a document
    /// </summary>
    [ComImport, Guid("47B147AB-1ACA-487E-A5C0-888ECE406E2F"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IBarcodeTypes
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Index crosses as a VARIANT, like the indexers of the converter collections.
        /// </summary>
        IBarcodeType this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IBarcodeType
    /// One barcode type; declares no members because no caller reads any
    /// </summary>
    [ComImport, Guid("33796F08-DA27-4C2C-AC55-EA8F866AE4DF"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IBarcodeType
    {
    }
}
