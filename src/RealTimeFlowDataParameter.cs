/*
 * Holds the settings of one real-time flow data feed (name, address, save target, field mappings,
 * refresh interval) and prepares the vector datasets that its records go into. ParameterProcess
 * finds or creates a dataset in an in-memory datasource shared through a static field by every
 * instance. When saving is on, it also finds or creates the save dataset, adds the mapped fields
 * and a receive-time field to it, and copies that schema into the memory dataset. IsCanRun checks
 * the settings before a run, and FromXML/ToXML persist them. DatasetUsingChanged records the maps,
 * layers and chart forms showing the memory dataset, and Refresh redraws them.
 */
using System;
using System.Xml;
using Newtonsoft.Json;
using SuperMap.Data;
using SuperMap.Desktop.CommonToolkit;
using SuperMap.Desktop.Properties;
using SuperMap.Mapping;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using static SuperMap.Desktop.RealTimeFlowDataManager;
using System.Linq;

namespace SuperMap.Desktop
{
    public class RealTimeFlowDataParameter
    {
        public RealTimeFlowDataParameter()
        {
        }

        public event RealTimeFlowDataChangedEventHander RealTimeFlowDataChanged;

        #region 必须参数
        private string m_name = string.Empty;
        private string m_address = string.Empty;
        /// <summary>
        /// Static, so every parameter object shares one in-memory datasource. Each object creates
        /// its own dataset inside it in ParameterProcess.
        /// </summary>
        private static Datasource m_datasourceMemory;
        //是否保存数据
        private bool m_isSaveData = true;
        //保存数据源名
        private string m_datasourceSaveName = string.Empty;
        //保存数据名
        private DatasetType m_datasetType = DatasetType.Point;
        /// <summary>
        /// Name of the save dataset inside the save datasource. It is used to find or create that
        /// dataset, and ToXML writes it while the dataset object is not yet resolved.
        /// </summary>
        private string m_datasetName = string.Empty;
        //是否添加到地图
        private bool m_isAddToMap = true;
        /// <summary>
        /// Only stored and persisted here; FromXML reads it through single precision.
        /// </summary>
        private double m_refreshTimeInterval;
        /// <summary>
        /// Volatile, so a state change written on one thread is seen by other threads reading it
        /// without a lock.
        /// </summary>
        private volatile RealTimeFlowDataState m_realTimeFlowDataState;

        /// <summary>
        /// Per-object dataset in the shared memory datasource. ParameterProcess replaces it only
        /// when it is null or the datasource was recreated, and clears the recordset cache at the
        /// same time.
        /// </summary>
        private DatasetVector m_datasetMemory;
        private Recordset m_recordsetMemory;
        /// <summary>
        /// Cached save datasource; it may stay null until ResultDatasource resolves it from
        /// m_datasourceSaveName.
        /// </summary>
        private Datasource m_datasourceSave;
        private DatasetVector m_datasetSave;

        //字段匹配信息
        private List<FlowDataField> m_fieldsConnectKey = new List<FlowDataField>();
        /// <summary>
        /// Controls receive-time handling in ResetFieldInfo: OVERRIDE always adds a new DateTime
        /// field, and APPEND reuses a matching one. FromXML derives it from IsSaveData, and
        /// ParameterProcess sets it to APPEND after a saving run.
        /// </summary>
        private FlowDataSaveMode m_saveMode;
        //接收时间
        private string m_receiveDateTime = "ReceiveDateTime";

        // 使用此数据集的地图、图层、统计图list
        private List<Map> m_usingMaps = new List<Map>();
        /// <summary>
        /// Filled by DatasetUsingChanged and walked by Refresh, which drops disposed layers and
        /// maps whose refresh throws.
        /// </summary>
        private List<Layer> m_usingLayers = new List<Layer>();
        private List<IFormStatisticalChart> m_usingFormStatisticsCharts = new List<IFormStatisticalChart>();
        #endregion

        #region 必须参数属性
        public string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }

        public string Address
        {
            get
            {
                return this.m_address;
            }
            set
            {
                this.m_address = value;
            }
        }

        public double RefreshTimeInterval
        {
            get
            {
                return this.m_refreshTimeInterval;
            }
            set
            {
                this.m_refreshTimeInterval = value;
            }
        }

        public DatasetVector DatasetMemory
        {
            get
            {
                return this.m_datasetMemory;
            }
        }

