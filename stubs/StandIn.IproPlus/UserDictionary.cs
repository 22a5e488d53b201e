/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the user dictionary
 * of the engine. It holds sections of items, each a literal word or a regular expression (checked
 * when it is added), and is saved to and opened from a text file: a "[Section]" line per section,
 * then one "L<tab>word" or "R<tab>expression" line per item. Members that no job of the wrapper
 * reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class UDItem : IUDItem
    {
        internal readonly string Value;
        internal readonly ITEMATTRIBUTE Attribute;

        public UDItem(string value, ITEMATTRIBUTE attribute)
        {
            Value = value;
            Attribute = attribute;
        }

        string IUDItem.Value { get { return Value; } }
        ITEMATTRIBUTE IUDItem.Attribute { get { return Attribute; } }
    }

    internal class UDSection : IUDSection, IUDItems
    {
        readonly UDManager manager;
        internal readonly string Name;
        internal readonly List<UDItem> Items = new List<UDItem>();
        int newIndex = -1;

        public UDSection(UDManager manager, string name)
        {
            this.manager = manager;
            Name = name;
        }

        string IUDSection.Name { get { return Name; } }
        IUDItems IUDSection.UDItems { get { return this; } }
        IEngine IUDSection.Engine { get { return manager.Engine; } }

        IEnumerator IUDItems.GetEnumerator() { return Items.ToArray().GetEnumerator(); }
        IUDItem IUDItems.this[int Index] { get { return Com.Item(Items, Index); } }
        int IUDItems.Count { get { return Items.Count; } }
        IEngine IUDItems.Engine { get { return manager.Engine; } }
        int IUDItems.NewIndex { get { return newIndex; } }
        /// <summary>An item that stands already is not added again; NewIndex is its position.</summary>
        IUDItem IUDItems.Add(string Item, ITEMATTRIBUTE Flag)
        {
            if (string.IsNullOrEmpty(Item))
                throw Com.InvalidArgument("Item");
            if (Flag == ITEMATTRIBUTE.WAREGEXP)
                try
                {
                    new Regex(Item);
                }
                catch (ArgumentException)
                {
                    throw Com.InvalidArgument("Item");
                }
            newIndex = Items.FindIndex(item => item.Value == Item && item.Attribute == Flag);
            if (newIndex < 0)
            {
                Items.Add(new UDItem(Item, Flag));
                newIndex = Items.Count - 1;
                manager.Dirty = true;
            }
            return Items[newIndex];
        }
        void IUDItems.Remove(object Item, ITEMATTRIBUTE Attribute)
        {
            int index = Item is string ? Items.FindIndex(item => item.Value == (string)Item && item.Attribute == Attribute) : Convert.ToInt32(Item);
            if (index < 0 || index >= Items.Count)
                throw Com.InvalidArgument("Item");
            Items.RemoveAt(index);
            manager.Dirty = true;
        }
        void IUDItems.RemoveAll()
        {
            Items.Clear();
            manager.Dirty = true;
        }
    }

    internal class UDManager : IUDManager, IUDSections
    {
        internal readonly Engine Engine;
        readonly List<UDSection> sections = new List<UDSection>();
        internal bool Dirty;
        string name = "";

        public UDManager(Engine engine)
        {
            Engine = engine;
        }

        UDSection Section(object Index)
        {
            UDSection section = Index is string ? sections.Find(item => item.Name == (string)Index) : sections.ElementAtOrDefault(Convert.ToInt32(Index));
            if (section == null)
                throw Com.InvalidArgument("Index");
            return section;
        }

        void Write(string file)
        {
            File.WriteAllLines(file, sections.SelectMany(section => new[] { "[" + section.Name + "]" }
                .Concat(section.Items.Select(item => (item.Attribute == ITEMATTRIBUTE.WAREGEXP ? "R\t" : "L\t") + item.Value))));
            name = file;
            Dirty = false;
        }

        IUDSections IUDManager.UDSections { get { return this; } }
        bool IUDManager.IsDirty { get { return Dirty; } }
        string IUDManager.Name { get { return name; } }
        bool IUDManager.Embedded { get { return false; } }
        IEngine IUDManager.Engine { get { return Engine; } }
        void IUDManager.Save()
        {
            if (name.Length == 0)
                throw Com.InvalidArgument("UDName");
            Write(name);
        }
        void IUDManager.SaveAs(string UDName, IDocument Document)
        {
            if (Document != null)
                throw Com.NotImplemented();
            if (string.IsNullOrEmpty(UDName))
                throw Com.InvalidArgument("UDName");
            Write(UDName);
        }
        void IUDManager.Close()
        {
            sections.Clear();
            name = "";
            Dirty = false;
        }
        void IUDManager.Create() { ((IUDManager)this).Close(); }
        /// <summary>A file that is not a dictionary is refused and the open one stays.</summary>
        void IUDManager.Open(string UDName, IDocument Document)
        {
            if (Document != null)
                throw Com.NotImplemented();
            List<UDSection> read = new List<UDSection>();
            foreach (string line in File.ReadAllLines(UDName).Where(line => line.Length > 0))
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                    read.Add(new UDSection(this, line.Substring(1, line.Length - 2)));
                else if (read.Count > 0 && (line.StartsWith("L\t") || line.StartsWith("R\t")))
                    read[read.Count - 1].Items.Add(new UDItem(line.Substring(2), line[0] == 'R' ? ITEMATTRIBUTE.WAREGEXP : ITEMATTRIBUTE.WALITERAL));
                else
                    throw Com.InvalidArgument("UDName");
            }
            sections.Clear();
            sections.AddRange(read);
            name = UDName;
            Dirty = false;
        }
        void IUDManager.Export(string UDName, UDSAVESTYLE Style) { throw Com.NotImplemented(); }
        void IUDManager.Import(string UDName, bool KeepSections, string Section) { throw Com.NotImplemented(); }

        IEnumerator IUDSections.GetEnumerator() { return sections.ToArray().GetEnumerator(); }
        IUDSection IUDSections.this[object Index] { get { return Section(Index); } }
        int IUDSections.Count { get { return sections.Count; } }
        IEngine IUDSections.Engine { get { return Engine; } }
        IUDSection IUDSections.Add(string NewSection)
        {
            if (string.IsNullOrEmpty(NewSection) || NewSection.IndexOfAny(new[] { '[', ']', '\n' }) >= 0 || sections.Exists(section => section.Name == NewSection))
                throw Com.InvalidArgument("NewSection");
            UDSection added = new UDSection(this, NewSection);
            sections.Add(added);
            Dirty = true;
            return added;
        }
        void IUDSections.Remove(object Item)
        {
            sections.Remove(Section(Item));
            Dirty = true;
        }
        void IUDSections.RemoveAll()
        {
            sections.Clear();
            Dirty = true;
        }
    }
}
