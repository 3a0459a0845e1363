// Stand-in for the host program (the Desktop namespace): the application with its main window
// (tool bar, dock area, output pane), message box, workspace, plug-in command base class, map window
// and the dataset-use monitor that the host's maps, layers and charts raise.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SuperMap.Data;
using SuperMap.Mapping;

namespace SuperMap.Desktop
{
    public enum InfoType { Information, Exception }

    public enum RangeType { None, MinEqual }

    public static class GlobalParameters
    {
        public static string DesktopTitle => "Flow Data Host";
        public static int MaxBatchEditRecordCount => 1000;
    }

    public interface IBaseItem
    {
    }

    public interface IFormStatisticalChart
    {
        void Refresh();
    }

    public abstract class CtrlAction
    {
        protected CtrlAction(IBaseItem caller)
        {
        }

        public virtual void Run()
        {
        }
    }

    public static class CommonUtilities
    {
        public static bool IsDesignTime() => LicenseManager.UsageMode == LicenseUsageMode.Designtime;
    }

    public class RealTimeFlowDataDatasetArgs
    {
        public const int ADD = 0;
        public const int REMOVE = 1;

        public RealTimeFlowDataDatasetArgs(int state, Dataset[] datasets, object usingObject)
        {
            State = state;
            Datasets = datasets;
            UsingObject = usingObject;
        }

        public int State { get; }
        public Dataset[] Datasets { get; }
        public object UsingObject { get; }
    }

    public static class RealTimeFlowDataDatasetMonitor
    {
        public delegate void RealTimeFlowDataDatasetEventHander(RealTimeFlowDataDatasetArgs args);

        public static event RealTimeFlowDataDatasetEventHander RealTimeFlowDataDatasetChanged;

        internal static void Raise(RealTimeFlowDataDatasetArgs args)
        {
            RealTimeFlowDataDatasetChanged?.Invoke(args);
        }
    }

    public class Application
    {
        public static Application ActiveApplication { get; set; }

        public Application()
        {
            MainForm = new MainForm();
            Output = new OutputWindow(MainForm.OutputPane);
            MessageBox = new HostMessageBox();
        }

        public MainForm MainForm { get; }
        public OutputWindow Output { get; }
        public HostMessageBox MessageBox { get; }
        public Workspace Workspace { get; } = new Workspace();
    }

    public class MainForm : Form
    {
        public MainForm()
        {
            Text = GlobalParameters.DesktopTitle;
            Size = new Size(1000, 760);
            OutputPane = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Bottom, Height = 140 };
            Panel dockArea = new Panel { Dock = DockStyle.Fill };
            ToolBar = new ToolStrip { Dock = DockStyle.Top };
            Controls.Add(dockArea);
            Controls.Add(OutputPane);
            Controls.Add(ToolBar);
            DockBarManager = new DockBarManager(dockArea);
        }

        public ToolStrip ToolBar { get; }
        public TextBox OutputPane { get; }
        public DockBarManager DockBarManager { get; }
    }

    /// <summary>
    /// Holds one dock bar for each registered control type; a dock bar stays hidden until it is
    /// made visible.
    /// </summary>
    public class DockBarManager
    {
        private readonly Control m_dockArea;
        private readonly Dictionary<Type, Control> m_dockBars = new Dictionary<Type, Control>();

        internal DockBarManager(Control dockArea)
        {
            m_dockArea = dockArea;
        }

        public Control this[Type type] => m_dockBars.TryGetValue(type, out Control dockBar) ? dockBar : null;

        public Control Add(Control control)
        {
            Panel dockBar = new Panel { Dock = DockStyle.Left, Width = control.Width, Visible = false };
            control.Dock = DockStyle.Fill;
            dockBar.Controls.Add(control);
            m_dockArea.Controls.Add(dockBar);
            m_dockBars[control.GetType()] = dockBar;
            return dockBar;
        }
    }

    public class OutputWindow
    {
        private readonly TextBox m_pane;

        internal OutputWindow(TextBox pane)
        {
            m_pane = pane;
        }

        public void Output(string message) => Output(message, InfoType.Information, true);

        public void Output(string message, InfoType type) => Output(message, type, true);

        /// <summary>
        /// Writes one line to the output pane, from any thread.
        /// </summary>
        public void Output(string message, InfoType type, bool isShowTime)
        {
            string line = (isShowTime ? DateTime.Now.ToString("HH:mm:ss ") : "") + (type == InfoType.Exception ? "Error: " : "") + message + Environment.NewLine;
            Console.Write(line);
            if (m_pane.IsHandleCreated && m_pane.InvokeRequired)
            {
                m_pane.BeginInvoke(new Action(() => m_pane.AppendText(line)));
            }
            else
            {
                m_pane.AppendText(line);
            }
        }
    }

    /// <summary>
    /// A modal message box with the text and an OK button.
    /// </summary>
    public class HostMessageBox
    {
        public DialogResult Show(string text, string caption)
        {
            using (Form form = new Form { Text = caption, Size = new Size(420, 160), StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false })
            {
                Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(10) });
                form.Controls.Add(buttonOK);
                form.AcceptButton = buttonOK;
                return form.ShowDialog();
            }
        }
    }

    /// <summary>
    /// A map window showing one dataset. It tells the dataset-use monitor when it shows the dataset
    /// and when it closes, so that the dataset's owner can refresh its map.
    /// </summary>
    public class FormMap : Form
    {
        public FormMap(DatasetVector dataset)
        {
            Label view = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(view);
            Text = dataset.Name;
            StartPosition = FormStartPosition.Manual;
            Bounds = new Rectangle(600, 100, 360, 200);
            Map = new Map(dataset, view);
        }

        public Map Map { get; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RealTimeFlowDataDatasetMonitor.Raise(new RealTimeFlowDataDatasetArgs(RealTimeFlowDataDatasetArgs.ADD, new Dataset[] { Map.Dataset }, Map));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            RealTimeFlowDataDatasetMonitor.Raise(new RealTimeFlowDataDatasetArgs(RealTimeFlowDataDatasetArgs.REMOVE, new Dataset[] { Map.Dataset }, Map));
            base.OnFormClosed(e);
        }
    }
}

namespace SuperMap.Desktop.Properties
{
    /// <summary>
    /// The host's shared strings and images; the images are blank placeholders.
    /// </summary>
    public static class Resources
    {
        public static string String_Add => "Add";
        public static string String_Delete => "Delete";
        public static string String_Label_Dataset => "Dataset:";
        public static string String_Label_Datasource => "Datasource:";
        public static string String_DatasetType => "Dataset Type";
        public static string String_Field => "Field";
        public static string String_FieldType => "Field Type";
        public static Image Image_Add_16 => new Bitmap(16, 16);
        public static Image Image_Delete => new Bitmap(16, 16);
        public static Image Image_Play => new Bitmap(16, 16);
        public static Image Image_Stop => new Bitmap(16, 16);
    }
}
