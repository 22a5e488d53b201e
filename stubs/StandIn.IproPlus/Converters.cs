/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the Converters object,
 * the built-in plain text and HTML converters and their clones, whose options it saves and loads.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class Converters : IConverters
    {
        readonly Engine engine;
        readonly List<Converter> items;

        public Converters(Engine engine)
        {
            this.engine = engine;
            items = new List<Converter> { new Converter("Converters.Text.PlainText", "Plain text", false), new Converter("Converters.Text.HTML", "HTML page", true) };
        }

        System.Collections.IEnumerator IConverters.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        /// <summary>
        /// Index is a position or a converter's name.
        /// </summary>
        IConverter IConverters.this[ object Index]
        {
            get
            {
                int position = Index is string ? -1 : Convert.ToInt32(Index);
                Converter found = Index is string ? items.Find(c => c.Name == (string)Index) : (position >= 0 && position < items.Count ? items[position] : null);
                if (found == null)
                    throw Com.InvalidArgument("Index");
                return found;
            }
        }
        int IConverters.Count { get { return items.Count; } }
        IEngine IConverters.Engine { get { return engine; } }
        void IConverters.SetDefaults()
        {
            foreach (Converter converter in items)
                converter.SetDefaults();
        }
        /// <summary>
        /// The file holds a "[converter name]" line for each converter and under it one
        /// "FullName=value" line for each of its options; converters that are not there now are
        /// passed over, and a line that names no option or holds a bad value is refused before any
        /// value is set.
        /// </summary>
        void IConverters.LoadSettings(string FileName)
        {
            List<KeyValuePair<ConverterOption, object>> values = new List<KeyValuePair<ConverterOption, object>>();
            Converter converter = null;
            foreach (string line in File.ReadAllLines(FileName).Where(line => line.Trim().Length > 0))
            {
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                    converter = items.Find(c => c.Name == line.Substring(1, line.Length - 2));
                else if (equals < 0)
                    throw Com.InvalidArgument("FileName");
                else if (converter != null)
                {
                    ConverterOption option = converter.Find(line.Substring(0, equals));
                    if (option == null)
                        throw Com.InvalidArgument("FileName");
                    values.Add(new KeyValuePair<ConverterOption, object>(option, option.Parse(line.Substring(equals + 1))));
                }
            }
            foreach (KeyValuePair<ConverterOption, object> value in values)
                value.Key.Value = value.Value;
        }
        void IConverters.SaveSettings(string FileName)
        {
            File.WriteAllLines(FileName, items.SelectMany(converter => new[] { "[" + converter.Name + "]" }
                .Concat(converter.Options().Where(option => option.Type != PROPERTYTYPE.PROPERTYTYPE_ITEM).Select(option => option.FullName + "=" + option.Text))));
        }
        /// <summary>Item is a position, a name or the converter; a built-in converter is refused.</summary>
        void IConverters.RemoveClonedConverter(object Item)
        {
            Converter converter = Item as Converter ?? (Converter)((IConverters)this)[Item];
            if (converter.BuiltIn)
                throw Com.InvalidArgument("Item");
            items.Remove(converter);
        }
        IConverter IConverters.CloneConverter(IConverter Source, string Name)
        {
            if (string.IsNullOrEmpty(Name) || items.Exists(converter => converter.Name == Name))
                throw Com.InvalidArgument("Name");
            Converter clone = ((Converter)Source).Clone(Name);
            items.Add(clone);
            return clone;
        }
    }
}
