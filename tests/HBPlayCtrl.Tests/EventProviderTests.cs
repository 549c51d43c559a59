/*
 * Checks the event provider that the COM interop attributes give _IPBAVEvents_Event, driving it
 * against Container, a fake source with a single connection point. Each handler added must be
 * advised as its own sink, each sink must call only its own handler, and removing a handler must
 * unadvise just that handler's cookie.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using HBPlayCtrlLib;
using Xunit;

namespace HBPlayCtrl.Tests
{
    public class EventProviderTests
    {
        // A source with one connection point that records what is advised and unadvised.
        private class Container : IConnectionPointContainer, IConnectionPoint
        {
            public readonly Dictionary<int, _IPBAVEvents> Sinks = new Dictionary<int, _IPBAVEvents>();
            public readonly List<int> Unadvised = new List<int>();
            /// <summary>
            /// Cookies start at 100, so the first handler is advised as 100 and the second as 101,
            /// which the assertions below rely on.
            /// </summary>
            private int next = 100;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                // The provider must ask for the _IPBAVEvents connection point and no other.
                Assert.Equal(typeof(_IPBAVEvents).GUID, riid);
                ppCP = this;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = next++;
                Sinks.Add(pdwCookie, (_IPBAVEvents) pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                Unadvised.Add(dwCookie);
                Sinks.Remove(dwCookie);
            }

            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
            public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
        }

        [Fact]
        public void HandlersAreAdvisedCalledAndUnadvisedOneByOne()
        {
            // The provider type is read from the ComEventInterface attribute and built with the
            // container as its event source.
            Type providerType = typeof(_IPBAVEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
            Container container = new Container();
            _IPBAVEvents_Event events = (_IPBAVEvents_Event) Activator.CreateInstance(providerType, container);
            List<string> calls = new List<string>();
            _IPBAVEvents_LButtonDownEventHandler first = (x, y) => calls.Add("first " + x + "," + y);
            _IPBAVEvents_LButtonDownEventHandler second = (x, y) => calls.Add("second " + x + "," + y);

            events.LButtonDown += first;
            events.LButtonDown += second;
            // Two handlers give two sinks, one for each, not one shared sink.
            Assert.Equal(2, container.Sinks.Count);
            foreach (_IPBAVEvents sink in container.Sinks.Values)
            {
                // Raising the other events on a sink that has no handler for them must do nothing,
                // so only the two LButtonDown calls are recorded.
                sink.LButtonDown(3, 4);
                sink.RButtonDown(5, 6);
                sink.IndexEnd();
                sink.FileEnd();
            }
            Assert.Equal(new[] { "first 3,4", "second 3,4" }, calls);

            events.LButtonDown -= first;
            // Removing the first handler unadvises only cookie 100.
            Assert.Equal(new[] { 100 }, container.Unadvised);
            calls.Clear();
            // The remaining sink, cookie 101, still reaches the second handler.
            container.Sinks[101].LButtonDown(7, 8);
            Assert.Equal(new[] { "second 7,8" }, calls);
        }
    }
}
