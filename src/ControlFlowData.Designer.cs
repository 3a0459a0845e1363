namespace SuperMap.Desktop
{
    internal partial class ControlFlowData
    {
        private System.ComponentModel.IContainer components;
        private SuperMap.Desktop.UI.UIToolStrip m_toolStrip;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonAdd;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonPlay;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonStop;
        private SuperMap.Desktop.UI.ComboBoxDatasource m_comboBoxDatasource;
        private SuperMap.Desktop.UI.UILabel m_labelDatasource;
        private SuperMap.Desktop.UI.ComboBoxDataset m_comboBoxDataset;
        private SuperMap.Desktop.UI.UILabel m_labelDataset;
        private System.Windows.Forms.SplitContainer m_splitContainer;
        private SuperMap.Desktop.UI.UIListView m_listViewInstances;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlFlowData));
            this.m_toolStrip = new SuperMap.Desktop.UI.UIToolStrip(this.components);
            this.m_toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonPlay = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.m_comboBoxDatasource = new SuperMap.Desktop.UI.ComboBoxDatasource();
            this.m_labelDatasource = new SuperMap.Desktop.UI.UILabel();
            this.m_comboBoxDataset = new SuperMap.Desktop.UI.ComboBoxDataset();
            this.m_labelDataset = new SuperMap.Desktop.UI.UILabel();
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.m_listViewInstances = new SuperMap.Desktop.UI.UIListView();
            this.m_toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toolStrip
            // 
            this.m_toolStrip.AutoSize = false;
            this.m_toolStrip.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_toolStrip.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripButtonAdd,
            this.m_toolStripButtonDelete,
            this.m_toolStripButtonPlay,
            this.m_toolStripButtonStop});
            this.m_toolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_toolStrip.Name = "m_toolStrip";
            this.m_toolStrip.Size = new System.Drawing.Size(299, 32);
            this.m_toolStrip.TabIndex = 0;
            this.m_toolStrip.Text = "uiToolStrip1";
            this.m_toolStrip.UseDefaultFont = true;
            // 
            // m_toolStripButtonAdd
            // 
            this.m_toolStripButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonAdd.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonAdd.Image")));
            this.m_toolStripButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonAdd.Name = "m_toolStripButtonAdd";
            this.m_toolStripButtonAdd.Size = new System.Drawing.Size(28, 29);
            this.m_toolStripButtonAdd.Text = "Add";
            // 
            // m_toolStripButtonDelete
            // 
            this.m_toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonDelete.Image")));
            this.m_toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonDelete.Name = "m_toolStripButtonDelete";
            this.m_toolStripButtonDelete.Size = new System.Drawing.Size(28, 29);
            this.m_toolStripButtonDelete.Text = "Delete";
            // 
            // m_toolStripButtonPlay
            // 
            this.m_toolStripButtonPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonPlay.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonPlay.Image")));
            this.m_toolStripButtonPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonPlay.Name = "m_toolStripButtonPlay";
            this.m_toolStripButtonPlay.Size = new System.Drawing.Size(28, 29);
            this.m_toolStripButtonPlay.Text = "Play";
            // 
            // m_toolStripButtonStop
            // 
            this.m_toolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonStop.Image")));
            this.m_toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonStop.Name = "m_toolStripButtonStop";
            this.m_toolStripButtonStop.Size = new System.Drawing.Size(28, 29);
            this.m_toolStripButtonStop.Text = "Stop";
            // 
            // m_comboBoxDatasource
            // 
            this.m_comboBoxDatasource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBoxDatasource.BackColor = System.Drawing.SystemColors.Window;
            this.m_comboBoxDatasource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxDatasource.FormattingEnabled = true;
            this.m_comboBoxDatasource.Location = new System.Drawing.Point(106, 23);
            this.m_comboBoxDatasource.MaxDropDownItems = 15;
            this.m_comboBoxDatasource.Name = "m_comboBoxDatasource";
            this.m_comboBoxDatasource.Size = new System.Drawing.Size(291, 22);
            this.m_comboBoxDatasource.TabIndex = 5;
            // 
            // m_labelDatasource
            // 
            this.m_labelDatasource.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_labelDatasource.Appearance.Options.UseBackColor = true;
            this.m_labelDatasource.Appearance.Options.UseTextOptions = true;
            this.m_labelDatasource.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelDatasource.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelDatasource.AutoEllipsis = true;
            this.m_labelDatasource.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_labelDatasource.IsAutoSizeLabel = false;
            this.m_labelDatasource.Location = new System.Drawing.Point(11, 26);
            this.m_labelDatasource.MaximumSize = new System.Drawing.Size(99, 16);
            this.m_labelDatasource.Name = "m_labelDatasource";
            this.m_labelDatasource.ShowToolTips = false;
            this.m_labelDatasource.Size = new System.Drawing.Size(65, 14);
            this.m_labelDatasource.TabIndex = 4;
            this.m_labelDatasource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_labelDatasource.UseCompatibleTextRendering = false;
            // 
            // m_comboBoxDataset
            // 
            this.m_comboBoxDataset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBoxDataset.BackColor = System.Drawing.SystemColors.Window;
            this.m_comboBoxDataset.ComboBoxDatasource = null;
            this.m_comboBoxDataset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxDataset.FormattingEnabled = true;
            this.m_comboBoxDataset.Location = new System.Drawing.Point(106, 54);
            this.m_comboBoxDataset.MaxDropDownItems = 15;
            this.m_comboBoxDataset.Name = "m_comboBoxDataset";
            this.m_comboBoxDataset.Size = new System.Drawing.Size(291, 22);
            this.m_comboBoxDataset.TabIndex = 7;
            // 
            // m_labelDataset
            // 
            this.m_labelDataset.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_labelDataset.Appearance.Options.UseBackColor = true;
            this.m_labelDataset.Appearance.Options.UseTextOptions = true;
            this.m_labelDataset.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelDataset.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelDataset.AutoEllipsis = true;
            this.m_labelDataset.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_labelDataset.IsAutoSizeLabel = false;
            this.m_labelDataset.Location = new System.Drawing.Point(11, 57);
            this.m_labelDataset.MaximumSize = new System.Drawing.Size(99, 16);
            this.m_labelDataset.Name = "m_labelDataset";
            this.m_labelDataset.ShowToolTips = false;
            this.m_labelDataset.Size = new System.Drawing.Size(46, 14);
            this.m_labelDataset.TabIndex = 6;
            this.m_labelDataset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_labelDataset.UseCompatibleTextRendering = false;
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_splitContainer.Location = new System.Drawing.Point(3, 36);
            this.m_splitContainer.Name = "m_splitContainer";
            this.m_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.Controls.Add(this.m_listViewInstances);
            this.m_splitContainer.Size = new System.Drawing.Size(293, 698);
            this.m_splitContainer.SplitterDistance = 129;
            this.m_splitContainer.TabIndex = 0;
            // 
            // m_listViewInstances
            // 
            this.m_listViewInstances.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_listViewInstances.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_listViewInstances.Location = new System.Drawing.Point(0, 0);
            this.m_listViewInstances.Name = "m_listViewInstances";
            this.m_listViewInstances.Size = new System.Drawing.Size(293, 129);
            this.m_listViewInstances.TabIndex = 0;
            this.m_listViewInstances.UseCompatibleStateImageBehavior = false;
            // 
            // ControlFlowData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainer);
            this.Controls.Add(this.m_toolStrip);
            this.Name = "ControlFlowData";
            this.Size = new System.Drawing.Size(299, 737);
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            this.m_splitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
            this.m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
