/*
 * A custom job item (part 006) run by the stand-in OCR service on the stand-in engine, and
 * Engine and Document through their custom marshalers (part 002).
 */
namespace Normenex.JalveRixSDK.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;
    using OCRService = StandIn.OCRService.OCRService;
    using Xunit;

    /// <summary>An XML node as the service hands it in: late bound, with an xml property.</summary>
    public class XmlNode
    {
        public XmlNode(string xml) { this.xml = xml; }
        public string xml { get; private set; }
    }

    /// <summary>Counts a word of its XML in the recognized text and writes the count.</summary>
    public class CountWordJobItem : JobItem
    {
        /// <summary>
        /// Run sets this to the .count file it writes, and GetResult hands it out, so before Run
        /// the response file is null.
        /// </summary>
        string responseFile;
        public override event DoneDelegate Done;
        /// <summary>
        /// These events have empty add and remove accessors, so handlers attached to them are
        /// dropped and never called; only Done is raised.
        /// </summary>
        public override event NewObjectDelegate NewObject { add { } remove { } }
        public override event ProgressDelegate Progress { add { } remove { } }
        public override event NeedResultDelegate NeedResult { add { } remove { } }
        public override event NeedParentDelegate NeedParent { add { } remove { } }

        /// <summary>
        /// Run recognizes the document, exports its text to a temporary file and writes "N words, M
        /// parts" to a file beside it with the extension .count. Words are the pieces left by
        /// splitting on space, newline and form feed, empty pieces included. Parts are the pieces
        /// left by splitting on the word, one more than its occurrences, so "Invoice" found once
        /// gives 2 parts.
        /// </summary>
        public override void Run()
        {
            Document.Recognize();
            string file = Path.GetTempFileName();
            Document.ConvertResults(file);
            string text = File.ReadAllText(file);
            // Since System.Xml.Linq is not imported, XElement here is a member of the item; the
            // word to count comes from its word attribute.
            string word = (string)XElement.Attribute("word");
            responseFile = Path.ChangeExtension(file, ".count");
            File.WriteAllText(responseFile, text.Split(' ', '\n', '\f').Length + " words, " + text.Split(new[] { word }, StringSplitOptions.None).Length + " parts");
            // Done is raised only after the count file is written, so a handler may read that file
            // at once.
            if (Done != null)
                Done();
        }

        /// <summary>
        /// GetResult reports success every time: error 0, no HRESULTs or error texts, and the count
        /// file as the response file.
        /// </summary>
        public override void GetResult(out int Error, out int[] HRESULTs, out string[,] Errors, out string ResponseFile)
        {
            Error = 0;
            HRESULTs = new int[0];
            Errors = new string[0, 0];
            ResponseFile = responseFile;
        }

        public override void Ping(bool KickIdle, int TimeOutMilSec)
        {
        }
    }

    public class JobItemTests
    {
        /// <summary>
        /// DocumentOf adds a new document to the engine's collection and loads the image into it;
        /// the loaded page is dropped, and callers reach it through the document.
        /// </summary>
        static Document DocumentOf(Engine engine, string image)
        {
            Documents documents;
            Document document;
            Page page;
            engine.GetDocuments(out documents);
            documents.Add(out document);
            document.LoadImage(Sdk.Data(image), -1, -1, out page);
            return document;
        }

        [Fact]
        public void ServiceRunsTheJobItemOnTwoInputsAndReportsABadXml()
        {
            OCRService service = new OCRService();
            IOCRServiceEvents_EventProvider provider = new IOCRServiceEvents_EventProvider(service);
            List<string> done = new List<string>();
            // The service's Done reports each run by its id; on error 0 the first response file is
            // read, which is the .count file from GetResult, and any other error is recorded as
            // "failed".
            provider.add_Done((id, error, startErrors, runtimeErrors, descriptions, files) =>
                done.Add(id + ": " + (error == 0 ? File.ReadAllText(((string[])files)[0]) : "failed")));
            int itemsDone = 0;
            CountWordJobItem item = new CountWordJobItem();
            // This counts the item's own Done, which Run raises only at its end.
            item.Done += () => itemsDone++;

            service.RunJobItem("one", item, new XmlNode("<Count word=\"Invoice\"/>"), Sdk.CreateEngine(), DocumentOf(Sdk.CreateEngine(), "page1.png"));
            // After a run, the test expects the service to have cleared the item's Engine.
            Assert.Null(item.Engine);
            service.RunJobItem("two", item, new XmlNode("<Count word=\"order\"/>"), Sdk.CreateEngine(), DocumentOf(Sdk.CreateEngine(), "page2.png"));
            // This XML is cut off and cannot be parsed, so the service must report the run with a
            // nonzero error and the item's Done must not be raised, which keeps itemsDone at 2.
            service.RunJobItem("bad", item, new XmlNode("<Count word="), Sdk.CreateEngine(), DocumentOf(Sdk.CreateEngine(), "page2.png"));

            Assert.Equal(new[] { "one: 6 words, 2 parts", "two: 9 words, 2 parts", "bad: failed" }, done);
            Assert.Equal(2, itemsDone);
        }

        [Fact]
        public void EngineAndDocumentMarshalToNativeAndBack()
        {
            using (Engine engine = Sdk.CreateEngine())
            {
                Document document = DocumentOf(engine, "page1.png");
                // Each marshaler turns the managed wrapper into a native pointer and back again;
                // the counts below check that the new wrappers reach the same engine and document.
                ICustomMarshaler engines = EngineMarshaler.GetInstance("");
                ICustomMarshaler documents = DocumentMarshaler.GetInstance("");

                Engine engineBack = (Engine)engines.MarshalNativeToManaged(engines.MarshalManagedToNative(engine));
                Document documentBack = (Document)documents.MarshalNativeToManaged(documents.MarshalManagedToNative(document));
                Documents all;
                engineBack.GetDocuments(out all);
                Pages pages;
                documentBack.GetPages(out pages);

                Assert.Equal(1, all.Count);
                Assert.Equal(1, pages.Count);
                // A null managed object marshals to a null pointer.
                Assert.Equal(IntPtr.Zero, engines.MarshalManagedToNative(null));
            }
        }
    }
}
