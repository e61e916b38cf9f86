using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using PublishSubscribeService;
using Welrevio.BLLCore;
using Welrevio.CmRensanixService;
using Welrevio.BO;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;
using Welrevio.DAL;
using Welrevio.PublishSubscribeService;
using Welrevio.Tests.BLL;
using Welrevio.Utilities.Lifetime;
using Xunit;

namespace Welrevio.Tests.Services
{
    /// <summary>The core service, called in-process as WCF's dispatcher would call it.</summary>
    [Collection("BLLManager singleton")]
    public class CoreServiceTests
    {
        [Fact]
        public void OperationsRefuseUntilTheSystemEntitiesAreCreated()
        {
            // The fake DAO has no handlers here, so the test expects the refusal to happen before
            // the data layer is called.
            Managers.InstallSingleton<BLLManager>(new FakeDao<IObjectDao>().Instance, "ObjectDAO");
            // Built without the base constructor, which saves a new service GUID into the running
            // program's config file: the test runner has none.
            var core = (ICoreService)FormatterServices.GetUninitializedObject(typeof(CoreService.CoreService));
            double number = 1;
            string text = "x";
            DateTime at = DateTime.Now;

            // _entitiescreated is static and still false at this point, so every value operation
            // returns the ENTITIES_NOT_CREATED object.
            Assert.Same(Results.ENTITIES_NOT_CREATED, core.GetNumericalValue(1, -6, ref number, ref at));
            Assert.Same(Results.ENTITIES_NOT_CREATED, core.GetStringValue(1, -6, ref text, ref at));
            Assert.Same(Results.ENTITIES_NOT_CREATED, core.SetNumericalValue(1, -6, 2.5));
            Assert.Null(core.Get(1, CommonSystemTypesID.ObjectType, Guid.NewGuid(), 9));
            // The ref string comes back null even though the call was refused.
            Assert.Null(text);
        }

        [Fact]
        public void ObjectTypeReferencesAreChangedOnlyByAnAuthorizedUser()
        {
            var changes = new List<string>();
            var dao = new FakeDao<IObjectDao>()
                .On("SetObjectTypeReference", a => { changes.Add("set"); return Results.SUCCESS; })
                .On("RemoveObjectTypeReference", a => { changes.Add("remove"); return Results.SUCCESS; });
            Managers.InstallSingleton<BLLManager>(dao.Instance, "ObjectDAO");
            var core = (ICoreService)FormatterServices.GetUninitializedObject(typeof(CoreService.CoreService));
            // The flag is private and static, and setting it gets the calls past the entities
            // check to the user check.
            var entitiesCreated = typeof(CoreService.CoreService).GetField("_entitiescreated", BindingFlags.Static | BindingFlags.NonPublic);
            entitiesCreated.SetValue(null, true);
            try
            {
                var reference = new ObjectTypeReference { ParentObjectTypeID = 5, ReferenceObjectTypeID = 6 };

                // no user has this GUID
                Assert.Same(Results.NOT_AUTHORIZED, core.SetObjectTypeReference(Guid.NewGuid(), reference));
                Assert.Same(Results.NOT_AUTHORIZED, core.RemoveObjectTypeReference(Guid.NewGuid(), reference));
                // The recorder stays empty, so neither refusal reached the DAO.
                Assert.Empty(changes);
            }
            finally
            {
                // Resetting the flag keeps the other test in this class seeing the refusal.
                entitiesCreated.SetValue(null, false);
            }
        }
    }

    /// <summary>The CM alarm/zone/image mapping service over the business layer, its data answered in-process.</summary>
    [Collection("BLLManager singleton")]
    public class Cm2RensanixServiceTests
    {
        private static ObjectInstance Instance(int id, CommonSystemTypesID type, string name)
        {
            return new ObjectInstance { ID = id, ObjectTypeID = (int)type, Name = name };
        }

        private static ObjectPropertyValue Value(int id, CMSystemPropertyDefinitionsID property, int value)
        {
            // Both timestamps are the current UTC time, and the value links one instance to
            // another by ID.
            return new ObjectPropertyValue(id, (int)property, DateTime.UtcNow, DateTime.UtcNow, value);
        }

