namespace SuperMap.Desktop
{
	partial class ControlFlowDataParameter
	{
		private System.ComponentModel.IContainer components = null;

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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.m_groupBoxDataservice = new SuperMap.Desktop.UI.UIGroupBox();
			this.m_buttonConnect = new SuperMap.Desktop.UI.UIButton();
			this.m_labelURL = new SuperMap.Desktop.UI.UILabel();
			this.m_textBoxURL = new SuperMap.Desktop.UI.UITextBox();
			this.m_groupBoxSaveData = new SuperMap.Desktop.UI.UIGroupBox();
			this.m_textBoxDatasetName = new SuperMap.Desktop.UI.UITextBox();
			this.m_comboBoxDatasetType = new SuperMap.Desktop.UI.ComboBoxDatasetType();
			this.m_CheckBoxSaveData = new SuperMap.Desktop.UI.UICheckBox();
			this.m_comboBoxSaveMode = new SuperMap.Desktop.UI.UIComboBox();
			this.m_labelSaveMode = new SuperMap.Desktop.UI.UILabel();
			this.m_textBoxTimeField = new SuperMap.Desktop.UI.UITextBox();
			this.m_labelDateTimeField = new SuperMap.Desktop.UI.UILabel();
			this.m_comboBoxDatasource = new SuperMap.Desktop.UI.ComboBoxDatasource();
			this.m_labelDatasource = new SuperMap.Desktop.UI.UILabel();
			this.m_comboBoxDataset = new SuperMap.Desktop.UI.ComboBoxDataset();
			this.m_labelDataset = new SuperMap.Desktop.UI.UILabel();
			this.m_groupBoxTempData = new SuperMap.Desktop.UI.UIGroupBox();
			this.m_textBoxTempDataset = new SuperMap.Desktop.UI.UITextBox();
			this.m_textBoxTempDatasource = new SuperMap.Desktop.UI.UITextBox();
			this.m_labelTempDatasource = new SuperMap.Desktop.UI.UILabel();
			this.m_labelTempDataset = new SuperMap.Desktop.UI.UILabel();
			this.m_textBoxRefreshInterval = new SuperMap.Desktop.UI.TextBoxNumeric();
			this.m_labelRefreshInterval = new SuperMap.Desktop.UI.UILabel();
			this.m_groupBoxFields = new SuperMap.Desktop.UI.UIGroupBox();
			this.m_dataGridViewFields = new SuperMap.Desktop.UI.UIDataGridView();
			this.m_ColumnFieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ColumnTargetFieldName = new SuperMap.Desktop.UI.DataGridViewComboBoxCustomColumn();
			this.m_ColumnFieldType = new SuperMap.Desktop.UI.DataGridViewComboBoxCustomColumn();
			((System.ComponentModel.ISupportInitialize)(this.m_groupBoxDataservice)).BeginInit();
			this.m_groupBoxDataservice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_groupBoxSaveData)).BeginInit();
			this.m_groupBoxSaveData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_groupBoxTempData)).BeginInit();
			this.m_groupBoxTempData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_groupBoxFields)).BeginInit();
			this.m_groupBoxFields.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridViewFields)).BeginInit();
			this.SuspendLayout();
			// 
			// m_groupBoxDataservice
			// 
			this.m_groupBoxDataservice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_groupBoxDataservice.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_groupBoxDataservice.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.m_groupBoxDataservice.Appearance.Options.UseBackColor = true;
			this.m_groupBoxDataservice.Appearance.Options.UseFont = true;
			this.m_groupBoxDataservice.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
			this.m_groupBoxDataservice.AppearanceCaption.Options.UseFont = true;
			this.m_groupBoxDataservice.Controls.Add(this.m_buttonConnect);
			this.m_groupBoxDataservice.Controls.Add(this.m_labelURL);
			this.m_groupBoxDataservice.Controls.Add(this.m_textBoxURL);
			this.m_groupBoxDataservice.Location = new System.Drawing.Point(3, 3);
			this.m_groupBoxDataservice.Name = "m_groupBoxDataservice";
			this.m_groupBoxDataservice.Size = new System.Drawing.Size(371, 60);
			this.m_groupBoxDataservice.TabIndex = 1;
			this.m_groupBoxDataservice.Text = "Dataservice";
			this.m_groupBoxDataservice.UseDefaultFont = true;
			this.m_groupBoxDataservice.UseDisabledStatePainter = false;
			// 
			// m_buttonConnect
			// 
			this.m_buttonConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonConnect.AutoEllipsis = false;
			this.m_buttonConnect.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.m_buttonConnect.Location = new System.Drawing.Point(295, 29);
			this.m_buttonConnect.Name = "m_buttonConnect";
			this.m_buttonConnect.Size = new System.Drawing.Size(71, 21);
			this.m_buttonConnect.TabIndex = 78;
			this.m_buttonConnect.Text = "Connect";
			this.m_buttonConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_buttonConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.m_buttonConnect.UseDefaultFont = true;
			this.m_buttonConnect.UseVisualStyleBackColor = true;
			// 
			// m_labelURL
			// 
			this.m_labelURL.Appearance.Options.UseTextOptions = true;
			this.m_labelURL.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.m_labelURL.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.m_labelURL.AutoEllipsis = true;
			this.m_labelURL.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_labelURL.IsAutoSizeLabel = false;
			this.m_labelURL.Location = new System.Drawing.Point(11, 31);
			this.m_labelURL.MaximumSize = new System.Drawing.Size(85, 15);
			this.m_labelURL.Name = "m_labelURL";
			this.m_labelURL.ShowToolTips = false;
			this.m_labelURL.Size = new System.Drawing.Size(25, 14);
			this.m_labelURL.TabIndex = 76;
			this.m_labelURL.Text = "URL:";
			this.m_labelURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_labelURL.UseCompatibleTextRendering = false;
			// 
			// m_textBoxURL
			// 
			this.m_textBoxURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_textBoxURL.Location = new System.Drawing.Point(106, 29);
			this.m_textBoxURL.Name = "m_textBoxURL";
			this.m_textBoxURL.Size = new System.Drawing.Size(183, 20);
			this.m_textBoxURL.TabIndex = 77;
			// 
			// m_groupBoxSaveData
			// 
			this.m_groupBoxSaveData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_groupBoxSaveData.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_groupBoxSaveData.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.m_groupBoxSaveData.Appearance.Options.UseBackColor = true;
			this.m_groupBoxSaveData.Appearance.Options.UseFont = true;
			this.m_groupBoxSaveData.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
			this.m_groupBoxSaveData.AppearanceCaption.Options.UseFont = true;
			this.m_groupBoxSaveData.Controls.Add(this.m_textBoxDatasetName);
			this.m_groupBoxSaveData.Controls.Add(this.m_comboBoxDatasetType);
			this.m_groupBoxSaveData.Controls.Add(this.m_CheckBoxSaveData);
			this.m_groupBoxSaveData.Controls.Add(this.m_comboBoxSaveMode);
			this.m_groupBoxSaveData.Controls.Add(this.m_labelSaveMode);
			this.m_groupBoxSaveData.Controls.Add(this.m_textBoxTimeField);
			this.m_groupBoxSaveData.Controls.Add(this.m_labelDateTimeField);
			this.m_groupBoxSaveData.Controls.Add(this.m_comboBoxDatasource);
			this.m_groupBoxSaveData.Controls.Add(this.m_labelDatasource);
			this.m_groupBoxSaveData.Controls.Add(this.m_comboBoxDataset);
			this.m_groupBoxSaveData.Controls.Add(this.m_labelDataset);
			this.m_groupBoxSaveData.Location = new System.Drawing.Point(3, 69);
			this.m_groupBoxSaveData.Name = "m_groupBoxSaveData";
			this.m_groupBoxSaveData.Size = new System.Drawing.Size(371, 139);
			this.m_groupBoxSaveData.TabIndex = 2;
			this.m_groupBoxSaveData.UseDefaultFont = true;
			this.m_groupBoxSaveData.UseDisabledStatePainter = false;
			// 
			// m_textBoxDatasetName
			// 
			this.m_textBoxDatasetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_textBoxDatasetName.Location = new System.Drawing.Point(106, 52);
			this.m_textBoxDatasetName.Name = "m_textBoxDatasetName";
			this.m_textBoxDatasetName.Size = new System.Drawing.Size(260, 20);
			this.m_textBoxDatasetName.TabIndex = 78;
			// 
			// m_comboBoxDatasetType
			// 
			this.m_comboBoxDatasetType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxDatasetType.BackColor = System.Drawing.SystemColors.Window;
			this.m_comboBoxDatasetType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.m_comboBoxDatasetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxDatasetType.FormattingEnabled = true;
			this.m_comboBoxDatasetType.Location = new System.Drawing.Point(106, 79);
			this.m_comboBoxDatasetType.MaxDropDownItems = 15;
			this.m_comboBoxDatasetType.Name = "m_comboBoxDatasetType";
			this.m_comboBoxDatasetType.SelectItemData = null;
			this.m_comboBoxDatasetType.Size = new System.Drawing.Size(260, 21);
			this.m_comboBoxDatasetType.SupportedDatasetTypes = new SuperMap.Data.DatasetType[0];
			this.m_comboBoxDatasetType.TabIndex = 12;
			// 
			// m_CheckBoxSaveData
			// 
			this.m_CheckBoxSaveData.AutoSize = true;
			this.m_CheckBoxSaveData.BackColor = System.Drawing.SystemColors.Control;
			this.m_CheckBoxSaveData.Checked = true;
			this.m_CheckBoxSaveData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_CheckBoxSaveData.Location = new System.Drawing.Point(11, 3);
			this.m_CheckBoxSaveData.Name = "m_CheckBoxSaveData";
			this.m_CheckBoxSaveData.Size = new System.Drawing.Size(73, 17);
			this.m_CheckBoxSaveData.TabIndex = 0;
			this.m_CheckBoxSaveData.Text = "SaveData";
			this.m_CheckBoxSaveData.UseVisualStyleBackColor = false;
			// 
			// m_comboBoxSaveMode
			// 
			this.m_comboBoxSaveMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxSaveMode.BackColor = System.Drawing.SystemColors.Window;
			this.m_comboBoxSaveMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.m_comboBoxSaveMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxSaveMode.FormattingEnabled = true;
			this.m_comboBoxSaveMode.Location = new System.Drawing.Point(106, 106);
			this.m_comboBoxSaveMode.MaxDropDownItems = 15;
			this.m_comboBoxSaveMode.Name = "m_comboBoxSaveMode";
			this.m_comboBoxSaveMode.Size = new System.Drawing.Size(260, 21);
			this.m_comboBoxSaveMode.TabIndex = 11;
			// 
			// m_labelSaveMode
			// 
			this.m_labelSaveMode.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_labelSaveMode.Appearance.Options.UseBackColor = true;
			this.m_labelSaveMode.Appearance.Options.UseTextOptions = true;
			this.m_labelSaveMode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.m_labelSaveMode.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.m_labelSaveMode.AutoEllipsis = true;
			this.m_labelSaveMode.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_labelSaveMode.IsAutoSizeLabel = false;
			this.m_labelSaveMode.Location = new System.Drawing.Point(11, 108);
			this.m_labelSaveMode.MaximumSize = new System.Drawing.Size(99, 17);
			this.m_labelSaveMode.Name = "m_labelSaveMode";
			this.m_labelSaveMode.ShowToolTips = false;
			this.m_labelSaveMode.Size = new System.Drawing.Size(60, 14);
			this.m_labelSaveMode.TabIndex = 10;
			this.m_labelSaveMode.Text = "SaveMode:";
			this.m_labelSaveMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_labelSaveMode.UseCompatibleTextRendering = false;
			// 
			// m_textBoxTimeField
			// 
			this.m_textBoxTimeField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_textBoxTimeField.Location = new System.Drawing.Point(106, 80);
			this.m_textBoxTimeField.Name = "m_textBoxTimeField";
			this.m_textBoxTimeField.Size = new System.Drawing.Size(260, 20);
			this.m_textBoxTimeField.TabIndex = 9;
			// 
			// m_labelDateTimeField
			// 
			this.m_labelDateTimeField.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_labelDateTimeField.Appearance.Options.UseBackColor = true;
			this.m_labelDateTimeField.Appearance.Options.UseTextOptions = true;
			this.m_labelDateTimeField.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.m_labelDateTimeField.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.m_labelDateTimeField.AutoEllipsis = true;
			this.m_labelDateTimeField.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_labelDateTimeField.IsAutoSizeLabel = false;
			this.m_labelDateTimeField.Location = new System.Drawing.Point(11, 82);
			this.m_labelDateTimeField.MaximumSize = new System.Drawing.Size(99, 17);
			this.m_labelDateTimeField.Name = "m_labelDateTimeField";
			this.m_labelDateTimeField.ShowToolTips = false;
			this.m_labelDateTimeField.Size = new System.Drawing.Size(28, 14);
			this.m_labelDateTimeField.TabIndex = 8;
			this.m_labelDateTimeField.Text = "Field:";
			this.m_labelDateTimeField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_labelDateTimeField.UseCompatibleTextRendering = false;
			// 
			// m_comboBoxDatasource
			// 
			this.m_comboBoxDatasource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxDatasource.BackColor = System.Drawing.SystemColors.Window;
			this.m_comboBoxDatasource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxDatasource.FormattingEnabled = true;
			this.m_comboBoxDatasource.Location = new System.Drawing.Point(106, 25);
			this.m_comboBoxDatasource.MaxDropDownItems = 15;
			this.m_comboBoxDatasource.Name = "m_comboBoxDatasource";
			this.m_comboBoxDatasource.Size = new System.Drawing.Size(260, 21);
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
			this.m_labelDatasource.Location = new System.Drawing.Point(11, 28);
			this.m_labelDatasource.MaximumSize = new System.Drawing.Size(99, 17);
			this.m_labelDatasource.Name = "m_labelDatasource";
			this.m_labelDatasource.ShowToolTips = false;
			this.m_labelDatasource.Size = new System.Drawing.Size(65, 14);
			this.m_labelDatasource.TabIndex = 4;
			this.m_labelDatasource.Text = "Datasource:";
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
			this.m_comboBoxDataset.Location = new System.Drawing.Point(106, 52);
			this.m_comboBoxDataset.MaxDropDownItems = 15;
			this.m_comboBoxDataset.Name = "m_comboBoxDataset";
			this.m_comboBoxDataset.Size = new System.Drawing.Size(260, 21);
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
			this.m_labelDataset.Location = new System.Drawing.Point(11, 54);
			this.m_labelDataset.MaximumSize = new System.Drawing.Size(99, 17);
			this.m_labelDataset.Name = "m_labelDataset";
			this.m_labelDataset.ShowToolTips = false;
			this.m_labelDataset.Size = new System.Drawing.Size(46, 14);
			this.m_labelDataset.TabIndex = 6;
			this.m_labelDataset.Text = "Dataset:";
			this.m_labelDataset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_labelDataset.UseCompatibleTextRendering = false;
			// 
			// m_groupBoxTempData
			// 
			this.m_groupBoxTempData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_groupBoxTempData.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_groupBoxTempData.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.m_groupBoxTempData.Appearance.Options.UseBackColor = true;
			this.m_groupBoxTempData.Appearance.Options.UseFont = true;
			this.m_groupBoxTempData.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
			this.m_groupBoxTempData.AppearanceCaption.Options.UseFont = true;
			this.m_groupBoxTempData.Controls.Add(this.m_textBoxTempDataset);
			this.m_groupBoxTempData.Controls.Add(this.m_textBoxTempDatasource);
			this.m_groupBoxTempData.Controls.Add(this.m_labelTempDatasource);
			this.m_groupBoxTempData.Controls.Add(this.m_labelTempDataset);
			this.m_groupBoxTempData.Location = new System.Drawing.Point(3, 214);
			this.m_groupBoxTempData.Name = "m_groupBoxTempData";
			this.m_groupBoxTempData.Size = new System.Drawing.Size(371, 84);
			this.m_groupBoxTempData.TabIndex = 3;
			this.m_groupBoxTempData.Text = "TempData";
			this.m_groupBoxTempData.UseDefaultFont = true;
			this.m_groupBoxTempData.UseDisabledStatePainter = false;
			// 
			// m_textBoxTempDataset
			// 
			this.m_textBoxTempDataset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_textBoxTempDataset.Location = new System.Drawing.Point(106, 55);
			this.m_textBoxTempDataset.Name = "m_textBoxTempDataset";
			this.m_textBoxTempDataset.ReadOnly = true;
			this.m_textBoxTempDataset.Size = new System.Drawing.Size(260, 20);
			this.m_textBoxTempDataset.TabIndex = 3;
			// 
			// m_textBoxTempDatasource
			// 
			this.m_textBoxTempDatasource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_textBoxTempDatasource.Location = new System.Drawing.Point(106, 29);
			this.m_textBoxTempDatasource.Name = "m_textBoxTempDatasource";
			this.m_textBoxTempDatasource.ReadOnly = true;
			this.m_textBoxTempDatasource.Size = new System.Drawing.Size(260, 20);
			this.m_textBoxTempDatasource.TabIndex = 1;
			// 
			// m_labelTempDatasource
			// 
			this.m_labelTempDatasource.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_labelTempDatasource.Appearance.Options.UseBackColor = true;
			this.m_labelTempDatasource.Appearance.Options.UseTextOptions = true;
			this.m_labelTempDatasource.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.m_labelTempDatasource.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.m_labelTempDatasource.AutoEllipsis = true;
			this.m_labelTempDatasource.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_labelTempDatasource.IsAutoSizeLabel = false;
			this.m_labelTempDatasource.Location = new System.Drawing.Point(11, 31);
			this.m_labelTempDatasource.MaximumSize = new System.Drawing.Size(99, 17);
			this.m_labelTempDatasource.Name = "m_labelTempDatasource";
			this.m_labelTempDatasource.ShowToolTips = false;
			this.m_labelTempDatasource.Size = new System.Drawing.Size(65, 14);
			this.m_labelTempDatasource.TabIndex = 0;
			this.m_labelTempDatasource.Text = "Datasource:";
			this.m_labelTempDatasource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_labelTempDatasource.UseCompatibleTextRendering = false;
			// 
			// m_labelTempDataset
			// 
			this.m_labelTempDataset.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_labelTempDataset.Appearance.Options.UseBackColor = true;
			this.m_labelTempDataset.Appearance.Options.UseTextOptions = true;
			this.m_labelTempDataset.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.m_labelTempDataset.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.m_labelTempDataset.AutoEllipsis = true;
			this.m_labelTempDataset.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_labelTempDataset.IsAutoSizeLabel = false;
			this.m_labelTempDataset.Location = new System.Drawing.Point(11, 57);
			this.m_labelTempDataset.MaximumSize = new System.Drawing.Size(99, 17);
			this.m_labelTempDataset.Name = "m_labelTempDataset";
			this.m_labelTempDataset.ShowToolTips = false;
			this.m_labelTempDataset.Size = new System.Drawing.Size(46, 14);
			this.m_labelTempDataset.TabIndex = 2;
			this.m_labelTempDataset.Text = "Dataset:";
			this.m_labelTempDataset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_labelTempDataset.UseCompatibleTextRendering = false;
			// 
			// m_textBoxRefreshInterval
			// 
			this.m_textBoxRefreshInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_textBoxRefreshInterval.DecimalDigits = 22;
			this.m_textBoxRefreshInterval.Location = new System.Drawing.Point(109, 304);
			this.m_textBoxRefreshInterval.MinValue = 0D;
			this.m_textBoxRefreshInterval.Name = "m_textBoxRefreshInterval";
			this.m_textBoxRefreshInterval.RangeType = RangeType.MinEqual;
			this.m_textBoxRefreshInterval.Size = new System.Drawing.Size(260, 20);
			this.m_textBoxRefreshInterval.TabIndex = 6;
			this.m_textBoxRefreshInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_textBoxRefreshInterval.Value = 0D;
			// 
			// m_labelRefreshInterval
			// 
			this.m_labelRefreshInterval.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_labelRefreshInterval.Appearance.Options.UseBackColor = true;
			this.m_labelRefreshInterval.Appearance.Options.UseTextOptions = true;
			this.m_labelRefreshInterval.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.m_labelRefreshInterval.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.m_labelRefreshInterval.AutoEllipsis = true;
			this.m_labelRefreshInterval.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_labelRefreshInterval.IsAutoSizeLabel = false;
			this.m_labelRefreshInterval.Location = new System.Drawing.Point(14, 306);
			this.m_labelRefreshInterval.MaximumSize = new System.Drawing.Size(99, 17);
			this.m_labelRefreshInterval.Name = "m_labelRefreshInterval";
			this.m_labelRefreshInterval.ShowToolTips = false;
			this.m_labelRefreshInterval.Size = new System.Drawing.Size(86, 14);
			this.m_labelRefreshInterval.TabIndex = 5;
			this.m_labelRefreshInterval.Text = "RefreshInterval:";
			this.m_labelRefreshInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_labelRefreshInterval.UseCompatibleTextRendering = false;
			// 
			// m_groupBoxFields
			// 
			this.m_groupBoxFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_groupBoxFields.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_groupBoxFields.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.m_groupBoxFields.Appearance.Options.UseBackColor = true;
			this.m_groupBoxFields.Appearance.Options.UseFont = true;
			this.m_groupBoxFields.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
			this.m_groupBoxFields.AppearanceCaption.Options.UseFont = true;
			this.m_groupBoxFields.Controls.Add(this.m_dataGridViewFields);
			this.m_groupBoxFields.Location = new System.Drawing.Point(0, 330);
			this.m_groupBoxFields.Name = "m_groupBoxFields";
			this.m_groupBoxFields.Size = new System.Drawing.Size(374, 225);
			this.m_groupBoxFields.TabIndex = 7;
			this.m_groupBoxFields.Text = "Dataservice";
			this.m_groupBoxFields.UseDefaultFont = true;
			this.m_groupBoxFields.UseDisabledStatePainter = false;
			// 
			// m_dataGridViewFields
			// 
			this.m_dataGridViewFields.AllowUserToAddRows = false;
			this.m_dataGridViewFields.AllowUserToDeleteRows = false;
			this.m_dataGridViewFields.AllowUserToResizeRows = false;
			this.m_dataGridViewFields.BackgroundColor = System.Drawing.SystemColors.Window;
			this.m_dataGridViewFields.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_dataGridViewFields.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.m_dataGridViewFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_dataGridViewFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.m_ColumnFieldName,
			this.m_ColumnValue,
			this.m_ColumnTargetFieldName,
			this.m_ColumnFieldType});
			this.m_dataGridViewFields.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dataGridViewFields.Font = new System.Drawing.Font("Tahoma", 8F);
			this.m_dataGridViewFields.Location = new System.Drawing.Point(2, 20);
			this.m_dataGridViewFields.Name = "m_dataGridViewFields";
			this.m_dataGridViewFields.RowHeadersVisible = false;
			this.m_dataGridViewFields.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.m_dataGridViewFields.RowTemplate.Height = 23;
			this.m_dataGridViewFields.Size = new System.Drawing.Size(370, 203);
			this.m_dataGridViewFields.TabIndex = 0;
			this.m_dataGridViewFields.UseDefaultFont = true;
			// 
			// m_ColumnFieldName
			// 
			this.m_ColumnFieldName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.m_ColumnFieldName.HeaderText = "FieldName";
			this.m_ColumnFieldName.Name = "m_ColumnFieldName";
			// 
			// m_ColumnValue
			// 
			this.m_ColumnValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.m_ColumnValue.HeaderText = "Value";
			this.m_ColumnValue.Name = "m_ColumnValue";
			// 
			// m_ColumnTargetFieldName
			// 
			this.m_ColumnTargetFieldName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.m_ColumnTargetFieldName.HeaderText = "TargetFieldName";
			this.m_ColumnTargetFieldName.MaxDropDownItems = 50;
			this.m_ColumnTargetFieldName.Name = "m_ColumnTargetFieldName";
			// 
			// m_ColumnFieldType
			// 
			this.m_ColumnFieldType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.m_ColumnFieldType.HeaderText = "FieldType";
			this.m_ColumnFieldType.MaxDropDownItems = 50;
			this.m_ColumnFieldType.Name = "m_ColumnFieldType";
			// 
			// ControlFlowDataParameter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_groupBoxFields);
			this.Controls.Add(this.m_textBoxRefreshInterval);
			this.Controls.Add(this.m_labelRefreshInterval);
			this.Controls.Add(this.m_groupBoxTempData);
			this.Controls.Add(this.m_groupBoxSaveData);
			this.Controls.Add(this.m_groupBoxDataservice);
			this.Name = "ControlFlowDataParameter";
			this.Size = new System.Drawing.Size(377, 558);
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
			this.m_groupBoxFields.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridViewFields)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.DataGridViewTextBoxColumn m_ColumnFieldName;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_ColumnValue;
		private SuperMap.Desktop.UI.DataGridViewComboBoxCustomColumn m_ColumnTargetFieldName;
		private SuperMap.Desktop.UI.DataGridViewComboBoxCustomColumn m_ColumnFieldType;
		protected internal SuperMap.Desktop.UI.UIGroupBox m_groupBoxDataservice;
		protected internal SuperMap.Desktop.UI.UIButton m_buttonConnect;
		protected internal SuperMap.Desktop.UI.UILabel m_labelURL;
		protected internal SuperMap.Desktop.UI.UITextBox m_textBoxURL;
		protected internal SuperMap.Desktop.UI.UIGroupBox m_groupBoxSaveData;
		protected internal SuperMap.Desktop.UI.UICheckBox m_CheckBoxSaveData;
		protected internal SuperMap.Desktop.UI.UIComboBox m_comboBoxSaveMode;
		protected internal SuperMap.Desktop.UI.UILabel m_labelSaveMode;
		protected internal SuperMap.Desktop.UI.UITextBox m_textBoxTimeField;
		protected internal SuperMap.Desktop.UI.UILabel m_labelDateTimeField;
		protected internal SuperMap.Desktop.UI.ComboBoxDatasource m_comboBoxDatasource;
		protected internal SuperMap.Desktop.UI.UILabel m_labelDatasource;
		protected internal SuperMap.Desktop.UI.ComboBoxDataset m_comboBoxDataset;
		protected internal SuperMap.Desktop.UI.UILabel m_labelDataset;
		protected internal SuperMap.Desktop.UI.UIGroupBox m_groupBoxTempData;
		protected internal SuperMap.Desktop.UI.UITextBox m_textBoxTempDataset;
		protected internal SuperMap.Desktop.UI.UITextBox m_textBoxTempDatasource;
		protected internal SuperMap.Desktop.UI.UILabel m_labelTempDatasource;
		protected internal SuperMap.Desktop.UI.UILabel m_labelTempDataset;
		protected internal SuperMap.Desktop.UI.TextBoxNumeric m_textBoxRefreshInterval;
		protected internal SuperMap.Desktop.UI.UILabel m_labelRefreshInterval;
		protected internal SuperMap.Desktop.UI.UIGroupBox m_groupBoxFields;
		protected internal SuperMap.Desktop.UI.UIDataGridView m_dataGridViewFields;
		protected internal SuperMap.Desktop.UI.UITextBox m_textBoxDatasetName;
		protected internal SuperMap.Desktop.UI.ComboBoxDatasetType m_comboBoxDatasetType;
	}
}
