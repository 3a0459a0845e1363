/*
 * Lists the two run states of real-time data collection.
 */
namespace SuperMap.Desktop
{
    /// <summary>
    /// 实时数据采集运行状态
    /// </summary>
    public enum RealTimeFlowDataState
    {
        STOP,
        RUNNING
    }
}
