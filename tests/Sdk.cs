/*
 * Shared start of the tests: the SDK directory is the test output folder, which holds the
 * stand-in engine (stubs/StandIn.IproPlus) beside the wrapper, as the SDK directory holds the
 * engine beside it.
 */
namespace Normenex.JalveRixSDK.Tests
{
    using System.IO;
    using Normenex.JalveRix.CSDK.IproPlus;

    static class Sdk
    {
        public static string Directory
        {
            get { return Path.GetDirectoryName(typeof(Sdk).Assembly.Location); }
        }

        /// <summary>A file of tests/data, as copied beside the tests.</summary>
        public static string Data(string name)
        {
            return Path.Combine(Directory, "data", name);
        }

        public static Engine CreateEngine()
        {
            AssemblyDirectory.Path = Directory;
            return new Engine();
        }

        /// <summary>A new document of the engine.</summary>
        public static Document NewDocument(Engine engine)
        {
            Documents documents;
            Document document;
            engine.GetDocuments(out documents);
            documents.Add(out document);
            return document;
        }
    }
}
