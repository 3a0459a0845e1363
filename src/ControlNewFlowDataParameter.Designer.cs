namespace SuperMap.Desktop
{
    partial class ControlNewFlowDataParameter
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SuperMap.Desktop.UI.UICheckBox m_checkBoxAddToMap;
        private SuperMap.Desktop.UI.UITextBox m_textBoxFlowDataName;
        private SuperMap.Desktop.UI.UILabel m_labelName;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlNewFlowDataParameter));
            SuperMap.Desktop.UI.ComboBoxItem comboBoxItem1 = new SuperMap.Desktop.UI.ComboBoxItem();
            SuperMap.Desktop.UI.ComboBoxItem comboBoxItem2 = new SuperMap.Desktop.UI.ComboBoxItem();
            SuperMap.Desktop.UI.ComboBoxItem comboBoxItem3 = new SuperMap.Desktop.UI.ComboBoxItem();
            SuperMap.Desktop.UI.ComboBoxItem comboBoxItem4 = new SuperMap.Desktop.UI.ComboBoxItem();
            this.m_checkBoxAddToMap = new SuperMap.Desktop.UI.UICheckBox();
            this.m_textBoxFlowDataName = new SuperMap.Desktop.UI.UITextBox();
            this.m_labelName = new SuperMap.Desktop.UI.UILabel();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxDataservice)).BeginInit();
            this.m_groupBoxDataservice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxSaveData)).BeginInit();
            this.m_groupBoxSaveData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxTempData)).BeginInit();
            this.m_groupBoxTempData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxFields)).BeginInit();
            this.SuspendLayout();
            // 
            // m_groupBoxDataservice
            // 
            this.m_groupBoxDataservice.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_groupBoxDataservice.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_groupBoxDataservice.Appearance.Options.UseBackColor = true;
            this.m_groupBoxDataservice.Appearance.Options.UseFont = true;
            this.m_groupBoxDataservice.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_groupBoxDataservice.AppearanceCaption.Options.UseFont = true;
            this.m_groupBoxDataservice.Location = new System.Drawing.Point(3, 29);
            this.m_groupBoxDataservice.Size = new System.Drawing.Size(381, 60);
            this.m_groupBoxDataservice.Text = "数据流服务";
            // 
            // m_buttonConnect
            // 
            this.m_buttonConnect.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_buttonConnect.Appearance.Options.UseFont = true;
            this.m_buttonConnect.Location = new System.Drawing.Point(305, 29);
            // 
            // m_labelURL
            // 
            this.m_labelURL.Appearance.Options.UseTextOptions = true;
            this.m_labelURL.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelURL.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelURL.Size = new System.Drawing.Size(64, 14);
            this.m_labelURL.Text = "服务器地址:";
            // 
            // m_textBoxURL
            // 
            this.m_textBoxURL.Size = new System.Drawing.Size(193, 20);
            // 
            // m_groupBoxSaveData
            // 
            this.m_groupBoxSaveData.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_groupBoxSaveData.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_groupBoxSaveData.Appearance.Options.UseBackColor = true;
            this.m_groupBoxSaveData.Appearance.Options.UseFont = true;
            this.m_groupBoxSaveData.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_groupBoxSaveData.AppearanceCaption.Options.UseFont = true;
            this.m_groupBoxSaveData.Location = new System.Drawing.Point(3, 95);
            this.m_groupBoxSaveData.Size = new System.Drawing.Size(381, 139);
            // 
            // m_CheckBoxSaveData
            // 
            this.m_CheckBoxSaveData.Size = new System.Drawing.Size(74, 17);
            this.m_CheckBoxSaveData.Text = "保存数据";
            // 
            // m_comboBoxSaveMode
            // 
            this.m_comboBoxSaveMode.Size = new System.Drawing.Size(270, 21);
            // 
            // m_labelSaveMode
            // 
            this.m_labelSaveMode.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_labelSaveMode.Appearance.Options.UseBackColor = true;
            this.m_labelSaveMode.Appearance.Options.UseTextOptions = true;
            this.m_labelSaveMode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelSaveMode.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelSaveMode.Size = new System.Drawing.Size(52, 14);
            this.m_labelSaveMode.Text = "存储模式:";
            // 
            // m_textBoxTimeField
            // 
            this.m_textBoxTimeField.Size = new System.Drawing.Size(270, 20);
            // 
            // m_labelDateTimeField
            // 
            this.m_labelDateTimeField.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_labelDateTimeField.Appearance.Options.UseBackColor = true;
            this.m_labelDateTimeField.Appearance.Options.UseTextOptions = true;
            this.m_labelDateTimeField.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelDateTimeField.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelDateTimeField.Size = new System.Drawing.Size(48, 14);
            this.m_labelDateTimeField.Text = "日期字段";
            // 
            // m_comboBoxDatasource
            // 
            this.m_comboBoxDatasource.Size = new System.Drawing.Size(270, 21);
            // 
            // m_labelDatasource
            // 
            this.m_labelDatasource.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_labelDatasource.Appearance.Options.UseBackColor = true;
            this.m_labelDatasource.Appearance.Options.UseTextOptions = true;
            this.m_labelDatasource.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelDatasource.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelDatasource.Size = new System.Drawing.Size(36, 14);
            this.m_labelDatasource.Text = "数据源";
            // 
            // m_comboBoxDataset
            // 
            this.m_comboBoxDataset.Size = new System.Drawing.Size(270, 21);
            // 
            // m_labelDataset
            // 
            this.m_labelDataset.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_labelDataset.Appearance.Options.UseBackColor = true;
            this.m_labelDataset.Appearance.Options.UseTextOptions = true;
            this.m_labelDataset.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelDataset.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelDataset.Size = new System.Drawing.Size(36, 14);
            this.m_labelDataset.Text = "数据集";
            // 
            // m_groupBoxTempData
            // 
            this.m_groupBoxTempData.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_groupBoxTempData.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_groupBoxTempData.Appearance.Options.UseBackColor = true;
            this.m_groupBoxTempData.Appearance.Options.UseFont = true;
            this.m_groupBoxTempData.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_groupBoxTempData.AppearanceCaption.Options.UseFont = true;
            this.m_groupBoxTempData.Location = new System.Drawing.Point(347, 329);
            this.m_groupBoxTempData.Size = new System.Drawing.Size(36, 10);
            this.m_groupBoxTempData.Text = "临时数据";
            this.m_groupBoxTempData.Visible = false;
            // 
            // m_textBoxTempDataset
            // 
            this.m_textBoxTempDataset.Size = new System.Drawing.Size(34, 20);
            // 
            // m_textBoxTempDatasource
            // 
            this.m_textBoxTempDatasource.Size = new System.Drawing.Size(34, 20);
            // 
            // m_labelTempDatasource
            // 
            this.m_labelTempDatasource.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_labelTempDatasource.Appearance.Options.UseBackColor = true;
            this.m_labelTempDatasource.Appearance.Options.UseTextOptions = true;
            this.m_labelTempDatasource.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelTempDatasource.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelTempDatasource.Size = new System.Drawing.Size(36, 14);
            this.m_labelTempDatasource.Text = "数据源";
            // 
            // m_labelTempDataset
            // 
            this.m_labelTempDataset.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_labelTempDataset.Appearance.Options.UseBackColor = true;
            this.m_labelTempDataset.Appearance.Options.UseTextOptions = true;
            this.m_labelTempDataset.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelTempDataset.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelTempDataset.Size = new System.Drawing.Size(36, 14);
            this.m_labelTempDataset.Text = "数据集";
            // 
            // m_textBoxRefreshInterval
            // 
            this.m_textBoxRefreshInterval.Location = new System.Drawing.Point(109, 265);
            this.m_textBoxRefreshInterval.Size = new System.Drawing.Size(270, 20);
            // 
            // m_labelRefreshInterval
            // 
            this.m_labelRefreshInterval.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_labelRefreshInterval.Appearance.Options.UseBackColor = true;
            this.m_labelRefreshInterval.Appearance.Options.UseTextOptions = true;
            this.m_labelRefreshInterval.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelRefreshInterval.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelRefreshInterval.Location = new System.Drawing.Point(14, 267);
            this.m_labelRefreshInterval.Size = new System.Drawing.Size(77, 14);
            this.m_labelRefreshInterval.Text = "刷新频率(ms):";
            // 
            // m_groupBoxFields
            // 
            this.m_groupBoxFields.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_groupBoxFields.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_groupBoxFields.Appearance.Options.UseBackColor = true;
            this.m_groupBoxFields.Appearance.Options.UseFont = true;
            this.m_groupBoxFields.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_groupBoxFields.AppearanceCaption.Options.UseFont = true;
            this.m_groupBoxFields.Location = new System.Drawing.Point(0, 291);
            this.m_groupBoxFields.Size = new System.Drawing.Size(384, 321);
            this.m_groupBoxFields.Text = "字段设置";
            // 
            // m_textBoxDatasetName
            // 
            this.m_textBoxDatasetName.Size = new System.Drawing.Size(270, 20);
            // 
            // m_comboBoxDatasetType
            // 
            comboBoxItem1.Data = SuperMap.Data.DatasetType.Point;
            comboBoxItem1.Image = ((System.Drawing.Image)(resources.GetObject("comboBoxItem1.Image")));
            comboBoxItem1.Name = "点";
            comboBoxItem1.Tag = null;
            comboBoxItem2.Data = SuperMap.Data.DatasetType.Line;
            comboBoxItem2.Image = ((System.Drawing.Image)(resources.GetObject("comboBoxItem2.Image")));
            comboBoxItem2.Name = "线";
            comboBoxItem2.Tag = null;
            comboBoxItem3.Data = SuperMap.Data.DatasetType.Region;
            comboBoxItem3.Image = ((System.Drawing.Image)(resources.GetObject("comboBoxItem3.Image")));
            comboBoxItem3.Name = "面";
            comboBoxItem3.Tag = null;
            comboBoxItem4.Data = SuperMap.Data.DatasetType.CAD;
            comboBoxItem4.Image = ((System.Drawing.Image)(resources.GetObject("comboBoxItem4.Image")));
            comboBoxItem4.Name = "CAD";
            comboBoxItem4.Tag = null;
            this.m_comboBoxDatasetType.Items.AddRange(new object[] {
            comboBoxItem1,
            comboBoxItem2,
            comboBoxItem3,
            comboBoxItem4});
            this.m_comboBoxDatasetType.Size = new System.Drawing.Size(270, 21);
            this.m_comboBoxDatasetType.SupportedDatasetTypes = new SuperMap.Data.DatasetType[] {
        SuperMap.Data.DatasetType.Point,
        SuperMap.Data.DatasetType.Line,
        SuperMap.Data.DatasetType.Region,
        SuperMap.Data.DatasetType.CAD};
            // 
            // m_checkBoxAddToMap
            // 
            this.m_checkBoxAddToMap.AutoSize = true;
            this.m_checkBoxAddToMap.BackColor = System.Drawing.Color.Transparent;
            this.m_checkBoxAddToMap.Location = new System.Drawing.Point(14, 241);
            this.m_checkBoxAddToMap.Name = "m_checkBoxAddToMap";
            this.m_checkBoxAddToMap.Size = new System.Drawing.Size(77, 17);
            this.m_checkBoxAddToMap.TabIndex = 8;
            this.m_checkBoxAddToMap.Text = "AddToMap";
            this.m_checkBoxAddToMap.UseVisualStyleBackColor = false;
            // 
            // m_textBoxFlowDataName
            // 
            this.m_textBoxFlowDataName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textBoxFlowDataName.Location = new System.Drawing.Point(82, 3);
            this.m_textBoxFlowDataName.Name = "m_textBoxFlowDataName";
            this.m_textBoxFlowDataName.Size = new System.Drawing.Size(297, 20);
            this.m_textBoxFlowDataName.TabIndex = 10;
            // 
            // m_labelName
            // 
            this.m_labelName.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_labelName.Appearance.Options.UseBackColor = true;
            this.m_labelName.Appearance.Options.UseTextOptions = true;
            this.m_labelName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_labelName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelName.AutoEllipsis = true;
            this.m_labelName.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_labelName.IsAutoSizeLabel = false;
            this.m_labelName.Location = new System.Drawing.Point(14, 5);
            this.m_labelName.MaximumSize = new System.Drawing.Size(99, 17);
            this.m_labelName.Name = "m_labelName";
            this.m_labelName.ShowToolTips = false;
            this.m_labelName.Size = new System.Drawing.Size(35, 14);
            this.m_labelName.TabIndex = 9;
            this.m_labelName.Text = "Name:";
            this.m_labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_labelName.UseCompatibleTextRendering = false;
            // 
            // ControlNewFlowDataParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_textBoxFlowDataName);
            this.Controls.Add(this.m_labelName);
            this.Controls.Add(this.m_checkBoxAddToMap);
            this.Name = "ControlNewFlowDataParameter";
            this.Size = new System.Drawing.Size(387, 615);
            this.Controls.SetChildIndex(this.m_groupBoxDataservice, 0);
            this.Controls.SetChildIndex(this.m_groupBoxSaveData, 0);
            this.Controls.SetChildIndex(this.m_groupBoxTempData, 0);
            this.Controls.SetChildIndex(this.m_labelRefreshInterval, 0);
            this.Controls.SetChildIndex(this.m_textBoxRefreshInterval, 0);
            this.Controls.SetChildIndex(this.m_groupBoxFields, 0);
            this.Controls.SetChildIndex(this.m_checkBoxAddToMap, 0);
            this.Controls.SetChildIndex(this.m_labelName, 0);
            this.Controls.SetChildIndex(this.m_textBoxFlowDataName, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxDataservice)).EndInit();
            this.m_groupBoxDataservice.ResumeLayout(false);
            this.m_groupBoxDataservice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxSaveData)).EndInit();
            this.m_groupBoxSaveData.ResumeLayout(false);
            this.m_groupBoxSaveData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxTempData)).EndInit();
            this.m_groupBoxTempData.ResumeLayout(false);
            this.m_groupBoxTempData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxFields)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
