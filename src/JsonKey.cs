using System;

namespace SuperMap.Desktop
{
    /// <summary>
    /// JSON property names used in feed messages. Names are matched as written here, so changing
    /// one breaks exchange with the server.
    /// </summary>
    public class JsonKey
    {
        /// <summary>
        /// 矢量几何阵列key
        /// </summary>
        public static string KEY_GEOMETRYS = "Geometrys";
        /// <summary>
        /// 矢量几何key
        /// </summary>
        public static string KEY_GEOMETRY = "Geometry";
        /// <summary>
        /// 矢量几何类型key
        /// </summary>
        public static string KEY_GEOMETRY_TYPE = "GeometryType";
        /// <summary>
        /// 类型key
        /// </summary>
        public static string KEY_TYPE = "Type";
        /// <summary>
        /// 消息key
        /// </summary>
        public static string KEY_MESSAGE = "Message";
        /// <summary>
        /// 客户端标识key
        /// </summary>
        public static string KEY_IDENTIFY = "Identify";
        /// <summary>
        /// ID key
        /// </summary>
        public static string KEY_ID = "ID";

        /// <summary>
        /// 视频Json，该对象中value为视频数据字段
        /// </summary>
        public static String KEY_VIDEO = "Video";
        /// <summary>
        /// 视频数据，视频图象的Base64编码或RTSP（Real Time Streaming Protocol 实时流传输协议）协议URL地址，URL格式如：rtsp://用户名:密码@视频服务器IP:端口/
        /// </summary>
        public static String KEY_VIDEO_DATA = "VideoData";
        /// <summary>
        /// 视频MediaType类型，取值范围：Picture=图片，RTSP=rtsp视频
        /// </summary>
        public static String KEY_VIDEO_TYPE = "VideoType";
        /// <summary>
        /// 视频宽度，只发送矢量几何坐标时，该值可以为空，当发送视频和视频分析结果时，参照 VideoData取值。
        /// </summary>
        public static String KEY_VIDEO_WIDTH = "VideoWidth";
        /// <summary>
        /// 视频高度，只发送矢量几何坐标时，该值可以为空，当发送视频和视频分析结果时，参照 VideoData取值。
        /// </summary>
        public static String KEY_VIDEO_HEIGHT = "VideoHeight";
        /// <summary>
        /// The VideoType value that marks VideoData as an RTSP stream address instead of a Base64
        /// image.
        /// </summary>
        public static String KEY_RTSP = "RTSP";
        /// <summary>
        /// 订阅标识
        /// </summary>
        public static String KEY_SUBSCRIBE_ID = "SubscribeID";
        /// <summary>
        /// 广播标识
        /// </summary>
        public static String KEY_BROADCAST_ID = "BroadcastID";
        /// <summary>
        /// 指令标识
        /// </summary>
        public static String KEY_ORDER_ID = "OrderID";
        /// <summary>
        /// 视频分析类型，如黑名单识别
        /// </summary>
        public static String KEY_DETECTION_TYPE = "DetectionType";
        /// <summary>
        /// 已启动的视频分析类型，如黑名单识别、人脸识别。格式为“黑名单识别|人脸识别”样式，使用“|”分隔。
        /// </summary>
        public static String KEY_DETECTION_TYPES = "DetectionTypes";
        /// <summary>
        /// 是否返回视频解析结果到客户端
        /// </summary>
        public static String KEY_REQUIRE_RESULT = "RequireResult";
    }
}
