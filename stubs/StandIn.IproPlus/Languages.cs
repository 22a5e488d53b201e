/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the recognition
 * languages of the engine and of each document, and its spell languages. Every language of
 * LANGUAGES is listed, named after the culture whose three-letter ISO name is the language's code
 * (LANG_ENG is English) or, where there is none (a bibliographic code such as LANG_GER), after
 * the code itself. English alone is enabled at first, and a document's languages start as a copy
 * of the engine's. The stand-in has no spelling dictionaries, so its spell language list is empty,
 * nor vertical dictionaries, so those lists are empty too. Its own messages are English, the one
 * UI language that it lists. Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Linq;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class RecognitionLanguage : IRecognitionLanguage
    {
        readonly Engine engine;
        readonly Document document;
        readonly LANGUAGES id;
        readonly CultureInfo culture;
        internal bool Enabled;

        public RecognitionLanguage(Engine engine, Document document, LANGUAGES id, bool enabled)
        {
            this.engine = engine;
            this.document = document;
            this.id = id;
            Enabled = enabled;
            culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(item => item.ThreeLetterISOLanguageName == Code);
        }

        string Code { get { return id.ToString().Substring("LANG_".Length).ToLowerInvariant(); } }

        LANGUAGES IRecognitionLanguage.ID { get { return id; } }
        string IRecognitionLanguage.Name { get { return culture == null ? Code : culture.EnglishName; } }
        string IRecognitionLanguage.Name_639_1 { get { return culture == null ? "" : culture.TwoLetterISOLanguageName; } }
        string IRecognitionLanguage.Name_639_2B { get { return Code; } }
        string IRecognitionLanguage.Name_639_3 { get { return culture == null ? Code : culture.ThreeLetterISOLanguageName; } }
        string IRecognitionLanguage.Name_Win { get { return culture == null ? "" : culture.ThreeLetterWindowsLanguageName; } }
        RM_FLAGS IRecognitionLanguage.UsableModule { get { throw Com.NotImplemented(); } }
        BASIC_LANGUAGE_CHARSET IRecognitionLanguage.LanguageGroup { get { throw Com.NotImplemented(); } }
        CONTINENT IRecognitionLanguage.Continent { get { throw Com.NotImplemented(); } }
        int IRecognitionLanguage.WinLangID { get { return culture == null ? 0 : culture.LCID; } }
        bool IRecognitionLanguage.Enabled { get { return Enabled; } set { Enabled = value; } }
        IEngine IRecognitionLanguage.Engine { get { return engine; } }
        IDocument IRecognitionLanguage.Document { get { return document; } }
    }

    internal class RecognitionLanguages : IRecognitionLanguages
    {
        readonly Engine engine;
        readonly Document document;
        internal readonly RecognitionLanguage[] Items;

        public RecognitionLanguages(Engine engine, Document document, RecognitionLanguages copyOf)
        {
            this.engine = engine;
            this.document = document;
            Items = Enum.GetValues(typeof(LANGUAGES)).Cast<LANGUAGES>().Where(id => id != LANGUAGES.LANG_SIZE).Distinct().OrderBy(id => id)
                .Select(id => new RecognitionLanguage(engine, document, id, copyOf == null ? id == LANGUAGES.LANG_ENG : copyOf.Items.First(item => ((IRecognitionLanguage)item).ID == id).Enabled)).ToArray();
        }

        IEnumerator IRecognitionLanguages.GetEnumerator() { return Items.GetEnumerator(); }
        IRecognitionLanguage IRecognitionLanguages.this[int Index] { get { return Com.Item(Items, Index); } }
        int IRecognitionLanguages.Count { get { return Items.Length; } }
        IEngine IRecognitionLanguages.Engine { get { return engine; } }
        IDocument IRecognitionLanguages.Document { get { return document; } }
        void IRecognitionLanguages.DisableAll() { foreach (RecognitionLanguage item in Items) item.Enabled = false; }
        void IRecognitionLanguages.EnableAll() { foreach (RecognitionLanguage item in Items) item.Enabled = true; }
        bool[] IRecognitionLanguages.SupportedCharacters(ushort[] Characters) { throw Com.NotImplemented(); }
        bool[] IRecognitionLanguages.EnabledCharacters(ushort[] Characters) { throw Com.NotImplemented(); }
    }

    internal class SpellLanguages : ISpellLanguages
    {
        readonly Engine engine;

        public SpellLanguages(Engine engine)
        {
            this.engine = engine;
        }

        IEnumerator ISpellLanguages.GetEnumerator() { return new ISpellLanguage[0].GetEnumerator(); }
        ISpellLanguage ISpellLanguages.this[int Index] { get { throw Com.InvalidArgument("Index"); } }
        int ISpellLanguages.Count { get { return 0; } }
        IEngine ISpellLanguages.Engine { get { return engine; } }
    }

    internal class UILanguages : IUILanguages, IUILanguage
    {
        readonly Engine engine;

        public UILanguages(Engine engine)
        {
            this.engine = engine;
        }

        /// <summary>The one UI language; another is refused.</summary>
        internal static void Check(LANGUAGES language)
        {
            if (language != LANGUAGES.LANG_ENG)
                throw Com.InvalidArgument("UILang");
        }

        IEnumerator IUILanguages.GetEnumerator() { return new IUILanguage[] { this }.GetEnumerator(); }
        IUILanguage IUILanguages.this[int Index] { get { return Com.Item(new IUILanguage[] { this }, Index); } }
        int IUILanguages.Count { get { return 1; } }
        IEngine IUILanguages.Engine { get { return engine; } }
        LANGUAGES IUILanguage.ID { get { return LANGUAGES.LANG_ENG; } }
        string IUILanguage.Name { get { return "English"; } }
        IEngine IUILanguage.Engine { get { return engine; } }
        string IUILanguage.Name_639_2B { get { return "eng"; } }
    }

    internal class VerticalDictionaries : IVerticalDictionaries
    {
        readonly Engine engine;
        readonly Document document;
        readonly IVerticalDictionary[] items = new IVerticalDictionary[0];

        public VerticalDictionaries(Engine engine, Document document)
        {
            this.engine = engine;
            this.document = document;
        }

        IEnumerator IVerticalDictionaries.GetEnumerator() { return items.GetEnumerator(); }
        IVerticalDictionary IVerticalDictionaries.this[object Index] { get { throw Com.InvalidArgument("Index"); } }
        int IVerticalDictionaries.Count { get { return items.Length; } }
        IEngine IVerticalDictionaries.Engine { get { return engine; } }
        IDocument IVerticalDictionaries.Document { get { return document; } }
        void IVerticalDictionaries.EnableAll() { foreach (IVerticalDictionary item in items) item.Enabled = true; }
        void IVerticalDictionaries.DisableAll() { foreach (IVerticalDictionary item in items) item.Enabled = false; }
    }
}
