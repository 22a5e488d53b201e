/*
 * Stand-in for the OCR job service (a Windows service that these machines lack). It runs no OCR:
 * a job "finishes" when Finish is called with its results, and the service then raises Done, with
 * those results, to every sink advised on its IOCRServiceEvents connection point; Ping raises Ping.
 */
namespace StandIn.OCRService
{
    using System;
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

        public void Ping()
        {
            foreach (IOCRServiceEvents sink in Sinks<IOCRServiceEvents>())
                sink.Ping();
        }
    }
}
