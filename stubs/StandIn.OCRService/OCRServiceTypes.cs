/*
 * Stand-in for the type library of the OCR job service (a Windows service that these machines
 * lack): the service's interface and its creatable class OCRService, whose "new" makes the stand-in
 * service of this folder. The events come through part 003's IOCRServiceEvents_Event.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("5C7B3E44-2A5E-4C4F-9E43-6B0D8B1F2A10")]
    public interface IOCRService
    {
        /// <summary>Starts a job given as job XML and returns its ID; Done reports its end.</summary>
        string Execute(string XML);

        void Cancel(string ID);
    }

    [ComImport, Guid("5C7B3E44-2A5E-4C4F-9E43-6B0D8B1F2A11"), CoClass(typeof(StandIn.OCRService.OCRService))]
    public interface OCRService : IOCRService, IOCRServiceEvents_Event
    {
    }
}
