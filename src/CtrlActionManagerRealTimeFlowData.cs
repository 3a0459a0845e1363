/*
 * Shows the main form's dock bar that is registered for ControlFlowData; if no such dock bar
 * exists, Run does nothing.
 */
using SuperMap.Desktop.Properties;
using System.Windows.Forms;

namespace SuperMap.Desktop
{
	internal class CtrlActionManagerRealTimeFlowData : CtrlAction
	{
		public CtrlActionManagerRealTimeFlowData(IBaseItem caller) : base(caller)
		{
		}

		public override void Run()
		{
			var dockBar = Application.ActiveApplication.MainForm.DockBarManager[typeof(ControlFlowData)];
			if (dockBar != null)
			{
				dockBar.Visible =true;
			}
		}
	}
}
