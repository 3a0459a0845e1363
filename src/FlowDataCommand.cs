namespace SuperMap.Desktop
{
    /// <summary>
    /// Integer codes used in feed messages. Requests put the type first, then the payload,
    /// separated by "-1". Responses reuse HTTP-like status codes.
    /// </summary>
    public class FlowDataCommand
    {
        /// <summary>
        /// 登录请求，WebSocket服务器首先收到该请求，授权成功后，设置该WebSocket连接的数据权限。请求格式为：登录请求类型、用户名和密码，使用“-1”分隔。
        /// </summary>
        public static int LOGIN = 100;
        /// <summary>
        /// 数据分析结果以矢量数据方式发送，请求格式为：分析结果类型、矢量数据json（json数据格式参照第2章），使用“-1”分隔。
        /// </summary>
        public static int SEND_VECTOR = 0;
        /// <summary>
        /// 数据分析结果以视频方式发送，请求格式为：分析结果类型、矢量数据json（json数据格式参照第2章），使用“-1”分隔。
        /// </summary>
        public static int SEND_VIDEO = 1;
        /// <summary>
        /// 数据分析结果以图片方式发送，Base64编码，请求格式为：分析结果类型、矢量数据json（json数据格式参照第1章），使用“-1”分隔。
        /// </summary>
        public static int SEND_IMAGE = 2;
        /// <summary>
        /// 发送检测类型
        /// </summary>
        public static int SEND_DETECTION_TYPES = 3;
        /// <summary>
        /// 启动视频解析
        /// </summary>
        public static int SEND_START_VIDEO = 1001;
        /// <summary>
        /// 停止视频解析
        /// </summary>
        public static int SEND_STOP_VIDEO = 1002;

        /// <summary>
        /// 获取已启动的检测类型请求指令。
        /// </summary>
        public static int SEND_GET_DETECTION_TYPES = 1003;

        /// <summary>
        /// 标识订阅消息
        /// </summary>
        public static int IDENTIFY_SUBSCRIBE = 1;

        /// <summary>
        /// 登录应答，请求处理成功，服务器返回该应答。
        /// </summary>
        public static int RESPONSE_200 = 200;
        /// <summary>
        /// 参数错误， 如请求参数值转换类型时异常。
        /// </summary>
        public static int RESPONSE_400 = 400;
        /// <summary>
        /// 鉴权失败，用户名密码不正确。
        /// </summary>
        public static int RESPONSE_401 = 401;
        /// <summary>
        /// 授权失败，客户端没有操作权限。
        /// </summary>
        public static int RESPONSE_403 = 403;
        /// <summary>
        /// 发布请求处理异常。
        /// </summary>
        public static int RESPONSE_421 = 421;
        /// <summary>
        /// 发布请求处理成功，没有接收数据的客户端。
        /// </summary>
        public static int RESPONSE_422 = 422;
        /// <summary>
        /// 服务器内部异常。
        /// </summary>
        public static int RESPONSE_500 = 500;

        /// <summary>
        /// 矢量几何转换为geojson的key
        /// </summary>
        public static int KEY_GEOJSON = 0;
        /// <summary>
        /// 矢量几何转换为wkt的key
        /// </summary>
        public static int KEY_WKT = 1;

        /// <summary>
        /// Values for whether video analysis results should be returned to the client.
        /// </summary>
        public static int NOT_NEED_VIDEO_RESULT = 0;
        public static int NEED_VIDEO_RESULT = 1;
    }
}
