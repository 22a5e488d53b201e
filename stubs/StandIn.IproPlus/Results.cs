/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the results of a
 * recognized page, computed from its text (the .txt file beside the image). The text is laid out
 * as a grid over the image: line i, column j of the text is the cell (j, i) of the image's width
 * divided by the longest line and its height divided by the number of lines. Each paragraph (lines
 * between blank lines) is one flowing-text OCR zone, or a table zone when each of its lines holds
 * tab-separated fields (its cells: TableCells.cs). A '~' in the text stands for a character that
 * could not be read: it is counted as rejected, with confidence 100, and its word as suspect.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class Layout
    {
        internal const char Rejected = '~';
        internal readonly string Text;
        internal readonly IPRORECT[] Boxes;
        /// <summary>First and last character index of each paragraph.</summary>
        internal readonly List<int[]> Paragraphs = new List<int[]>();
        /// <summary>The cells of the table zones asked for, by the first character of their paragraph.</summary>
        internal readonly Dictionary<int, TableCells> Tables = new Dictionary<int, TableCells>();

        public Layout(string text, string imageFile)
        {
            Text = text;
            string[] lines = text.Split('\n');
            Size size;
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(imageFile))
                size = image.Size;
            int width = size.Width / Math.Max(1, lines.Max(line => line.Length));
            int height = size.Height / lines.Length;
            Boxes = new IPRORECT[text.Length];
            int position = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                    Paragraphs.Add(null);
                else if (Paragraphs.Count == 0 || Paragraphs[Paragraphs.Count - 1] == null)
                    Paragraphs.Add(new[] { position, position + lines[i].Length - 1 });
                else
                    Paragraphs[Paragraphs.Count - 1][1] = position + lines[i].Length - 1;
                for (int j = 0; j < lines[i].Length; j++)
                    Boxes[position + j] = new IPRORECT { left = j * width, top = i * height, right = (j + 1) * width, bottom = (i + 1) * height };
                position += lines[i].Length + 1;
            }
            Paragraphs.RemoveAll(paragraph => paragraph == null);
        }

        /// <summary>The characters from first to last, without line ends.</summary>
        internal IEnumerable<int> Characters(int first, int last)
        {
            return Enumerable.Range(first, last - first + 1).Where(index => Text[index] != '\n');
        }

        /// <summary>Whether each line of the paragraph holds tab-separated fields.</summary>
        internal bool IsTable(int[] paragraph)
        {
            return Text.Substring(paragraph[0], paragraph[1] - paragraph[0] + 1).Split('\n').All(line => line.IndexOf('\t') >= 0);
        }

        internal IPRORECT Bounds(int first, int last)
        {
            IEnumerable<IPRORECT> boxes = Characters(first, last).Select(index => Boxes[index]);
            return new IPRORECT { left = boxes.Min(box => box.left), top = boxes.Min(box => box.top), right = boxes.Max(box => box.right), bottom = boxes.Max(box => box.bottom) };
        }

        internal string[] Words
        {
            get { return Text.Split(new[] { ' ', '\t', '\n' }, StringSplitOptions.RemoveEmptyEntries); }
        }
    }

    internal class Statistics : IStatistics
    {
        readonly Engine engine;
        readonly Document document;
        readonly List<Page> pages;

        public Statistics(Engine engine, Document document, List<Page> pages)
        {
            this.engine = engine;
            this.document = document;
            this.pages = pages.Where(page => page.Layout != null).ToList();
        }

        int Sum(Func<Page, int> count) { return pages.Sum(count); }

        int IStatistics.CharNum { get { return Sum(page => page.Layout.Text.Count(c => !char.IsWhiteSpace(c))); } }
        int IStatistics.WordNum { get { return Sum(page => page.Layout.Words.Length); } }
        int IStatistics.RejectedCharNum { get { return Sum(page => page.Layout.Text.Count(c => c == Layout.Rejected)); } }
        int IStatistics.SuspectWordNum { get { return Sum(page => page.Layout.Words.Count(word => word.IndexOf(Layout.Rejected) >= 0)); } }
        int IStatistics.ZoneNum { get { return Sum(page => page.Layout.Paragraphs.Count); } }
        int IStatistics.TableNum { get { return Sum(page => page.Layout.Paragraphs.Count(page.Layout.IsTable)); } }
        int IStatistics.GraphicsNum { get { return 0; } }
        int IStatistics.RecognitionTime { get { return Sum(page => page.RecognitionTime); } }
        int IStatistics.ImageLoadTime { get { return Sum(page => page.ImageLoadTime); } }
        int IStatistics.FullRecognitionTime { get { return Sum(page => page.ImageLoadTime + page.RecognitionTime); } }
        int IStatistics.PreprocTime { get { return 0; } }
        int IStatistics.DecompTime { get { return 0; } }
        IEngine IStatistics.Engine { get { return engine; } }
        IDocument IStatistics.Document { get { return document; } }
    }

    internal class Character : ICharacter
    {
        readonly Layout layout;
        readonly int index;

        public Character(Layout layout, int index)
        {
            this.layout = layout;
            this.index = index;
        }

        ushort ICharacter.Code { get { return layout.Text[index]; } }
        int ICharacter.Confidence { get { return layout.Text[index] == Layout.Rejected ? 100 : 0; } }
        IPRORECT ICharacter.Rect { get { return layout.Boxes[index]; } }
    }

    internal class Characters : ICharacters
    {
        readonly List<ICharacter> items;

        public Characters(Layout layout, IEnumerable<int> indexes)
        {
            items = indexes.Select(index => (ICharacter)new Character(layout, index)).ToList();
        }

        IEnumerator ICharacters.GetEnumerator() { return items.GetEnumerator(); }
        ICharacter ICharacters.this[int Index] { get { return Com.Item(items, Index); } }
        int ICharacters.Count { get { return items.Count; } }
    }

    internal class OCRZone : IOCRZone
    {
        readonly Page page;
        internal readonly int First, Last, UniqueID;
        readonly bool table;

        public OCRZone(Page page, int[] paragraph, int uniqueID)
        {
            this.page = page;
            First = paragraph[0];
            Last = paragraph[1];
            UniqueID = uniqueID;
            table = page.Layout.IsTable(paragraph);
        }

        IPRORECT Bounds { get { return page.Layout.Bounds(First, Last); } }

        IEngine IOCRZone.Engine { get { return ((IPage)page).Engine; } }
        IDocument IOCRZone.Document { get { return ((IPage)page).Document; } }
        ZONETYPE IOCRZone.Type { get { return table ? ZONETYPE.WT_TABLE : ZONETYPE.WT_FLOW; } }
        IPRORECT IOCRZone.BoundingRect { get { return Bounds; } }
        int IOCRZone.RectCount { get { return 1; } }
        int IOCRZone.PointCount { get { return 4; } }
        IPRORECT IOCRZone.Rect(int Index)
        {
            if (Index != 0)
                throw Com.InvalidArgument("Index");
            return Bounds;
        }
        IPROPOINT IOCRZone.Point(int Index)
        {
            IPRORECT bounds = Bounds;
            switch (Index)
            {
                case 0: return new IPROPOINT { x = bounds.left, y = bounds.top };
                case 1: return new IPROPOINT { x = bounds.right, y = bounds.top };
                case 2: return new IPROPOINT { x = bounds.right, y = bounds.bottom };
                case 3: return new IPROPOINT { x = bounds.left, y = bounds.bottom };
                default: throw Com.InvalidArgument("Index");
            }
        }
        RECOGNITIONMODULE IOCRZone.Module { get { return RECOGNITIONMODULE.RM_OMNIFONT_PLUS3W; } }
        FILLINGMETHOD IOCRZone.ZoneFillingMethod { get { return FILLINGMETHOD.FM_OMNIFONT; } }
        CHR_FILTER IOCRZone.Filter { get { return CHR_FILTER.FILTER_DEFAULT; } }
        string IOCRZone.UserDictSection { get { return ""; } }
        bool IOCRZone.IgnoreCase { get { return false; } }
        bool IOCRZone.DisableUserDict { get { return false; } }
        bool IOCRZone.DisableVerticalDict { get { return false; } }
        bool IOCRZone.DisableSpellLangDict { get { return false; } }
        bool IOCRZone.DisableCorrection { get { return false; } }
        bool IOCRZone.DisableUserCheck { get { return false; } }
        bool IOCRZone.IgnoreWhiteSpace { get { return false; } }
        bool IOCRZone.CheckFullLines { get { return false; } }
        bool IOCRZone.IncludePunctuation { get { return false; } }
        bool IOCRZone.CorrectProperNames { get { return false; } }
        ITableCells IOCRZone.TableCells { get { return table ? TableCells.Of(page, First, Last) : null; } }
        string IOCRZone.FormFieldName { get { return ""; } }
        int IOCRZone.UniqueID { get { return UniqueID; } }
    }

    internal class OCRZones : IOCRZones
    {
        readonly Page page;
        internal readonly List<OCRZone> items;

        public OCRZones(Page page)
        {
            this.page = page;
            items = page.Layout == null ? new List<OCRZone>() : page.Layout.Paragraphs.Select((paragraph, index) => new OCRZone(page, paragraph, index + 1)).ToList();
        }

        /// <summary>The zone an optional index argument names; null when it is omitted.</summary>
        internal OCRZone Selected(object Index)
        {
            if (Index == null || Index is Missing)
                return null;
            return (OCRZone)((IOCRZones)this)[Convert.ToInt32(Index)];
        }

        IEnumerator IOCRZones.GetEnumerator() { return items.GetEnumerator(); }
        IOCRZone IOCRZones.this[int Index] { get { return Com.Item(items, Index); } }
        int IOCRZones.Count { get { return items.Count; } }
        IEngine IOCRZones.Engine { get { return ((IPage)page).Engine; } }
        IDocument IOCRZones.Document { get { return ((IPage)page).Document; } }
        IOCRZone IOCRZones.ItemByUniqueID(int ID)
        {
            OCRZone zone = items.Find(item => item.UniqueID == ID);
            if (zone == null)
                throw Com.InvalidArgument("ID");
            return zone;
        }
    }

    /// <summary>
    /// The hits of words in the recognized text of a document's pages, from a page and position
    /// on (backwards with FTF_BACKWARD). Text gives the hit with WordEnvLen characters of its page's
    /// text on each side (the hit at TextStart, TextLen long, its boxes in Boxes); after the last
    /// hit it gives an empty text and a context of page -1.
    /// </summary>
    internal class SearchText : ISearchText
    {
        readonly List<Page> pages;
        readonly List<int[]> hits = new List<int[]>();
        readonly int environment;
        int current;

        public SearchText(List<Page> pages, int page, int position, object wordList, FINDTEXTFLAG flags, int wordEnvLen)
        {
            if ((flags & FINDTEXTFLAG.FTF_FUZZYMATCH) != 0)
                throw Com.NotImplemented();
            string[] words = wordList is string ? new[] { (string)wordList } : ((IEnumerable)wordList).Cast<object>().Select(word => word.ToString()).ToArray();
            if (words.Length == 0 || words.Any(string.IsNullOrEmpty) || page < 0 || page >= pages.Count || wordEnvLen < 0)
                throw Com.InvalidArgument(words.Length == 0 || words.Any(string.IsNullOrEmpty) ? "WordList" : page < 0 || page >= pages.Count ? "Page" : "WordEnvLen");
            this.pages = pages;
            environment = wordEnvLen;
            StringComparison comparison = (flags & FINDTEXTFLAG.FTF_MATCHCASE) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int p = 0; p < pages.Count; p++)
            {
                string text = pages[p].Text;
                foreach (string word in words)
                    for (int at = text.IndexOf(word, comparison); at >= 0; at = text.IndexOf(word, at + 1, comparison))
                        if ((flags & FINDTEXTFLAG.FTF_WHOLEWORD) == 0 || (Boundary(text, at - 1) && Boundary(text, at + word.Length)))
                            hits.Add(new[] { p, at, word.Length });
            }
            bool backward = (flags & FINDTEXTFLAG.FTF_BACKWARD) != 0;
            hits.Sort((a, b) => a[0] != b[0] ? a[0] - b[0] : a[1] - b[1]);
            hits.RemoveAll(hit => backward ? hit[0] > page || (hit[0] == page && hit[1] > position) : hit[0] < page || (hit[0] == page && hit[1] < position));
            if (backward)
                hits.Reverse();
        }

        static bool Boundary(string text, int index)
        {
            return index < 0 || index >= text.Length || !char.IsLetterOrDigit(text[index]);
        }

        void ISearchText.Next()
        {
            if (current < hits.Count)
                current++;
        }

        string ISearchText.Text(out FINDTEXTCONTEXT Context)
        {
            Context = new FINDTEXTCONTEXT { Page = -1, Boxes = new IPRORECT[256] };
            if (current >= hits.Count)
                return "";
            int[] hit = hits[current];
            Page page = pages[hit[0]];
            Context.Page = hit[0];
            Context.Position = hit[1];
            Context.ValidLetters = hit[2];
            for (int i = 0; i < hit[2] && i < Context.Boxes.Length; i++)
                Context.Boxes[i] = page.Layout.Boxes[hit[1] + i];
            int start = Math.Max(0, hit[1] - environment);
            Context.TextStart = hit[1] - start;
            Context.TextLen = hit[2];
            return page.Text.Substring(start, Math.Min(page.Text.Length, hit[1] + hit[2] + environment) - start);
        }

        void ISearchText.Process(FindTextAction Action, bool Set) { throw Com.NotImplemented(); }
        void ISearchText.Redact() { throw Com.NotImplemented(); }
    }
}
