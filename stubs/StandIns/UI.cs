// Stand-in for the UI control library (the Desktop.UI namespaces) and the appearance types the
// designers set (DevExpress.Utils): each control is the nearest WinForms control with the members
// that the plug-in's files set or read.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using SuperMap.Data;

namespace SuperMap.Desktop.UI
{
    public enum InformationType { None, Information }

    public class UIUserControl : UserControl
    {
        /// <summary>
        /// Sets the control's texts and images; called on Load, once the derived constructor has
        /// run.
        /// </summary>
        protected virtual void InitializeResources()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            InitializeResources();
            base.OnLoad(e);
        }
    }

    public class UIToolStrip : ToolStrip
    {
        public UIToolStrip(IContainer container)
        {
            container.Add(this);
        }

        public bool UseDefaultFont { get; set; }
    }

    public class UILabel : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool IsAutoSizeLabel { get; set; }
        public bool ShowToolTips { get; set; }
        public string Information { get; set; }
        public InformationType InformationMode { get; set; }
    }

    public class UIListView : ListView
    {
    }

    public class UIButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool UseDefaultFont { get; set; }
    }

    public class UITextBox : TextBox
    {
    }

    public class UICheckBox : CheckBox
    {
    }

    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public bool UseDefaultFont { get; set; }
        public bool UseDisabledStatePainter { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class UIDataGridView : DataGridView
    {
        public bool UseDefaultFont { get; set; }
    }

    public class DataGridViewComboBoxCustomColumn : DataGridViewComboBoxColumn
    {
        public DataGridViewComboBoxCustomColumn()
        {
            CellTemplate = new DataGridViewComboBoxCustomCell();
        }
    }

    public class DataGridViewComboBoxCustomCell : DataGridViewComboBoxCell
    {
    }

    public class ComboBoxItem
    {
        public ComboBoxItem()
        {
        }

        public ComboBoxItem(object data, string text)
        {
            Data = data;
            Name = text;
        }

        public object Data { get; set; }
        public Image Image { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }

        public override string ToString() => Name;
    }

    /// <summary>
    /// A combo box that draws its items' texts itself, as owner-drawn lists need.
    /// </summary>
    public class UIComboBox : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected void Fill(ComboBoxItem[] items)
        {
            Items.Clear();
            Items.AddRange(items);
            SelectedIndex = items.Length > 0 ? 0 : -1;
        }

        protected object SelectedData
        {
            get { return (SelectedItem as ComboBoxItem)?.Data; }
            set { SelectedItem = Items.Cast<ComboBoxItem>().FirstOrDefault(item => Equals(item.Data, value)); }
        }
    }

    /// <summary>
    /// Lists the workspace's datasources, the first one selected.
    /// </summary>
    public class ComboBoxDatasource : UIComboBox
    {
        public ComboBoxDatasource()
        {
            if (Application.ActiveApplication != null)
            {
                Fill(Application.ActiveApplication.Workspace.Datasources.Select(d => new ComboBoxItem(d, d.Alias)).ToArray());
            }
        }

        public Datasource SelectedDatasource
        {
            get { return SelectedData as Datasource; }
            set { SelectedData = value; }
        }
    }

    /// <summary>
    /// Lists the datasets of the types in DatasetTypes that the linked datasource combo's
    /// datasource holds, as they are when the list opens or a dataset is selected by code.
    /// </summary>
    public class ComboBoxDataset : UIComboBox
    {
        private ComboBoxDatasource m_comboBoxDatasource;
        private DatasetType[] m_datasetTypes;

        public ComboBoxDatasource ComboBoxDatasource
        {
            get { return m_comboBoxDatasource; }
            set
            {
                if (m_comboBoxDatasource != null)
                {
                    m_comboBoxDatasource.SelectedIndexChanged -= ComboBoxDatasource_SelectedIndexChanged;
                }
                m_comboBoxDatasource = value;
                if (value != null)
                {
                    value.SelectedIndexChanged += ComboBoxDatasource_SelectedIndexChanged;
                }
                FillDatasets();
            }
        }

        public DatasetType[] DatasetTypes
        {
            get { return m_datasetTypes; }
            set
            {
                m_datasetTypes = value;
                FillDatasets();
            }
        }

        public Dataset SelectedDataset
        {
            get { return SelectedData as Dataset; }
            set
            {
                AddUnlistedDatasets();
                SelectedData = value;
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            AddUnlistedDatasets();
            base.OnDropDown(e);
        }

        private void ComboBoxDatasource_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillDatasets();
        }

        private void FillDatasets()
        {
            Items.Clear();
            AddUnlistedDatasets();
            SelectedIndex = Items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Appends the datasets that the datasource got since they were listed; the selection
        /// stays as it is.
        /// </summary>
        private void AddUnlistedDatasets()
        {
            Datasource datasource = m_comboBoxDatasource?.SelectedDatasource;
            if (datasource != null)
            {
                Items.AddRange(datasource.Datasets
                    .Where(d => (m_datasetTypes == null || m_datasetTypes.Contains(d.Type)) && !Items.Cast<ComboBoxItem>().Any(item => Equals(item.Data, d)))
                    .Select(d => new ComboBoxItem(d, d.Name)).ToArray());
            }
        }
    }

    public class ComboBoxDatasetType : UIComboBox
    {
        private DatasetType[] m_supportedDatasetTypes = new DatasetType[0];

        public object SelectItemData { get; set; }

        public DatasetType[] SupportedDatasetTypes
        {
            get { return m_supportedDatasetTypes; }
            set
            {
                m_supportedDatasetTypes = value;
                Fill(value.Select(t => new ComboBoxItem(t, t.ToString())).ToArray());
            }
        }

        public DatasetType SelectedDatasetType
        {
            get { return (DatasetType)SelectedData; }
            set { SelectedData = value; }
        }
    }

    /// <summary>
    /// A text box for a number; CurrentErrorType tells whether the text is a number inside the
    /// range that MinValue and RangeType set.
    /// </summary>
    public class TextBoxNumeric : TextBox
    {
        public enum ErrorType { NoError, NotNumber, OutOfRange }

        public double MinValue { get; set; }
        public RangeType RangeType { get; set; }
        public int DecimalDigits { get; set; }

        /// <summary>
        /// The number in the text, or NaN while the text is no number.
        /// </summary>
        public double Value
        {
            get { return double.TryParse(Text, out double value) ? value : double.NaN; }
            set { Text = value.ToString(); }
        }

        public ErrorType CurrentErrorType
        {
            get
            {
                double value = Value;
                if (double.IsNaN(value))
                {
                    return ErrorType.NotNumber;
                }
                return RangeType == RangeType.MinEqual && value < MinValue ? ErrorType.OutOfRange : ErrorType.NoError;
            }
        }
    }
}

namespace SuperMap.Desktop.UI.Controls
{
    internal static class NamespaceMarker
    {
    }
}

namespace SuperMap.Desktop.UI.Properties
{
    /// <summary>
    /// The control library's strings; the image is a blank placeholder.
    /// </summary>
    public static class ControlsResources
    {
        public static string String_DataGridViewComboBoxColumn_AddToMap => "Add to map";
        public static string String_Service_IP => "Service address:";
        public static Image Image_RecentUse => new Bitmap(16, 16);
    }
}

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    internal static class NamespaceMarker
    {
    }
}
