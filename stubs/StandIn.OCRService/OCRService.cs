/*
 * Stand-in for the OCR job service (a Windows service that these machines lack). A job finishes
 * when Finish is called with its results, and the service then raises Done, with those results,
 * to every sink advised on its IOCRServiceEvents connection point; Ping raises Ping. RunJobItem runs a custom job item (part 006) on an engine and a document. Execute
 * runs a job XML of the job designer on the stand-in engine (JobRunner) and finishes it; handlers
 * are added through part 003's event provider, as for the service's COM object.
 */
namespace StandIn.OCRService
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Xml.Linq;
    using Normenex.JalveRix.CSDK.IproPlus.JobService;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;
    using StandIn.IproPlus;

    public class OCRService : ConnectionPointContainer, Normenex.JalveRix.CSDK.IproPlus.OCRService
    {
        private readonly IOCRServiceEvents_EventProvider events;
        private readonly HashSet<string> running = new HashSet<string>();

        public OCRService()
        {
            this.events = new IOCRServiceEvents_EventProvider(this);
        }

        /// <summary>
        /// Starts the job on a thread of this process, on an engine of its own, and returns its ID;
        /// Done reports its results. A job XML that cannot be read is reported as a start error.
        /// </summary>
        public string Execute(string XML)
        {
            string ID = Guid.NewGuid().ToString("N");
            lock (this.running)
                this.running.Add(ID);
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    using (Engine engine = new Engine())
                    {
                        engine.Init();
                        JobRunner runner = new JobRunner(engine);
                        runner.Run(XDocument.Parse(XML), () => { lock (this.running) return !this.running.Contains(ID); });
                        if (this.Ended(ID))
                            Finish(ID, 0, runner.StartErrors.ToArray(), runner.RuntimeErrors.ToArray(), runner.RuntimeErrorDescriptions.ToArray(), runner.ResponseXMLFiles.ToArray());
                    }
                }
                catch (Exception failure)
                {
                    if (this.Ended(ID))
                        Finish(ID, Marshal.GetHRForException(failure), null, null, null, null);
                }
            });
            return ID;
        }

        /// <summary>A cancelled job runs no further items and raises no Done.</summary>
        public void Cancel(string ID)
        {
            this.Ended(ID);
        }

        private bool Ended(string ID)
        {
            lock (this.running)
                return this.running.Remove(ID);
        }

        public void add_Done(IOCRServiceEvents_DoneEventHandler handler)
        {
            this.events.add_Done(handler);
        }

        public void remove_Done(IOCRServiceEvents_DoneEventHandler handler)
        {
            this.events.remove_Done(handler);
        }

        public void add_Ping(IOCRServiceEvents_PingEventHandler handler)
        {
            this.events.add_Ping(handler);
        }

        public void remove_Ping(IOCRServiceEvents_PingEventHandler handler)
        {
            this.events.remove_Ping(handler);
        }

        /// <summary>Reports job ID as done; the arrays are the job's errors and response files.</summary>
        public void Finish(string ID, int StartError, int[] StartErrors, Array RuntimeErrors, Array RuntimeErrorDescriptions, string[] ResponseXMLFiles)
        {
            foreach (IOCRServiceEvents sink in Sinks<IOCRServiceEvents>())
                sink.Done(ID, StartError, StartErrors, RuntimeErrors, RuntimeErrorDescriptions, ResponseXMLFiles);
        }

        /// <summary>
        /// Runs a custom job item as the service does: its XML, then Run with the engine and the
        /// document, its result, and CleanUp; Done reports the result. An item that fails to start
        /// is reported by Done with the failure's HRESULT as the start error.
        /// </summary>
        public void RunJobItem(string ID, IOCRJobItem Item, object XMLNode, Engine Engine, Document Document)
        {
            int error;
            int[] hresults;
            string[,] errors;
            string responseFile;
            try
            {
                Item.SetXML(XMLNode);
                Item.Run(Engine, Document);
                Item.Ping(false, 0);
                Item.GetResult(out error, out hresults, out errors, out responseFile);
            }
            catch (Exception failure)
            {
                Finish(ID, Marshal.GetHRForException(failure), new int[0], null, new[] { failure.Message }, new string[0]);
                return;
            }
            finally
            {
                Item.CleanUp();
            }
            Finish(ID, error, hresults, errors, null, new[] { responseFile });
        }

        public void Ping()
        {
            foreach (IOCRServiceEvents sink in Sinks<IOCRServiceEvents>())
                sink.Ping();
        }
    }
}
