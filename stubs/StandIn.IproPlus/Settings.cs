/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the setting manager
 * of the engine and of each document. Settings are a tree of nodes named by dotted full names
 * ("Kernel.Img.Max"); a node that holds a setting has a default value, whose type (bool, int,
 * double or string) is the setting's type, and a value, which reads back what was written. Save
 * writes one "FullName=value" line per setting (only the changed ones unless Full), and Load sets
 * the values of such a file. A document's manager starts as a copy of the engine's. Members that
 * no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class SettingNode : ISettingNode
    {
        internal readonly string FullName;
        internal readonly SortedDictionary<string, SettingNode> Children = new SortedDictionary<string, SettingNode>(StringComparer.Ordinal);
        internal object Default, Value;
        internal STSAPICONSTANTS Flags;

        public SettingNode(string fullName)
        {
            FullName = fullName;
        }

        internal bool HasSetting { get { return Default != null; } }

        internal SettingNode Copy()
        {
            SettingNode copy = new SettingNode(FullName) { Default = Default, Value = Value, Flags = Flags };
            foreach (KeyValuePair<string, SettingNode> child in Children)
                copy.Children.Add(child.Key, child.Value.Copy());
            return copy;
        }

        internal IEnumerable<SettingNode> Settings()
        {
            return (HasSetting ? new[] { this } : new SettingNode[0]).Concat(Children.Values.SelectMany(child => child.Settings()));
        }

        internal void Set(object value)
        {
            try
            {
                Value = Convert.ChangeType(value, Default.GetType(), CultureInfo.InvariantCulture);
            }
            catch (Exception error) when (error is InvalidCastException || error is FormatException || error is OverflowException)
            {
                throw Com.InvalidArgument("SettingValue");
            }
        }

        static void CheckIndex(int Index)
        {
            if (Index != -1)
                throw Com.InvalidArgument("Index");
        }

        string ISettingNode.Name { get { return FullName.Substring(FullName.LastIndexOf('.') + 1); } }
        string ISettingNode.FullName { get { return FullName; } }
        bool ISettingNode.HasSetting { get { return HasSetting; } }
        STSTYPES ISettingNode.Type
        {
            get
            {
                return Default is bool ? STSTYPES.STS_BOOL : Default is int ? STSTYPES.STS_INT : Default is double ? STSTYPES.STS_DOUBLE
                    : Default is string ? STSTYPES.STS_STRING : STSTYPES.STS_UNDEFINED;
            }
        }
        int ISettingNode.ArraySize { get { return 0; } }
        object ISettingNode.DefaultValue(int Index) { CheckIndex(Index); return Default; }
        void ISettingNode.SetValue(int Index, object Value) { CheckIndex(Index); Set(Value); }
        object ISettingNode.GetValue(int Index) { CheckIndex(Index); return Value; }
        string ISettingNode.SymbolicValue { get { return Convert.ToString(Value, CultureInfo.InvariantCulture); } }
        bool ISettingNode.IsFlagSet(STSAPICONSTANTS Flag) { return (Flags & Flag) == Flag; }
        IEnumerator ISettingNode.GetEnumerator() { return Children.Values.ToList().GetEnumerator(); }
        int ISettingNode.Count { get { return Children.Count; } }
        ISettingNode ISettingNode.this[object Item] { get { return SettingManager.Child(Children, Item); } }
        void ISettingNode.Save(string FileName, bool Full, bool Append) { throw Com.NotImplemented(); }
        void ISettingNode.SetToDefault(bool Recursive)
        {
            foreach (SettingNode node in Recursive ? Settings() : HasSetting ? new[] { this } : new SettingNode[0])
                node.Value = node.Default;
        }
        void ISettingNode.SetToDefaultAt(int Index) { throw Com.NotImplemented(); }
        ISettingNode ISettingNode.AddBasicSetting(string Name, object DefaultValue, int Flags) { throw Com.NotImplemented(); }
        ISettingNode ISettingNode.AddArraySetting(string Name, object DefaultValues, int Flags) { throw Com.NotImplemented(); }
        ISettingNode ISettingNode.AddEnumSetting(string Name, int DefaultValue, object EnumValues, object EnumNames, int Flags) { throw Com.NotImplemented(); }
        void ISettingNode.DeleteSetting(string Name, bool Recursive) { throw Com.NotImplemented(); }
        void ISettingNode.GetEnumInfo(out object EnumValues, out object EnumNames) { throw Com.NotImplemented(); }
    }

    internal class SettingManager : ISettingManager
    {
        readonly Engine engine;
        readonly Document document;
        readonly SettingNode root;

        public SettingManager(Engine engine, Document document, SettingNode root)
        {
            this.engine = engine;
            this.document = document;
            this.root = root ?? new SettingNode("");
        }

        internal SettingNode Root { get { return root; } }

        internal static ISettingNode Child(SortedDictionary<string, SettingNode> children, object Item)
        {
            SettingNode child = null;
            if (Item is string)
                children.TryGetValue((string)Item, out child);
            else
                child = children.Values.ElementAtOrDefault(Convert.ToInt32(Item));
            if (child == null)
                throw Com.InvalidArgument("Item");
            return child;
        }

        /// <summary>The node of a full name; with create, the missing nodes on its path are added.</summary>
        SettingNode Find(string FullName, bool create)
        {
            if (string.IsNullOrEmpty(FullName))
                throw Com.InvalidArgument("FullName");
            SettingNode node = root;
            foreach (string name in FullName.Split('.'))
            {
                SettingNode child;
                if (!node.Children.TryGetValue(name, out child))
                {
                    if (!create || name.Length == 0)
                        throw Com.InvalidArgument("FullName");
                    child = new SettingNode(node == root ? name : node.FullName + "." + name);
                    node.Children.Add(name, child);
                }
                node = child;
            }
            return node;
        }

        SettingNode Setting(string FullName)
        {
            SettingNode node = Find(FullName, false);
            if (!node.HasSetting)
                throw Com.InvalidArgument("FullName");
            return node;
        }

        IEnumerator ISettingManager.GetEnumerator() { return root.Children.Values.ToList().GetEnumerator(); }
        ISettingNode ISettingManager.this[object Item] { get { return Child(root.Children, Item); } }
        int ISettingManager.Count { get { return root.Children.Count; } }
        void ISettingManager.SetSettingValue(string FullName, int Index, object SettingValue) { ((ISettingNode)Setting(FullName)).SetValue(Index, SettingValue); }
        object ISettingManager.GetSettingValue(string FullName, int Index) { return ((ISettingNode)Setting(FullName)).GetValue(Index); }
        IEngine ISettingManager.Engine { get { return engine; } }
        void ISettingManager.Save(string FileName, bool Full, bool Append)
        {
            IEnumerable<string> lines = root.Settings().Where(node => Full || !node.Value.Equals(node.Default))
                .Select(node => node.FullName + "=" + Convert.ToString(node.Value, CultureInfo.InvariantCulture));
            if (Append)
                File.AppendAllLines(FileName, lines);
            else
                File.WriteAllLines(FileName, lines);
        }
        /// <summary>A line that names no setting, or no "=", is refused before any value is set.</summary>
        void ISettingManager.Load(string FileName)
        {
            List<KeyValuePair<SettingNode, string>> values = new List<KeyValuePair<SettingNode, string>>();
            foreach (string line in File.ReadAllLines(FileName).Where(line => line.Trim().Length > 0))
            {
                int equals = line.IndexOf('=');
                if (equals < 0)
                    throw Com.InvalidArgument("FileName");
                values.Add(new KeyValuePair<SettingNode, string>(Setting(line.Substring(0, equals).Trim()), line.Substring(equals + 1)));
            }
            foreach (KeyValuePair<SettingNode, string> value in values)
                value.Key.Set(value.Value);
        }
        void ISettingManager.SetDefaults() { ((ISettingNode)root).SetToDefault(true); }
        ISettingNode ISettingManager.AddBasicSetting(string FullName, object DefaultValue, STSAPICONSTANTS Flags)
        {
            if (!(DefaultValue is bool || DefaultValue is int || DefaultValue is double || DefaultValue is string))
                throw Com.InvalidArgument("DefaultValue");
            SettingNode node = Find(FullName, true);
            node.Default = node.Value = DefaultValue;
            node.Flags = Flags;
            return node;
        }
        ISettingNode ISettingManager.AddArraySetting(string FullName, object DefaultValues, STSAPICONSTANTS Flags) { throw Com.NotImplemented(); }
        ISettingNode ISettingManager.AddEnumSetting(string FullName, int DefaultValue, object EnumValues, object EnumNames, STSAPICONSTANTS Flags) { throw Com.NotImplemented(); }
        void ISettingManager.DeleteSetting(string FullName, bool Recursive)
        {
            SettingNode node = Find(FullName, false);
            if (node.Children.Count > 0 && !Recursive)
                throw Com.InvalidArgument("Recursive");
            int dot = FullName.LastIndexOf('.');
            SettingNode parent = dot < 0 ? root : Find(FullName.Substring(0, dot), false);
            parent.Children.Remove(FullName.Substring(dot + 1));
        }
        ISettingManager ISettingManager.Clone() { return new SettingManager(engine, document, root.Copy()); }
        object ISettingManager.DefaultSettingValue(string FullName, int Index) { return ((ISettingNode)Setting(FullName)).DefaultValue(Index); }
        void ISettingManager.CopySetting(string FullName, ISettingManager CopyTo, bool Recursive) { throw Com.NotImplemented(); }
        IDocument ISettingManager.Document { get { return document; } }
    }
}
