/*
 * Stand-in for the OCR job service's runner (a Windows service that these machines lack): runs the
 * JobItem elements of a job XML one after the other on one document of the engine. A Workflow item
 * loads its Input images, recognizes them when its Type names CWFF_RECOGNIZE and exports through
 * its Converter to its Output when it names CWFF_EXPORTDOC, with the converter options that the
 * Converter element's Property children set; a SaveJalveRixDocument item saves the
 * document to its Output. Any other class id cannot be created (REGDB_E_CLASSNOTREG, the item's
 * start error). Each item with an OutputXML gets a response file: the request item under
 * JobRequest, and under JobResult its Output files or the RuntimeError that stopped it.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobService
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Xml.Linq;
    using System.Xml.XPath;

    public class JobRunner
    {
        public const string WorkflowClsid = "{14ABDDC9-0DF7-4D1C-9687-0AE5F2AD1C3D}";
        public const string SaveDocumentClsid = "{C3E2E234-D034-43CE-9622-9A6319FD776D}";
        public const int ClassNotRegistered = unchecked((int)0x80040154);

        private readonly Engine engine;

        public JobRunner(Engine engine)
        {
            this.engine = engine;
        }

        /// <summary>One entry per JobItem, in the order of the job XML.</summary>
        public List<int> StartErrors { get; } = new List<int>();

        public List<int[]> RuntimeErrors { get; } = new List<int[]>();

        public List<string[,]> RuntimeErrorDescriptions { get; } = new List<string[,]>();

        public List<string> ResponseXMLFiles { get; } = new List<string>();

        /// <summary>
        /// Runs the items until aborted answers true; the items not run are left out of the
        /// results.
        /// </summary>
        public void Run(XDocument job, Func<bool> aborted)
        {
            Documents documents;
            Document document;
            this.engine.GetDocuments(out documents);
            documents.Add(out document);
            try
            {
                foreach (XElement item in job.Root.XPathSelectElements(".//JobItem").ToList())
                {
                    if (aborted())
                        break;
                    this.RunItem(item, document);
                }
            }
            finally
            {
                document.Close();
            }
        }

        private void RunItem(XElement item, Document document)
        {
            string clsid = ((string)item.Attribute("clsid") ?? "").ToUpperInvariant();
            string output = Value(item, "Output");
            string response = Value(item, "OutputXML");
            XElement result = new XElement("JobResult");
            int starterror = 0;
            Exception failure = null;
            try
            {
                if (clsid == WorkflowClsid)
                {
                    string type = Value(item, "Type") ?? "";
                    foreach (XAttribute input in ((IEnumerable)item.XPathEvaluate(".//Input/@value")).Cast<XAttribute>())
                    {
                        Page page;
                        document.LoadImage(input.Value, -1, -1, out page);
                    }
                    if (type.Contains("CWFF_RECOGNIZE"))
                        document.Recognize();
                    if (type.Contains("CWFF_EXPORTDOC") && output != null)
                    {
                        Converters converters;
                        Converter converter;
                        this.engine.GetConverters(out converters);
                        converters.GetItem(Value(item, "Converter"), out converter);
                        XElement[] properties = item.Elements("Converter").Descendants("Property").ToArray();
                        if (properties.Length > 0)
                        {
                            // The job's options go to a clone, so the engine's converter keeps its own.
                            converters.CloneConverter(converter, converter.Name + "#" + (string)item.Attribute("id"), out converter);
                            foreach (XElement property in properties)
                                Apply(converter, property);
                        }
                        try
                        {
                            document.ConvertResults(output, converter);
                        }
                        finally
                        {
                            if (properties.Length > 0)
                                converters.RemoveClonedConverter(converter);
                        }
                        result.Add(new XElement("Output", new XAttribute("file", output)));
                    }
                }
                else if (clsid == SaveDocumentClsid && output != null)
                {
                    document.Save(output);
                    result.Add(new XElement("Output", new XAttribute("file", output)));
                }
                else
                    starterror = ClassNotRegistered;
            }
            catch (Exception error)
            {
                failure = error;
                result.Add(new XElement("RuntimeError", new XAttribute("code", "0x" + Marshal.GetHRForException(error).ToString("X8")),
                    new XElement("Description", error.Message), new XElement("Operation", (string)item.Attribute("id"))));
            }
            if (starterror != 0)
                result.Add(new XElement("FatalError", new XAttribute("code", "0x" + starterror.ToString("X8"))));
            if (response != null)
                new XDocument(new XElement("JobResponse", new XElement("JobRequest", new XElement(item)), result)).Save(response);

            this.StartErrors.Add(starterror);
            this.RuntimeErrors.Add(failure == null ? null : new[] { Marshal.GetHRForException(failure) });
            this.RuntimeErrorDescriptions.Add(failure == null ? null : new string[,] { { failure.Message }, { (string)item.Attribute("id") }, { null } });
            this.ResponseXMLFiles.Add(response);
        }

        /// <summary>
        /// Sets a converter option from a Property element (propertyname, type, value); the value
        /// of an enum option is an integer or the name of one of its enum values.
        /// </summary>
        private static void Apply(Converter converter, XElement property)
        {
            ConverterProperty option;
            converter.Item((string)property.Attribute("propertyname"), out option);
            string type = (string)property.Attribute("type"), value = (string)property.Attribute("value");
            int number;
            if (type == "boolean")
                option.Value = bool.Parse(value);
            else if (type == "double")
                option.Value = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            else if (type != "integer")
                option.Value = value;
            else if (int.TryParse(value, out number))
                option.Value = number;
            else
            {
                ConverterEnumValues values;
                option.GetEnumValues(out values);
                object named = value;
                foreach (ConverterEnumValue member in values)
                    named = member.Name == value ? member.Value : named;
                option.Value = named;
            }
        }

        private static string Value(XElement item, string name)
        {
            XElement element = item.Element(name);
            return element == null ? null : (string)element.Attribute("value");
        }
    }
}
