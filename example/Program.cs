// The example host: does the host program's part for this plug-in and no more. It creates the
// application with its main window, opens a memory datasource for saved data, registers the
// plug-in's panel as a dock bar and adds a tool bar button for each plug-in command, creating
// these classes by type name from the plug-in's assembly as a host loads a plug-in.
using System;
using System.Reflection;
using System.Windows.Forms;
using SuperMap.Data;
using SuperMap.Desktop;
using Application = SuperMap.Desktop.Application;

namespace ExampleHost
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Assembly plugin = Assembly.Load("RealTimeFlowData");
            Application.ActiveApplication = new Application();
            Application.ActiveApplication.Workspace.Datasources.Create(new DatasourceConnectionInfo { EngineType = EngineType.Memory, Alias = "SavedData" });
            MainForm mainForm = Application.ActiveApplication.MainForm;
            mainForm.DockBarManager.Add((Control)Activator.CreateInstance(plugin.GetType("SuperMap.Desktop.ControlFlowData"), true));
            foreach (string command in new[] { "CtrlActionManagerRealTimeFlowData", "CtrlActionNewVideoForm" })
            {
                CtrlAction action = (CtrlAction)Activator.CreateInstance(plugin.GetType("SuperMap.Desktop." + command), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null }, null);
                mainForm.ToolBar.Items.Add(command, null, (sender, e) => action.Run());
            }
            System.Windows.Forms.Application.Run(mainForm);
        }
    }
}
