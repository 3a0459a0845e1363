namespace SuperMap.Desktop
{
    /// <summary>
    /// 连接状态：Ready 为连接结果未到时的初始值
    /// </summary>
    public enum ConnectState
    {
        Ready,
        Succeed,
        Failed
    }
}
