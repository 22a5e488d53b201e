/*
 * Jobs of part 001 through the wrapper, as the example joins them: the engine from the SDK
 * directory, documents with pages from image files, recognition and export through converters.
 */
namespace Normenex.JalveRixSDK.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;
    using Xunit;

    public class EngineTests
    {
        /// <summary>
        /// Init with an empty first argument and a product name succeeds, and ProductName reads the
        /// name back. The two licence calls after it, loading a licence file and Init with a key,
        /// are expected to fail with COMException rather than be ignored.
        /// </summary>
        [Fact]
        public void EngineStartsFromTheSdkDirectoryAndKeepsItsLicenceCheck()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                engine.Init("", "Tests");
                Assert.Equal("Tests", engine.ProductName);
                Assert.Throws<COMException>(() => engine.LoadLicenseFile("licence.lcx", 1, 2));
                Assert.Throws<COMException>(() => engine.Init("", "", "", "a key"));
            }
        }

        /// <summary>
        /// AssemblyDirectory.Path is assigned through the type, so every test that creates an
        /// engine depends on it. The finally block puts Sdk.Directory back even when the assertion
        /// fails; without it, later tests would look for the SDK in the missing folder. The test
        /// pins the exact HRESULT that the constructor's COMException carries.
        /// </summary>
        [Fact]
        public void MissingSdkDirectoryGivesTheWrappersError()
        {
            AssemblyDirectory.Path = Path.Combine(Sdk.Directory, "missing");
            try
            {
                COMException error = Assert.Throws<COMException>(() => new Engine());
                Assert.Equal(unchecked((int)0x80040154), error.ErrorCode);
            }
            finally
            {
                AssemblyDirectory.Path = Sdk.Directory;
            }
        }

        /// <summary>
        /// This test traces subscription bookkeeping. The first Save raises saved with the
        /// document's UniqueID. The second Save runs after the saved handler is removed and adds
        /// nothing. Opening the file in a second Document adds nothing to seen, because both
        /// handlers belong to the first document. So seen holds exactly one entry when it is
        /// checked.
        /// </summary>
        [Fact]
        public void DocumentIsSavedAndLoadedAgainWithItsEvents()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Page page;
                document.LoadImage(Sdk.Data("page1.png"), -1, -1, out page);
                document.Title = "Invoices";
                List<string> seen = new List<string>();
                Document.DocumentSavedHandler saved = (d, id) => seen.Add("saved " + id);
                document.OnDocumentSaved += saved;
                document.OnDocumentLoaded += (d, id) => seen.Add("loaded " + id);
                string file = Path.Combine(Path.GetTempPath(), "jalverix-tests.doc");
                // Saving sets FileName to the path and clears Modified, which the assertions below
                // check on this document, not on the loaded copy.
                document.Save(file);
                document.OnDocumentSaved -= saved;
                document.Save(file);

                Document loaded = Sdk.NewDocument(engine);
                loaded.Open(file);
                Pages pages;
                loaded.GetPages(out pages);
                Assert.Equal(1, pages.Count);
                Assert.Equal("Invoices", loaded.Title);
                Assert.Equal(file, document.FileName);
                Assert.False(document.Modified);
                Assert.Equal(new[] { "saved " + document.UniqueID }, seen);
                // From here on the document has two loaded handlers, the one added above that
                // records "loaded " plus the id and this one, and Open raises both.
                document.OnDocumentLoaded += (d, id) => seen.Add("loaded again");
                document.Open(file);
                Assert.Contains("loaded again", seen);
                // Removing a handler that is no longer subscribed keeps the others connected.
                document.OnDocumentSaved -= saved;
                document.OnDocumentSaved -= saved;
                seen.Clear();
                document.Open(file);
                // Two entries prove that both loaded handlers are still connected after saved was
                // removed a second time.
                Assert.Equal(2, seen.Count);
            }
        }

        /// <summary>
        /// PageNumber counts from 1, so the second page is 2. The page argument of ConvertResults
        /// counts from 0, since passing 1 exports only the second page's text. Before Recognize a
        /// loaded page reports Recognized false.
        /// </summary>
        [Fact]
        public void PagesAreRecognizedFromTheirImagesAndExportedThroughConverters()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Page first, second;
                document.LoadImage(Sdk.Data("page1.png"), -1, -1, out first);
                document.LoadImage(Sdk.Data("page2.png"), -1, -1, out second);
                Assert.False(second.Recognized);
                document.Recognize();
                Assert.True(first.Recognized);
                Assert.Equal(2, second.PageNumber);
                Page found;
                Pages pages;
                document.GetPages(out pages);
                // ItemByUniqueID gives an object equal to the page that LoadImage returned, so
                // pages can be looked up by id and compared directly.
                pages.ItemByUniqueID(second.UniqueID, out found);
                Assert.Equal(second, found);

                Converters converters;
                Converter html;
                engine.GetConverters(out converters);
                converters.GetItem("Converters.Text.HTML", out html);
                string text = Path.Combine(Path.GetTempPath(), "jalverix-tests.txt");
                string page = Path.Combine(Path.GetTempPath(), "jalverix-tests.html");
                document.ConvertResults(text);
                document.ConvertResults(page, html, 1);
                // The default plain-text export joins the lines of a page with \n and separates
                // pages with a form feed \f, with nothing after the last page: page1's two lines,
                // \f, then page2's two lines.
                Assert.Equal("Invoice 1024\nTotal due: 80 EUR\fThank you for your order\nPayment within 30 days", File.ReadAllText(text));
                Assert.Contains("<p>Payment within 30 days</p>", File.ReadAllText(page));
                Assert.DoesNotContain("Invoice", File.ReadAllText(page));
            }
        }

        /// <summary>
        /// GetItem takes either a name or an index, and index 1 is the HTML converter that is
        /// cloned below. After the clone is removed Count is 2, so the engine lists two converters
        /// of its own here.
        /// </summary>
        [Fact]
        public void ConverterOptionsAreReadWrittenSavedLoadedAndCloned()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Page page;
                document.LoadImage(Sdk.Data("page1.png"), -1, -1, out page);
                document.LoadImage(Sdk.Data("page2.png"), -1, -1, out page);
                document.Recognize();
                Converters converters;
                Converter text, html, clone;
                ConverterProperty fileOption, options, title;
                ConverterEnumValues values;
                engine.GetConverters(out converters);
                converters.GetItem("Converters.Text.PlainText", out text);
                converters.GetItem(1, out html);
                text.Item("FileOption", out fileOption);
                fileOption.GetEnumValues(out values);
                List<string> names = new List<string>();
                foreach (ConverterEnumValue value in values)
                    names.Add(value.Name);
                text.Item(".", out options);
                Assert.Equal(PROPERTYTYPE.PROPERTYTYPE_ITEM, options.Type);
                foreach (ConverterProperty option in options)
                    names.Add(option.Name + (option.Visible ? "" : " (hidden)"));
                // The list joins the names of FileOption's enum values with the children of the
                // root item "."; Revision is enumerated but reports Visible false. The expected
                // order is the enumeration order, so adding or reordering options changes this
                // assertion.
                Assert.Equal(new[] { "CONV_FILEOPTIONS_1FILE", "CONV_FILEOPTIONS_1FILEPERPAGE", "FormFeeds", "CodePage", "LineEnd", "Revision (hidden)" }, names);
                // A property name the plain-text converter lacks raises COMException rather than
                // giving null; the title variable is reused for the HTML Title later.
                Assert.Throws<COMException>(() => text.Item("OutputMode", out title));

                fileOption.Value = (int)CONV_FILEOPTIONS.CONV_FILEOPTIONS_1FILEPERPAGE;
                // Value assignments are checked. A CONV_FILEOPTIONS member outside FileOption's
                // enum values is refused, and so is a string, even one that spells a valid number.
                Assert.Throws<COMException>(() => fileOption.Value = (int)CONV_FILEOPTIONS.CONV_FILEOPTIONS_BLANKPAGE);
                Assert.Throws<COMException>(() => fileOption.Value = "1");
                document.ConvertResults(Path.Combine(Path.GetTempPath(), "jalverix-options.txt"), text);
                // With one file per page, the second page goes to the output name with _2 inserted
                // before the extension and holds only page2's text, so the suffix counts pages
                // from 1.
                Assert.Equal("Thank you for your order\nPayment within 30 days", File.ReadAllText(Path.Combine(Path.GetTempPath(), "jalverix-options_2.txt")));
                string settings = Path.Combine(Path.GetTempPath(), "jalverix-converters.ini");
                converters.SaveSettings(settings);
                converters.SetDefaults();
                // fileOption was fetched before SetDefaults and still reflects the reset and the
                // reload, so a property object reads the converter's current value. The default is
                // 0, and 1FILEPERPAGE reads back as 1.
                Assert.Equal(0, fileOption.Value);
                converters.LoadSettings(settings);
                Assert.Equal(1, fileOption.Value);

                converters.CloneConverter(html, "Converters.Text.Orders", out clone);
                clone.Item("Title", out title);
                title.Value = "Orders";
                string output = Path.Combine(Path.GetTempPath(), "jalverix-options.html");
                document.ConvertResults(output, clone);
                Assert.Contains("<title>Orders</title>", File.ReadAllText(output));
                html.Item("Title", out title);
                // Setting Title on the clone leaves the HTML converter it came from with an empty
                // title, so a clone keeps property values of its own.
                Assert.Equal("", title.Value);
                converters.RemoveClonedConverter(clone);
                Assert.Equal(2, converters.Count);
                // Removing a converter that is not a clone raises COMException.
                Assert.Throws<COMException>(() => converters.RemoveClonedConverter(html));
            }
        }

        [Fact]
        public void RecognizedPagesGiveZonesCharactersStatisticsAndSearchHits()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Page first, second;
                document.LoadImage(Sdk.Data("page1.png"), -1, -1, out first);
                document.LoadImage(Sdk.Data("page2.png"), -1, -1, out second);
                document.Recognize();
                System.Drawing.Size size;
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(Sdk.Data("page1.png")))
                    size = image.Size;

                OCRZones zones;
                OCRZone zone;
                first.GetOCRZones(out zones);
                zones.GetItem(0, out zone);
                Assert.Equal(1, zones.Count);
                // The first page's single zone is expected to start at 0,0 and reach the image
                // width rounded down to a multiple of 17 and the height rounded down to an even
                // number. For a 1000 by 701 image that is right 986 (58 × 17) and bottom 700.
                Assert.Equal(new IPRORECT { right = size.Width / 17 * 17, bottom = size.Height / 2 * 2 }, zone.BoundingRect);
                Characters characters;
                Character character;
                first.Characters(0, Type.Missing, out characters);
                characters.GetItem(12, out character);
                // The 29 characters are the 12 of "Invoice 1024" and the 17 of "Total due: 80
                // EUR", with no character for the line break. So index 12 is the T of Total, whose
                // top is half the image height, where the second line begins.
                Assert.Equal(29, characters.Count);
                Assert.Equal('T', (char)character.Code);
                Assert.Equal(size.Height / 2, character.Rect.top);
                Assert.Throws<COMException>(() => first.Characters(Type.Missing, 1, out characters));

                Statistics statistics;
                document.GetStatistics(out statistics);
                // The 15 words are 2 + 4 on the first page and 5 + 4 on the second; the 2 zones
                // are one per page, and no character is rejected.
                Assert.Equal(new[] { 15, 2, 0 }, new[] { statistics.WordNum, statistics.ZoneNum, statistics.RejectedCharNum });

                SearchText search;
                FINDTEXTCONTEXT context;
                // The search words are lower case yet match EUR, so matching ignores case. " 80
                // EUR" is four characters before the hit, matching the last argument 4, then the
                // three-letter hit, hence TextStart 4 and TextLen 3. Position 27 counts the line
                // break as one character: 13 for "Invoice 1024" and its break, plus 14 for "Total
                // due: 80 ".
                document.GetFindText(0, 0, new[] { "eur", "days" }, FINDTEXTFLAG.FTF_WHOLEWORD, 4, out search);
                Assert.Equal(" 80 EUR", search.Text(out context));
                Assert.Equal(new[] { 0, 27, 4, 3 }, new[] { context.Page, context.Position, context.TextStart, context.TextLen });
                search.Next();
                Assert.Equal(" 30 days", search.Text(out context));
                Assert.Equal(1, context.Page);
                search.Next();
                // After the last hit, Next leaves an empty text with Page -1, which is how the end
                // of the search shows.
                Assert.Equal("", search.Text(out context));
                Assert.Equal(-1, context.Page);
                // "in" occurs only inside words, as in "Invoice" and "within", so FTF_WHOLEWORD
                // finds nothing and the first Text is already empty.
                document.GetFindText(0, 0, "in", FINDTEXTFLAG.FTF_WHOLEWORD, 0, out search);
                Assert.Equal("", search.Text(out context));
            }
        }

        /// <summary>
        /// The 40 by 40 drawing holds three dark shapes. A horizontal bar 36 pixels long and 2
        /// thick covers x 2 to 37 at y 10. A vertical bar 1 wide runs from y 15 to 39 at x 20. A
        /// 5-pixel dash covers x 5 to 9 at y 30 and is not reported as a line.
        /// </summary>
        [Fact]
        public void RemoveLinesFindsTheLongDarkRunsAndTakesThemOut()
        {
            string file = Path.Combine(Path.GetTempPath(), "jalverix-tests-lines.png");
            using (System.Drawing.Bitmap drawn = new System.Drawing.Bitmap(40, 40))
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(drawn))
                {
                    graphics.Clear(System.Drawing.Color.White);
                    graphics.FillRectangle(System.Drawing.Brushes.Black, 2, 10, 36, 2);
                    graphics.FillRectangle(System.Drawing.Brushes.Black, 20, 15, 1, 25);
                    graphics.FillRectangle(System.Drawing.Brushes.Black, 5, 30, 5, 1);
                }
                drawn.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            using (Engine engine = Sdk.CreateEngine())
            {
                Page page;
                Image image;
                RemovedLines lines;
                RemovedLine horizontal, vertical;
                Sdk.NewDocument(engine).LoadImage(file, -1, -1, out page);
                page.GetImage(out image);
                page.RemoveLines(out lines);
                lines.GetItem(0, out horizontal);
                lines.GetItem(1, out vertical);

                Assert.Equal(2, lines.Count);
                // Width is the bar's thickness, and end coordinates are inclusive: 2 + 36 - 1 = 37
                // for the horizontal bar and 15 + 25 - 1 = 39 for the vertical one.
                Assert.Equal(new object[] { 2, 10, 37, 2, false }, new object[] { horizontal.StartX, horizontal.StartY, horizontal.EndX, horizontal.Width, horizontal.Vertical });
                Assert.Equal(new object[] { 20, 15, 39, 1, true }, new object[] { vertical.StartX, vertical.StartY, vertical.EndY, vertical.Width, vertical.Vertical });
                // After RemoveLines only the dash is left dark, so the image is not blank.
                // Inverting exactly the dash's rectangle, whose right and bottom are one past its
                // last pixel, turns it white. IsBlank then becomes true, which shows that both
                // bars were taken out of the image itself.
                Assert.False(image.IsBlank());
                IPRORECT dash = new IPRORECT { left = 5, top = 30, right = 10, bottom = 31 };
                image.Invert(ref dash);
                Assert.True(image.IsBlank());
            }
        }

        /// <summary>
        /// Info and Format index pages from 0, and a PNG has one page, so page 1 is refused with
        /// COMException. files.Count 2 shows that each Add appends an item, the saved BMP included.
        /// A missing file comes back as FileNotFoundException, not COMException.
        /// </summary>
        [Fact]
        public void ImageFilesTellTheirFormatAndSizeAndAreSavedInAnotherFormat()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                ImageFiles files;
                ImageFile file, copy;
                ImageInfo info;
                engine.GetImageFiles(out files);
                files.Add(Sdk.Data("page1.png"), out file);
                file.Info(0, out info);
                string saved = Path.Combine(Path.GetTempPath(), "jalverix-tests.bmp");
                file.SaveAs(saved, IMF_FORMAT.FF_BMP_NO);
                files.Add(saved, out copy);

                using (System.Drawing.Bitmap original = new System.Drawing.Bitmap(Sdk.Data("page1.png")))
                    Assert.Equal(new[] { original.Width, original.Height }, new[] { info.Width, info.Height });
                Assert.Equal(new[] { IMF_FORMAT.FF_PNG, IMF_FORMAT.FF_BMP_NO }, new[] { file.Format(0), copy.Format(0) });
                Assert.Equal(new[] { 1, 2 }, new[] { file.PageCount, files.Count });
                Assert.Throws<COMException>(() => file.Info(1, out info));
                Assert.Throws<FileNotFoundException>(() => files.Add(Sdk.Data("missing.png"), out file));
            }
        }

        /// <summary>
        /// corner is the original's top-right pixel. Rotating right moves a pixel at (x, y) of a W
        /// by H image to (H - 1 - y, x), so (W - 1, 0) lands at (H - 1, W - 1), where the inverted
        /// copy is read. A white corner with R 255 reads 0 there.
        /// </summary>
        [Fact]
        public void ImageOperationsChangeTheCurrentImagesPixels()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Page page;
                Image image;
                ImageInfo info;
                document.LoadImage(Sdk.Data("page1.png"), -1, -1, out page);
                page.GetImage(out image);
                image.ImageInfo(IMAGEINDEX.II_ORIGINAL, out info);
                int width = info.Width, height = info.Height;
                string saved = Path.Combine(Path.GetTempPath(), "jalverix-tests.png");
                System.Drawing.Color corner;
                using (System.Drawing.Bitmap original = new System.Drawing.Bitmap(Sdk.Data("page1.png")))
                    corner = original.GetPixel(width - 1, 0);

                image.Rotate(IMG_ROTATE.ROT_RIGHT);
                image.ImageInfo(IMAGEINDEX.II_CURRENT, out info);
                Assert.Equal(new[] { height, width }, new[] { info.Width, info.Height });
                // After rotation the current image is height wide and width tall, so the rectangle
                // covering all of it swaps the original sizes.
                IPRORECT all = new IPRORECT { right = height, bottom = width };
                image.Invert(ref all);
                page.SaveImage(saved, IMF_FORMAT.FF_PNG);
                using (System.Drawing.Bitmap result = new System.Drawing.Bitmap(saved))
                    Assert.Equal(255 - corner.R, result.GetPixel(height - 1, width - 1).R);
                // The third argument 256 is refused with COMException, while 0 is accepted further
                // down. CNV_AUTO must leave every pixel of the middle row pure black or white, and
                // CNV_SET with 50 and 0 leaves the page blank.
                Assert.Throws<COMException>(() => image.Convert2BW(IMG_CONVERSION.CNV_SET, 50, 256));
                image.Convert2BW(IMG_CONVERSION.CNV_AUTO);
                page.SaveImage(saved, IMF_FORMAT.FF_PNG);
                using (System.Drawing.Bitmap result = new System.Drawing.Bitmap(saved))
                    for (int x = 0; x < result.Width; x++)
                        Assert.Contains(result.GetPixel(x, result.Height / 2).R, new[] { 0, 255 });
                Assert.False(image.IsBlank());
                image.Convert2BW(IMG_CONVERSION.CNV_SET, 50, 0);
                Assert.True(image.IsBlank());
            }
        }

        /// <summary>
        /// The folder is emptied and refilled so only this test's files are in it: a.png holds
        /// page2 and b.png holds page1, each beside a .txt of the same name. Only two scans
        /// succeed, so the .txt files do not become pages, and the first page's text starts with
        /// "Thank you", so the first scan yields a.png.
        /// </summary>
        [Fact]
        public void TheScannerScansTheImagesOfItsFolderIntoADocumentWithItsEvents()
        {
            string folder = Path.Combine(Path.GetTempPath(), "jalverix-tests-feeder");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            foreach (string extension in new[] { ".png", ".txt" })
            {
                File.Copy(Sdk.Data("page2" + extension), Path.Combine(folder, "a" + extension));
                File.Copy(Sdk.Data("page1" + extension), Path.Combine(folder, "b" + extension));
            }
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Scanners scanners;
                Scanner scanner;
                Page first, second;
                List<string> events = new List<string>();
                engine.GetScanners(out scanners);
                scanners.GetItem(0, out scanner);
                scanner.OnScanInitFinished += (s, error) => events.Add("init " + error);
                scanner.OnScanFinished += (s, error) => events.Add("scan " + error);
                // Scanning before Init fails without raising an event, since the expected list
                // starts with the init entry. The third scan, with no image left, throws and still
                // raises OnScanFinished with a nonzero error code, which is the last entry
                // expected.
                Assert.Throws<COMException>(() => document.ScanImage(scanner, -1, out first));

                scanner.Init(false, folder);
                document.ScanImage(scanner, -1, out first);
                document.ScanImage(scanner, -1, out second);
                Assert.Throws<COMException>(() => document.ScanImage(scanner, -1, out second));
                document.Recognize();

                Assert.Equal(1, scanners.Count);
                Assert.Equal(new[] { "init 0", "scan 0", "scan 0", "scan -2147467259" }, events);
                string text = Path.Combine(Path.GetTempPath(), "jalverix-tests-scan.txt");
                first.ConvertResults(text);
                Assert.StartsWith("Thank you", File.ReadAllText(text));
            }
        }

        /// <summary>
        /// The setting is added with the default 4, and SetSettingValue accepts the string "7",
        /// which reads back as the number 7. The saved file holds exactly one line, SetDefaults
        /// returns the value to 4, and Load restores 7.
        /// </summary>
        [Fact]
        public void SettingsReadBackWhatWasWrittenSavedAndLoaded()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                SettingManager settings, documentSettings;
                SettingNode node;
                engine.GetSettingManager(out settings);
                settings.AddBasicSetting("Kernel.Img.Max", 4, 0, out node);
                settings.SetSettingValue("Kernel.Img.Max", -1, "7");
                string file = Path.Combine(Path.GetTempPath(), "jalverix-tests.sts");
                settings.Save(file);
                settings.SetDefaults();
                Assert.Equal(4, settings.GetSettingValue("Kernel.Img.Max"));
                settings.Load(file);
                Assert.Equal(7, settings.GetSettingValue("Kernel.Img.Max"));
                Assert.Equal(new[] { "Kernel.Img.Max=7" }, File.ReadAllLines(file));

                // A document's SettingManager keeps its own values: 9 set there leaves the
                // engine's 7 unchanged.
                Sdk.NewDocument(engine).GetSettingManager(out documentSettings);
                documentSettings.SetSettingValue("Kernel.Img.Max", -1, 9);
                Assert.Equal(7, settings.GetSettingValue("Kernel.Img.Max"));
                Assert.Equal(9, documentSettings.GetSettingValue("Kernel.Img.Max"));

                // A value that is not a number, and a name that is only a prefix of a setting,
                // raise COMException. A file that names a setting never added fails to load, and
                // its valid Max=5 line is not applied either, so the value stays 7.
                Assert.Throws<COMException>(() => settings.SetSettingValue("Kernel.Img.Max", -1, "many"));
                Assert.Throws<COMException>(() => settings.GetSettingValue("Kernel.Img"));
                File.WriteAllLines(file, new[] { "Kernel.Img.Max=5", "Kernel.Img.Min=1" });
                Assert.Throws<COMException>(() => settings.Load(file));
                Assert.Equal(7, settings.GetSettingValue("Kernel.Img.Max"));
            }
        }

        /// <summary>
        /// step ends up as the SavePages step, the last one added, so both export parameters apply
        /// to it, and the output name is passed as an array. The output is deleted after Save, so
        /// the text checked later comes from ExecuteWorkflow on the second document.
        /// </summary>
        [Fact]
        public void AWorkFlowSavedToAFileLoadsRecognizesAndExportsWithItsEvents()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                WFHandler handler;
                WFDescInfo workflow;
                WFStep step;
                WFObject input;
                Sdk.NewDocument(engine).GetWFHandler(out handler);
                handler.CreateNewWF(out workflow);
                workflow.AddWFObject(WFObjectCLSIDs.CLSID_FileName, out input);
                input[WFObjectParameters.OP_FO_FILENAME] = Sdk.Data("page2.png");
                workflow.AddWFStep(WFStepCLSIDs.CLSID_LoadImage, out step);
                workflow.AddWFStep(WFStepCLSIDs.CLSID_RecognizeImage, out step);
                workflow.AddWFStep(WFStepCLSIDs.CLSID_SavePages, out step);
                string output = Path.Combine(Path.GetTempPath(), "jalverix-tests-workflow.txt");
                step[WFStepParameters.SP_EXP_FILENAMEOUT] = new[] { output };
                step[WFStepParameters.SP_EXP_CONVERTERNAME] = "Converters.Text.PlainText";
                string file = Path.Combine(Path.GetTempPath(), "jalverix-tests.xwf");
                workflow.Save(file, "Orders");
                File.Delete(output);

                Document document = Sdk.NewDocument(engine);
                WFHandler run;
                List<string> events = new List<string>();
                document.GetWFHandler(out run);
                run.OnWorkflowBegin += h => events.Add("begin");
                run.OnWorkflowStateChanged += (h, state) => events.Add(state.ToString());
                run.OnWorkflowEnd += h => events.Add("end");
                document.ExecuteWorkflow(file);

                Assert.Equal("Thank you for your order\nPayment within 30 days", File.ReadAllText(output));
                // The handlers see begin, the state going active and then inactive, and end, in
                // that order.
                Assert.Equal(new[] { "begin", "WFES_ACTIVE", "WFES_INACTIVE", "end" }, events);
                engine.GetWFFileInfo(file, out workflow);
                Assert.Equal(new object[] { "Orders", 3 }, new object[] { workflow.FriendlyName, workflow.StepCount });

                // step still belongs to the first handler's workflow. Naming a converter that does
                // not exist ("Spreadsheet" is refused by GetItem in the next test) makes
                // StartWorkflow on that handler end in WFES_FAILURE with one info tag.
                step[WFStepParameters.SP_EXP_CONVERTERNAME] = "Spreadsheet";
                handler.GetWFDescInfo(out workflow);
                WFProcInfo result;
                handler.StartWorkflow(true, WFPROCMODE.WPM_LINEAR_MODE, out result);
                WFInfoTags tags;
                workflow.GetWFInfoTags(out tags);
                Assert.Equal(WFEXEC_STATE.WFES_FAILURE, result.WFExecState);
                Assert.Equal(1, tags.Count);
                Assert.Throws<COMException>(() => workflow.AddWFStep("{00000000-0000-0000-0000-000000000000}", out step));

                ModuleInfos modules;
                Links links;
                engine.GetModuleInfos(out modules);
                engine.Links(LINKTYPE.LINKTYPE_OUTPUT, out links);
                List<KRECMODULES> present = new List<KRECMODULES>();
                // Only modules whose InitCode is MODULE_OK count as present. Exactly one,
                // INFO_PLUS3W, is expected, and the engine lists no output links.
                foreach (ModuleInfo module in modules)
                    if (module.InitCode == MODULESTATUS.MODULE_OK)
                        present.Add(module.ID);
                Assert.Equal(KRECMODULES.INFO_PLUS3W, Assert.Single(present));
                Assert.Equal(0, links.Count);
            }
        }

        /// <summary>
        /// A missing image file comes back as FileNotFoundException. The other faults come back as
        /// COMException: an index into an empty page list, an unknown converter name, and Save
        /// without a path on a document never saved or opened.
        /// </summary>
        [Fact]
        public void BadArgumentsComeBackAsTheEnginesErrors()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = Sdk.NewDocument(engine);
                Page page;
                Pages pages;
                Converters converters;
                Converter converter;
                Assert.Throws<FileNotFoundException>(() => document.LoadImage(Sdk.Data("missing.png"), -1, -1, out page));
                document.GetPages(out pages);
                Assert.Equal(0, pages.Count);
                Assert.Throws<COMException>(() => pages.GetItem(0, out page));
                engine.GetConverters(out converters);
                Assert.Throws<COMException>(() => converters.GetItem("Spreadsheet", out converter));
                Assert.Throws<COMException>(() => document.Save());
            }
        }
    }
}
