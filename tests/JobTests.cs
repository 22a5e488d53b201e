/*
 * More jobs of part 001 through the wrapper: memory bitmaps, user zones, character arrays
 * and background zones and form templates of user zones.
 */
namespace Normenex.JalveRixSDK.Tests
{
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;
    using Xunit;

    public class JobTests
    {
        [Fact]
        public void MemoryBitmapsCarryRealPixelsBetweenImagesAndPages()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Page page;
                Image image;
                MemoryBitmap copy;
                object bits, palette;
                ImageInfo info;
                document.LoadImage(Sdk.Data("page1.png"), -1, -1, out page);
                page.GetImage(out image);
                IPRORECT all = new IPRORECT();
                image.GetToMemory(IMAGEINDEX.II_CURRENT, ref all, out copy);
                copy.GetBitmap(out bits, out info, out palette);
                // The zone takes the 24 left columns (24 characters on a line 32 pixels wide).
                using (System.Drawing.Bitmap file = new System.Drawing.Bitmap(Sdk.Data("page1.png")))
                    Assert.Equal(file.GetPixel(5, 3).R, ((byte[])bits)[3 * info.BytesPerLine + 5 * 3 + 2]);
                Assert.Equal(24, info.BitsPerPixel);

                // This is a 2 x 1 image at 24 bits: the two pixels take 6 bytes, and the buffer
                // below holds 8, with black, then white, then two more bytes.
                ImageInfo made = new ImageInfo { Width = 2, Height = 1, BitsPerPixel = 24 };
                MemoryBitmaps bitmaps;
                MemoryBitmap added;
                engine.GetMemoryBitmaps(out bitmaps);
                bitmaps.Add(made, new byte[] { 0, 0, 0, 255, 255, 255, 0, 0 }, null, out added);
                Page fromMemory;
                document.LoadBitmap(added, -1, out fromMemory);
                fromMemory.GetImage(out image);
                IPRORECT left = new IPRORECT { right = 1, bottom = 1 };
                // Inverting the rectangle from (0, 0) to (1, 1) turns the first, black pixel
                // white, so all six pixel bytes read back as 255.
                image.Invert(ref left);
                image.GetToMemory(IMAGEINDEX.II_CURRENT, ref all, out copy);
                copy.GetBitmap(out bits, out info, out palette);
                Assert.Equal(new byte[] { 255, 255, 255, 255, 255, 255 }, ((byte[])bits).Take(6));
                // Only the bitmap added here is counted in the engine's collection; the copies
                // made by GetToMemory are not.
                Assert.Equal(1, bitmaps.Count);

