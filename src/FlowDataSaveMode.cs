/*
 * Three save modes; CREATE_NEW, being zero, is any unset field's default.
 */
namespace SuperMap.Desktop
{
    /// <summary>
    /// 结果数据集保存模式
    /// </summary>
    public enum FlowDataSaveMode
    {
        CREATE_NEW,
        APPEND,
        OVERRIDE
    }
}