        public Recordset RecordsetMemory
        {
            get
            {
                // The recordset is opened lazily on first use, once the memory dataset exists.
                if (m_recordsetMemory == null && m_datasetMemory != null)
                {
                    m_recordsetMemory = m_datasetMemory.GetRecordset(false, CursorType.Dynamic);
                }
                else if (m_recordsetMemory != null && m_datasetMemory != null)
                {
                    try
                    {
                        // Reading RecordCount only probes whether the cached recordset is still
                        // usable; if it throws, a new one is opened on the memory dataset. When
                        // the memory dataset is null, the cached value is returned unchanged.
                        int index = m_recordsetMemory.RecordCount;
                    }
                    catch
                    {
                        m_recordsetMemory = m_datasetMemory.GetRecordset(false, CursorType.Dynamic);
                    }
                }

                return this.m_recordsetMemory;
            }
        }

        public Datasource ResultDatasource
        {
            get
            {
                // Resolved lazily by the stored alias. It stays null when no alias is stored or
                // the workspace has no datasource with that alias.
                if (m_datasourceSave == null && !string.IsNullOrEmpty(m_datasourceSaveName) && Application.ActiveApplication.Workspace.Datasources.Contains(m_datasourceSaveName))
                {
                    m_datasourceSave = Application.ActiveApplication.Workspace.Datasources[m_datasourceSaveName];
                }
                return this.m_datasourceSave;
            }
            set
            {
                this.m_datasourceSave = value;
                // The getter and IsCanRun work from this alias, and a null value clears both the
                // reference and the name.
                this.m_datasourceSaveName = value == null ? "" : value.Alias;
            }
        }

        public DatasetVector ResultDataset
        {
            get
            {
                if (this.m_datasetSave == null && !string.IsNullOrEmpty(m_datasetName))
                {
                    Datasource datasource = this.ResultDatasource;
                    if (datasource != null && datasource.Datasets.Contains(m_datasetName))
                    {
                        // The found dataset is returned without being cached, so each call repeats
                        // the lookup until the setter or ParameterProcess assigns m_datasetSave.
                        return (DatasetVector)datasource.Datasets[m_datasetName];
                    }
                }

                return this.m_datasetSave;
            }
            set
            {
                this.m_datasetSave = value;
            }
        }

        public string DatasetName
        {
            get
            {
                return this.m_datasetName;
            }
            set
            {
                this.m_datasetName = value;
            }
        }

        public FlowDataSaveMode SaveMode
        {
            get
            {
                return this.m_saveMode;
            }
            set
            {
                this.m_saveMode = value;
            }
        }

        public bool IsAddToMap
        {
            get
            {
                return m_isAddToMap;
            }
            set
            {
                this.m_isAddToMap = value;
            }
        }

        public bool IsSaveData
        {
            get
            {
                return this.m_isSaveData;
            }
            set
            {
                this.m_isSaveData = value;
            }
        }

        public RealTimeFlowDataState RealTimeFlowDataState
        {
            get
            {
                return m_realTimeFlowDataState;
            }
            set
            {
                this.m_realTimeFlowDataState = value;
            }
        }

        public string ReceiveDateTime
        {
            get
            {
                return this.m_receiveDateTime;
            }
            set
            {
                this.m_receiveDateTime = value;
            }
        }

        public DatasetType DatasetType
        {
            get
            {
                return this.m_datasetType;
            }
            set
            {
                this.m_datasetType = value;
            }
        }
        #endregion

        #region 必须参数方法
        /// <summary>
        /// 获取json数据字段设置列表
        /// </summary>
        /// <returns>设置列表</returns>
        public List<FlowDataField> GetFieldsConnectKey()
        {
            // Returns the live list, so adding or editing entries changes what ResetFieldInfo
            // creates and what FieldToXML writes.
            return m_fieldsConnectKey;
        }

        /// <summary>
        /// 获取有效的json数据字段设置列表
        /// </summary>
        /// <returns>设置列表</returns>
        public List<FlowDataField> GetValidKey()
        {
            // Entries with an empty Key are skipped; entries with a Key but no FieldName are still
            // returned.
            List<FlowDataField> validFlowDataFields = new List<FlowDataField>();
            foreach (FlowDataField flowDataField in m_fieldsConnectKey)
            {
                if (!string.IsNullOrEmpty(flowDataField.Key))
                {
                    validFlowDataFields.Add(flowDataField);
                }
            }

            return validFlowDataFields;
        }

