/*
 * Drives RealTimeFlowDataInstance against a loopback StreamDataServer held by the Host's Service,
 * either by having the server send frames or by calling ParseVectorAndVideo directly. Start logs
 * each feed in before returning; the tests then check the parameter's memory and result datasets,
 * its RealTimeFlowDataChanged event, the frames the server received, or the instance's private
 * members. They poll with WaitFor because the instance does its work on its own threads, and every
 * test ends by calling Stop on the instance.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using SuperMap.Data;
using SuperMap.Desktop;
using Xunit;
using Record = SuperMap.Data.Record;
using static RealTimeFlowData.Tests.Host;

namespace RealTimeFlowData.Tests
{
    /// <summary>
    /// A started feed's instance and its handler over a loopback connection to the service.
    /// </summary>
    [Collection("Host")]
    public class InstanceTests
    {
        /// <summary>
        /// Two attribute fields, one Text and one Int64, whose names match the keys the tests read
        /// back from each record; the Vector messages supply their values.
        /// </summary>
        private static readonly FlowDataField[] Fields =
        {
            new FlowDataField("Name", "car-1", "Name", FieldType.Text),
            new FlowDataField("Speed", "42", "Speed", FieldType.Int64)
        };

        /// <summary>
        /// Processes the parameter before building the instance, and returns only once the server
        /// has seen the login frame (Type 100) and the instance reports ConnectState.Succeed, so
        /// callers can send at once.
        /// </summary>
        private static RealTimeFlowDataInstance Start(Service service, out RealTimeFlowDataParameter parameter, bool isSaveData = false)
        {
            parameter = NewParameter(service.Address, Fields);
            parameter.IsSaveData = isSaveData;
            parameter.ParameterProcess();
            RealTimeFlowDataInstance instance = new RealTimeFlowDataInstance(parameter);
            instance.Connect();
            service.WaitForFrame(f => (string)f["Type"] == "100");
            Assert.Equal(ConnectState.Succeed, instance.ConnectState);
            return instance;
        }

        [Fact]
        public void VectorMessagesBecomeRecordsAtTheTickAndAreSaved()
        {
            using (Service service = new Service())
            {
                RealTimeFlowDataInstance instance = Start(service, out RealTimeFlowDataParameter parameter, true);
                int changes = 0;
                parameter.RealTimeFlowDataChanged += args => changes++;

                service.Server.Send(Vector("car-1", 42));
                WaitFor(() => parameter.DatasetMemory.Records.Count == 1);
                Record record = parameter.DatasetMemory.Records[0];
                Assert.Equal("car-1", record.Values["Name"]);
                // Speed is an Int64 field, so the stored value is expected to be the long 42L, not
                // the int 42 or the text "42".
                Assert.Equal(42L, record.Values["Speed"]);
                Assert.True(record.Values.ContainsKey(parameter.ReceiveDateTime));
                WaitFor(() => changes > 0);
                // The newest queued record has a geometry of no known kind: it is skipped alone.
                instance.ParseVectorAndVideo(JObject.Parse(Vector("unknown", 1, 7)));
                // An empty pending-geometry list shows that the unknown-kind message was handled
                // and dropped.
                WaitFor(() => Field<System.Collections.IList>(instance, "m_tempGeometries").Count == 0);

                instance.SaveDataToDataset();
                // Only the car-1 record reaches the result dataset; the unknown-kind message adds
                // nothing to it.
                Assert.Equal("car-1", parameter.ResultDataset.Records.Single().Values["Name"]);
                instance.Stop();
            }
        }

        [Fact]
        public void TheSaveThreadWritesTheNewestTenThousandRecordsFirst()
        {
            using (Service service = new Service())
            {
                RealTimeFlowDataInstance instance = Start(service, out RealTimeFlowDataParameter parameter, true);
                // The loop parses 10,001 messages, car-0 through car-10000, one more than the
                // 10,000 the save thread writes.
                for (int i = 0; i <= 10000; i++)
                {
                    instance.ParseVectorAndVideo(JObject.Parse(Vector("car-" + i, i)));
                }

                WaitFor(() => parameter.ResultDataset.Records.Count >= 10000, 20000);
                // The pause lets any extra write show up, so the exact count below checks the cap
                // and not a moment in the middle of saving.
                System.Threading.Thread.Sleep(500);
                IList<Record> saved = parameter.ResultDataset.Records;
                Assert.Equal(10000, saved.Count);
                // The newest record, car-10000, is written first, and the oldest, car-0, is the
                // one left out.
                Assert.Equal("car-10000", saved[0].Values["Name"]);
                Assert.DoesNotContain(saved, r => (string)r.Values["Name"] == "car-0");
                instance.Stop();
            }
        }

        [Fact]
        public void GeometryKindsAndAttributesThatDoNotFit()
        {
            using (Service service = new Service())
            {
                RealTimeFlowDataInstance instance = Start(service, out RealTimeFlowDataParameter parameter);
                List<Record> records = new List<Record>();
                parameter.RealTimeFlowDataChanged += args => records.AddRange(parameter.DatasetMemory.Records);

                instance.ParseVectorAndVideo(JObject.Parse(Vector("geojson", 1, 0)));
                instance.ParseVectorAndVideo(JObject.Parse(Vector("wkt", 2, 1)));
                instance.ParseVectorAndVideo(JObject.Parse(Vector("unknown", 3, 7)));
                instance.ParseVectorAndVideo(JObject.Parse(Vector("slow", "fast", 0)));

                // Four messages give three records, because the message of no known geometry kind
                // yields none.
                WaitFor(() => records.Count == 3);
                Assert.Equal(new object[] { "geojson", "wkt", null }, records.Select(r => r.Values.TryGetValue("Name", out object name) ? name : null));
                // The third record comes from the message whose Speed is the text "fast" for an
                // Int64 field: it has neither Name nor the receive time.
                Assert.False(records[2].Values.ContainsKey(parameter.ReceiveDateTime));
                instance.Stop();
            }
        }

        [Fact]
        public void ServiceMessagesAreAnsweredAndPassedOn()
        {
            using (Service service = new Service())
            {
                RealTimeFlowDataInstance instance = Start(service, out RealTimeFlowDataParameter parameter);
                ConcurrentQueue<JObject> passedOn = new ConcurrentQueue<JObject>();
                parameter.RealTimeFlowDataChanged += args =>
                {
                    if (args.Data is JObject message)
                    {
                        passedOn.Enqueue(message);
                    }
                };

                // Six messages over one connection: two Type 1 messages, the second with an empty
                // RTSP address, a Type 2, a Type 3, a Type 500 without an OrderID, and a Type 403.
                foreach (string message in new[] { "{\"Type\":1,\"RTSP\":\"rtsp://camera/1\",\"OrderID\":\"v1\",\"BroadcastID\":\"b1\"}",
                    "{\"Type\":1,\"RTSP\":\"\",\"OrderID\":\"v2\"}", "{\"Type\":2,\"OrderID\":\"i1\"}", "{\"Type\":3,\"OrderID\":\"d1\"}",
                    "{\"Type\":500,\"Message\":\"no order\"}", "{\"Type\":403,\"OrderID\":\"e1\"}" })
                {
                    service.Server.Send(message);
                }

                // e1 is sent last, so once it is passed on the earlier messages have all been
                // handled.
                WaitFor(() => passedOn.Any(m => (string)m["OrderID"] == "e1"));
                // The Type 500 message has no OrderID and is not passed on; if it were, a null
                // would appear in this list.
                Assert.Equal(new[] { "v1", "v2", "i1", "d1", "e1" }, passedOn.Select(m => (string)m["OrderID"]));
                WaitFor(() => service.Frames.Count(f => f["OrderID"] != null) == 4);
                // The answers in send order: v1 gets Type 200 echoing BroadcastID b1, v2 with its
                // empty RTSP gets 400, i1 and d1 get 200, and e1 gets no answer.
                Assert.Equal(new[] { "v1:200:b1", "v2:400", "i1:200", "d1:200" }, service.Frames.Where(f => f["OrderID"] != null)
                    .Select(f => f["OrderID"] + ":" + f["Type"] + ((string)f["OrderID"] == "v1" ? ":" + f["BroadcastID"] : "")));
                instance.Stop();
            }
        }

        [Fact]
        public void CommandsReachTheServiceAndAreTracked()
        {
            using (Service service = new Service())
            {
                RealTimeFlowDataInstance instance = Start(service, out RealTimeFlowDataParameter parameter);

                SuperMap.Desktop.CommonToolkit.RealTimeFlowData.SendStartVideoCommand(instance, "b1", new JObject { ["Face"] = 1 }, FlowDataCommand.NEED_VIDEO_RESULT);
                SuperMap.Desktop.CommonToolkit.RealTimeFlowData.SendStopVideoCommand(instance, "b1");
                SuperMap.Desktop.CommonToolkit.RealTimeFlowData.SendGetDetectionTypesCommand(instance, "b1");

                // The three commands arrive as Types 1001, 1002 and 1003 in call order, each
                // carrying the broadcast ID and an OrderID under which OrderTrack keeps a command
                // of the same Type.
                foreach (int type in new[] { 1001, 1002, 1003 })
                {
                    JObject command = service.WaitForFrame(f => (int?)f["Type"] == type);
                    Assert.Equal("b1", (string)command["BroadcastID"]);
                    Assert.Equal(type, (int)instance.OrderTrack[(string)command["OrderID"]].JsonObject["Type"]);
                }
                Assert.Equal(3, instance.OrderTrack.Count);
                // The start command carries the detection types passed to it, here Face set to 1.
                Assert.Equal(1, (int)service.WaitForFrame(f => (int?)f["Type"] == 1001)["DetectionTypes"]["Face"]);
                instance.Stop();
            }
        }
    }
}
