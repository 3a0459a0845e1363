/*
 * Edits one real-time flow data parameter through a settings panel: service address, whether and
 * where received data is saved, a refresh interval, and a grid that maps each incoming field to a
 * target field name and type. The constructor fills the controls with defaults, copies them into a
 * fresh parameter, then attaches the change handlers, each of which writes one control's value
 * back into the parameter. Assigning FlowDataParameter goes the other way, pushing a parameter's
 * values into the controls while the handlers are detached. The Connect button polls a client on a
 * timer thread, and when a sample message arrives it infers the field list that feeds the grid.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using SuperMap.Data;
using SuperMap.Desktop.CommonToolkit;
using SuperMap.Desktop.Properties;
using SuperMap.Desktop.UI;
using ControlsResources = SuperMap.Desktop.UI.Properties.ControlsResources;
using Newtonsoft.Json.Linq;
using Timer = System.Threading.Timer;

namespace SuperMap.Desktop
{
	internal partial class ControlFlowDataParameter : UIUserControl
	{
		/// <summary>
		/// Tick limit for one connect poll; the Ready case and the connected-but-no-sample case
		/// share the same counter.
		/// </summary>
		private const int MAXSLEEPTIMES = 50;
		/// <summary>
		/// Created by the constructor before InitialControls, which reads its ReceiveDateTime.
		/// </summary>
		private RealTimeFlowDataParameter m_flowDataParameter;
		/// <summary>
		/// Timer of the latest connect poll, kept so the next click can dispose it.
		/// </summary>
		private Timer m_timer;

		/// <summary>
		/// 实时流数据配置参数
		/// </summary>
		public RealTimeFlowDataParameter FlowDataParameter
		{
			get { return m_flowDataParameter; }
			set
			{
				// Assigning the parameter already held does nothing, so it does not refresh the
				// controls.
				if (m_flowDataParameter != value)
				{
					m_flowDataParameter = value;
					// A null value is stored, but the controls keep showing the previous
					// parameter's values.
					if (value != null)
					{
						// Handlers are detached while the controls are filled; otherwise, for
						// example, setting the URL text would fire m_textBoxURL_TextChanged and
						// write back into the parameter halfway through the update.
						this.UnRegistEvents();
						this.FlowDataParameterUpdateUI();
						this.RegistEvents();
					}
				}
			}
		}

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitialControls()
        {
            try
            {
                // Defaults are filled only at run time, not in the designer.
                if (!CommonUtilities.IsDesignTime())
                {
                    this.m_textBoxURL.Text = "localhost:8125";
                    // Linking the two combos lets the dataset list follow the datasource choice.
                    this.m_comboBoxDataset.ComboBoxDatasource = this.m_comboBoxDatasource;
                    this.m_comboBoxDataset.DatasetTypes = new[]
                    {
                        DatasetType.Point,
                        DatasetType.Line,
                        DatasetType.Region,
                        DatasetType.CAD
                    };
                    // The create-new type list offers the same four types as the append dataset
                    // list.
                    this.m_comboBoxDatasetType.SupportedDatasetTypes = new[] { DatasetType.Point, DatasetType.Line, DatasetType.Region, DatasetType.CAD };
                    this.m_comboBoxDatasetType.SelectedIndex = 0;
                    // Item order matters: index 0 is create-new and index 1 is append, and
                    // FlowDataParameterUpdateUI relies on that when it maps SaveMode to an index.
                    this.m_comboBoxSaveMode.Items.Add(new ComboBoxItem(FlowDataSaveMode.CREATE_NEW, RealTimeFlowDataResources
                        .String_NewCreate));
                    this.m_comboBoxSaveMode.Items.Add(new ComboBoxItem(FlowDataSaveMode.APPEND,
                        RealTimeFlowDataResources.String_Append));
                    this.m_comboBoxSaveMode.SelectedIndex = 0;
                    // Default refresh interval; InitialFlowDataParameter copies it into the
                    // parameter.
                    this.m_textBoxRefreshInterval.Value = 1000;
                    // These names are the choices in the type column; FillDataGridViewFields fills
                    // cells through FieldTypeWrap.GetName, and the grid handler maps a name back
                    // with GetTypeByName.
                    this.m_ColumnFieldType.Items.AddRange(FieldTypeWrap.FieldTypeNames);
                    this.m_textBoxTimeField.Text = this.m_flowDataParameter.ReceiveDateTime;
                    if (this.m_comboBoxDatasource.SelectedDatasource != null)
                    {
                        // Asks the datasource for a name based on "RealTimeFlowData" that doesn't
                        // clash with its datasets; with no datasource the base name is used as is.
                        this.m_textBoxDatasetName.Text = this.m_comboBoxDatasource.SelectedDatasource.Datasets.GetAvailableDatasetName("RealTimeFlowData");
                    }
                    else
                    {
                        this.m_textBoxDatasetName.Text = "RealTimeFlowData";
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is reported to the application output and construction goes on.
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
            }
        }

		/// <summary>
		/// Saving needs a datasource: with none selected the checkbox is forced off and disabled,
		/// otherwise it is checked and enabled.
		/// </summary>
		private void CheckUIEnabled()
		{
			try
			{
				if (this.m_comboBoxDatasource.SelectedDatasource == null)
				{
					this.m_CheckBoxSaveData.Checked = false;
					this.m_CheckBoxSaveData.Enabled = false;
				}
				else
				{
					this. m_CheckBoxSaveData.Checked = true;
					this.m_CheckBoxSaveData.Enabled = true;
				}
				// Called directly because setting Checked to the value it already has raises no
				// CheckedChanged, and the parameter and the dependent controls must still be
				// brought in line.
				this.m_CheckBoxSaveData_CheckedChanged(null, null);
			}
			catch (Exception ex)
			{
				Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
			}
		}

		/// <summary>
		/// 注册事件
		/// </summary>
		private void RegistEvents()
		{
            // Must be paired with UnRegistEvents; calling it twice without that attaches each
            // handler twice.
            this.m_comboBoxSaveMode.SelectedIndexChanged += m_comboBoxSaveMode_SelectedIndexChanged;
            this.m_buttonConnect.Click += m_buttonConnect_Click;
            this.m_textBoxRefreshInterval.TextChanged += new EventHandler(this.m_textBoxRefreshInterval_TextChanged);
            this.m_textBoxRefreshInterval.LostFocus += new EventHandler(this.m_textBoxRefreshInterval_LostFocus);
            this.m_textBoxDatasetName.TextChanged += new EventHandler(this.m_textBoxDatasetName_TextChanged);
            this.m_textBoxDatasetName.LostFocus += new EventHandler(this.m_textBoxDatasetName_LostFocus);
            this.m_dataGridViewFields.CellValueChanged += new DataGridViewCellEventHandler(this.m_dataGridViewFields_CellValueChanged);
            this.m_CheckBoxSaveData.CheckedChanged += new EventHandler(this.m_CheckBoxSaveData_CheckedChanged);
            this.m_comboBoxDatasetType.SelectedIndexChanged += new EventHandler(this.m_comboBoxDatasetType_SelectedIndexChanged);
            this.m_textBoxTimeField.TextChanged += new EventHandler(this.m_textBoxTimeField_TextChanged);
            this.m_textBoxURL.TextChanged += new EventHandler(this.m_textBoxURL_TextChanged);
            this.m_comboBoxDataset.SelectedIndexChanged += new EventHandler(this.m_comboBoxDataset_SelectedIndexChanged);
        }

		/// <summary>
		/// 反注册事件
		/// </summary>
		private void UnRegistEvents()
		{
            this.m_comboBoxSaveMode.SelectedIndexChanged -= m_comboBoxSaveMode_SelectedIndexChanged;
            this.m_buttonConnect.Click -= m_buttonConnect_Click;
            // Removing a new delegate works because delegates compare by target and method.
            this.m_textBoxRefreshInterval.TextChanged -= new EventHandler(this.m_textBoxRefreshInterval_TextChanged);
            this.m_textBoxRefreshInterval.LostFocus -= new EventHandler(this.m_textBoxRefreshInterval_LostFocus);
            this.m_textBoxDatasetName.TextChanged -= new EventHandler(this.m_textBoxDatasetName_TextChanged);
            this.m_textBoxDatasetName.LostFocus -= new EventHandler(this.m_textBoxDatasetName_LostFocus);
            this.m_dataGridViewFields.CellValueChanged -= new DataGridViewCellEventHandler(this.m_dataGridViewFields_CellValueChanged);
            this.m_CheckBoxSaveData.CheckedChanged -= new EventHandler(this.m_CheckBoxSaveData_CheckedChanged);
            this.m_comboBoxDatasetType.SelectedIndexChanged -= new EventHandler(this.m_comboBoxDatasetType_SelectedIndexChanged);
            this.m_textBoxTimeField.TextChanged -= new EventHandler(this.m_textBoxTimeField_TextChanged);
            this.m_textBoxURL.TextChanged -= new EventHandler(this.m_textBoxURL_TextChanged);
            this.m_comboBoxDataset.SelectedIndexChanged -= new EventHandler(this.m_comboBoxDataset_SelectedIndexChanged);
        }

		public ControlFlowDataParameter()
		{
			this.InitializeComponent();
            // The parameter has to exist before InitialControls reads it.
            this.m_flowDataParameter = new RealTimeFlowDataParameter();
            this.Load += new EventHandler(ControlFlowDataParameter_Load);
            this.InitialControls();
            if (!CommonUtilities.IsDesignTime())
            {
                // InitialControls has added the save-mode items by now, so the selected mode can
                // be read; the parameter then takes the control defaults before the handlers are
                // attached.
                this.ChangeSaveModeUpdateUI();
                this.InitialFlowDataParameter();
                this.RegistEvents();
                // Runs last, so its checkbox change also reaches the handler that was just
                // attached.
                this.CheckUIEnabled();
            }
		}

		protected override void InitializeResources()
		{
			if (!CommonUtilities.IsDesignTime())
			{
				m_buttonConnect.Text = RealTimeFlowDataResources.String_TestConnect;
				m_groupBoxDataservice.Text = RealTimeFlowDataResources.String_DataFlowService;
				m_labelURL.Text = ControlsResources.String_Service_IP;
				m_CheckBoxSaveData.Text = RealTimeFlowDataResources.String_SaveData;
				m_labelDataset.Text = Resources.String_Label_Dataset;
				m_labelDatasource.Text = Resources.String_Label_Datasource;
				// The label in the third row names the dataset type in create-new mode, and the
				// time field, with an information tip, in append mode.
				m_labelDateTimeField.Text = m_flowDataParameter.SaveMode == FlowDataSaveMode.CREATE_NEW ? Resources.String_DatasetType+":" : RealTimeFlowDataResources.String_TimeField;
				m_labelDateTimeField.InformationMode = m_flowDataParameter.SaveMode == FlowDataSaveMode.CREATE_NEW ? InformationType.None : InformationType.Information;
				m_labelDateTimeField.Information = RealTimeFlowDataResources.String_DateTimeTip;
				m_labelSaveMode.Text = RealTimeFlowDataResources.String_SaveMode;
				m_groupBoxTempData.Text = RealTimeFlowDataResources.String_TemplateDatasource;
				m_labelTempDataset.Text = Resources.String_Label_Dataset;
				m_labelTempDatasource.Text = Resources.String_Label_Datasource;
                m_labelRefreshInterval.Text = RealTimeFlowDataResources.String_RefreshInterval;
				m_groupBoxFields.Text = RealTimeFlowDataResources.String_FieldSetting;
				m_ColumnFieldName.HeaderText = Resources.String_Field;
				m_ColumnValue.HeaderText = RealTimeFlowDataResources.String_Value;
				m_ColumnTargetFieldName.HeaderText = RealTimeFlowDataResources.String_ResultField;
				m_ColumnFieldType.HeaderText = Resources.String_FieldType;
			}
		}

		protected virtual void InitialFlowDataParameter()
		{
			try
			{
                // Copies the defaults shown in the controls; IsSaveData and IsAddToMap start as
                // true whatever the checkbox shows.
                this.m_flowDataParameter.Address = m_textBoxURL.Text;
				this.m_flowDataParameter.IsSaveData = true;
				// With no datasource selected, the parameter keeps whatever ResultDatasource it
				// had.
				if (this.m_comboBoxDatasource.SelectedDatasource != null)
				{
					this.m_flowDataParameter.ResultDatasource = this.m_comboBoxDatasource.SelectedDatasource;
				}
				this.m_flowDataParameter.DatasetName = this.m_textBoxDatasetName.Text;
				this.m_flowDataParameter.RefreshTimeInterval = this.m_textBoxRefreshInterval.Value;
				this.m_flowDataParameter.IsAddToMap = true;
			}
			catch (Exception exception)
			{
				Application.ActiveApplication.Output.Output(exception.Message, InfoType.Exception);
			}
		}

		protected virtual void FlowDataParameterUpdateUI()
		{
			try
			{
				this.m_textBoxURL.Text = m_flowDataParameter.Address;
				this.m_CheckBoxSaveData.Checked = m_flowDataParameter.IsSaveData;
				// The datasource is selected before the dataset, because InitialControls linked
				// the dataset combo to the datasource combo.
				this.m_comboBoxDatasource.SelectedDatasource = m_flowDataParameter.ResultDatasource;
				this.m_comboBoxDataset.SelectedDataset = m_flowDataParameter.ResultDataset;
				this.m_textBoxDatasetName.Text = m_flowDataParameter.DatasetName;
				this.m_comboBoxDatasetType.SelectedDatasetType = m_flowDataParameter.DatasetType;
				// Any save mode other than CREATE_NEW selects index 1, the append item.
				this.m_comboBoxSaveMode.SelectedIndex = m_flowDataParameter.SaveMode == FlowDataSaveMode.CREATE_NEW ? 0 : 1;
				this.m_textBoxTimeField.Text = this.m_flowDataParameter.ReceiveDateTime;
				// With no memory dataset, the temp text boxes keep their previous text.
				if (this.m_flowDataParameter.DatasetMemory != null)
				{
					this.m_textBoxTempDataset.Text = this.m_flowDataParameter.DatasetMemory.Name;
					this.m_textBoxTempDatasource.Text = this.m_flowDataParameter.DatasetMemory.Datasource.Alias;
				}
				this.m_textBoxRefreshInterval.Value = this.m_flowDataParameter.RefreshTimeInterval;
				// The grid is rebuilt from the parameter's field list, then the visibility follows
				// the save mode selected just above.
				this.FillDataGridViewFields();
				this.ChangeSaveModeUpdateUI();
			}
			catch (Exception exception)
			{
				Application.ActiveApplication.Output.Output(exception.Message, InfoType.Exception);
			}
		}

		/// <summary>
		/// 设置所有组建使能
		/// </summary>
		public void CheckoutAllComponentsEnable()
		{
			// Each of these controls is editable only while the flow is stopped; the save-related
			// controls are left to CheckIsSaveDataChanged, which also requires IsSaveData.
			this.m_CheckBoxSaveData.Enabled = m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
			this.m_groupBoxDataservice.Enabled = m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
			this.m_dataGridViewFields.Enabled = m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
			this.m_groupBoxTempData.Enabled = m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
			this.m_textBoxRefreshInterval.Enabled = m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
			this.m_textBoxTimeField.Enabled = m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
			this.CheckIsSaveDataChanged();
		}

		private void ChangeSaveModeUpdateUI()
		{
			try
			{
				// The mode comes from the combo, not the parameter; with no selected item the cast
				// yields null, reading Data throws, and the catch reports it.
				FlowDataSaveMode saveMode = (FlowDataSaveMode)((this.m_comboBoxSaveMode.SelectedItem) as ComboBoxItem).Data;
				m_labelDateTimeField.Text = saveMode == FlowDataSaveMode.CREATE_NEW ? Resources.String_DatasetType + ":" : RealTimeFlowDataResources.String_TimeField;
				m_labelDateTimeField.InformationMode = saveMode == FlowDataSaveMode.CREATE_NEW ? InformationType.None : InformationType.Information;
				// The name box and the dataset combo sit at the same spot, so for the two modes in
				// the combo exactly one of them is visible.
				m_comboBoxDatasetType.Visible = saveMode == FlowDataSaveMode.CREATE_NEW;
				m_textBoxDatasetName.Visible = saveMode == FlowDataSaveMode.CREATE_NEW;
				m_comboBoxDataset.Visible = saveMode == FlowDataSaveMode.APPEND;
			}
			catch (Exception ex)
			{
				Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
			}
		}

		private void CheckIsSaveDataChanged()
		{
			try
			{
				// Each save control needs both IsSaveData and the STOP state; with saving on but
				// the flow running, all of them stay disabled.
				this.m_comboBoxDatasource.Enabled = this.m_flowDataParameter.IsSaveData && m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
				this.m_comboBoxDataset.Enabled = this.m_flowDataParameter.IsSaveData && m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
				this.m_comboBoxDatasetType.Enabled = this.m_flowDataParameter.IsSaveData && m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
				this.m_textBoxDatasetName.Enabled = this.m_flowDataParameter.IsSaveData && m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
				this.m_comboBoxSaveMode.Enabled = this.m_flowDataParameter.IsSaveData && m_flowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP;
			}
			catch (Exception ex)
			{
				Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
			}
		}

		private void ParseSampleData(string jsonString)
		{
			try
			{
				// The list is cleared first, so a non-vector reply ends with an empty grid; if
				// parsing throws, the grid refill below is skipped and the old rows stay above an
				// empty list.
				this.m_flowDataParameter.GetFieldsConnectKey().Clear();
				if (!string.IsNullOrEmpty(jsonString))
				{
					JObject jsonObject = JObject.Parse(jsonString);
					// Only a message whose type equals SEND_VECTOR counts as a sample.
					int type = Convert.ToInt32(jsonObject.GetValue(JsonKey.KEY_TYPE));
					if (type == FlowDataCommand.SEND_VECTOR)
					{
                        Application.ActiveApplication.MessageBox.Show(RealTimeFlowDataResources.String_SucceedConnectDataService
                            , GlobalParameters.DesktopTitle);
						// Every property of this object except the geometry and geometry-type keys
						// becomes one field, and its target name starts out equal to its key.
						JObject property = jsonObject[JsonKey.KEY_GEOMETRYS] as JObject;
						var enumFields = property.Children();
						foreach (var item in enumFields)
						{
							var field = item as JProperty;
							var fieldValue = field.Value as JValue;
							string key = field.Name;
							if (!key.Equals(JsonKey.KEY_GEOMETRY) && !key.Equals(JsonKey.KEY_GEOMETRY_TYPE))
							{
								// Type inference, worked: "12" parses as double and then as long,
								// so it ends as Int64; "3.5" ends as Double; "abc" stays Text; a
								// null value stays Text with an empty value.
								FieldType fieldType = FieldType.Text;
								string value = string.Empty;
								if (fieldValue.Value != null)
								{
									value = fieldValue.Value.ToString();

									double doubleValue = -1;
									if (double.TryParse(value, out doubleValue))
									{
										fieldType = FieldType.Double;
										long intValue = -1;
										if (long.TryParse(value, out intValue))
										{
											fieldType = FieldType.Int64;
										}
									}   
								}
								this.m_flowDataParameter.GetFieldsConnectKey().Add(new FlowDataField(key, value, key, fieldType));
							}
						}
					}
					else
					{
						Application.ActiveApplication.MessageBox.Show(
						string.Format(RealTimeFlowDataResources.String_ErrorConnectDataService,
						this.m_flowDataParameter.Name), GlobalParameters.DesktopTitle);
					}
				}
				// Also runs for an empty string, leaving the grid empty.
				this.FillDataGridViewFields();
			}
			catch (Exception ex)
			{
				Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
			}
		}

		private void FillDataGridViewFields()
		{
			try
			{
				// The handler is detached while rows are written so these values don't run the
				// edit logic, and it is re-attached after the try even when filling fails.
				this.m_dataGridViewFields.CellValueChanged -= new DataGridViewCellEventHandler(this.m_dataGridViewFields_CellValueChanged);
				this.m_dataGridViewFields.Rows.Clear();
				List<FlowDataField> fields = this.m_flowDataParameter.GetFieldsConnectKey();
				// In append mode, a row's target choices start with the non-system fields of the
				// selected dataset.
				bool isAppend = m_flowDataParameter.SaveMode == FlowDataSaveMode.APPEND;
				foreach (FlowDataField field in fields)
				{
					int index = this.m_dataGridViewFields.Rows.Add();
					this.m_dataGridViewFields.Rows[index].Cells[0].Value = field.Key;
					this.m_dataGridViewFields.Rows[index].Cells[1].Value = field.Value;
					DataGridViewComboBoxCustomCell cell = this.m_dataGridViewFields.Rows[index].Cells[2]
						as DataGridViewComboBoxCustomCell;
					if (isAppend)
					{
						if (this.m_comboBoxDataset.SelectedDataset != null)
						{
							FieldInfos infos = (this.m_comboBoxDataset.SelectedDataset as DatasetVector).FieldInfos;
							foreach (FieldInfo info in infos)
							{
								if (!info.IsSystemField)
								{
									cell.Items.Add(info.Name);
								}
							}
						}
					}
					// Each field's own target name is then added once, so every row's current
					// target name is among its choices.
					foreach (FlowDataField flowDataField in fields)
					{
						if (!cell.Items.Contains(flowDataField.FieldName))
						{
							cell.Items.Add(flowDataField.FieldName);
						}
					}
					if (cell.Items.Count > 0)
					{
						if (cell.Items.Contains(field.FieldName))
						{
							cell.Value = field.FieldName;
						}
					}
					DataGridViewComboBoxCustomCell fieldTypeCell = this.m_dataGridViewFields.Rows[index].Cells[3]
						as DataGridViewComboBoxCustomCell;
					// The type cell shows the name from FieldTypeWrap.GetName, which matches an
					// item taken from FieldTypeNames.
					fieldTypeCell.Value = FieldTypeWrap.GetName(field.FieldType);
					// The Tag keeps the FlowDataField, so the grid handler can update it.
					this.m_dataGridViewFields.Rows[index].Tag = field;
				}
			}
			catch (Exception ex)
			{
				Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
			}
			this.m_dataGridViewFields.CellValueChanged += new DataGridViewCellEventHandler(this.m_dataGridViewFields_CellValueChanged);
		}

		private void m_textBoxDatasetName_LostFocus(object sender, EventArgs e)
		{
			// Unlike TextChanged, this writes the text without checking that the name is
			// available.
			if (m_flowDataParameter.DatasetName != this.m_textBoxDatasetName.Text)
			{
				m_flowDataParameter.DatasetName = this.m_textBoxDatasetName.Text;
			}
		}

		private void m_comboBoxDatasetType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The chosen type goes straight into the parameter, without a mode check.
			m_flowDataParameter.DatasetType = m_comboBoxDatasetType.SelectedDatasetType;
		}

		private void m_textBoxURL_TextChanged(object sender, EventArgs e)
		{
			// The comparison skips writes when the text already matches the parameter.
			if (m_flowDataParameter.Address != this.m_textBoxURL.Text)
			{
				m_flowDataParameter.Address = m_textBoxURL.Text;
			}
		}

		private void m_textBoxTimeField_TextChanged(object sender, EventArgs e)
		{
			if (m_flowDataParameter.ReceiveDateTime != this.m_textBoxTimeField.Text)
			{
				m_flowDataParameter.ReceiveDateTime = this.m_textBoxTimeField.Text;
			}
		}

		private void m_CheckBoxSaveData_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Updates the flag first, because CheckIsSaveDataChanged reads it from the
				// parameter.
				this.m_flowDataParameter.IsSaveData = m_CheckBoxSaveData.Checked;
				this.CheckIsSaveDataChanged();
			}
			catch (Exception ex)
			{
				Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
			}
		}

		private void m_dataGridViewFields_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// The Focused check limits write-back to edits made by the user in the grid.
				if (!CommonUtilities.IsDesignTime() && this.m_dataGridViewFields.Focused)
				{
					if (e.RowIndex < 0)
					{
						return;
					}
					// Column 2 is the target name and column 3 the field type, following the
					// grid's column order.
					if (e.ColumnIndex == 2)
					{
						// A cleared cell has a null value, so ToString throws and the catch
						// reports it.
						string result = this.m_dataGridViewFields[e.ColumnIndex, e.RowIndex].Value.ToString();
						List<FlowDataField> fields = m_flowDataParameter.GetFieldsConnectKey();
						// A new target name is accepted only when no field in the list uses it
						// yet; with targets a and b, choosing b for row a is ignored, while
						// choosing c renames row a's target.
						bool isUnusedName = true;
						foreach (FlowDataField flowDataField in fields)
						{
							if (flowDataField.FieldName.Equals(result))
							{
								isUnusedName = false;
								break;
							}
						}
						if (isUnusedName)
						{
							FlowDataField flowDataField = (FlowDataField)this.m_dataGridViewFields.Rows[e.RowIndex].Tag;

							flowDataField.FieldName = result;
						}
					}
					else if (e.ColumnIndex == 3)
					{
						FlowDataField field = (FlowDataField)m_dataGridViewFields.Rows[e.RowIndex].Tag;
						string fieldTypeValue = this.m_dataGridViewFields[e.ColumnIndex, e.RowIndex].Value.ToString();
						// Maps the shown type name back to a FieldType on the row's field.
						field.FieldType = FieldTypeWrap.GetTypeByName(fieldTypeValue);
					}
				}
			}
			catch (Exception ex)
			{
				Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
			}
		}

		private void ControlFlowDataParameter_Load(object sender, EventArgs e)
		{
			if (!CommonUtilities.IsDesignTime())
			{
				// Makes sure a dataset type is selected, then relabels the third row for the
				// parameter's save mode.
				if (this.m_comboBoxDatasetType.SelectedItem == null)
				{
					this.m_comboBoxDatasetType.SelectedIndex = 0;
				}
				m_labelDateTimeField.Text = m_flowDataParameter.SaveMode == FlowDataSaveMode.CREATE_NEW ? Resources.String_DatasetType + ":" : RealTimeFlowDataResources.String_TimeField;
				m_labelDateTimeField.InformationMode = m_flowDataParameter.SaveMode == FlowDataSaveMode.CREATE_NEW ? InformationType.None : InformationType.Information;
			}
		}

		private void m_textBoxDatasetName_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Only a name that the selected datasource reports as available is stored;
				// otherwise the parameter keeps its previous name until focus leaves the box.
				if (m_comboBoxDatasource.SelectedDatasource != null && m_comboBoxDatasource.SelectedDatasource.Datasets.IsAvailableDatasetName(m_textBoxDatasetName.Text))
				{
					this.m_flowDataParameter.DatasetName = m_textBoxDatasetName.Text;
				}
			}
			catch (Exception ex)
			{
				Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
			}
		}

		private void m_comboBoxDataset_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The dataset choice matters only in append mode, and the stored DatasetName
				// follows the chosen dataset's name.
				if (this.m_flowDataParameter.SaveMode == FlowDataSaveMode.APPEND)
				{
					this.m_flowDataParameter.ResultDataset = this.m_comboBoxDataset.SelectedDataset as DatasetVector;
					if (this.m_flowDataParameter.ResultDataset != null)
					{
						this.m_flowDataParameter.DatasetName = this.m_flowDataParameter.ResultDataset.Name;
					}
				}
			}
			catch (Exception ex)
			{
				Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
			}
		}

        private void m_comboBoxSaveMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Visibility is updated first, then the parameter; in append mode the dataset
                // currently selected becomes the result at once, without waiting for a new
                // selection.
                this.ChangeSaveModeUpdateUI();
                FlowDataSaveMode saveMode = (FlowDataSaveMode)((this.m_comboBoxSaveMode.SelectedItem) as ComboBoxItem).Data;
                this.m_flowDataParameter.SaveMode = saveMode;
                if (saveMode == FlowDataSaveMode.APPEND)
                {
                    this.m_flowDataParameter.ResultDataset = this.m_comboBoxDataset.SelectedDataset as DatasetVector;
                    if (this.m_flowDataParameter.ResultDataset != null)
                    {
                        this.m_flowDataParameter.DatasetName = this.m_flowDataParameter.ResultDataset.Name;
                    }
                }
                else
                {
                    // Switching to create-new takes the dataset name from the name box.
                    this.m_flowDataParameter.DatasetName = this.m_textBoxDatasetName.Text;
                }
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
            }
        }

		private void m_textBoxRefreshInterval_LostFocus(object sender, EventArgs e)
		{
			// Resets the box to the last value that TextChanged accepted: with 1000 stored, an
			// entry flagged as an error shows 1000 again once focus leaves.
			if (this.m_textBoxRefreshInterval.Value != this.m_flowDataParameter.RefreshTimeInterval)
			{
				this.m_textBoxRefreshInterval.Value = this.m_flowDataParameter.RefreshTimeInterval;
			}
		}

		private void m_textBoxRefreshInterval_TextChanged(object sender, EventArgs e)
		{
			// Only error-free values reach the parameter.
			if (this.m_textBoxRefreshInterval.CurrentErrorType == TextBoxNumeric.ErrorType.NoError)
			{
				this.m_flowDataParameter.RefreshTimeInterval = this.m_textBoxRefreshInterval.Value;
			}
		}

		private void TimerDispose(Timer timer)
		{
			// Tolerates null, so the first click, with no earlier timer, can call it.
			if (timer != null)
			{
				timer.Dispose();
			}
		}

		private void m_buttonConnect_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Built from the parameter's address, which m_textBoxURL_TextChanged keeps in step
				// with the box.
				NettyClient nettyClient = new NettyClient(m_flowDataParameter.Address);
				nettyClient.Connect();
				// Captured by the callback and incremented on the timer thread across ticks.
				int tickCount = 0;

					// Any timer left by an earlier click is disposed first, so only one poll is
					// running at a time. Each tick that ends a poll disposes its own timer.
					TimerDispose(m_timer);
					Timer timer = null;
					// The callback runs on a timer thread, so every UI update and message box goes
					// through Invoke, the cursor through BeginInvoke. Each branch that ends the poll
					// disposes the timer before it invokes, so a tick already queued is less likely
					// to report twice.
					TimerCallback callBack = new TimerCallback((item) =>
					{
						// Set again on every tick, because the click handler restores the default
						// cursor as soon as the timer starts.
						this.BeginInvoke(new Action(() => this.Cursor = Cursors.WaitCursor));
						// Failed ends the poll at once; the later checks don't match Failed, so
						// nothing else runs on that tick.
						if (nettyClient.ConnectState == ConnectState.Failed)
						{
							TimerDispose(timer);
							this.Invoke(new Action(() =>
							{
								this.Cursor = Cursors.Default;
								Application.ActiveApplication.MessageBox.Show(
							string.Format(RealTimeFlowDataResources.String_ErrorConnectDataService, this.m_flowDataParameter.Name), GlobalParameters.DesktopTitle);
							}));
						}
						if (nettyClient.ConnectState == ConnectState.Succeed)
						{
							// A non-empty result is parsed on the UI thread; an empty one keeps
							// the poll going until the tick limit.
							string resultString = nettyClient.ResultInfoString;
							if (!string.IsNullOrEmpty(resultString))
							{
								TimerDispose(timer);
								this.Invoke(new Action(() =>
								{
									this.ParseSampleData(resultString);
									this.Cursor = Cursors.Default;
								}));
							}
                            else
                            {
                                tickCount++;
                                if (tickCount >= MAXSLEEPTIMES)
                                {
                                    TimerDispose(timer);
                                    this.Invoke(new Action(() =>
                                    {
                                        this.Cursor = Cursors.Default;
                                        Application.ActiveApplication.MessageBox.Show(
                                        string.Format(RealTimeFlowDataResources.String_NoDataService, this.m_flowDataParameter.Name), GlobalParameters.DesktopTitle);
                                    }));
                                }
                            }
						}
						else if (nettyClient.ConnectState == ConnectState.Ready)
						{
							tickCount++;
							if (tickCount >= MAXSLEEPTIMES)
							{
								TimerDispose(timer);
								this.Invoke(new Action(() =>
								{
									this.Cursor = Cursors.Default;
									Application.ActiveApplication.MessageBox.Show(
								string.Format(RealTimeFlowDataResources.String_ErrorConnectDataService, this.m_flowDataParameter.Name), GlobalParameters.DesktopTitle);
								}));
							}
						}
					});
					// Once the timer is assigned, due time 0 and period 100 mean the first check runs
					// at once. MAXSLEEPTIMES ticks of 100 ms give a wait of about 50 × 100 = 5000 ms
					// while the client is Ready, or while it has connected but has no sample yet.
					m_timer = timer = new Timer(callBack, null, Timeout.Infinite, 100);
					timer.Change(0, 100);
				
			}
			catch (Exception ex)
			{
				Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
			}
			// Runs right after the timer starts, not when polling ends; the ticks put the wait
			// cursor back.
			this.Cursor = Cursors.Default;
		}
	}
}