        [Fact]
        public void ImageAndZoneOfAnAlarmAreFoundThroughTheAlarmNamePattern()
        {
            // Alarm names are LIKE-style patterns: % matches any run of characters, _ matches any
            // single character and [_] matches only an underscore. "PUMP[_]1" therefore matches
            // "PUMP_1" but not "PUMPX1", and the "." in "AHU.1_%" must match literally, so
            // "AHUX1_2" finds nothing.
            var objects = new[]
            {
                Instance(9101, CommonSystemTypesID.CMAlarm, "BOILER_%"), Instance(9102, CommonSystemTypesID.CMAlarm, "PUMP[_]1"),
                Instance(9201, CommonSystemTypesID.CMZone, "Burners"), Instance(9202, CommonSystemTypesID.CMZone, "Pumps"),
                Instance(9301, CommonSystemTypesID.CMImage, "Boiler room"), Instance(9302, CommonSystemTypesID.CMImage, "Pump room"),
                Instance(9401, CommonSystemTypesID.CMAlarmZone, "a1"), Instance(9402, CommonSystemTypesID.CMAlarmZone, "a2"),
                // one alarm in two zones of one image
                Instance(9103, CommonSystemTypesID.CMAlarm, "AHU.1_%"), Instance(9203, CommonSystemTypesID.CMZone, "Fans"), Instance(9204, CommonSystemTypesID.CMZone, "Filters"),
                Instance(9303, CommonSystemTypesID.CMImage, "AHU"), Instance(9403, CommonSystemTypesID.CMAlarmZone, "a3"), Instance(9404, CommonSystemTypesID.CMAlarmZone, "a4"),
            };
            // Zones point to images through Image. Each alarm zone ties an alarm, through AlarmId,
            // to a zone, through Zone.
            var values = new[]
            {
                Value(9201, CMSystemPropertyDefinitionsID.Image, 9301), Value(9202, CMSystemPropertyDefinitionsID.Image, 9302),
                Value(9401, CMSystemPropertyDefinitionsID.AlarmId, 9101), Value(9401, CMSystemPropertyDefinitionsID.Zone, 9201),
                Value(9402, CMSystemPropertyDefinitionsID.AlarmId, 9102), Value(9402, CMSystemPropertyDefinitionsID.Zone, 9202),
                Value(9203, CMSystemPropertyDefinitionsID.Image, 9303), Value(9204, CMSystemPropertyDefinitionsID.Image, 9303),
                Value(9403, CMSystemPropertyDefinitionsID.AlarmId, 9103), Value(9403, CMSystemPropertyDefinitionsID.Zone, 9203),
                Value(9404, CMSystemPropertyDefinitionsID.AlarmId, 9103), Value(9404, CMSystemPropertyDefinitionsID.Zone, 9204),
            };
            // Each handler receives the call's arguments as an array; the last two filter the data
            // above by the ID in the second argument.
            var dao = new FakeDao<IObjectDao>()
                .On("GetObjectInstanceIDFromObjectTypeIDAndStringPropertyValue", a => new List<int> { 1 })
                .On("GetObjectPropertyValue", a => new ObjectPropertyValue(1, (int)a[1], DateTime.UtcNow, DateTime.UtcNow, 1.0))
                .On("GetObjectInstances", a => objects.Where(o => o.ObjectTypeID == (int?)a[1]).ToArray())
                .On("GetObjectPropertiesValues", a => values.Where(v => v.ObjectInstanceID == (int)a[1]).ToArray());
            Managers.InstallSingleton<BLLManager>(dao.Instance, "ObjectDAO");
            var service = new Cm2RensanixService();

            Assert.Equal(new Dictionary<string, string> { { "Boiler room", "Burners" } }, service.GetImageZoneForAlarm("BOILER_12"));
            Assert.Equal(new Dictionary<string, string> { { "Pump room", "Pumps" } }, service.GetImageZoneForAlarm("PUMP_1"));
            Assert.Empty(service.GetImageZoneForAlarm("PUMPX1"));
            // The AHU alarm lies in two zones of one image, but only Fans comes back, since the
            // result holds one entry per image name.
            Assert.Equal(new Dictionary<string, string> { { "AHU", "Fans" } }, service.GetImageZoneForAlarm("AHU.1_2"));
            Assert.Empty(service.GetImageZoneForAlarm("AHUX1_2"));
        }
    }

    /// <summary>The publisher and subscriber services, with the subscribers' callback channels in-process.</summary>
    public class PublishSubscribeTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        /// <summary>
        /// The scope makes the subscriber the current operation's channel, so Subscribe registers
        /// it as the callback that later publications reach.
        /// </summary>
        private static void Subscribe(Subscriber subscriber, ServiceFilterBase filter)
        {
            using (new OperationContextScope(subscriber))
            {
                new SubService().Subscribe(filter);
            }
        }

