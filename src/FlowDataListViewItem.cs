/*
 * Binds a RealTimeFlowDataParameter to a list-view row whose text is the parameter's Name, so a
 * selected row gives back its parameter.
 */
using System.Windows.Forms;

namespace SuperMap.Desktop
{
    internal class FlowDataListViewItem:ListViewItem
    {
        private RealTimeFlowDataParameter m_flowDataParameter;

        /// <summary>
        /// Name is copied into the row text once here, so later changes to it do not show.
        /// </summary>
        public FlowDataListViewItem(RealTimeFlowDataParameter flowDataParameter):base(flowDataParameter.Name)
        {
            m_flowDataParameter = flowDataParameter;
        }

        public FlowDataListViewItem(RealTimeFlowDataParameter flowDataParameter,int imageIndex) : base(flowDataParameter.Name,imageIndex)
        {
            m_flowDataParameter = flowDataParameter;
        }

        public RealTimeFlowDataParameter FlowDataParameter
        {
            get { return m_flowDataParameter; }
        }
    }
}
