/*
 * The Done/Ping events of the OCR service (part 003), through the stand-in service.
 */
namespace Normenex.JalveRixSDK.Tests
{
    using System;
    using System.Collections.Generic;
    using Normenex.JalveRix.CSDK.IproPlus;
    using OCRService = StandIn.OCRService.OCRService;
    using Xunit;

    public class OCRServiceEventsTests
    {
        [Fact]
        public void DoneAndPingReachHandlersUntilTheyAreRemoved()
        {
            OCRService service = new OCRService();
            IOCRServiceEvents_EventProvider provider = new IOCRServiceEvents_EventProvider(service);
            List<string> done = new List<string>();
            int pings = 0;
            // The files argument is cast to string[], which holds because each Finish call below
            // passes a string array; each record joins the id, the error and the first file with
            // colons.
            IOCRServiceEvents_DoneEventHandler onDone = (id, error, startErrors, runtimeErrors, descriptions, files) => done.Add(id + ":" + error + ":" + ((string[])files)[0]);
            IOCRServiceEvents_PingEventHandler onPing = () => pings++;
            provider.add_Done(onDone);
            provider.add_Ping(onPing);

            service.Finish("job1", 0, new int[0], null, null, new[] { "job1.xml" });
            service.Ping();
            // Only Done is removed, so job2 leaves done unchanged while both Ping calls still
            // reach onPing, giving 2.
            provider.remove_Done(onDone);
            service.Finish("job2", 5, new int[0], null, null, new[] { "job2.xml" });
            service.Ping();

            Assert.Equal(new[] { "job1:0:job1.xml" }, done);
            Assert.Equal(2, pings);
        }

        [Fact]
        public void RemovingTheLastHandlerReleasesTheConnectionAndAddingConnectsAgain()
        {
            OCRService service = new OCRService();
            IOCRServiceEvents_EventProvider provider = new IOCRServiceEvents_EventProvider(service);
            int pings = 0;
            IOCRServiceEvents_PingEventHandler onPing = () => pings++;
            provider.add_Ping(onPing);
            // Removing the same handler a second time must not throw; with no handler left, the
            // next Ping is not counted.
            provider.remove_Ping(onPing);
            provider.remove_Ping(onPing);
            service.Ping();
            // Adding the handler back makes the last Ping count, so pings ends at 1.
            provider.add_Ping(onPing);
            service.Ping();

            Assert.Equal(1, pings);
        }
    }
}
