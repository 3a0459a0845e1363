/*
 * Drives the feed's settings panel, ControlFlowDataParameter, through its private controls on the
 * UI thread. Controls are reached by field name with Field, and all work runs inside OnUi. The
 * tests check that a test connection to a stub Service fills the field grid or reports the right
 * error. They also check that grid edits change the FlowDataField objects, and that the panel
 * writes only valid save settings into its parameter. Show, Click, CloseMessageBox, WaitFor and
 * FreePort come from Host.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SuperMap.Data;
using SuperMap.Desktop;
using SuperMap.Desktop.Properties;
using Xunit;
using static RealTimeFlowData.Tests.Host;

namespace RealTimeFlowData.Tests
{
    /// <summary>
    /// The feed's settings panel: its test connection, field grid and save settings.
    /// </summary>
    [Collection("Host")]
    public class SettingsPanelTests
    {
        /// <summary>
        /// Joins each row's cell values with "|" so that whole grids compare as strings. Per the
        /// assertions, the columns run key, sample value, field name, field type.
        /// </summary>
        private static string[] Rows(ControlFlowDataParameter control)
        {
            return OnUi(() => Field<DataGridView>(control, "m_dataGridViewFields").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray());
        }

        /// <summary>
        /// Sets the address, clicks Connect, then closes the message box the click raises and
        /// returns that box's text.
        /// </summary>
        private static string TestConnection(ControlFlowDataParameter control, string address)
        {
            OnUi(() => Field<TextBox>(control, "m_textBoxURL").Text = address);
            Click(control, "m_buttonConnect");
            return CloseMessageBox();
        }

        [Fact]
        public void TheTestConnectionFillsTheFieldGrid()
        {
            // The stub sends one message whose Geometrys object holds a Geometry entry plus three
            // properties.
            using (Service service = new Service("{\"Type\":0,\"GeometryType\":1,\"Geometrys\":{\"Geometry\":\"POINT (1 2)\",\"Name\":\"car-1\",\"Speed\":42,\"Heading\":90.5}}"))
            {
                ControlFlowDataParameter control = Show(() => new ControlFlowDataParameter());

                Assert.Equal(RealTimeFlowDataResources.String_SucceedConnectDataService, TestConnection(control, service.Address));
                // The test polls until the grid holds three rows.
                WaitFor(() => Rows(control).Length == 3);
                // The Geometry entry gets no row. A string becomes Text, a whole number Int64 and
                // a decimal Double.
                Assert.Equal(new[] { "Name|car-1|Name|Text", "Speed|42|Speed|Int64", "Heading|90.5|Heading|Double" }, Rows(control));
                // The test connection sends a Type "100" frame whose ID starts with "Test",
                // matching GetTestLoginCommand.
                Assert.StartsWith("Test", (string)service.WaitForFrame(f => (string)f["Type"] == "100")["ID"]);
            }
        }

        [Fact]
        public void TheTestConnectionReportsAnErrorReplyNoServiceAndNoData()
        {
            ControlFlowDataParameter control = Show(() => new ControlFlowDataParameter());
            // Every failed connection shows this message with an empty argument.
            string cannotConnect = string.Format(RealTimeFlowDataResources.String_ErrorConnectDataService, "");

            // The stub answers with an error reply, Type 421.
            using (Service service = new Service("{\"Type\":421,\"Message\":\"refused\"}"))
            {
                Assert.Equal(cannotConnect, TestConnection(control, service.Address));
                // The client's event loop ends with the channel that the reply closes.
                NettyClient client = new NettyClient(service.Address);
                client.Connect();
                WaitFor(() => client.Channel != null && client.Channel.EventLoop.IsShuttingDown);
            }
            // A free port has no listener, so the connection is refused and gets the same message.
            // A bare NettyClient to such a port ends up in ConnectState.Failed.
            Assert.Equal(cannotConnect, TestConnection(control, "127.0.0.1:" + FreePort()));
            NettyClient refused = new NettyClient("127.0.0.1:" + FreePort());
            refused.Connect();
            WaitFor(() => refused.ConnectState == ConnectState.Failed);
            // A service that sends no message gets the no-data message instead.
            using (Service service = new Service())
            {
                Assert.Equal(string.Format(RealTimeFlowDataResources.String_NoDataService, ""), TestConnection(control, service.Address));
            }
            // None of the failures leaves rows in the grid.
            Assert.Empty(Rows(control));
        }

        [Fact]
        public void EditingTheGridMapsFieldsAndIgnoresAUsedName()
        {
            ControlFlowDataParameter control = Show(() => new ControlFlowDataParameter());
            RealTimeFlowDataParameter parameter = new RealTimeFlowDataParameter();
            FlowDataField speed = new FlowDataField("Speed", "42", "Speed", FieldType.Int64);
            FlowDataField heading = new FlowDataField("Heading", "90.5", "Heading", FieldType.Double);
            // The fields go straight into the parameter's list. Assigning the parameter then fills
            // one grid row per field.
            parameter.GetFieldsConnectKey().AddRange(new[] { speed, heading });
            OnUi(() => control.FlowDataParameter = parameter);

            OnUi(() =>
            {
                DataGridView grid = Field<DataGridView>(control, "m_dataGridViewFields");
                grid.Focus();
                ((DataGridViewComboBoxCell)grid[2, 0]).Items.Add("Velocity");
                grid[2, 0].Value = "Velocity";
                // Giving the second row the name already used by the first is ignored, but the
                // type change on that row still applies.
                grid[2, 1].Value = "Velocity";
                grid[3, 1].Value = "Text";
            });
            Assert.Equal("Velocity", speed.FieldName);
            Assert.Equal("Heading", heading.FieldName);
            Assert.Equal(FieldType.Text, heading.FieldType);
        }

        [Fact]
        public void TheSettingsPanelTakesOnlyValidSettings()
        {
            Dataset used = OnUi(() => Saved.Datasets.Create(new DatasetVectorInfo { Name = Saved.Datasets.GetAvailableDatasetName("Used"), Type = DatasetType.Point }));
            ControlFlowDataParameter control = Show(() => new ControlFlowDataParameter());
            RealTimeFlowDataParameter parameter = control.FlowDataParameter;
            TextBox interval = Field<TextBox>(control, "m_textBoxRefreshInterval");
            // A new panel starts with saving on and Saved as its datasource.
            Assert.True(parameter.IsSaveData);
            Assert.Same(Saved, parameter.ResultDatasource);

            // Turning saving off also disables the datasource choice.
            OnUi(() => Field<CheckBox>(control, "m_CheckBoxSaveData").Checked = false);
            Assert.False(parameter.IsSaveData);
            Assert.False(OnUi(() => Field<Control>(control, "m_comboBoxDatasource").Enabled));
            // The name of an existing dataset is refused, while an unused name is taken.
            OnUi(() => Field<TextBox>(control, "m_textBoxDatasetName").Text = used.Name);
            Assert.NotEqual(used.Name, parameter.DatasetName);
            OnUi(() => Field<TextBox>(control, "m_textBoxDatasetName").Text = "Fresh");
            Assert.Equal("Fresh", parameter.DatasetName);
            // Only positive numbers are taken, so "abc" and "-5" leave 250.
            foreach (string text in new[] { "250", "abc", "-5" })
            {
                OnUi(() => interval.Text = text);
                Assert.Equal(250, parameter.RefreshTimeInterval);
            }
            // Calling OnLostFocus acts as leaving the box, which puts the last valid value, 250,
            // back in the text.
            OnUi(() => typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(interval, new object[] { EventArgs.Empty }));
            Assert.Equal("250", OnUi(() => interval.Text));
            // Index 1 is APPEND, and ResultDataset then follows the dataset combo. Going back to
            // index 0 restores the typed name "Fresh".
            OnUi(() => Field<ComboBox>(control, "m_comboBoxSaveMode").SelectedIndex = 1);
            Assert.Equal(FlowDataSaveMode.APPEND, parameter.SaveMode);
            Assert.Same(OnUi(() => Field<SuperMap.Desktop.UI.ComboBoxDataset>(control, "m_comboBoxDataset").SelectedDataset), parameter.ResultDataset);
            OnUi(() => Field<ComboBox>(control, "m_comboBoxSaveMode").SelectedIndex = 0);
            Assert.Equal("Fresh", parameter.DatasetName);

            OnUi(() => Field<CheckBox>(control, "m_CheckBoxSaveData").Checked = true);
            Assert.True(parameter.IsSaveData);
            OnUi(() =>
            {
                // With no datasource selected, CheckUIEnabled turns saving off and disables the
                // checkbox.
                Field<ComboBox>(control, "m_comboBoxDatasource").SelectedIndex = -1;
                typeof(ControlFlowDataParameter).GetMethod("CheckUIEnabled", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, null);
            });
            Assert.False(parameter.IsSaveData);
            Assert.False(OnUi(() => Field<CheckBox>(control, "m_CheckBoxSaveData").Enabled));
        }
    }
}
