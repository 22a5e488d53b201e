/*
 * The example: creates the engine from the SDK directory (this program's folder), adds a page
 * for each image file named on the command line, recognizes them, prints their text and exports
 * the document through the first converter to a file in the temporary folder.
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
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Example.exe IMAGE...");
                return 2;
            }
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
                        document.LoadImage(image, -1, -1, out page);
                    }
                    document.Recognize();
                    Pages pages;
                    document.GetPages(out pages);
                    foreach (Page page in pages)
                    {
                        Console.WriteLine("Page {0}:", page.PageNumber);
                        string text = Path.Combine(Path.GetTempPath(), "example-page.txt");
                        page.ConvertResults(text);
                        Console.WriteLine(File.ReadAllText(text));
                    }
                    Converters converters;
                    Converter converter;
                    engine.GetConverters(out converters);
                    converters.GetItem(0, out converter);
                    string output = Path.Combine(Path.GetTempPath(), "example-export.txt");
                    document.ConvertResults(output, converter);
                    Console.WriteLine("Exported through {0} to {1}", converter.DisplayName, output);
                    document.Close();
                }
                return 0;
            }
            catch (Exception error) when (error is COMException || error is IOException)
            {
                Console.Error.WriteLine("Error: " + error.Message);
                return 1;
            }
        }
    }
}
