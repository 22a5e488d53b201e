/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the user zones of a
 * page and its form templates. With user zones, recognition keeps only the characters of the page
 * text (the .txt file beside the image) whose cell in the layout of the whole text (see Results.cs)
 * has its centre in a zone, the first zone that holds it not being WT_IGNORE; lines left empty are
 * dropped. A form template is the set of user zones of a page, saved to a file (one zone a line:
 * type, left, top, right, bottom) and applied to other pages; templates embedded in a document are
 * not kept by the stand-in.
 * Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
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

    internal class UserZone : IUserZone
    {
        static int lastUniqueID;
        readonly Engine engine;
        readonly Document document;
        internal readonly int UniqueID = System.Threading.Interlocked.Increment(ref lastUniqueID);
        internal ZONETYPE Type;
        internal IPRORECT Rect;

        public UserZone(Engine engine, Document document, ZONETYPE type)
        {
            this.engine = engine;
            this.document = document;
            Type = type;
        }

        internal bool Holds(IPRORECT box)
        {
            int x = (box.left + box.right) / 2, y = (box.top + box.bottom) / 2;
            return x >= Rect.left && x < Rect.right && y >= Rect.top && y < Rect.bottom;
        }

        IEngine IUserZone.Engine { get { return engine; } }
        IDocument IUserZone.Document { get { return document; } }
        ZONETYPE IUserZone.Type { get { return Type; } set { Type = value; } }
        IPRORECT IUserZone.BoundingRect { get { return Rect; } set { Rect = value; } }
        int IUserZone.RectCount { get { return 1; } }
        int IUserZone.PointCount { get { throw Com.NotImplemented(); } }
        IPRORECT IUserZone.Rect(int Index) { if (Index != 0) throw Com.InvalidArgument("Index"); return Rect; }
        IPROPOINT IUserZone.Point(int Index) { throw Com.NotImplemented(); }
        RECOGNITIONMODULE IUserZone.Module { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        FILLINGMETHOD IUserZone.ZoneFillingMethod { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        CHR_FILTER IUserZone.Filter { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        string IUserZone.UserDictSection { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IUserZone.IgnoreCase { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IUserZone.DisableUserDict { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IUserZone.DisableVerticalDict { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IUserZone.DisableSpellLangDict { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IUserZone.DisableCorrection { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IUserZone.DisableUserCheck { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IUserZone.IgnoreWhiteSpace { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IUserZone.CheckFullLines { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IUserZone.IncludePunctuation { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        bool IUserZone.CorrectProperNames { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        ITableCells IUserZone.TableCells { get { throw Com.NotImplemented(); } }
        void IUserZone.AddRect(ref IPRORECT Rect) { throw Com.NotImplemented(); }
        void IUserZone.SubRect(ref IPRORECT Rect) { throw Com.NotImplemented(); }
        void IUserZone.Shift(ref IPROPOINT Shift) { throw Com.NotImplemented(); }
        void IUserZone.Scale(float Percent) { throw Com.NotImplemented(); }
        string IUserZone.FormFieldName { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
        int IUserZone.UniqueID { get { return UniqueID; } }
        bool IUserZone.Selected { get { throw Com.NotImplemented(); } set { throw Com.NotImplemented(); } }
    }

    internal class UserZones : IUserZones
    {
        readonly Engine engine;
        readonly Document document;
        readonly List<UserZone> items = new List<UserZone>();

        public UserZones(Engine engine, Document document)
        {
            this.engine = engine;
            this.document = document;
        }

        /// <summary>The part of the page text that the zones let through (all of it without zones).</summary>
        internal string Recognized(string text, string imageFile)
        {
            if (items.Count == 0 || text.Length == 0)
                return text;
            Layout layout = new Layout(text, imageFile);
            char[] kept = text.Select((character, index) =>
            {
                UserZone zone = character == '\n' ? null : items.Find(z => z.Holds(layout.Boxes[index]));
                return character == '\n' || zone != null && zone.Type != ZONETYPE.WT_IGNORE ? character : ' ';
            }).ToArray();
            return string.Join("\n", new string(kept).Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0));
        }

        /// <summary>Writes the zones to a form template file.</summary>
        internal void Save(string name, bool embedded)
        {
            if (embedded)
                throw Com.NotImplemented();
            File.WriteAllLines(name, items.Select(zone => string.Join("\t", zone.Type, zone.Rect.left, zone.Rect.top, zone.Rect.right, zone.Rect.bottom)));
        }

        /// <summary>Puts the zones of a form template file in place of these.</summary>
        internal void Apply(string name, bool embedded)
        {
            if (embedded)
                throw Com.NotImplemented();
            if (!File.Exists(name))
                throw new FileNotFoundException("The form template was not found.", name);
            List<UserZone> zones = new List<UserZone>();
            foreach (string line in File.ReadAllLines(name))
            {
                string[] fields = line.Split('\t');
                ZONETYPE type;
                if (fields.Length != 5 || !Enum.TryParse(fields[0], out type))
                    throw Com.InvalidArgument("Name");
                int[] rect = fields.Skip(1).Select(int.Parse).ToArray();
                zones.Add(new UserZone(engine, document, type) { Rect = new IPRORECT { left = rect[0], top = rect[1], right = rect[2], bottom = rect[3] } });
            }
            items.Clear();
            items.AddRange(zones);
        }

        IEnumerator IUserZones.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        IUserZone IUserZones.this[int Index] { get { return Com.Item(items, Index); } }
        int IUserZones.Count { get { return items.Count; } }
        IEngine IUserZones.Engine { get { return engine; } }
        IDocument IUserZones.Document { get { return document; } }
        void IUserZones.SaveTemplate(string FileName, bool ToFile) { throw Com.NotImplemented(); }
        bool IUserZones.RestoreUserZones() { throw Com.NotImplemented(); }
        IUserZone IUserZones.Add(ZONETYPE Type, int Index)
        {
            UserZone zone = new UserZone(engine, document, Type);
            items.Insert(Index < 0 || Index > items.Count ? items.Count : Index, zone);
            return zone;
        }
        void IUserZones.Remove(object Item)
        {
            UserZone zone = Item as UserZone ?? (Item is int ? (UserZone)((IUserZones)this)[(int)Item] : null);
            if (zone == null || !items.Remove(zone))
                throw Com.InvalidArgument("Item");
        }
        void IUserZones.RemoveAll() { items.Clear(); }
        void IUserZones.ShiftZones(ref IPROPOINT Shift) { throw Com.NotImplemented(); }
        void IUserZones.ScaleZones(float Percent) { throw Com.NotImplemented(); }
        IUserZone IUserZones.ItemByUniqueID(int ID) { return items.Find(zone => zone.UniqueID == ID); }
        void IUserZones.SelectAll() { throw Com.NotImplemented(); }
        void IUserZones.DeselectAll() { throw Com.NotImplemented(); }
    }
}
