/*
 * Lists the real-time flow data parameters held by RealTimeFlowDataManager.FlowDataManager and
 * lets the user add one through a dialog, delete, start and stop them, with a parameter panel for
 * the one selected row. Each list row carries its parameter, so toolbar actions read and change
 * the same parameter objects the manager holds. Every action ends in CheckoutButtonEnable, which
 * works out the buttons and panel visibility again from the selected parameter's
 * RealTimeFlowDataState. Play starts a connection and polls it from a thread-pool timer, then
 * moves the outcome back onto the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SuperMap.Desktop.Properties;
using SuperMap.Desktop.UI;
using SuperMap.Desktop.UI.Controls;

namespace SuperMap.Desktop
{
    internal partial class ControlFlowData : UIUserControl
    {
        private ControlFlowDataParameter m_controlFlowDataParameter;

        public ControlFlowData()
        {
            InitializeComponent();
            // InitialControls must run before CheckoutButtonEnable, which uses the parameter panel
            // it creates; events are hooked only after the list is filled.
            InitialControls();
            RegistEvents();
            CheckoutButtonEnable();
        }


        /// <summary>
        /// 界面上的资源化处理
        /// </summary>
        protected override void InitializeResources()
        {
            m_toolStripButtonAdd.Text = Resources.String_Add;
            m_toolStripButtonDelete.Text = Resources.String_Delete;
            m_toolStripButtonPlay.Text = RealTimeFlowDataResources.String_Start;
            m_toolStripButtonStop.Text = RealTimeFlowDataResources.String_Stop;

            m_toolStripButtonAdd.Image = Resources.Image_Add_16;
            m_toolStripButtonDelete.Image = Resources.Image_Delete;
            m_toolStripButtonPlay.Image = Resources.Image_Play;
            m_toolStripButtonStop.Image = Resources.Image_Stop;

            m_labelDataset.Text = Resources.String_Label_Dataset;
            m_labelDatasource.Text = Resources.String_Label_Datasource;
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitialControls()
        {
            try
            {
                m_listViewInstances.View = System.Windows.Forms.View.Details;
                // The single header-less column is 25 pixels narrower than the list;
                // ControlFlowData_SizeChanged applies the same margin to the control's width, so a
                // 299-wide control gives a 274-wide column.
                m_listViewInstances.Columns.Add("", m_listViewInstances.Width - 25);
                m_listViewInstances.HideSelection = false;
                m_listViewInstances.Scrollable = true;
                m_listViewInstances.FullRowSelect = true;
                m_listViewInstances.HeaderStyle = ColumnHeaderStyle.None;
                m_listViewInstances.MultiSelect = false;
                // The image list holds one image, so every row is created with image index 0.
                m_listViewInstances.SmallImageList = new ImageList() { ImageSize = new Size(18, 18) };
                m_listViewInstances.SmallImageList.Images.Add(SuperMap.Desktop.UI.Properties.ControlsResources.Image_RecentUse);
                // Rows are built in the manager's order, one per stored parameter.
                for (int i = 0; i < RealTimeFlowDataManager.FlowDataManager.Count; i++)
                {
                    m_listViewInstances.Items.Add(new FlowDataListViewItem(RealTimeFlowDataManager.FlowDataManager[i], 0));
                }

                // The parameter panel fills Panel2 and stays hidden until exactly one row is
                // selected, as CheckoutButtonEnable decides.
                m_controlFlowDataParameter= new ControlFlowDataParameter();
                m_controlFlowDataParameter.Dock = DockStyle.Fill;
                m_controlFlowDataParameter.Visible = false;
                this.m_splitContainer.Panel2.Controls.Add(m_controlFlowDataParameter);
            }
            catch (Exception ex)
            {
                // Failures are only written to the application output, so the control is still
                // created, perhaps with a partly filled list.
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }


        private void ControlFlowData_SizeChanged(object sender, EventArgs e)
        {
            m_listViewInstances.Columns[0].Width = this.Size.Width - 25;
        }

        /// <summary>
        /// 注册控件相关事件
        /// </summary>
        private void RegistEvents()
        {
            try
            {
                m_toolStripButtonAdd.Click += new System.EventHandler(this.m_toolStripButtonAdd_Click);
                m_toolStripButtonDelete.Click += new System.EventHandler(this.m_toolStripButtonDelete_Click);
                m_toolStripButtonPlay.Click += new System.EventHandler(this.m_toolStripButtonPlay_Click);
                m_toolStripButtonStop.Click += new System.EventHandler(this.m_toolStripButtonStop_Click);
                m_listViewInstances.SelectedIndexChanged += new System.EventHandler(this.m_listViewInstances_SelectedIndexChanged);
                this.SizeChanged+= new System.EventHandler(this.ControlFlowData_SizeChanged);
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }

        /// <summary>
        /// 添加一个实例
        /// </summary>
        private void AddNewFlowDataInstance()
        {
            try
            {
                FormCreateRealTimeFlowData form = new FormCreateRealTimeFlowData();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Selecting the new row raises SelectedIndexChanged, which binds it to the
                    // parameter panel and updates the buttons.
                    FlowDataListViewItem item = new FlowDataListViewItem(form.FlowDataParameter, 0);
                    m_listViewInstances.Items.Add(item);
                    this.m_listViewInstances.Refresh();

                    item.Selected = true;
                }
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }

        /// <summary>
        /// 删除一个实例
        /// </summary>
        private void DeleteFlowDataInstance()
        {
            try
            {
                // Running instances of the selected rows are stopped before their parameters leave
                // the manager.
                Stop();
                // Walks backwards because removing an item from Items also shrinks SelectedItems;
                // a forward index would skip rows.
                for (int i = m_listViewInstances.SelectedItems.Count - 1; i >= 0; i--)
                {
                    FlowDataListViewItem item = m_listViewInstances.SelectedItems[i] as FlowDataListViewItem;
                    RealTimeFlowDataManager.FlowDataManager.RemoveRealTimeFlowDataParameter(item.FlowDataParameter);
                    m_listViewInstances.Items.Remove(item);
                }
                //改变按钮状态
                CheckoutButtonEnable();
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }

        /// <summary>
        /// 停止运行选择的实例
        /// </summary>
        private void Stop()
        {
            try
            {
                // Items whose parameter is null, or whose Instance was never set by a successful
                // Play, are skipped.
                foreach (FlowDataListViewItem item in m_listViewInstances.SelectedItems)
                {
                    if (item.FlowDataParameter != null && item.FlowDataParameter.Instance != null)
                    {
                        item.FlowDataParameter.Instance.Stop();
                    }
                }
                //按钮状态的改变
                CheckoutButtonEnable();
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }

        /// <summary>
        /// 根据选择的实例来选择按钮的状态
        /// </summary>
        public void CheckoutButtonEnable()
        {
            try
            {
                // The first selected row decides, which covers the whole selection because
                // MultiSelect is false.
                if (m_listViewInstances.SelectedItems != null && m_listViewInstances.SelectedItems.Count>0)
                {
                    FlowDataListViewItem item = m_listViewInstances.SelectedItems[0] as FlowDataListViewItem;
                    bool isRunning= item.FlowDataParameter.RealTimeFlowDataState==RealTimeFlowDataState.RUNNING;

                    // A running parameter enables only Stop; a stopped one enables Play and
                    // Delete. With no selection all three are disabled. Add is never touched, so
                    // it stays available.
                    m_toolStripButtonPlay.Enabled = !isRunning;
                    m_toolStripButtonStop.Enabled = isRunning;
                    m_toolStripButtonDelete.Enabled = !isRunning;
                }
                else
                {
                    m_toolStripButtonPlay.Enabled = false;
                    m_toolStripButtonStop.Enabled = false;
                    m_toolStripButtonDelete.Enabled = false;
                }

                m_controlFlowDataParameter.CheckoutAllComponentsEnable();
                // Exactly one selected row shows the panel; zero rows hide it.
                m_controlFlowDataParameter.Visible = m_listViewInstances.SelectedItems != null && m_listViewInstances.SelectedItems.Count == 1;
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }

        /// <summary>
        /// timer 释放资源
        /// </summary>
        private void TimerDispose(System.Threading.Timer timer)
        {

                // Called from inside the timer's own callback once polling has reached a final
                // connect state.
                if (timer != null)
                {
                    timer.Dispose();
                }
        }

        /// <summary>
        /// 定时器线程处理
        /// </summary>
        private void Play()
        {
            try
            {
                foreach (ListViewItem item in m_listViewInstances.SelectedItems)
                {
                    FlowDataListViewItem flowDataItem = item as FlowDataListViewItem;
                    RealTimeFlowDataParameter flowDataParameter = flowDataItem.FlowDataParameter;
                    //只有当参数完整时才允许发送
                    if (flowDataParameter!=null&&flowDataParameter.IsCanRun())
                    {
                        // ParameterProcess runs before the instance is built from the parameter,
                        // and Connect is called before polling starts, so the first tick already
                        // sees the connection attempt.
                        flowDataParameter.ParameterProcess();
                        RealTimeFlowDataInstance flowDataInstance = new RealTimeFlowDataInstance(flowDataParameter);
                        flowDataInstance.Connect();
                        // Polls every 500 ms from a thread-pool thread, starting at once, until
                        // the instance's connect state leaves its pending value. UI work is
                        // therefore marshalled through Invoke. Each started instance has its own
                        // timer, which its ending tick disposes; it ticks only once it is assigned.
                        System.Threading.Timer timer = null;
                        timer = new System.Threading.Timer((obj) =>
                    {
                        // Only Failed and Succeed end polling; any other state waits for the next
                        // tick. If a connection succeeds after about 1.2 seconds, ticks at 0, 500
                        // and 1000 ms find it pending, and the tick at 1500 ms takes the Succeed
                        // branch.
                        if (flowDataInstance.ConnectState == ConnectState.Failed)
                        {
                            // The state is set on the timer thread before the UI is told, so the
                            // CheckoutButtonEnable call inside Invoke already sees STOP and
                            // enables Play again.
                            flowDataParameter.RealTimeFlowDataState = RealTimeFlowDataState.STOP;
                            TimerDispose(timer);
                            this.Invoke(new Action(() =>
                            {
                                Application.ActiveApplication.MessageBox.Show(string.Format(RealTimeFlowDataResources.String_ErrorConnectDataService, flowDataParameter.Name), GlobalParameters.DesktopTitle);
                                CheckoutButtonEnable();
                            }));
                        }
                        else if (flowDataInstance.ConnectState == ConnectState.Succeed)
                        {
                            TimerDispose(timer);
                            // The instance is attached and the manager saves only after a
                            // successful connection. ParameterProcess has dropped the previous
                            // Instance, so after a failed connect the parameter has none.
                            this.Invoke(new Action(() =>
                            {
                                flowDataParameter.Instance = flowDataInstance;
                                RealTimeFlowDataManager.FlowDataManager.Save();
                                if (flowDataParameter.IsAddToMap)
                                {
                                    // Each successful start with IsAddToMap opens another map
                                    // window on the parameter's DatasetMemory.
                                    new FormMap(flowDataParameter.DatasetMemory).Show();
                                }
                            }));
                        }
                    }, null, Timeout.Infinite, 500);
                        timer.Change(0, 500);
                    }
                    else
                    {
                        Application.ActiveApplication.Output.Output(string.Format(RealTimeFlowDataResources.String_ErrorParameters, flowDataParameter.Name));
                    }
                   
                }
                // Runs straight after the connections are started, before any of them has
                // resolved.
                CheckoutButtonEnable();
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }

        private void UpdateUIControl(RealTimeFlowDataParameter parameter)
        {
            try
            {
            
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }

        /// <summary>
        /// 改变实例时自动刷新参数信息
        /// </summary>
        private void m_listViewInstances_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With zero selected rows the panel keeps its previous parameter, but
                // CheckoutButtonEnable hides it.
                if (m_listViewInstances.SelectedItems.Count == 1)
                {
                    FlowDataListViewItem item = m_listViewInstances.SelectedItems[0] as FlowDataListViewItem;
                    m_controlFlowDataParameter.FlowDataParameter = item.FlowDataParameter;
                }
                CheckoutButtonEnable();
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }
       
        /// <summary>
        /// Each toolbar handler only forwards to its action method, which catches and logs its own
        /// failures.
        /// </summary>
        private void m_toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            AddNewFlowDataInstance();
        }

        private void m_toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteFlowDataInstance();
        }

        private void m_toolStripButtonStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void m_toolStripButtonPlay_Click(object sender, EventArgs e)
        {
            Play();
        }
    }
}
