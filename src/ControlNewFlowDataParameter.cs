/*
 * Extends ControlFlowDataParameter with a name text box and an add-to-map check box, keeping
 * FlowDataParameter.Name and FlowDataParameter.IsAddToMap in step with them. Event handlers are
 * attached only at run time. On Load the name box is filled with the next available instance name
 * from RealTimeFlowDataManager and the check box is ticked. FlowDataParameterUpdateUI copies
 * IsAddToMap back into the check box.
 */
using SuperMap.Desktop.Properties;
using SuperMap.Desktop.UI;
using SuperMap.Desktop.UI.Properties;
using System;
using System.Windows.Forms;

namespace SuperMap.Desktop
{
    internal partial class ControlNewFlowDataParameter : ControlFlowDataParameter
    {
        public ControlNewFlowDataParameter()
        {
            InitializeComponent();
            // Skipped at design time, where the Load handler would otherwise ask
            // RealTimeFlowDataManager for a name.
            if (!CommonUtilities.IsDesignTime())
            {
                m_checkBoxAddToMap.CheckedChanged += m_checkBoxAddToMap_CheckedChanged;
                this.Load += ControlNewFlowDataParameter_Load;
                this.m_textBoxFlowDataName.TextChanged += new System.EventHandler(this.m_textBoxFlowDataName_TextChanged);
            }
        }


        protected override void InitializeResources()
        {
            base.InitializeResources();
            this.m_labelName.Text = RealTimeFlowDataResources.String_Name;
            this.m_checkBoxAddToMap.Text = ControlsResources.String_DataGridViewComboBoxColumn_AddToMap;
        }

        private void InitialControl()
        {
            this.m_textBoxFlowDataName.Text = RealTimeFlowDataManager.FlowDataManager.GetAvailableRealTimeFlowDataInstanceName();
            // Name is also set here because TextChanged does not fire when the new name equals the
            // current text.
            FlowDataParameter.Name = this.m_textBoxFlowDataName.Text;
            m_checkBoxAddToMap.Checked = true;
        }

        protected override void InitialFlowDataParameter()
        {
            base.InitialFlowDataParameter();
            // Skips copying the name while the text box has not yet been created.
            if (m_textBoxFlowDataName!=null)
            {
                FlowDataParameter.Name = m_textBoxFlowDataName.Text;
            }
        }

        protected override void FlowDataParameterUpdateUI()
        {
            base.FlowDataParameterUpdateUI();
            // If this changes Checked, CheckedChanged fires and writes the same value back to
            // IsAddToMap.
            m_checkBoxAddToMap.Checked = FlowDataParameter.IsAddToMap;
        }

        private void m_checkBoxAddToMap_CheckedChanged(object sender, EventArgs e)
        {
            FlowDataParameter.IsAddToMap = m_checkBoxAddToMap.Checked;
        }

        private void m_textBoxFlowDataName_TextChanged(object sender, EventArgs e)
        {
            FlowDataParameter.Name = m_textBoxFlowDataName.Text;

        }

        private void ControlNewFlowDataParameter_Load(object sender, EventArgs e)
        {
            InitialControl();
        }
    }
}
