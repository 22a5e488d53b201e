/*
 * The example: creates the engine from the SDK directory (this program's folder), adds a page
 * for each image file named on the command line, recognizes them, prints their text, zones and
 * character counts, the document's statistics and where the word "total" stands, and exports the
 * document through the first converter to a file in the temporary folder.
 */
namespace Normenex.JalveRixSDK.Example
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;

    static class Program
    {
        static int Main(string[] args)
        {
            // With no image named, the program exits with code 2, apart from 1 for an engine or
            // file error and 0 for success.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Example.exe IMAGE...");
                return 2;
            }
            // Set before the Engine below is constructed.
            AssemblyDirectory.Path = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            try
            {
                using (Engine engine = new Engine())
                {
                    engine.Init("", "Example");
                    Documents documents;
                    Document document;
                    engine.GetDocuments(out documents);
                    documents.Add(out document);
                    foreach (string image in args)
                    {
                        Page page;
                        // The returned page goes unused: the pages are read back in one list
                        // through GetPages after recognition.
                        document.LoadImage(image, -1, -1, out page);
                    }
                    // Recognize runs once, after every image is loaded, so all pages are
                    // recognized together.
                    document.Recognize();
                    Pages pages;
                    document.GetPages(out pages);
                    foreach (Page page in pages)
                    {
                        Console.WriteLine("Page {0}:", page.PageNumber);
                        // Each page's text goes to the same temporary file, which is overwritten
                        // and then read back at once, so only the last page's text remains there.
                        string text = Path.Combine(Path.GetTempPath(), "example-page.txt");
                        page.ConvertResults(text);
                        Console.WriteLine(File.ReadAllText(text));
                        OCRZones zones;
                        Characters characters;
                        page.GetOCRZones(out zones);
                        // Type.Missing leaves out the optional zone index and cell number, so the
                        // characters of the whole page are counted rather than those of one zone.
                        page.Characters(Type.Missing, Type.Missing, out characters);
                        foreach (OCRZone zone in zones)
                        {
                            IPRORECT rect = zone.BoundingRect;
                            Console.WriteLine("  {0} zone at ({1},{2})-({3},{4})", zone.Type, rect.left, rect.top, rect.right, rect.bottom);
                        }
                        Console.WriteLine("  {0} characters", characters.Count);
                    }
                    Statistics statistics;
                    document.GetStatistics(out statistics);
                    Console.WriteLine("{0} words, {1} characters, {2} zones", statistics.WordNum, statistics.CharNum, statistics.ZoneNum);
                    SearchText search;
                    FINDTEXTCONTEXT context;
                    // Only whole-word matches of "total" count.
                    document.GetFindText(0, 0, "total", FINDTEXTFLAG.FTF_WHOLEWORD, 0, out search);
                    string hit = search.Text(out context);
                    // A negative context.Page means no hit; otherwise the page is shown one-based,
                    // so a hit with Page 0 prints "page 1".
                    Console.WriteLine(context.Page < 0 ? "\"total\" not found" : string.Format("\"{0}\" found on page {1} at {2}", hit, context.Page + 1, context.Position));
                    Converters converters;
                    Converter converter;
                    engine.GetConverters(out converters);
                    // Index 0 picks whichever converter the engine lists first, so the export
                    // format depends on that order.
                    converters.GetItem(0, out converter);
                    string output = Path.Combine(Path.GetTempPath(), "example-export.txt");
                    document.ConvertResults(output, converter);
                    Console.WriteLine("Exported through {0} to {1}", converter.DisplayName, output);
                    // The document is closed inside the using block, before the engine is
                    // disposed.
                    document.Close();
                }
                return 0;
            }
            catch (Exception error) when (error is COMException || error is IOException)
            {
                // Only COM and I/O errors are reported here; any other exception escapes Main.
                Console.Error.WriteLine("Error: " + error.Message);
                return 1;
            }
        }
    }
}
