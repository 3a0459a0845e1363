/*
 * A fixed-size dialog around the parameter control: clicking OK hands that control's current
 * parameters to the shared flow-data manager. If the manager throws, the message goes to the
 * application's output, and the form's DialogResult is still OK because the button carries that
 * result.
 */
using System;
using System.Windows.Forms;
using SuperMap.Desktop.Properties;

namespace SuperMap.Desktop
{
    /// <summary>
    /// 新建实时数据采集窗口：确定时把参数加入管理类
    /// </summary>
    internal partial class FormCreateRealTimeFlowData : Form
    {
        public FormCreateRealTimeFlowData()
        {
            InitializeComponent();
            this.Text = RealTimeFlowDataResources.String_RealTimeFlowData;
        }

        public RealTimeFlowDataParameter FlowDataParameter
        {
            get { return m_controlNewFlowDataParameter.FlowDataParameter; }
        }

        private void m_buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                RealTimeFlowDataManager.FlowDataManager.AddRealTimeFlowDataParameter(FlowDataParameter);
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }
    }
}
