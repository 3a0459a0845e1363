/*
 * Tests the rules that the feed jobs depend on. These are the login commands and the ids in
 * replies, the length prefix on each frame, the checks IsCanRun makes on save settings, and the
 * fields ParameterProcess sets up. They also cover the XML round trip and the manager's free names
 * and used datasets. Every test works against the shared Saved datasource from Host, with
 * parameters and managers built by NewParameter and NewManager. Datasets are named through
 * GetAvailableDatasetName, so tests that run against the same datasource do not collide.
 */
using System.Linq;
using System.Text;
using System.Xml;
using DotNetty.Buffers;
using DotNetty.Transport.Channels.Embedded;
using Newtonsoft.Json.Linq;
using SuperMap.Data;
using SuperMap.Desktop;
using SuperMap.Desktop.CommonToolkit;
using SuperMap.Desktop.Properties;
using Xunit;
using static RealTimeFlowData.Tests.Host;

namespace RealTimeFlowData.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: commands and replies, framing, settings and feed names.
    /// </summary>
    [Collection("Host")]
    public class RuleTests
    {
        [Fact]
        public void LoginsAndRepliesCarryTheirIds()
        {
            // The live login's ID is the machine's MAC address, and the test login's ID is the
            // same address prefixed with "Test".
            string mac = ApplicationInfoWrap.CurrentMachineInfo.MacAddr;
            Assert.Equal(mac, (string)JObject.Parse(SuperMap.Desktop.CommonToolkit.RealTimeFlowData.GetConnectNettyLoginCommand())["ID"]);
            Assert.Equal("Test" + mac, (string)JObject.Parse(SuperMap.Desktop.CommonToolkit.RealTimeFlowData.GetTestLoginCommand())["ID"]);

            // A channel with no handlers passes each written string through unchanged, so
            // ReadOutbound<string> returns the raw JSON in the order it was written.
            EmbeddedChannel channel = new EmbeddedChannel();
            SuperMap.Desktop.CommonToolkit.RealTimeFlowData.Send200(channel, JObject.Parse("{\"OrderID\":\"o1\",\"BroadcastID\":\"b1\"}"));
            SuperMap.Desktop.CommonToolkit.RealTimeFlowData.Send400(channel, JObject.Parse("{\"OrderID\":\"o2\",\"BroadcastID\":\"b2\"}"));
            // The replies to an empty message and to null are written after the two id-bearing
            // replies, so the last two reads show whether ids leak from one reply into the next.
            SuperMap.Desktop.CommonToolkit.RealTimeFlowData.Send200(channel, new JObject());
            SuperMap.Desktop.CommonToolkit.RealTimeFlowData.Send400(channel, null);
            JObject reply200 = JObject.Parse(channel.ReadOutbound<string>());
            JObject reply400 = JObject.Parse(channel.ReadOutbound<string>());
            // Comparing arrays checks the type, OrderID and BroadcastID of the 200 reply in one
            // assertion.
            Assert.Equal(new object[] { 200, "o1", "b1" }, new object[] { (int)reply200["Type"], (string)reply200["OrderID"], (string)reply200["BroadcastID"] });
            Assert.Equal(new object[] { 400, "o2", "b2", RealTimeFlowDataResources.String_Message400 }, new object[] { (int)reply400["Type"], (string)reply400["OrderID"], (string)reply400["BroadcastID"], (string)reply400["Message"] });
            // Replies to messages without ids carry none of an earlier message's.
            Assert.Equal(new[] { "Type", "Message" }, JObject.Parse(channel.ReadOutbound<string>()).Properties().Select(p => p.Name));
            Assert.Equal(new[] { "Type", "Message" }, JObject.Parse(channel.ReadOutbound<string>()).Properties().Select(p => p.Name));
        }

        [Fact]
        public void TheFrameLengthCountsUtf8Bytes()
        {
            // The encoder turns a string into a frame made of a 4-byte int length followed by the
            // UTF-8 payload.
            EmbeddedChannel channel = new EmbeddedChannel(new MessagePackEncoder());
            channel.WriteOutbound("ab中");
            IByteBuffer frame = channel.ReadOutbound<IByteBuffer>();
            // "ab中" is 3 characters but 5 UTF-8 bytes: one each for a and b, three for 中. The
            // prefix must count bytes, not characters.
            Assert.Equal(5, frame.ReadInt());
            // ReadInt has already consumed the prefix, so only the payload is left to decode.
            Assert.Equal("ab中", frame.ToString(Encoding.UTF8));
        }

        [Fact]
        public void IsCanRunChecksTheSaveSettings()
        {
            // An existing dataset gives APPEND a valid target later in the test.
            Dataset existing = Saved.Datasets.Create(new DatasetVectorInfo { Name = Saved.Datasets.GetAvailableDatasetName("Existing"), Type = DatasetType.Point });
            RealTimeFlowDataParameter parameter = NewParameter("127.0.0.1:1");
            // A fresh parameter from NewParameter passes. Switching to APPEND then fails until
            // DatasetName names an existing dataset.
            Assert.True(parameter.IsCanRun());
            parameter.SaveMode = FlowDataSaveMode.APPEND;
            Assert.False(parameter.IsCanRun());
            parameter.DatasetName = existing.Name;
            Assert.True(parameter.IsCanRun());
            parameter.DatasetName = "";
            Assert.False(parameter.IsCanRun());
            // With saving off, the empty dataset name no longer matters.
            parameter.IsSaveData = false;
            Assert.True(parameter.IsCanRun());
            parameter.IsSaveData = true;
            // With saving on again, a null datasource fails.
            parameter.ResultDatasource = null;
            Assert.False(parameter.IsCanRun());
            // An empty Name fails even when nothing is saved.
            parameter.Name = "";
            parameter.IsSaveData = false;
            Assert.False(parameter.IsCanRun());
        }

        [Fact]
        public void ParameterProcessSetsUpFieldsReceiveTimeAndName()
        {
            RealTimeFlowDataManager manager = NewManager();
            RealTimeFlowDataParameter owner = NewParameter("127.0.0.1:1");
            // The owner is registered under the name the test parameters reuse in upper case.
            manager.AddRealTimeFlowDataParameter(owner);
            // One dataset already has a DateTime ReceiveDateTime field and the other has a Text
            // one. These give APPEND and OVERRIDE an existing field to reuse or avoid.
            DatasetVector dateTime = Saved.Datasets.Create(new DatasetVectorInfo { Name = Saved.Datasets.GetAvailableDatasetName("Times"), Type = DatasetType.Point });
            dateTime.FieldInfos.Add(new FieldInfo { Name = "ReceiveDateTime", Type = FieldType.DateTime });
            DatasetVector text = Saved.Datasets.Create(new DatasetVectorInfo { Name = Saved.Datasets.GetAvailableDatasetName("Texts"), Type = DatasetType.Point });
            text.FieldInfos.Add(new FieldInfo { Name = "ReceiveDateTime", Type = FieldType.Text });

            // The expected names per case: creating new and appending to the DateTime field both
            // keep "ReceiveDateTime". Overriding that dataset and appending to the Text field both
            // get "ReceiveDateTime_1".
            string[] expected = { "ReceiveDateTime", "ReceiveDateTime", "ReceiveDateTime_1", "ReceiveDateTime_1" };
            (DatasetVector, FlowDataSaveMode)[] cases = { (null, FlowDataSaveMode.CREATE_NEW), (dateTime, FlowDataSaveMode.APPEND), (dateTime, FlowDataSaveMode.OVERRIDE), (text, FlowDataSaveMode.APPEND) };
            for (int i = 0; i < cases.Length; i++)
            {
                RealTimeFlowDataParameter parameter = NewParameter("127.0.0.1:1", new FlowDataField("Speed", "1", "Velocity", FieldType.Int64));
                parameter.Name = owner.Name.ToUpper();
                // A null dataset in the case keeps the parameter's default dataset name.
                parameter.DatasetName = cases[i].Item1 == null ? parameter.DatasetName : cases[i].Item1.Name;
                parameter.SaveMode = cases[i].Item2;
                parameter.ParameterProcess();

                Assert.Equal(expected[i], parameter.ReceiveDateTime);
                Assert.Equal(FieldType.DateTime, parameter.ResultDataset.FieldInfos[parameter.ReceiveDateTime].Type);
                // The memory dataset takes the mapped field name Velocity, not the key Speed,
                // along with the field's Int64 type.
                Assert.Equal(FieldType.Int64, parameter.DatasetMemory.FieldInfos["Velocity"].Type);
                Assert.Equal(FieldType.DateTime, parameter.DatasetMemory.FieldInfos[parameter.ReceiveDateTime].Type);
                // Every case ends in APPEND mode whatever mode it started in. Each also ends with
                // the name "RealTimeFlowData", even though the name set earlier was the
                // upper-cased owner name.
                Assert.Equal(FlowDataSaveMode.APPEND, parameter.SaveMode);
                Assert.Equal("RealTimeFlowData", parameter.Name);
            }
        }

        [Fact]
        public void SettingsSurviveToXmlAndFromXml()
        {
            RealTimeFlowDataParameter parameter = NewParameter("127.0.0.1:9", new FlowDataField("Speed", "42", "Velocity", FieldType.Int64));
            // Non-default values show that the interval and the time field name are stored rather
            // than defaulted on load.
            parameter.RefreshTimeInterval = 750;
            parameter.ReceiveDateTime = "Arrived";
            // Processing first creates ResultDataset, which the load must find again.
            parameter.ParameterProcess();
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("RealTimeFlowDatas");
            parameter.ToXML(document, root);

            RealTimeFlowDataParameter loaded = new RealTimeFlowDataParameter();
            // ToXML appends one child under root, and FromXML reads that child back.
            loaded.FromXML((XmlElement)root.FirstChild);
            loaded.ParameterProcess();
            Assert.Equal(RealTimeFlowDataState.RUNNING, loaded.RealTimeFlowDataState);
            // 750d because RefreshTimeInterval is a double. APPEND is expected because processing
            // has switched the saved parameter to that mode.
            Assert.Equal(new object[] { parameter.Name, "127.0.0.1:9", true, 750d, FlowDataSaveMode.APPEND, "Arrived" }, new object[] { loaded.Name, loaded.Address, loaded.IsSaveData, loaded.RefreshTimeInterval, loaded.SaveMode, loaded.ReceiveDateTime });
            // The loaded parameter resolves to the same dataset object instead of creating
            // another.
            Assert.Same(parameter.ResultDataset, loaded.ResultDataset);
            FlowDataField field = loaded.GetFieldsConnectKey().Single();
            Assert.Equal(new object[] { "Speed", "42", "Velocity", FieldType.Int64 }, new object[] { field.Key, field.Value, field.FieldName, field.FieldType });
        }

        [Fact]
        public void TheManagerGivesFreeNamesAndUsedDatasets()
        {
            RealTimeFlowDataManager manager = NewManager();
            // An empty manager offers the base name. Once that name is taken, the next free one
            // gets the suffix "_1".
            Assert.Equal("RealTimeFlowData", manager.GetAvailableRealTimeFlowDataInstanceName());
            RealTimeFlowDataParameter first = new RealTimeFlowDataParameter { Name = "RealTimeFlowData" };
            manager.AddRealTimeFlowDataParameter(first);
            Assert.Equal("RealTimeFlowData_1", manager.GetAvailableRealTimeFlowDataInstanceName());
            // Name checks ignore case, and passing the parameter that owns the name makes it count
            // as free. An empty name is never free.
            Assert.False(manager.IsAvailableRealTimeFlowDataInstanceName("REALTIMEFLOWDATA", null));
            Assert.True(manager.IsAvailableRealTimeFlowDataInstanceName("REALTIMEFLOWDATA", first));
            Assert.False(manager.IsAvailableRealTimeFlowDataInstanceName("", null));

            DatasetVector dataset = Saved.Datasets.Create(new DatasetVectorInfo { Name = Saved.Datasets.GetAvailableDatasetName("Taken"), Type = DatasetType.Point });
            RealTimeFlowDataParameter second = new RealTimeFlowDataParameter { Name = "Second", ResultDataset = dataset };
            manager.AddRealTimeFlowDataParameter(second);
            // GetUsedDataset lists the datasets held by the other parameters, so second's own
            // dataset is left out of its result.
            Assert.Equal(new Dataset[] { dataset }, manager.GetUsedDataset(first));
            Assert.Empty(manager.GetUsedDataset(second));
        }
    }
}