        [Fact]
        public void PublishReachesOnlyTheSubscribersWhoseFilterMatches()
        {
            var matching = new Subscriber();
            var other = new Subscriber();
            Subscribe(matching, new ServiceFilterBase { ObjectTypeID = 4242 });
            Subscribe(other, new ServiceFilterBase { ObjectTypeID = 4243 });

            // Published as Update, and the subscriber receives Updated.
            new PubService().Publish(4242, 7, null, EventType.Update, "{\"value\":1}");

            ServiceMessageBase message;
            Assert.True(matching.Messages.TryTake(out message, Wait), "the matching subscriber got nothing");
            Assert.Equal(4242, message.ObjectTypeID);
            Assert.Equal(7, message.ObjectInstanceID);
            Assert.Equal(EventType.Updated, message.EventType);
            Assert.Equal("{\"value\":1}", message.JsonData);
            // The other subscriber is given 500 ms to receive something that must not come.
            Assert.False(other.Messages.TryTake(out message, TimeSpan.FromMilliseconds(500)));
        }

        [Fact]
        public void SubscriberWhoseCallbackFailsIsDropped()
        {
            var failing = new Subscriber { Fails = true };
            var healthy = new Subscriber();
            // A new message type on each run means subscriptions left over from other tests cannot
            // match.
            var filter = new CmServiceFilterBase { CmMsgType = "TEST-" + Guid.NewGuid() };
            Subscribe(failing, filter);
            Subscribe(healthy, filter);

            var publisher = new PubService();
            publisher.PublishFromCM(filter.CmMsgType, 3, "UTC", EventType.Inserted);
            publisher.PublishFromCM(filter.CmMsgType, 4, "UTC", EventType.Inserted);

            // The failing subscriber is called once and then dropped, while the healthy one gets
            // both publications.
            Assert.Equal(1, failing.Calls);
            Assert.Equal(2, healthy.Calls);
        }

        /// <summary>The subscriber's side of the duplex channel, as WCF hands it to the service.</summary>
        private class Subscriber : DuplexChannel, IPubSubContract, IClientChannel
        {
            /// <summary>
            /// A blocking collection lets the tests wait for a message with a timeout.
            /// </summary>
            public readonly BlockingCollection<ServiceMessageBase> Messages = new BlockingCollection<ServiceMessageBase>();
            public bool Fails;
            public int Calls;

            public void Receive(ServiceMessageBase message)
            {
                // Calls are counted before the failure check, so a subscriber that throws still
                // counts the attempt.
                Interlocked.Increment(ref Calls);
                if (Fails)
                    throw new CommunicationException("subscriber gone");
                Messages.Add(message);
            }

            /// <summary>
            /// These members only satisfy IClientChannel: none of them does anything, and
            /// BeginDisplayInitializationUI throws.
            /// </summary>
            public bool AllowInitializationUI { get; set; }
            public bool DidInteractiveInitialization { get { return false; } }
            public Uri Via { get { return null; } }
            public event EventHandler<UnknownMessageReceivedEventArgs> UnknownMessageReceived { add { } remove { } }
            public void DisplayInitializationUI() { }
            public IAsyncResult BeginDisplayInitializationUI(AsyncCallback callback, object state) { throw new NotSupportedException(); }
            public void EndDisplayInitializationUI(IAsyncResult result) { }
            public void Dispose() { }
        }
    }

    /// <summary>
    /// DisableParallelization stops this collection from running alongside any other test
    /// collection.
    /// </summary>
    [CollectionDefinition("Resource timeouts", DisableParallelization = true)]
    public class ResourceTimeoutsCollection { }

    /// <summary>The custom-grid service's keep-alive; the timeout manager is process-wide, so this runs alone.</summary>
    [Collection("Resource timeouts")]
    public class CustomGridServiceTests
    {
        [Fact]
        public void RefreshMembershipKeepsTheControlAlive()
        {
            TimeoutResourceManager manager = TimeoutResourceManager.GetManager;
            var service = new CustomGridService.CustomGridService();
            Guid refreshed = Guid.NewGuid(), idle = Guid.NewGuid();
            bool refreshedCleaned = false, idleCleaned = false;
            // Each registered GUID gets a cleanup action, which the manager calls once that entry
            // has gone unrefreshed longer than the timeout.
            manager.Add(refreshed, _ => refreshedCleaned = true);
            manager.Add(idle, _ => idleCleaned = true);
            manager.SetTimeout(TimeSpan.FromMilliseconds(300));
            try
            {
                // Ten refreshes 100 ms apart span about a second, more than three 300 ms timeouts.
                // The idle entry expires, while the refreshed one never goes 300 ms without a
                // refresh.
                for (int i = 0; i < 10; i++)
                {
                    Thread.Sleep(100);
                    service.RefreshMembership(refreshed);
                }

                Assert.True(idleCleaned);
                Assert.False(refreshedCleaned);
            }
            finally
            {
                // Puts the timeout back to five minutes and removes the refreshed entry, so
                // neither one stays in the shared manager.
                manager.SetTimeout(TimeSpan.FromMinutes(5));
                manager.Cleanup(refreshed, true);
            }
        }
    }
}
