/*
 * Converts enum values to and from display names for the property grid, taking the names from
 * DescriptionAttribute texts or a supplied map. A constructor builds an EnumDescriptor for its
 * enum type and caches it in the shared enumtypes dictionary, where ConvertFrom and ConvertTo look
 * names up. When developer mode is on at construction, no descriptor is built and conversions fall
 * through to the base EnumConverter and member names. Flags enums are read and written as
 * comma-separated name lists.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xaml;
using System.Windows.Markup;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  internal class CustomEnumConverter : EnumConverter
  {
    /// <summary>
    /// Shared by all instances and keyed by enum type; the first converter built for a type fixes
    /// its names, and later ones skip Initialize even when given other names.
    /// </summary>
    internal static Dictionary<Type, EnumDescriptor> enumtypes = new Dictionary<Type, EnumDescriptor>();
    internal class EnumDescriptor
    {
      public bool Flags = false;
      public Dictionary<string, object> StringToEnum = new Dictionary<string, object>();
      public Dictionary<object, string> EnumToString = new Dictionary<object, string>();
    }
    public CustomEnumConverter(Type type)
      : base(type)
    {
      if (!(Personalization.DeveloperMode || enumtypes.ContainsKey(type)))
      {
        Dictionary<object, string> Names = new Dictionary<object, string>();
        foreach (FieldInfo fieldinfo in type.GetFields(BindingFlags.Public | BindingFlags.Static))
        {
          object[] Attributes = fieldinfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
          if (Attributes != null && Attributes.Length > 0)
            Names[fieldinfo.GetValue(null)] = ((DescriptionAttribute)Attributes[0]).Description;
        }
        Initialize(type, Names);
      }
    }
    /// <summary>
    /// A null map falls back to DescriptionAttribute texts, as in the other constructor.
    /// </summary>
    public CustomEnumConverter(Type type, Dictionary<object, string> displaynames) : base(type)
    {
      if (!(Personalization.DeveloperMode || enumtypes.ContainsKey(type)))
      {
        if (displaynames == null)
        {
          displaynames = new Dictionary<object, string>();
          foreach (FieldInfo fieldinfo in type.GetFields(BindingFlags.Public | BindingFlags.Static))
          {
            Attribute[] Attributes = (Attribute[])fieldinfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (Attributes != null && Attributes.Length > 0)
              displaynames[fieldinfo.GetValue(null)] = ((DescriptionAttribute)Attributes[0]).Description;
          }
        }
        Initialize(type, displaynames);
      }
    }
    private void Initialize(Type type, Dictionary<object, string> displaynames)
    {
      EnumDescriptor description = new EnumDescriptor();
      Attribute[] Attributes = (Attribute[])type.GetCustomAttributes(typeof(FlagsAttribute), false);
      if (Attributes != null && Attributes.Length != 0)
        description.Flags = true;
      // GetNames and GetValues return members in the same order, so the two enumerators walk
      // matching name/value pairs.
      IEnumerator nenum = Enum.GetNames(type).GetEnumerator();
      IEnumerator venum = Enum.GetValues(type).GetEnumerator();
      while (nenum.MoveNext() && venum.MoveNext())
      {
        string Name = (string)nenum.Current;
        if (displaynames != null && displaynames.ContainsKey(venum.Current))
          Name = displaynames[venum.Current];
        description.EnumToString[venum.Current] = Name;
        // Keys are upper-cased so lookups ignore case; if two members share a display name, the
        // later one wins here.
        description.StringToEnum[Name.ToUpperInvariant()] = venum.Current;
      }
      enumtypes[type] = description;
    }
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return sourceType == typeof(String);
    }
    public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
    {
      IValueSerializerContext vcontext = context as IValueSerializerContext;
      IXamlNameResolver resolver = context as IXamlNameResolver;
      string s = value as String;

      // The name table is used only for strings from a non-null context that is neither a XAML
      // serializer context nor a name resolver; the other cases go to the base converter and
      // expect member names.
      if (!Personalization.DeveloperMode && s != null && vcontext == null && resolver == null && context != null)
      {
        s = s.ToUpperInvariant();
        EnumDescriptor description = enumtypes[EnumType];
        if (description.Flags)
        {
          int intresult = 0;
          // Example: with A=1 shown as "Alpha" and B=2 as "Beta", "alpha, Beta" splits into two
          // tokens, each found case-insensitively, and 1|2 gives 3, returned as A|B. An unknown
          // token makes the base converter parse the whole original string.
          string[] values = s.Split(',');
          foreach (string value2 in values)
          {
            Object result;
            if (!description.StringToEnum.TryGetValue(value2.Trim().ToUpperInvariant(), out result))
              result = base.ConvertFrom(context, culture, value);
            intresult |= (int)result;
          }
          return Enum.ToObject(EnumType, intresult);
        }
        else
        {
          Object result;
          if (!description.StringToEnum.TryGetValue(s.Trim().ToUpperInvariant(), out result))
            result = base.ConvertFrom(context, culture, value);
          return result;
        }
      }
      return base.ConvertFrom(context, culture, value);
    }
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return destinationType == typeof(String);
    }
    public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
    {
      IValueSerializerContext vcontext = context as IValueSerializerContext;

      if (!Personalization.DeveloperMode && destinationType == typeof(String) && vcontext == null &&
        value.GetType() == EnumType)
      {
        EnumDescriptor description = enumtypes[EnumType];
        if (description.Flags)
        {
          int flags = (int)value;
          // Zero has no bits to test, so it is looked up directly.
          if (flags == 0)
            return description.EnumToString.ContainsKey(value) ? description.EnumToString[value] : base.ConvertTo(context, culture, value, destinationType);
          List<string> names = new List<string>();
          // Every entry that shares a bit with the value is listed, so 3 gives "Alpha, Beta"; a
          // combined member equal to 3 would be listed as well.
          foreach (var pair in description.EnumToString)
            if ((flags & (int)pair.Key) != 0)
              names.Add(pair.Value);
          return string.Join(", ", names.ToArray());
        }
        else
          return description.EnumToString[value];
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
  /// <summary>
  /// Parameterless form for TypeConverter attributes, with the enum type fixed through T.
  /// </summary>
  internal class CustomizedEnumConverter<T> : CustomEnumConverter
  {
    public CustomizedEnumConverter() : base(typeof(T))
    { }
  }
}
