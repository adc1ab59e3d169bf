namespace MINENEX.LIB.NetLibrary.v5._0
{
    #region 枚举定义
    // 预览类型
    public enum EM_REALPLAY_TYPE
    {
        Realplay,
    }

    // 预览码流类型
    public enum EM_REALPLAY_STREAM_TYPE
    {
    }

    // 抓图格式
    public enum EM_CATCH_PIC_TYPE
    {
    }

    // 视频码流类型
    public enum EM_VIDEO_STREAM_TYPE
    {
    }

    // 查询结果排序方式
    public enum EM_ORDER_TYPE
    {
        ORDER_TYPE_DESCENT,
    }

    // 查询的数据库类型
    public enum EM_DATABASE_TYPE
    {
    }

    // 配置文件类型
    public enum EM_CONFIG_FILE_TYPE
    {
    }

    // 预览断开事件类型
    public enum EM_REALPLAY_DISCONNECT_EVENT_TYPE
    {
    }

    // 接口类型
    public enum EM_INTERFACE_TYPE
    {
    }

    // 录像文件类型
    public enum EM_ST_FILE_TYPE
    {
    }
    #endregion
}