        /// <summary>
        /// 实时数据改变时抛出事件
        /// </summary>
        /// <param name="args">事件参数可以用来设置请求接口的内容和消息值</param>
        public void OnFlowDataChanged(RealTimeFlowDataChangedArgs args)
        {
            // Raised only when there are subscribers; otherwise the args are dropped.
            if (RealTimeFlowDataChanged != null)
            {
                this.RealTimeFlowDataChanged(args);
            }
        }

        /// <summary>
        /// 配置处理
        /// </summary>
        public void ParameterProcess()
        {
            try
            {
                // The instance link is cleared on every run, so Instance stays null until it is
                // set again.
                this.m_instance = null;
                // A name that FlowDataManager reports as unavailable for this object is replaced
                // by a generated one.
                if (!FlowDataManager.IsAvailableRealTimeFlowDataInstanceName(this.m_name, this))
                {
                    this.m_name = FlowDataManager.GetAvailableRealTimeFlowDataInstanceName();
                }
                //判断内存数据集和数据源是否存在
                bool isNewMemorySource = NeedCreateMemoryDatasource();
                // The shared memory datasource is created when none exists or the existing one no
                // longer responds. A new datasource also forces a new dataset, so the dataset is
                // rebuilt inside the new datasource.
                if (isNewMemorySource)
                {
                    //创建内存数据源
                    String datasourceMemoryName = DatasourceWrap.GetAvailableDatasourceAlias(Application.ActiveApplication.Workspace, RealTimeFlowDataResources.String_RealTimeFlow_TemplateData);
                    DatasourceConnectionInfo dataInfo = new DatasourceConnectionInfo();
                    dataInfo.EngineType = EngineType.Memory;
                    dataInfo.Alias = datasourceMemoryName;
                    DatasourceMemory = Application.ActiveApplication.Workspace.Datasources.Create(dataInfo);
                }
                //创建内存数据集
                if (isNewMemorySource || IsNeedCreateMemoryDataset())
                {
                    DatasetVectorInfo datasetVectorInfo = new DatasetVectorInfo();
                    datasetVectorInfo.Type = this.m_datasetType;
                    datasetVectorInfo.Name = DatasourceMemory.Datasets.GetAvailableDatasetName("临时数据");
                    DatasetVector dataset = DatasourceMemory.Datasets.Create(datasetVectorInfo);
                    // Longitude/latitude coordinates, the same system given to a save dataset
                    // created below.
                    dataset.PrjCoordSys = new PrjCoordSys(PrjCoordSysType.EarthLongitudeLatitude);

                    this.m_datasetMemory = dataset;
                    // Clearing the cached recordset makes RecordsetMemory open one on the new
                    // dataset.
                    this.m_recordsetMemory = null;
                }
                //根据配置处理
                if (this.m_isSaveData)
                {
                    // The save dataset is reused only while its name and datasource still match
                    // the settings; otherwise it is looked up again or created. The save
                    // datasource is resolved by its name.
                    if (this.m_datasetSave == null || !this.m_datasetSave.Name.Equals(this.m_datasetName) || this.m_datasetSave.Datasource != this.ResultDatasource)
                    {
                        // IndexOf returns -1 when the dataset is absent. If ResultDatasource is
                        // null, this line throws and the outer catch only logs the message, so the
                        // state is not set to RUNNING.
                        if (this.ResultDatasource.Datasets.IndexOf(this.m_datasetName) != -1)
                        {
                            this.m_datasetSave = (DatasetVector)this.ResultDatasource.Datasets[this.m_datasetName];
                        }
                        else
                        {
                            DatasetVectorInfo datasetVectorInfo = new DatasetVectorInfo();
                            datasetVectorInfo.Type = this.m_datasetType;
                            datasetVectorInfo.Name = this.m_datasetName;
                            this.m_datasetSave = this.ResultDatasource.Datasets.Create(datasetVectorInfo);
                            this.m_datasetSave.PrjCoordSys = new PrjCoordSys(PrjCoordSysType.EarthLongitudeLatitude);
                        }
                    }

                    FieldInfos fieldInfos = this.m_datasetSave.FieldInfos;
                    // Mapped fields and the receive-time field are added to the save dataset
                    // first, so the loop below can copy them.
                    ResetFieldInfo(this.m_datasetSave, fieldInfos);
                    for (int i = 0; i < fieldInfos.Count; i++)
                    {
                        // Each non-system field missing from the memory dataset is copied by name,
                        // so a record fits either dataset. For example, a save dataset with user
                        // fields Speed and ReceiveDateTime and a memory dataset with only Speed
                        // leads to ReceiveDateTime being added.
                        if (!fieldInfos[i].IsSystemField && this.m_datasetMemory.FieldInfos.IndexOf(fieldInfos[i].Name) == -1)
                        {
                            this.m_datasetMemory.FieldInfos.Add(fieldInfos[i]);
                        }
                    }
                }
                else
                {
                    FieldInfos fieldInfos = this.m_datasetMemory.FieldInfos;
                    // Without saving, the mapped fields and the receive-time field go straight
                    // onto the memory dataset.
                    ResetFieldInfo(this.m_datasetMemory, fieldInfos);
                }

                // Only reached when nothing above threw.
                this.m_realTimeFlowDataState = RealTimeFlowDataState.RUNNING;

                if (this.m_isSaveData)
                {
                    // With APPEND, a later ParameterProcess keeps the existing DateTime
                    // receive-time field instead of adding another. For example, a first run in
                    // OVERRIDE adds the field; the next run in APPEND finds it with type DateTime
                    // and leaves it alone.
                    this.m_saveMode = FlowDataSaveMode.APPEND;
                }
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
            }
        }


