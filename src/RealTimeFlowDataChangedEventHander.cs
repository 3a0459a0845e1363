namespace SuperMap.Desktop
{
    /// <summary>
    /// 实时数据改变事件
    /// </summary>
    public delegate void RealTimeFlowDataChangedEventHander(RealTimeFlowDataChangedArgs args);
}
