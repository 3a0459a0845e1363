namespace SuperMap.Desktop
{
    partial class FormCreateRealTimeFlowData
    {
        private System.ComponentModel.IContainer components = null;
        private ControlNewFlowDataParameter m_controlNewFlowDataParameter;
        private System.Windows.Forms.Button m_buttonOK;
        private System.Windows.Forms.Button m_buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_controlNewFlowDataParameter = new ControlNewFlowDataParameter();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_controlNewFlowDataParameter
            // 
            this.m_controlNewFlowDataParameter.Location = new System.Drawing.Point(0, 0);
            this.m_controlNewFlowDataParameter.Name = "m_controlNewFlowDataParameter";
            this.m_controlNewFlowDataParameter.Size = new System.Drawing.Size(387, 615);
            this.m_controlNewFlowDataParameter.TabIndex = 0;
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOK.Location = new System.Drawing.Point(220, 622);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new System.Drawing.Size(75, 23);
            this.m_buttonOK.TabIndex = 1;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.Click += new System.EventHandler(this.m_buttonOK_Click);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Location = new System.Drawing.Point(303, 622);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_buttonCancel.TabIndex = 2;
            this.m_buttonCancel.Text = "Cancel";
            // 
            // FormCreateRealTimeFlowData
            // 
            this.AcceptButton = this.m_buttonOK;
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = new System.Drawing.Size(387, 655);
            this.Controls.Add(this.m_controlNewFlowDataParameter);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.m_buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateRealTimeFlowData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