        /// <summary>
        /// 验证参数是否可以运行
        /// </summary>
        /// <returns>true 可以 否则 不可以</returns>
        public bool IsCanRun()
        {
            // The name is required in every case, and the save checks below apply only when saving
            // is on.
            bool result = !string.IsNullOrEmpty(m_name);
            if (m_isSaveData)
            {
                #region 保存结果数据集信息
                if (result)
                {
                    // The save datasource is checked by its stored alias against the open
                    // workspace.
                    result = !string.IsNullOrEmpty(m_datasourceSaveName) && Application.ActiveApplication.Workspace.Datasources.Contains(m_datasourceSaveName);
                    if (result)
                    {
                        result = !string.IsNullOrEmpty(m_datasetName);
                        // In APPEND mode the dataset must already exist and a receive-time field
                        // name must be set. In OVERRIDE mode a missing dataset passes, because
                        // ParameterProcess creates it. For example, with saving on, the datasource
                        // present and the dataset absent, APPEND gives false and OVERRIDE gives
                        // true.
                        if (result && m_saveMode == FlowDataSaveMode.APPEND)
                        {
                            Datasource datasource = Application.ActiveApplication.Workspace.Datasources[m_datasourceSaveName];
                            if (datasource.Datasets.Contains(m_datasetName))
                            {
                                result = !string.IsNullOrEmpty(m_receiveDateTime);
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                }
                #endregion
            }

            return result;
        }

        /// <summary>
        /// 接受使用此数据集的图层或图表的事件，加入List
        /// </summary>
        /// <param name="realTimeFlowDataDatasetEvent">事件参数</param>
        public void DatasetUsingChanged(RealTimeFlowDataDatasetArgs realTimeFlowDataDatasetEvent)
        {
            try
            {
                // For ADD, the using object is recorded only when one of the event's datasets is
                // this object's memory dataset, and Contains keeps each object in a list at most
                // once.
                if (realTimeFlowDataDatasetEvent.State == RealTimeFlowDataDatasetArgs.ADD)
                {
                    foreach (Dataset ds in realTimeFlowDataDatasetEvent.Datasets)
                    {
                        if (ds == DatasetMemory)
                        {
                            Layer usingLayer = realTimeFlowDataDatasetEvent.UsingObject as Layer;
                            Map usingMap = realTimeFlowDataDatasetEvent.UsingObject as Map;
                            IFormStatisticalChart usingFormChart = realTimeFlowDataDatasetEvent.UsingObject as IFormStatisticalChart;
                            // The object is tried as a Map, then a Layer, then a chart form, so it
                            // is added to at most one list.
                            if (usingMap != null && !m_usingMaps.Contains(usingMap))
                            {
                                m_usingMaps.Add(usingMap);
                            }
                            else if (usingLayer != null && !m_usingLayers.Contains(usingLayer))
                            {
                                m_usingLayers.Add(usingLayer);
                            }
                            else if (usingFormChart != null && !m_usingFormStatisticsCharts.Contains(usingFormChart))
                            {
                                m_usingFormStatisticsCharts.Add(usingFormChart);
                            }
                        }
                    }
                }
                else if (realTimeFlowDataDatasetEvent.UsingObject is Map)
                {
                    m_usingMaps.Remove((Map)realTimeFlowDataDatasetEvent.UsingObject);
                }
                else if (realTimeFlowDataDatasetEvent.UsingObject is Layer)
                {
                    m_usingLayers.Remove((Layer)realTimeFlowDataDatasetEvent.UsingObject);
                }
                else if (realTimeFlowDataDatasetEvent.UsingObject is IFormStatisticalChart)
                {
                    m_usingFormStatisticsCharts.Remove((IFormStatisticalChart)realTimeFlowDataDatasetEvent.UsingObject);
                }

            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
            }
        }

        /// <summary>
        /// 自动刷新显示的flow图层和弹出的统计图
        /// </summary>
        public void Refresh()
        {
            try
            {
                // The loop walks backwards so that RemoveAt does not shift items still to be
                // visited. Heatmap and grid aggregation layers are told to recompute from the
                // data, and other live layers are left to the map refresh.
                for (int i = m_usingLayers.Count - 1; i >= 0; i--)
                {
                    Layer layer = m_usingLayers[i];
                    if (layer.IsDisposed)
                    {
                        m_usingLayers.RemoveAt(i);
                    }
                    else if (layer is LayerHeatmap)
                    {
                        (layer as LayerHeatmap).UpdateData();
                    }
                    else if (layer is LayerGridAggregation)
                    {
                        (layer as LayerGridAggregation).UpdateData();
                    }
                }

                foreach (var map in m_usingMaps)
                {
                    try
                    {
                        map.Refresh();
                    }
                    catch (Exception)
                    {
                        //过滤某些外部有界面和地图绑定的
                        m_usingMaps.Remove(map);
                        // Removing from a list inside its own foreach makes the next step throw,
                        // so the loop stops here. Maps after the removed one wait until the next
                        // Refresh.
                        break;
                    }
                }

                foreach (var formChart in m_usingFormStatisticsCharts)
                {
                    try
                    {
                        // A chart form whose refresh throws stays in the list, and its error is
                        // ignored.
                        formChart.Refresh();
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
            }
        }
        #endregion

        #region 需要并初始化的参数
        /// <summary>
        /// 用来放置所有内存结果数据集的数据源
        /// </summary>
        public static Datasource DatasourceMemory
        {
            get
            {
                return m_datasourceMemory;
            }
            set
            {
                // Setting this affects every parameter object, because the backing field is
                // static.
                m_datasourceMemory = value;
            }
        }

        /// <summary>
        /// Cleared at the start of each ParameterProcess.
        /// </summary>
        private RealTimeFlowDataInstance m_instance;

        public RealTimeFlowDataInstance Instance
        {
            get
            {
                return m_instance;
            }
            set
            {
                m_instance = value;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// Every element except FieldArray's children must exist; a missing one throws a null
        /// reference. Loaded fields are appended to the current list, not used to replace it.
        /// </summary>
        public void FromXML(XmlElement parentNode)
        {
            //没有提前判空
            XmlElement nameEle = XmlWrap.GetXmlNode(parentNode, "Name") as XmlElement;
            m_name = nameEle.InnerText;
            XmlElement addressEle = XmlWrap.GetXmlNode(parentNode, "WSAddress") as XmlElement;
            m_address = addressEle.InnerText;
            XmlElement isSaveData = XmlWrap.GetXmlNode(parentNode, "IsSaveData") as XmlElement;
            m_isSaveData = System.Convert.ToBoolean(isSaveData.InnerText);
            XmlElement datasourceSave = XmlWrap.GetXmlNode(parentNode, "DatasourceSave") as XmlElement;
            m_datasourceSaveName = datasourceSave.InnerText;
            XmlElement datasetSave = XmlWrap.GetXmlNode(parentNode, "DatasetSave") as XmlElement;
            m_datasetName = datasetSave.InnerText;
            // The save mode is not stored in XML: it is APPEND when saving is on and OVERRIDE
            // otherwise.
            m_saveMode = this.m_isSaveData ? FlowDataSaveMode.APPEND : FlowDataSaveMode.OVERRIDE;
            XmlElement receiveDateTime = XmlWrap.GetXmlNode(parentNode, "ReceiveDateTime") as XmlElement;
            m_receiveDateTime = receiveDateTime.InnerText;

            XmlElement refreshTimeInterval = XmlWrap.GetXmlNode(parentNode, "RefreshTimeInterval") as XmlElement;
            // The value is parsed in the current culture as a single-precision number and then
            // widened, so a stored 0.1 reads back as about 0.100000001.
            m_refreshTimeInterval = System.Convert.ToSingle(refreshTimeInterval.InnerText);

            XmlElement fieldArray = XmlWrap.GetXmlNode(parentNode, "FieldArray") as XmlElement;
            FieldFromXML(fieldArray);
        }

        public void ToXML(XmlDocument document, XmlElement rootNode)
        {
            // Builds one RealTimeFlowData element with the same child names that FromXML reads,
            // and attaches it to rootNode only after it is complete.
            XmlElement modelNode = document.CreateElement("RealTimeFlowData");

            XmlElement nameNode = document.CreateElement("Name");
            nameNode.InnerText = m_name;
            modelNode.AppendChild(nameNode);
            XmlElement addressNode = document.CreateElement("WSAddress");
            addressNode.InnerText = m_address;
            modelNode.AppendChild(addressNode);
            XmlElement isSaveData = document.CreateElement("IsSaveData");
            isSaveData.InnerText = this.m_isSaveData.ToString();
            modelNode.AppendChild(isSaveData);
            XmlElement datasourceSave = document.CreateElement("DatasourceSave");
            // Names are taken from the resolved objects, or from the stored names for settings
            // that have not yet been processed.
            datasourceSave.InnerText = this.m_datasourceSave == null ? this.m_datasourceSaveName : this.m_datasourceSave.Alias;
            modelNode.AppendChild(datasourceSave);
            XmlElement datasetSave = document.CreateElement("DatasetSave");
            datasetSave.InnerText = this.m_datasetSave == null ? this.m_datasetName : this.m_datasetSave.Name;
            modelNode.AppendChild(datasetSave);
            XmlElement receiveDateTimeField = document.CreateElement("ReceiveDateTime");
            receiveDateTimeField.InnerText = this.m_receiveDateTime;
            modelNode.AppendChild(receiveDateTimeField);

            XmlElement refreshTimeInterval = document.CreateElement("RefreshTimeInterval");
            // Written with the current culture's default number format, which FromXML parses back
            // with Convert.ToSingle.
            refreshTimeInterval.InnerText = this.m_refreshTimeInterval.ToString();
            modelNode.AppendChild(refreshTimeInterval);

            XmlElement fieldNode = document.CreateElement("FieldArray");
            FieldToXML(document, fieldNode);
            modelNode.AppendChild(fieldNode);


            rootNode.AppendChild(modelNode);
        }
        #endregion

        #region 帮助方法
        /// <summary>
        /// 处理字段设置到数据集的匹配
        /// </summary>
        /// <param name="datasetVector">数据集</param>
        /// <param name="fieldInfos">数据集的字段设置</param>
        private void ResetFieldInfo(DatasetVector datasetVector, FieldInfos fieldInfos)
        {
            // Each mapping whose FieldName is not yet in the field list gets a field of its type.
            // If the dataset rejects the name, the mapping's FieldName is rewritten to the
            // suggested one, so later writes target the field actually created.
            foreach (FlowDataField flowDataField in this.m_fieldsConnectKey)
            {
                if (!string.IsNullOrEmpty(flowDataField.FieldName) && fieldInfos.IndexOf(flowDataField.FieldName) == -1)
                {
                    FieldInfo fieldInfo = new FieldInfo();
                    fieldInfo.Type = flowDataField.FieldType;
                    if (!datasetVector.IsAvailableFieldName(flowDataField.FieldName))
                    {
                        flowDataField.FieldName = datasetVector.GetAvailableFieldName(flowDataField.FieldName);
                    }
                    fieldInfo.Name = flowDataField.FieldName;
                    fieldInfos.Add(fieldInfo);
                }
            }

            // OVERRIDE always adds a new DateTime receive-time field. APPEND adds one only when
            // the named field is absent or not DateTime; for example, an existing Text field
            // ReceiveDateTime leads to a new DateTime field under another available name.
            if (this.m_saveMode == FlowDataSaveMode.OVERRIDE)
            {
                AddReceiveDateTimeField(datasetVector, fieldInfos);
            }
            else
            {
                if (fieldInfos.IndexOf(ReceiveDateTime) == -1)
                {
                    AddReceiveDateTimeField(datasetVector, fieldInfos);
                }
                else
                {
                    FieldInfo fieldInfo = fieldInfos[ReceiveDateTime];
                    if (fieldInfo.Type != FieldType.DateTime)
                    {
                        AddReceiveDateTimeField(datasetVector, fieldInfos);
                    }
                }
            }
        }

        /// <summary>
        /// 把接受时间的设置项加入到字段列表的信息中
        /// </summary>
        /// <param name="datasetVector">数据集</param>
        /// <param name="fieldInfos">字段list</param>
        private void AddReceiveDateTimeField(DatasetVector datasetVector, FieldInfos fieldInfos)
        {
            FieldInfo fieldInfo = new FieldInfo();
            fieldInfo.Type = FieldType.DateTime;
            // GetAvailableFieldName returns a name the dataset accepts, which can differ from the
            // requested one.
            fieldInfo.Name = datasetVector.GetAvailableFieldName(this.m_receiveDateTime);

            fieldInfos.Add(fieldInfo);

            // Storing the final name keeps later writes, IsCanRun and ToXML pointed at the field
            // just added.
            this.m_receiveDateTime = fieldInfo.Name;
        }

        private bool NeedCreateMemoryDatasource()
        {
            bool result = false;
            try
            {
                if (m_datasourceMemory == null)
                {
                    result = true;
                }
                else
                {
                    // Reading Alias only probes the existing datasource; an exception means it can
                    // no longer be used, so a new one is created.
                    string name = m_datasourceMemory.Alias;
                }
            }
            catch (Exception)
            {
                result = true;
            }

            return result;
        }

        private bool IsNeedCreateMemoryDataset()
        {
            bool result = false;
            try
            {
                // Only a null reference counts as missing here.
                if (this.m_datasetMemory == null)
                {
                    result = true;
                }
            }
            catch
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 保存数据到xml
        /// </summary>
        /// <param name="document">xml父文档</param>
        /// <param name="parentNode">把数据添加到此项中</param>
        private void FieldToXML(XmlDocument document, XmlElement parentNode)
        {
            // Each mapping becomes a Field element with Key, Value, FieldName and FieldType
            // attributes, and an empty list leaves FieldArray empty.
            if (this.m_fieldsConnectKey.Count > 0)
            {
                foreach (FlowDataField field in m_fieldsConnectKey)
                {
                    XmlElement modelNode = document.CreateElement("Field");
                    modelNode.SetAttribute("Key", field.Key);
                    modelNode.SetAttribute("Value", field.Value);
                    modelNode.SetAttribute("FieldName", field.FieldName);
                    // The type is written as a name through FieldTypeWrap and read back with
                    // GetTypeByName.
                    modelNode.SetAttribute("FieldType", FieldTypeWrap.GetName(field.FieldType));
                    parentNode.AppendChild(modelNode);
                }
            }
        }

        /// <summary>
        /// 从xml中读取字段信息
        /// </summary>
        /// <param name="parentNode">需要读取的父节点</param>
        private void FieldFromXML(XmlElement parentNode)
        {
            try
            {
                XmlNodeList fieldNodes = parentNode.ChildNodes;
                foreach (XmlNode node in fieldNodes)
                {
                    // A child that is not an element gives null here and throws on the next line.
                    // The catch logs it and stops loading, but fields added before it are kept.
                    XmlElement element = node as XmlElement;
                    string key = element.GetAttribute("Key");
                    string value = element.GetAttribute("Value");
                    string fieldName = element.GetAttribute("FieldName");
                    string fieldTypeName = element.GetAttribute("FieldType");
                    // A missing or empty FieldType attribute defaults to Text, because
                    // GetAttribute returns an empty string for a missing attribute.
                    FieldType fieldType = FieldType.Text;
                    if (!string.IsNullOrEmpty(fieldTypeName))
                    {
                        fieldType = FieldTypeWrap.GetTypeByName(fieldTypeName);
                    }

                    this.m_fieldsConnectKey.Add(new FlowDataField(key, value, fieldName, fieldType));
                }
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception);
            }
        }
        #endregion
    }
}
