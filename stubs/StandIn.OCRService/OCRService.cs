/*
 * Stand-in for the OCR job service (a Windows service that these machines lack). It runs no OCR
 * itself: a job "finishes" when Finish is called with its results, and the service then raises
 * Done, with those results, to every sink advised on its IOCRServiceEvents connection point; Ping
 * raises Ping. RunJobItem runs a custom job item (part 006) on an engine and a document.
 */
namespace StandIn.OCRService
{
    using System;
    using System.Runtime.InteropServices;
    using Normenex.JalveRix.CSDK.IproPlus;
    using StandIn.IproPlus;

    public class OCRService : ConnectionPointContainer
    {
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