                made.BitsPerPixel = 8;
                // At 8 bits per pixel, with four bytes and no palette, the test expects Add to be
                // refused, and loading a null bitmap to fail as well.
                Assert.Throws<COMException>(() => bitmaps.Add(made, new byte[4], null, out added));
                Assert.Throws<COMException>(() => document.LoadBitmap(null, -1, out fromMemory));
            }
        }

        [Fact]
        public void UserZonesChooseTheTextAndAFormTemplateCarriesThemToOtherPages()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Page first, second;
                UserZones zones;
                UserZone zone;
                document.LoadImage(Sdk.Data("page1.png"), -1, -1, out first);
                document.LoadImage(Sdk.Data("page2.png"), -1, -1, out second);
                first.GetUserZones(out zones);
                // The flow zone covers x 0 to 32 and y 0 to 8, and the ignore zone added at index
                // 0 covers x 8 to 32 of the same band, so only x below 8 is read.
                zones.Add(ZONETYPE.WT_FLOW, -1, out zone);
                zone.BoundingRect = new IPRORECT { right = 32, bottom = 8 };
                zones.Add(ZONETYPE.WT_IGNORE, 0, out zone);
                zone.BoundingRect = new IPRORECT { left = 8, right = 32, bottom = 8 };
                string template = Path.Combine(Path.GetTempPath(), "jalverix-tests.template");
                // The template holds the first page's zones; applying it to the document with 1 as
                // the last argument gives the second page both zones as well, as the count below
                // checks.
                first.SaveFormTemplate(template, false);
                document.ApplyFormTemplate(template, false, 1);
                document.Recognize();

                Statistics statistics;
                first.GetStatistics(out statistics);
                // On the first page, the part of the band left open holds a single word.
                Assert.Equal(1, statistics.WordNum);
                string text = Path.Combine(Path.GetTempPath(), "jalverix-tests.txt");
                document.ConvertResults(text);
                // A character of page 2 takes 1 of the 32 pixels (24 characters a line): x < 8 keeps 8.
                Assert.Equal("Invoice\fThank yo", File.ReadAllText(text));
                second.GetUserZones(out zones);
                Assert.Equal(2, zones.Count);
                // A missing template file throws FileNotFoundException, and saving to a bare name
                // with true as the second argument is expected to raise a COMException.
                Assert.Throws<FileNotFoundException>(() => second.ApplyFormTemplate(template + ".missing", false));
                Assert.Throws<COMException>(() => second.SaveFormTemplate("embedded", true));
            }
        }

        [Fact]
        public void CharacterArrayAndBackgroundZonesFollowTheOCRZones()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Page page;
                BackgroundZones backgrounds;
                BackgroundZone background;
                document.LoadImage(Sdk.Data("page2.png"), -1, -1, out page);
                document.Recognize();
                IPROCHARACTER[] characters = page.CharacterArray();
                // The characters are joined with nothing between lines, so "order" runs straight
                // into "Payment"; each character belongs to zone 0.
                Assert.Equal("Thank you for your orderPayment within 30 days", new string(characters.Select(c => (char)c.code).ToArray()));
                Assert.All(characters, c => Assert.Equal(0, c.zone));
                page.GetBackgroundZones(out backgrounds);
                backgrounds.GetItem(0, out background);
                Assert.Equal(1, backgrounds.Count);
                // The zone takes the 24 left columns (24 characters on a line 32 pixels wide).
                using (System.Drawing.Bitmap file = new System.Drawing.Bitmap(Sdk.Data("page2.png")))
                {
                    // This finds the most frequent colour among the 24 x 16 pixels at the top
                    // left, walking i over rows of 24: i = 30 is pixel (6, 1).
                    System.Drawing.Color most = Enumerable.Range(0, 16 * 24).Select(i => file.GetPixel(i % 24, i / 24)).GroupBy(c => c.ToArgb()).OrderByDescending(g => g.Count()).First().First();
                    // The colour is expected packed with red in the low byte, then green, then
                    // blue: pure red (255, 0, 0) gives 255, and pure blue gives 0xFF0000.
                    Assert.Equal((uint)(most.R | most.G << 8 | most.B << 16), background.Color);
                }
            }
        }

        [Fact]
        public void UserDictionarySectionsAndItemsAreSavedAndOpenedAgain()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                UDManager dictionary;
                UDSections sections;
                UDSection section;
                UDItems items;
                UDItem item;
                engine.GetUDManager(out dictionary);
                dictionary.Create();
                dictionary.GetUDSections(out sections);
                sections.Add("Invoices", out section);
                section.GetUDItems(out items);
                // Adding "EUR" a second time does not grow the list: Count stays at 2, and
                // NewIndex points to the first "EUR" at index 0.
                items.Add("EUR", ITEMATTRIBUTE.WALITERAL, out item);
                items.Add("[0-9]{4}", ITEMATTRIBUTE.WAREGEXP, out item);
                items.Add("EUR", ITEMATTRIBUTE.WALITERAL, out item);
                Assert.Equal(new[] { 0, 2 }, new[] { items.NewIndex, items.Count });
                // An unbalanced regular expression and a second section with the same name are
                // both refused.
                Assert.Throws<COMException>(() => items.Add("[0-9", ITEMATTRIBUTE.WAREGEXP, out item));
                Assert.Throws<COMException>(() => sections.Add("Invoices", out section));
                string file = Path.Combine(Path.GetTempPath(), "jalverix-tests.ud");
                dictionary.SaveAs(file);
                // SaveAs clears IsDirty.
                Assert.False(dictionary.IsDirty);

                dictionary.Close();
                // After Close and Open, the section and both items come back in order, with the
                // regular expression at index 1 keeping its attribute.
                dictionary.Open(file);
                dictionary.GetUDSections(out sections);
                sections.GetItem("Invoices", out section);
                section.GetUDItems(out items);
                items.GetItem(1, out item);
                Assert.Equal(2, items.Count);
                Assert.Equal(ITEMATTRIBUTE.WAREGEXP, item.Attribute);
                Assert.Equal("[0-9]{4}", item.Value);
                File.WriteAllText(file, "EUR");
                // A file that is not a dictionary fails to open, and the sections collection read
                // before still counts one section.
                Assert.Throws<COMException>(() => dictionary.Open(file));
                Assert.Equal(1, sections.Count);
            }
        }

        /// <summary>
        /// The collection is copied into a list with foreach so that LINQ can run on it; each call
        /// walks it again and sees the current Enabled values.
        /// </summary>
        static System.Collections.Generic.List<RecognitionLanguage> All(RecognitionLanguages languages)
        {
            System.Collections.Generic.List<RecognitionLanguage> all = new System.Collections.Generic.List<RecognitionLanguage>();
            foreach (RecognitionLanguage language in languages)
                all.Add(language);
            return all;
        }

        [Fact]
        public void RecognitionLanguagesAreEnabledForTheEngineAndCopiedToDocuments()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                RecognitionLanguages languages, documentLanguages;
                engine.GetRecognitionLanguages(out languages);
                // The test expects exactly one language, English, to be enabled on a new engine,
                // and finds Italian by its ID; Single throws if either match is not unique.
                RecognitionLanguage english = All(languages).Single(language => language.Enabled);
                RecognitionLanguage italian = All(languages).Single(language => language.ID == LANGUAGES.LANG_ITA);
                Assert.Equal(new[] { "en", "it", "Italian" }, new[] { english.Name_639_1, italian.Name_639_1, italian.Name });
                italian.Enabled = true;

                // A new document starts with the engine's enabled languages, so after Italian is
                // enabled it has both English and Italian.
                Sdk.NewDocument(engine).GetRecognitionLanguages(out documentLanguages);
                Assert.Equal(new[] { LANGUAGES.LANG_ENG, LANGUAGES.LANG_ITA }, All(documentLanguages).Where(language => language.Enabled).Select(language => language.ID).OrderBy(id => id).ToArray());
                // Disabling all of the document's languages leaves the engine with two enabled, so
                // the document holds its own copy of these settings.
                documentLanguages.DisableAll();
                Assert.Equal(2, All(languages).Count(language => language.Enabled));
            }
        }
    }
}
