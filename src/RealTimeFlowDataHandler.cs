/*
 * Two inbound handlers turn each decoded frame into JSON and act on its type field.
 * RealTimeFlowDataHandler sends vector data to ParseVectorAndVideo. It stores video, image and
 * detection-type messages through SetResponse and answers them with a 200 or 400. It also stores
 * error replies that carry an order id. RealTimeFlowDataTestConnectHandler, which NettyClient uses
 * for its test connection, keeps the text of an error or vector message and closes the channel.
 * Both handlers close the channel when the pipeline reports an exception.
 */
using System;
using DotNetty.Buffers;
using DotNetty.Transport.Channels;
using Newtonsoft.Json.Linq;
using SuperMap.Desktop.Properties;
using System.Text;

namespace SuperMap.Desktop
{
    class RealTimeFlowDataHandler : SimpleChannelInboundHandler<object>
    {
        private RealTimeFlowDataInstance m_realTimeFlowDataInstance;
        public RealTimeFlowDataHandler(RealTimeFlowDataInstance realTimeFlowDataInstance)
        {
            m_realTimeFlowDataInstance = realTimeFlowDataInstance;
        }
        protected override void ChannelRead0(IChannelHandlerContext ctx, object msg)
        {
            try
            {
                // Messages that are not byte buffers are ignored with no reply.
                IByteBuffer buffer = msg as IByteBuffer;
                if (buffer != null)
                {
                    string strResult = buffer.ToString(Encoding.UTF8);

                    JObject jsonObject = JObject.Parse(strResult);
                    // A missing type key gives a null token, which Convert.ToInt32 turns into 0,
                    // so the message falls through to the final branch.
                    int commandType = Convert.ToInt32(jsonObject[JsonKey.KEY_TYPE]);
                    if (commandType == FlowDataCommand.SEND_VECTOR)
                    {
                        m_realTimeFlowDataInstance.ParseVectorAndVideo(jsonObject);
                    }
                    else if (commandType == FlowDataCommand.SEND_VIDEO)
                    {
                        // A missing rtsp key throws here; the catch logs it, and no response is
                        // stored and no reply is sent. A key holding an empty or null value leads
                        // to a 400 instead.
                        string strVideoUrl = jsonObject.GetValue(JsonKey.KEY_RTSP).ToString();
                        // The response is stored before the reply is sent, whether the URL is
                        // usable or not.
                        m_realTimeFlowDataInstance.SetResponse(jsonObject);
                        if (string.IsNullOrEmpty(strVideoUrl))
                        {
                            CommonToolkit.RealTimeFlowData.Send400(m_realTimeFlowDataInstance.Channel, jsonObject);
                        }
                        else
                        {
                            CommonToolkit.RealTimeFlowData.Send200(m_realTimeFlowDataInstance.Channel, jsonObject);
                        }
                    }
                    else if (commandType == FlowDataCommand.SEND_IMAGE)
                    {
                        m_realTimeFlowDataInstance.SetResponse(jsonObject);
                        CommonToolkit.RealTimeFlowData.Send200(m_realTimeFlowDataInstance.Channel, jsonObject);
                    }
                    else if (commandType == FlowDataCommand.SEND_DETECTION_TYPES)
                    {
                        m_realTimeFlowDataInstance.SetResponse(jsonObject);
                        CommonToolkit.RealTimeFlowData.Send200(m_realTimeFlowDataInstance.Channel, jsonObject);
                    }
                    else
                    {
                        // Error replies are stored only when they name an order id, so they can be
                        // matched to a tracked command; any other unknown type is ignored without
                        // a 400.
                        if (jsonObject.ContainsKey(JsonKey.KEY_ORDER_ID))
                        {
                            if (commandType == FlowDataCommand.RESPONSE_400 ||
                                commandType == FlowDataCommand.RESPONSE_422 ||
                                commandType == FlowDataCommand.RESPONSE_403 ||
                                commandType == FlowDataCommand.RESPONSE_500)
                            {
                                m_realTimeFlowDataInstance.SetResponse(jsonObject);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }

        public override void ExceptionCaught(IChannelHandlerContext context, Exception exception)
        {
            base.ExceptionCaught(context, exception);
            // Closing after passing the exception on ends the connection whenever any stage of the
            // pipeline fails.
            context.CloseAsync();
        }
    }
    /// <summary>
    /// Each matching message replaces the stored text and then closes the channel, which in
    /// NettyClient also shuts down its event loop group.
    /// </summary>
    class RealTimeFlowDataTestConnectHandler : SimpleChannelInboundHandler<object>
    {
        /// <summary>
        /// Stays null until an error or vector message arrives, so callers see null rather than ""
        /// while waiting.
        /// </summary>
        private string m_resultStr; 
        private object m_syncRoot = new object();
        protected override void ChannelRead0(IChannelHandlerContext ctx, object msg)
        {

            IByteBuffer buffer = msg as IByteBuffer;
            if (buffer != null)
            {
                string strResult = buffer.ToString(Encoding.UTF8);
                JObject jsonObject = JObject.Parse(strResult);
                int commandType = Convert.ToInt32(jsonObject.GetValue(JsonKey.KEY_TYPE));
                // Types not listed here or below leave the result unset and keep the channel open.
                if (commandType == FlowDataCommand.RESPONSE_400 || commandType == FlowDataCommand.RESPONSE_421 || commandType == FlowDataCommand.RESPONSE_500)
                {

                    lock (m_syncRoot)
                    {
                        m_resultStr = strResult;
                        ctx.Channel.CloseAsync();
                    }

                }
                else if (commandType == FlowDataCommand.SEND_VECTOR)
                {
                    lock (m_syncRoot)
                    {
                        m_resultStr = strResult;
                        ctx.Channel.CloseAsync();
                    }

                }
            }
        }
        public override void ExceptionCaught(IChannelHandlerContext context, Exception exception)
        {
            base.ExceptionCaught(context, exception);
            context.CloseAsync();
        }
        /// <summary>
        /// 获取信息
        /// </summary>
        public string ResultInfoString
        {
            get
            {
                // Returns the raw JSON text of the last matching message, not a parsed object.
                return m_resultStr;
            }
        }
    }
}
