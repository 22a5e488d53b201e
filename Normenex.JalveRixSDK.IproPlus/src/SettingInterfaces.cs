/*
 * Declares the COM interfaces of the engine's settings tree: ISettingManager for the root, which
 * reads and writes values by full setting name, and ISettingNode for one node, which reads and
 * writes its own value by array index. Both are collections of child nodes with an enumerator at
 * DispId -4, a VARIANT-keyed default indexer at DispId 0 and a Count. Values and defaults cross as
 * VARIANT, names as BSTR and booleans as VARIANT_BOOL.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// interface ISettingManager
    /// Root of a settings tree, owned by the engine or by a document.
    /// </summary>
    [ComImport, Guid("D560C3D3-AF0A-43EE-902C-6201244C8674"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface ISettingManager
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Item is a VARIANT, so a child node may be picked by position or by name.
        /// </summary>
        ISettingNode this[[In, MarshalAs(UnmanagedType.Struct)] object Item] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void SetSettingValue([In, MarshalAs(UnmanagedType.BStr)] string FullName, [In] int Index, [In, MarshalAs(UnmanagedType.Struct)] object SettingValue);
        /// <summary>
        /// Index -1, the value sent when it is omitted, stands for the whole setting rather than
        /// one array element.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSettingValue([In, MarshalAs(UnmanagedType.BStr)] string FullName, [In, Optional, DefaultParameterValue(-1)] int Index);
        IEngine Engine { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Full, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Append);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDefaults();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        ISettingNode AddBasicSetting([In, MarshalAs(UnmanagedType.BStr)] string FullName, [In, MarshalAs(UnmanagedType.Struct)] object DefaultValue, [In, Optional] STSAPICONSTANTS Flags);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        ISettingNode AddArraySetting([In, MarshalAs(UnmanagedType.BStr)] string FullName, [In, MarshalAs(UnmanagedType.Struct)] object DefaultValues, [In, Optional] STSAPICONSTANTS Flags);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        ISettingNode AddEnumSetting([In, MarshalAs(UnmanagedType.BStr)] string FullName, [In] int DefaultValue, [In, MarshalAs(UnmanagedType.Struct)] object EnumValues, [In, MarshalAs(UnmanagedType.Struct)] object EnumNames, [In, Optional] STSAPICONSTANTS Flags);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteSetting([In, MarshalAs(UnmanagedType.BStr)] string FullName, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Recursive);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        ISettingManager Clone();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object DefaultSettingValue([In, MarshalAs(UnmanagedType.BStr)] string FullName, [In, Optional, DefaultParameterValue(-1)] int Index);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void CopySetting([In, MarshalAs(UnmanagedType.BStr)] string FullName, [In] ISettingManager CopyTo, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Recursive);
        IDocument Document { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface ISettingNode
    /// One node of a settings tree. A node may carry a setting of its own (HasSetting) and may
    /// hold child nodes.
    /// </summary>
    [ComImport, Guid("4F089B29-7411-43F3-AAA0-3ACAC2B98CDD"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface ISettingNode
    {
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string FullName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        bool HasSetting { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        STSTYPES Type { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int ArraySize { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object DefaultValue([In, Optional, DefaultParameterValue(-1)] int Index);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int Index, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetValue([In, Optional, DefaultParameterValue(-1)] int Index);
        string SymbolicValue { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool IsFlagSet([In] STSAPICONSTANTS Flag);
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        int Count { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }
        ISettingNode this[[In, MarshalAs(UnmanagedType.Struct)] object Item] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Full, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Append);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void SetToDefault([In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Recursive);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void SetToDefaultAt([In] int Index);
        /// <summary>
        /// On a node the flags travel as a plain int, where the manager's versions take
        /// STSAPICONSTANTS; the child's name is relative to this node.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        ISettingNode AddBasicSetting([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object DefaultValue, [In, Optional, DefaultParameterValue(0)] int Flags);
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        ISettingNode AddArraySetting([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object DefaultValues, [In, Optional, DefaultParameterValue(0)] int Flags);
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        ISettingNode AddEnumSetting([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int DefaultValue, [In, MarshalAs(UnmanagedType.Struct)] object EnumValues, [In, MarshalAs(UnmanagedType.Struct)] object EnumNames, [In, Optional, DefaultParameterValue(0)] int Flags);
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteSetting([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool Recursive);
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        void GetEnumInfo([MarshalAs(UnmanagedType.Struct)] out object EnumValues, [MarshalAs(UnmanagedType.Struct)] out object EnumNames);
    }
}
