/*
 * Drives the ControlFlowData panel through its toolbar on the UI thread, using Host's OnUi, Show,
 * Click and WaitForForm, and checks the list, buttons, settings group box, output pane, message
 * boxes and history file that result. The helpers read the panel's private controls by member
 * name, select one list row at a time and press Play for each feed in turn. Tests that need a live
 * feed open a loopback Service; tests of refusal and deletion use addresses where no Service is
 * started. Every test begins with NewManager, some loading the history file through
 * NewManager(true).
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DotNetty.Transport.Channels;
using Newtonsoft.Json.Linq;
using SuperMap.Data;
using SuperMap.Desktop;
using SuperMap.Desktop.Properties;
using Xunit;
using static RealTimeFlowData.Tests.Host;

namespace RealTimeFlowData.Tests
{
    /// <summary>
    /// The real-time data panel with its feed list and Add, Delete, Start and Stop buttons.
    /// </summary>
    [Collection("Host")]
    public class PanelTests
    {
        private static ListView List(ControlFlowData panel) => Field<ListView>(panel, "m_listViewInstances");

        /// <summary>
        /// Selects the row at index and clears every other selection, so Play and Delete act on
        /// exactly one feed.
        /// </summary>
        private static void Select(ControlFlowData panel, int index)
        {
            OnUi(() =>
            {
                foreach (ListViewItem item in List(panel).Items)
                {
                    item.Selected = item.Index == index;
                }
            });
        }

        private static bool Enabled(ControlFlowData panel, string button) => OnUi(() => Field<ToolStripButton>(panel, button).Enabled);

        /// <summary>
        /// The settings group box sits inside the panel's parameter control; tests expect it
        /// disabled while a feed runs and enabled otherwise.
        /// </summary>
        private static bool SettingsEnabled(ControlFlowData panel) => OnUi(() => Field<Control>(Field<ControlFlowDataParameter>(panel, "m_controlFlowDataParameter"), "m_groupBoxDataservice").Enabled);

        /// <summary>
        /// Lists the feeds in a new panel and starts them one right after another.
        /// </summary>
        private static ControlFlowData StartFromPanel(params RealTimeFlowDataParameter[] parameters)
        {
            RealTimeFlowDataManager manager = NewManager();
            foreach (RealTimeFlowDataParameter parameter in parameters)
            {
                manager.AddRealTimeFlowDataParameter(parameter);
            }
            ControlFlowData panel = Show(() => new ControlFlowData());
            for (int i = 0; i < parameters.Length; i++)
            {
                Select(panel, i);
                Click(panel, "m_toolStripButtonPlay");
            }
            // Callers read each parameter's Instance, so the helper waits for all of them before
            // returning the panel.
            WaitFor(() => parameters.All(p => p.Instance != null));
            return panel;
        }

        [Fact]
        public void TheCommandShowsThePanel()
        {
            NewManager();
            // The panel is hosted in a dock bar first; running the action is expected to make that
            // bar visible.
            Control dockBar = OnUi(() => Window.DockBarManager.Add(new ControlFlowData()));
            OnUi(() => new CtrlActionManagerRealTimeFlowData(null).Run());

            Assert.True(OnUi(() => dockBar.Visible));
            ControlFlowData panel = OnUi(() => dockBar.Controls.OfType<ControlFlowData>().Single());
            // The toolbar holds exactly these four buttons, in this order.
            Assert.Equal(new[] { "Add", "Delete", "Start", "Stop" }, OnUi(() => Field<ToolStrip>(panel, "m_toolStrip").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            Assert.True(OnUi(() => Field<ControlFlowDataParameter>(panel, "m_controlFlowDataParameter").Parent != null));
            OnUi(() => dockBar.Visible = false);
        }

        [Fact]
        public void AddListsANewFeedAndCancelAddsNothing()
        {
            RealTimeFlowDataManager manager = NewManager();
            ControlFlowData panel = Show(() => new ControlFlowData());

            Click(panel, "m_toolStripButtonAdd");
            FormCreateRealTimeFlowData form = WaitForForm<FormCreateRealTimeFlowData>();
            // The form proposes the name RealTimeFlowData and the address localhost:8125, the port
            // StreamDataService listens on by default.
            Assert.Equal("RealTimeFlowData", OnUi(() => form.FlowDataParameter.Name));
            Assert.Equal("localhost:8125", OnUi(() => form.FlowDataParameter.Address));
            Click(form, "m_buttonOK");
            WaitFor(() => OnUi(() => List(panel).Items.Count) == 1);
            Assert.Equal("RealTimeFlowData", manager[0].Name);
            // OK both lists the feed and writes it into the history file.
            Assert.Contains("<Name>RealTimeFlowData</Name>", File.ReadAllText(HistoryFile));

            Click(panel, "m_toolStripButtonAdd");
            form = WaitForForm<FormCreateRealTimeFlowData>();
            // The first name is now taken, so the form proposes RealTimeFlowData_1.
            Assert.Equal("RealTimeFlowData_1", OnUi(() => form.FlowDataParameter.Name));
            Click(form, "m_buttonCancel");
            WaitFor(() => !OnUi(() => form.Visible));
            // After Cancel the manager and the list still hold only the first feed.
            Assert.Equal(1, manager.Count);
            Assert.Equal(1, OnUi(() => List(panel).Items.Count));
        }

        [Fact]
        public void StartRefusesIncompleteSettingsAndAnUnreachableService()
        {
            RealTimeFlowDataManager manager = NewManager();
            // No Service is started on either FreePort address, so any connection attempt fails.
            RealTimeFlowDataParameter incomplete = NewParameter("127.0.0.1:" + FreePort());
            // An empty dataset name makes the settings incomplete: Start is refused with an error
            // written to the output pane and the feed stays stopped.
            incomplete.DatasetName = "";
            RealTimeFlowDataParameter unreachable = NewParameter("127.0.0.1:" + FreePort());
            manager.AddRealTimeFlowDataParameter(incomplete);
            manager.AddRealTimeFlowDataParameter(unreachable);
            ControlFlowData panel = Show(() => new ControlFlowData());

            Select(panel, 0);
            Click(panel, "m_toolStripButtonPlay");
            WaitFor(() => OnUi(() => Window.OutputPane.Text).Contains(string.Format(RealTimeFlowDataResources.String_ErrorParameters, incomplete.Name)));
            Assert.Equal(RealTimeFlowDataState.STOP, incomplete.RealTimeFlowDataState);

            Select(panel, 1);
            Click(panel, "m_toolStripButtonPlay");
            // The reachable-settings feed is refused with a message box instead; CloseMessageBox
            // closes it and returns its text, and no instance is kept.
            Assert.Equal(string.Format(RealTimeFlowDataResources.String_ErrorConnectDataService, unreachable.Name), CloseMessageBox());
            Assert.Equal(RealTimeFlowDataState.STOP, unreachable.RealTimeFlowDataState);
            Assert.Null(unreachable.Instance);
            // After the refusal the panel returns to its stopped look: Play enabled, Stop disabled
            // and the settings editable.
            WaitFor(() => Enabled(panel, "m_toolStripButtonPlay"));
            Assert.False(Enabled(panel, "m_toolStripButtonStop"));
            Assert.True(SettingsEnabled(panel));
        }

        [Fact]
        public void StartBuildsTheDatasetsConnectsAndLocksTheSettings()
        {
            using (Service service = new Service())
            {
                RealTimeFlowDataParameter parameter = NewParameter(service.Address, new FlowDataField("Speed", "42", "Speed", FieldType.Int64));
                RealTimeFlowDataParameter other = NewParameter(service.Address);
                // The second feed does not save data and is listed and started before the checked
                // one.
                other.IsSaveData = false;
                ControlFlowData panel = StartFromPanel(other, parameter);

                Assert.DoesNotContain("Test", (string)service.WaitForFrame(f => (string)f["Type"] == "100")["ID"]);
                string[] fields = { "Speed", "ReceiveDateTime" };
                // The memory and result datasets both get the configured Speed field followed by
                // ReceiveDateTime, system fields aside.
                Assert.Equal(fields, parameter.DatasetMemory.FieldInfos.Where(f => !f.IsSystemField).Select(f => f.Name));
                // The result dataset is the very object held under that name in the saved
                // datasource.
                Assert.Same(Saved.Datasets[parameter.DatasetName], parameter.ResultDataset);
                Assert.Equal(fields, parameter.ResultDataset.FieldInfos.Where(f => !f.IsSystemField).Select(f => f.Name));
                Assert.False(Enabled(panel, "m_toolStripButtonPlay"));
                Assert.True(Enabled(panel, "m_toolStripButtonStop"));
                Assert.False(SettingsEnabled(panel));
                // Starting records the result dataset's name under DatasetSave in the history
                // file.
                Assert.Contains("<DatasetSave>" + parameter.DatasetName + "</DatasetSave>", File.ReadAllText(HistoryFile));
                // Both starts' polls have ended, so nothing writes the history file again.
                OnUi(() => File.Delete(HistoryFile));
                // The file is deleted on the UI thread and checked after 1.5 s, so a later write
                // by either start would recreate it and fail the check.
                Thread.Sleep(1500);
                Assert.False(File.Exists(HistoryFile));
                parameter.Instance.Stop();
                other.Instance.Stop();
            }
        }

        [Fact]
        public void AFeedAddedToTheMapIsRedrawnAtEachTick()
        {
            using (Service service = new Service())
            {
                RealTimeFlowDataParameter parameter = NewParameter(service.Address);
                parameter.IsAddToMap = true;
                StartFromPanel(parameter);
                // IsAddToMap opens a map window bound to the memory dataset, whose label reports
                // the record count.
                FormMap map = WaitForForm<FormMap>(f => f.Map.Dataset == parameter.DatasetMemory);
                Label view = OnUi(() => map.Controls.OfType<Label>().Single());

                service.Server.Send(Vector("car-1", 1));
                // The record shows at one tick and the next tick shows zero, so the memory dataset
                // holds only what arrived since the previous tick.
                WaitFor(() => OnUi(() => view.Text).EndsWith(": 1 records"));
                WaitFor(() => OnUi(() => view.Text).EndsWith(": 0 records"));
                parameter.Instance.Stop();
                OnUi(() => map.Close());
            }
        }

        [Fact]
        public void StopEndsTheFeedAndDropsLaterMessages()
        {
            using (Service service = new Service())
            {
                RealTimeFlowDataParameter parameter = NewParameter(service.Address);
                ControlFlowData panel = StartFromPanel(parameter);
                RealTimeFlowDataInstance instance = parameter.Instance;
                // The save thread and event loop are captured now because Stop sets the instance's
                // Channel to null.
                Thread saveThread = Field<Thread>(instance, "m_threadSaveData");
                IEventLoop loop = instance.Channel.EventLoop;
                bool clicked = false;
                // Stop is clicked while a refresh tick is running.
                parameter.RealTimeFlowDataChanged += args =>
                {
                    // Only the first tick clicks Stop, and the 300 ms pause keeps that tick
                    // running while Stop proceeds.
                    if (!clicked)
                    {
                        clicked = true;
                        Click(panel, "m_toolStripButtonStop");
                        Thread.Sleep(300);
                    }
                };

                instance.ParseVectorAndVideo(JObject.Parse(Vector("car-1", 1)));
                WaitFor(() => parameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP);
                Assert.True(Enabled(panel, "m_toolStripButtonPlay"));
                Assert.False(Enabled(panel, "m_toolStripButtonStop"));
                Assert.Null(instance.Channel);
                WaitFor(() => !saveThread.IsAlive);
                WaitFor(() => loop.IsShuttingDown);
                // A message parsed after Stop is not queued, and the refresh timer has been
                // released.
                instance.ParseVectorAndVideo(JObject.Parse(Vector("late", 1)));
                Assert.Empty(Field<IList>(instance, "m_tempGeometries"));
                Assert.Null(Field<object>(instance, "m_timerRefreshMap"));
            }
        }

        [Fact]
        public void DeleteRemovesTheFeedEverywhere()
        {
            RealTimeFlowDataManager manager = NewManager();
            // The feed is never started, so nothing ever connects to this address.
            RealTimeFlowDataParameter parameter = NewParameter("127.0.0.1:1");
            manager.AddRealTimeFlowDataParameter(parameter);
            ControlFlowData panel = Show(() => new ControlFlowData());

            // Only output written after this point is checked for errors.
            int outputLength = OnUi(() => Window.OutputPane.TextLength);
            Select(panel, 0);
            Click(panel, "m_toolStripButtonDelete");
            WaitFor(() => OnUi(() => List(panel).Items.Count) == 0);
            Assert.DoesNotContain("Error:", OnUi(() => Window.OutputPane.Text.Substring(outputLength)));
            Assert.Equal(0, manager.Count);
            // Delete also removes the feed from the history file.
            Assert.DoesNotContain(parameter.Name, File.ReadAllText(HistoryFile));
        }

        [Fact]
        public void FeedsOfTheHistoryFileAreListedAndStartAgain()
        {
            using (Service service = new Service())
            {
                // The field maps Speed to the name Velocity, which must survive the round trip
                // through the history file.
                RealTimeFlowDataParameter saved = NewParameter(service.Address, new FlowDataField("Speed", "42", "Velocity", FieldType.Int64));
                // The first panel is disposed and the feed stopped, leaving only the history file
                // to carry it on.
                StartFromPanel(saved).Dispose();
                saved.Instance.Stop();
                // A history file without an XML declaration, saved again by a run before its feed starts.
                File.WriteAllLines(HistoryFile, File.ReadAllLines(HistoryFile).Skip(1));
                // A manager loaded from the file without its declaration saves it again before any
                // feed starts, and the next manager reads that rewritten file.
                NewManager(true).Save();

                RealTimeFlowDataManager manager = NewManager(true);
                ControlFlowData panel = Show(() => new ControlFlowData());
                Assert.Equal(saved.Name, OnUi(() => List(panel).Items[0].Text));
                RealTimeFlowDataParameter loaded = manager[0];
                // The loaded feed is a new object built from the file, not the one started above.
                Assert.NotSame(saved, loaded);
                Select(panel, 0);
                Click(panel, "m_toolStripButtonPlay");
                WaitFor(() => loaded.Instance != null);
                Assert.Equal(RealTimeFlowDataState.RUNNING, loaded.RealTimeFlowDataState);
                // The restarted feed runs, reuses the same result dataset and keeps the Velocity
                // field name.
                Assert.Same(saved.ResultDataset, loaded.ResultDataset);
                Assert.Equal("Velocity", loaded.GetValidKey().Single().FieldName);
                loaded.Instance.Stop();
            }
        }
    }
}
