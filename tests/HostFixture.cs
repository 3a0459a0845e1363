using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using StreamDataService;
using SuperMap.Data;
using SuperMap.Desktop;
using Xunit;
using FieldInfo = System.Reflection.FieldInfo;
using Application = SuperMap.Desktop.Application;

namespace RealTimeFlowData.Tests
{
    /// <summary>
    /// xUnit builds one HostFixture for this collection and shares it among the test classes that
    /// join "Host"; tests in one collection run one after another.
    /// </summary>
    [CollectionDefinition("Host")]
    public class HostCollection : ICollectionFixture<HostFixture>
    {
    }

    /// <summary>
    /// The host as the example joins it: the application's main window running on a UI thread,
    /// a memory datasource for saved data, and the per-user folder in a fresh temporary place.
    /// </summary>
    public class HostFixture
    {
        public HostFixture()
        {
            // DotNetty wraps a sample of its buffers to track leaks; tracking all of them makes
            // every received frame such a wrapped buffer.
            DotNetty.Common.ResourceLeakDetector.Level = DotNetty.Common.ResourceLeakDetector.DetectionLevel.Paranoid;
            // On Unix, ApplicationData resolves from XDG_CONFIG_HOME, so PathWrap's per-user
            // folder lands under this fresh path. It has to be set before anything asks for that
            // folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "flowdata-" + Guid.NewGuid().ToString("N")));
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                Application.ActiveApplication = new Application();
                Host.Window = Application.ActiveApplication.MainForm;
                Application.ActiveApplication.Workspace.Datasources.Create(new DatasourceConnectionInfo { EngineType = EngineType.Memory, Alias = "SavedData" });
                // Invoke needs the window's handle, and Load comes after the handle exists, so
                // waiting on this makes Host.Window usable.
                Application.ActiveApplication.MainForm.Load += (s, e) => ready.Set();
                System.Windows.Forms.Application.Run(Application.ActiveApplication.MainForm);
            }) { IsBackground = true };
            // WinForms needs an STA thread, and the apartment can only be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }
    }

    internal static class Host
    {
        internal static MainForm Window { get; set; }

        internal static Datasource Saved => Application.ActiveApplication.Workspace.Datasources["SavedData"];

        /// <summary>
        /// GetField gives null if the field is renamed, and GetValue then throws
        /// NullReferenceException.
        /// </summary>
        internal static string HistoryFile => (string)typeof(RealTimeFlowDataManager).GetField("HISTORY_FILE_PATH", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        internal static T OnUi<T>(Func<T> func) => (T)Window.Invoke(func);

        internal static void OnUi(Action action) => Window.Invoke(action);

        /// <summary>
        /// Clicks a button or tool strip button that the owner holds in a field, without waiting,
        /// since the click may open a modal window.
        /// </summary>
        internal static void Click(object owner, string field)
        {
            // The field is read on the calling thread, and both Button and ToolStripButton have a
            // public PerformClick, so it is found by name. BeginInvoke returns at once, so a modal
            // window cannot block the test.
            object button = Field<object>(owner, field);
            Window.BeginInvoke(new Action(() => button.GetType().GetMethod("PerformClick").Invoke(button, null)));
        }

        internal static T Field<T>(object owner, string name)
        {
            // GetField with Instance does not see private fields declared in base classes, so each
            // base type is searched in turn; the most derived match wins.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Checks the condition first, so a true condition returns without sleeping. It then polls
        /// every 50 ms and fails the test once the deadline has passed.
        /// </summary>
        internal static void WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "Timed out waiting.");
                Thread.Sleep(50);
            }
        }

        internal static T WaitForForm<T>(Func<T, bool> match = null) where T : Form
        {
            T form = null;
            // OpenForms is read on the UI thread, and only visible forms count. The lambda stores
            // the first match in form as a side effect.
            WaitFor(() => (form = OnUi(() => System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f))))) != null, 10000);
            return form;
        }

        /// <summary>
        /// Waits for the host's message box, closes it and gives its text.
        /// </summary>
        internal static string CloseMessageBox()
        {
            // Matching the exact Form type and the desktop title tells the host's message box
            // apart from the plug-in's own form classes. Single throws unless the box has exactly
            // one Label.
            Form box = WaitForForm<Form>(f => f.GetType() == typeof(Form) && f.Text == GlobalParameters.DesktopTitle);
            return OnUi(() =>
            {
                string text = box.Controls.OfType<Label>().Single().Text;
                box.Close();
                return text;
            });
        }

        /// <summary>
        /// Creates a control on the UI thread and shows it in a window of its own.
        /// </summary>
        internal static T Show<T>(Func<T> create) where T : Control
        {
            return OnUi(() =>
            {
                T control = create();
                // A 300 x 200 control gives a 320 x 240 window; Dock Fill then stretches the
                // control over the client area.
                Form form = new Form { Width = control.Width + 20, Height = control.Height + 40 };
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Show();
                return control;
            });
        }

        /// <summary>
        /// Starts the plug-in's manager afresh from the history file, as a new run of the host does.
        /// </summary>
        internal static RealTimeFlowDataManager NewManager(bool keepHistory = false)
        {
            if (!keepHistory)
            {
                // The history file is deleted before the singleton is cleared, so the manager read
                // next does not find the earlier history unless keepHistory is set.
                File.Delete(HistoryFile);
            }
            typeof(RealTimeFlowDataManager).GetField("m_realTimeFlowDataManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return RealTimeFlowDataManager.FlowDataManager;
        }

        internal static RealTimeFlowDataParameter NewParameter(string address, params FlowDataField[] fields)
        {
            RealTimeFlowDataParameter parameter = new RealTimeFlowDataParameter();
            // The six hex characters of a Guid keep feed names apart between tests.
            parameter.Name = "Feed" + Guid.NewGuid().ToString("N").Substring(0, 6);
            parameter.Address = address;
            parameter.RefreshTimeInterval = 400;
            parameter.ResultDatasource = Saved;
            parameter.DatasetName = Saved.Datasets.GetAvailableDatasetName("Result");
            parameter.IsAddToMap = false;
            parameter.GetFieldsConnectKey().AddRange(fields);
            return parameter;
        }

        internal static string Vector(string name, object speed, int geometryType = 0)
        {
            JObject geometrys = new JObject();
            // GeometryType 1 sends the point as WKT text; any other value sends it as a GeoJSON
            // object.
            geometrys["Geometry"] = geometryType == 1 ? (JToken)"POINT (116.4 39.9)" : JObject.Parse("{\"type\":\"Point\",\"coordinates\":[116.4,39.9]}");
            geometrys["Name"] = name;
            geometrys["Speed"] = JToken.FromObject(speed);
            // For example, Vector("a", 5) gives
            // {"Type":0,"GeometryType":0,"Geometrys":{"Geometry":{"type":"Point","coordinates":[116.4,39.9]},"Name":"a","Speed":5}}.
            return new JObject { ["Type"] = 0, ["GeometryType"] = geometryType, ["Geometrys"] = geometrys }.ToString(Newtonsoft.Json.Formatting.None);
        }

        internal static int FreePort()
        {
            // Port 0 lets the system pick an unused port, which is read back and released.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// The stream data service stand-in on a free loopback port, keeping the frames it receives.
    /// </summary>
    internal sealed class Service : IDisposable
    {
        internal readonly StreamDataServer Server;
        /// <summary>
        /// Filled on the server's client threads and read from the test thread, hence a concurrent
        /// queue.
        /// </summary>
        internal readonly ConcurrentQueue<JObject> Frames = new ConcurrentQueue<JObject>();

        internal Service(params string[] messages)
        {
            Server = new StreamDataServer(0, messages, 100);
            Server.FrameReceived += (client, frame) =>
            {
                // Skips text that is not a JSON object, such as the "(connection ended: ...)"
                // notes that Serve reports.
                if (frame.StartsWith("{"))
                {
                    Frames.Enqueue(JObject.Parse(frame));
                }
            };
            Server.Start();
        }

        internal string Address => "127.0.0.1:" + Server.Port;

        internal JObject WaitForFrame(Func<JObject, bool> match)
        {
            JObject found = null;
            // Frames are never dequeued, so a frame that matched once can match again in a later
            // call.
            Host.WaitFor(() => (found = Frames.FirstOrDefault(match)) != null);
            return found;
        }

        public void Dispose() => Server.Stop();
    }
}
