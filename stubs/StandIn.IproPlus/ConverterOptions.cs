/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the options of a
 * converter. An option has a dotted full name within its converter, a type and a default value;
 * its Value reads back what was written and refuses a value of another type, or of an enum option
 * one that is none of its enum values. A group (PROPERTYTYPE_ITEM) holds child options and no
 * value.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class ConverterOption : IConverterProperty
    {
        internal readonly string FullName;
        internal readonly PROPERTYTYPE Type;
        internal List<ConverterOption> Children = new List<ConverterOption>();
        readonly string displayName;
        readonly PROPERTYCATEGORY category;
        readonly bool visible;
        readonly object defaultValue;
        readonly ConverterEnumValues enumValues;
        object value;

        /// <summary>The enum members are the values that an enum option offers, with their display names.</summary>
        public ConverterOption(string fullName, string displayName, PROPERTYTYPE type, object defaultValue, PROPERTYCATEGORY category = PROPERTYCATEGORY.PROPERTYCATEGORY_GENERAL, bool visible = true, params KeyValuePair<Enum, string>[] members)
        {
            FullName = fullName;
            this.displayName = displayName;
            Type = type;
            this.category = category;
            this.visible = visible;
            this.defaultValue = value = defaultValue;
            enumValues = new ConverterEnumValues(members.Select(member => new ConverterEnumValue(Convert.ToInt32(member.Key), member.Key.ToString(), member.Value)).ToList());
        }

        internal object Value
        {
            get { return value; }
            set { this.value = Checked(value); }
        }

        /// <summary>The value as the option holds it; one of another type, or outside the enum, is refused.</summary>
        object Checked(object value)
        {
            bool typed = Type == PROPERTYTYPE.PROPERTYTYPE_BOOL ? value is bool : Type == PROPERTYTYPE.PROPERTYTYPE_INT ? value is int
                : Type == PROPERTYTYPE.PROPERTYTYPE_STRING ? value is string
                : Type == PROPERTYTYPE.PROPERTYTYPE_ENUM && (value is int || value is Enum) && enumValues.Items.Exists(member => member.Value == Convert.ToInt32(value));
            if (!typed)
                throw Com.InvalidArgument("Value");
            return Type == PROPERTYTYPE.PROPERTYTYPE_ENUM ? Convert.ToInt32(value) : value;
        }

        /// <summary>This option and the options below it.</summary>
        internal IEnumerable<ConverterOption> All()
        {
            return new[] { this }.Concat(Children.SelectMany(child => child.All()));
        }

        internal void SetDefault()
        {
            value = defaultValue;
        }

        internal ConverterOption Copy()
        {
            ConverterOption copy = (ConverterOption)MemberwiseClone();
            copy.Children = Children.ConvertAll(child => child.Copy());
            return copy;
        }

        /// <summary>The value as a settings file holds it.</summary>
        internal string Text { get { return Convert.ToString(value, CultureInfo.InvariantCulture); } }

        /// <summary>The value of its text in a settings file, checked but not set.</summary>
        internal object Parse(string text)
        {
            try
            {
                return Checked(Type == PROPERTYTYPE.PROPERTYTYPE_BOOL ? bool.Parse(text) : Type == PROPERTYTYPE.PROPERTYTYPE_STRING ? text : (object)int.Parse(text, CultureInfo.InvariantCulture));
            }
            catch (Exception error) when (error is FormatException || error is OverflowException)
            {
                throw Com.InvalidArgument("Value");
            }
        }

        IEnumerator IConverterProperty.GetEnumerator() { return Children.ToArray().GetEnumerator(); }
        object IConverterProperty.Value
        {
            get
            {
                if (Type == PROPERTYTYPE.PROPERTYTYPE_ITEM)
                    throw Com.InvalidArgument("Value");
                return value;
            }
            set { Value = value; }
        }
        string IConverterProperty.Name { get { return FullName.Length == 0 ? "." : FullName.Substring(FullName.LastIndexOf('.') + 1); } }
        string IConverterProperty.FullName { get { return FullName; } }
        string IConverterProperty.DisplayName { get { return displayName; } }
        PROPERTYTYPE IConverterProperty.Type { get { return Type; } }
        IConverterEnumValues IConverterProperty.EnumValues
        {
            get
            {
                if (Type != PROPERTYTYPE.PROPERTYTYPE_ENUM)
                    throw Com.InvalidArgument("EnumValues");
                return enumValues;
            }
        }
        /// <summary>Index is a position or a child's name.</summary>
        IConverterProperty IConverterProperty.this[object Index]
        {
            get
            {
                ConverterOption child = Index is string ? Children.Find(option => ((IConverterProperty)option).Name == (string)Index) : Com.Item(Children, Convert.ToInt32(Index));
                if (child == null)
                    throw Com.InvalidArgument("Index");
                return child;
            }
        }
        int IConverterProperty.Count { get { return Children.Count; } }
        bool IConverterProperty.Enabled { get { return true; } }
        bool IConverterProperty.Visible { get { return visible; } }
        PROPERTYCATEGORY IConverterProperty.Category { get { return category; } }
    }

    internal class ConverterEnumValues : IConverterEnumValues
    {
        internal readonly List<ConverterEnumValue> Items;

        public ConverterEnumValues(List<ConverterEnumValue> items)
        {
            Items = items;
        }

        IEnumerator IConverterEnumValues.GetEnumerator() { return Items.ToArray().GetEnumerator(); }
        IConverterEnumValue IConverterEnumValues.this[object Index] { get { return Com.Item(Items, Convert.ToInt32(Index)); } }
        int IConverterEnumValues.Count { get { return Items.Count; } }
    }

    internal class ConverterEnumValue : IConverterEnumValue
    {
        internal readonly int Value;
        readonly string name, displayName;

        public ConverterEnumValue(int value, string name, string displayName)
        {
            Value = value;
            this.name = name;
            this.displayName = displayName;
        }

        int IConverterEnumValue.Value { get { return Value; } }
        string IConverterEnumValue.Name { get { return name; } }
        string IConverterEnumValue.DisplayName { get { return displayName; } }
    }
}
