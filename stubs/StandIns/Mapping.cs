// Stand-in for the mapping library (the Mapping namespace). The renderer is not rebuilt: a map
// shows its dataset's name and record count in the host's map window, and layers only say whether
// they are disposed.
using System.Windows.Forms;
using SuperMap.Data;

namespace SuperMap.Mapping
{
    public class Map
    {
        private readonly Control m_view;

        public Map(DatasetVector dataset, Control view)
        {
            Dataset = dataset;
            m_view = view;
            Refresh();
        }

        public DatasetVector Dataset { get; }

        /// <summary>
        /// Redraws the view from the dataset's records as they are now.
        /// </summary>
        public void Refresh()
        {
            m_view.Text = Dataset.Name + ": " + Dataset.GetRecordset(false, CursorType.Static).RecordCount + " records";
        }
    }

    public class Layer
    {
        public bool IsDisposed { get; set; }
    }

    public class LayerHeatmap : Layer
    {
        public void UpdateData()
        {
        }
    }

    public class LayerGridAggregation : Layer
    {
        public void UpdateData()
        {
        }
    }
}
