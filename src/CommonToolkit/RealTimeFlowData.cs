/*
 * Builds the single-line JSON command strings used by the real-time flow data protocol. The login
 * and test-login commands are returned as strings for the caller to send. The 200 and 400 replies
 * are written straight to a channel and echo the ids of the message they answer. The start video,
 * stop video and get detection types commands each get a fresh order id, are recorded in the
 * instance's OrderTrack and are then written to its channel. Failures are written to the
 * application output rather than thrown, except in SendStartVideoCommand, whose exceptions reach
 * its caller.
 */
using DotNetty.Transport.Channels;
using Newtonsoft.Json.Linq;
using SuperMap.Desktop.Properties;
using System;

namespace SuperMap.Desktop.CommonToolkit
{
    /// <summary>
    /// 流数据发送指令
    /// </summary>
    public class RealTimeFlowData
    {
        /// <summary>
        /// 获取连接Netty服务端报文
        /// </summary>
        /// <returns></returns>
        public static string GetConnectNettyLoginCommand()
        {
            // Stays empty if building the JSON fails, so callers get "" instead of an exception.
            string stringCommand = string.Empty;
            try
            {
                JObject jsonObject = new JObject();
                // The login id is the machine's MAC address as ApplicationInfoWrap reports it; the
                // test login below prefixes "Test", so for a MAC value M it sends "Test" + M.
                jsonObject.Add(JsonKey.KEY_ID, ApplicationInfoWrap.CurrentMachineInfo.MacAddr);
                jsonObject.Add(JsonKey.KEY_TYPE, FlowDataCommand.LOGIN.ToString());
                jsonObject.Add(JsonKey.KEY_IDENTIFY, FlowDataCommand.IDENTIFY_SUBSCRIBE.ToString());
                // JObject.ToString() writes indented JSON, so removing "\r\n" joins it onto one
                // line; the indentation spaces stay.
                stringCommand = jsonObject.ToString().Replace("\r\n", "");
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
            return stringCommand;
        }
        /// <summary>
        /// 获取测试连接Netty服务端报文
        /// </summary>
        /// <returns></returns>
        public static string GetTestLoginCommand()
        {
            string stringCommand = string.Empty;
            try
            {
                JObject jsonObject = new JObject();
                jsonObject.Add(JsonKey.KEY_ID, "Test" + ApplicationInfoWrap.CurrentMachineInfo.MacAddr);
                jsonObject.Add(JsonKey.KEY_TYPE, FlowDataCommand.LOGIN.ToString());
                jsonObject.Add(JsonKey.KEY_IDENTIFY, FlowDataCommand.IDENTIFY_SUBSCRIBE.ToString());
                stringCommand = jsonObject.ToString().Replace("\r\n", "");
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
            return stringCommand;
        }
        /// <summary>
        /// Json状态为200的响应
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="jsonObject"></param>
        public static void Send200(IChannel channel, JObject jsonObject)
        {
            try
            {
                // Each reply is built anew, so it carries only the ids of the message it answers.
                JObject jsonObject200 = new JObject();
                jsonObject200.Add(JsonKey.KEY_TYPE, FlowDataCommand.RESPONSE_200);
                jsonObject200.Add(JsonKey.KEY_MESSAGE, "");

                // Only ids present in the incoming message are copied, so a reply never carries an
                // order or broadcast id the sender did not give.
                if (jsonObject.ContainsKey(JsonKey.KEY_ORDER_ID))
                {
                    jsonObject200[JsonKey.KEY_ORDER_ID] = jsonObject[JsonKey.KEY_ORDER_ID];
                }
                if (jsonObject.ContainsKey(JsonKey.KEY_BROADCAST_ID))
                {
                    jsonObject200[JsonKey.KEY_BROADCAST_ID] = jsonObject[JsonKey.KEY_BROADCAST_ID];
                }
                // The write task is not awaited, so the catch only covers errors raised before the
                // write is queued; a null jsonObject throws at ContainsKey and is logged with
                // nothing sent.
                channel.WriteAndFlushAsync(jsonObject200.ToString());

            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }
        /// <summary>
        /// Json 状态为400的响应（当客户端收到无法识别的报文）
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="jsonObject"></param>
        public static void Send400(IChannel channel, JObject jsonObject)
        {
            try
            {
                JObject jsonObject400 = new JObject();
                jsonObject400.Add(JsonKey.KEY_TYPE, FlowDataCommand.RESPONSE_400);
                jsonObject400.Add(JsonKey.KEY_MESSAGE, RealTimeFlowDataResources.String_Message400);
                // The null checks let Send400 answer a message it could not use; the reply then
                // holds only the type and the resource message.
                if (jsonObject != null && jsonObject.ContainsKey(JsonKey.KEY_ORDER_ID))
                {
                    jsonObject400[JsonKey.KEY_ORDER_ID] = jsonObject[JsonKey.KEY_ORDER_ID];
                }
                if (jsonObject != null && jsonObject.ContainsKey(JsonKey.KEY_BROADCAST_ID))
                {
                    jsonObject400[JsonKey.KEY_BROADCAST_ID] = jsonObject[JsonKey.KEY_BROADCAST_ID];
                }
                channel.WriteAndFlushAsync(jsonObject400.ToString());
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }
        /// <summary>
        /// 发送开启视频流指令
        /// </summary>

        /// <param name="realTimeFlowDataInstance"></param>
        /// <param name="broadcastID"></param>
        /// <param name="detectionTypes"></param>
        /// <param name="requireResult">是否需要返回图像,1：需要返回图像；非1：不需要返回图像</param>
        public static void SendStartVideoCommand(RealTimeFlowDataInstance realTimeFlowDataInstance, string broadcastID, JObject detectionTypes, int requireResult)
        {
            string orderID = GetOrderID();
            JObject jsonObject = new JObject();
            jsonObject.Add(JsonKey.KEY_TYPE, FlowDataCommand.SEND_START_VIDEO);
            jsonObject.Add(JsonKey.KEY_ORDER_ID, orderID);
            jsonObject.Add(JsonKey.KEY_BROADCAST_ID, broadcastID);
            // The detection types go in as a nested JSON object, not as a string.
            jsonObject.Add(JsonKey.KEY_DETECTION_TYPES, detectionTypes);
            jsonObject.Add(JsonKey.KEY_REQUIRE_RESULT, requireResult);

            // The command is tracked under its order id before the write, so the entry exists by
            // the time a reply carrying that id can come back.
            realTimeFlowDataInstance.OrderTrack.Add(orderID, new OrderTrack(jsonObject, FlowDataCommand.SEND_START_VIDEO));
            realTimeFlowDataInstance.Channel.WriteAndFlushAsync(jsonObject.ToString());
        }
        /// <summary>
        /// 发送停止视频流指令
        /// </summary>
        /// <param name="realTimeFlowDataInstance"></param>
        /// <param name="broadcastID"></param>
        public static void SendStopVideoCommand(RealTimeFlowDataInstance realTimeFlowDataInstance, string broadcastID)
        {
            try
            {
                string orderID = GetOrderID();
                JObject jsonObject = new JObject();
                jsonObject.Add(JsonKey.KEY_TYPE, FlowDataCommand.SEND_STOP_VIDEO);
                jsonObject.Add(JsonKey.KEY_ORDER_ID, orderID);
                jsonObject.Add(JsonKey.KEY_BROADCAST_ID, broadcastID);
                // If recording the order throws, the catch logs it and the command is never
                // written.
                realTimeFlowDataInstance.OrderTrack.Add(orderID, new OrderTrack(jsonObject, FlowDataCommand.SEND_STOP_VIDEO));
                realTimeFlowDataInstance.Channel.WriteAndFlushAsync(jsonObject.ToString());
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }
        /// <summary>
        /// 发送获取服务端支持的检测种类，用于动态建立字段属性表
        /// </summary>
        /// <param name="realTimeFlowDataInstance"></param>
        /// <param name="broadcastID"></param>
        public static void SendGetDetectionTypesCommand(RealTimeFlowDataInstance realTimeFlowDataInstance, string broadcastID)
        {
            try
            {
                string orderID = GetOrderID();
                JObject jsonObject = new JObject();
                jsonObject.Add(JsonKey.KEY_TYPE, FlowDataCommand.SEND_GET_DETECTION_TYPES);
                jsonObject.Add(JsonKey.KEY_ORDER_ID, orderID);
                jsonObject.Add(JsonKey.KEY_BROADCAST_ID, broadcastID);

                realTimeFlowDataInstance.OrderTrack.Add(orderID, new OrderTrack(jsonObject, FlowDataCommand.SEND_GET_DETECTION_TYPES));
                realTimeFlowDataInstance.Channel.WriteAndFlushAsync(jsonObject.ToString());
            }
            catch (Exception ex)
            {
                Application.ActiveApplication.Output.Output(ex.Message, InfoType.Exception, false);
            }
        }
        /// <summary>
        /// 获取OrderID
        /// </summary>
        /// <returns></returns>
        public static string GetOrderID()
        {
            // A GUID in its default format starts with a group of 8 hex digits, so the result is
            // something like "3f2a9c1e": 8 random hex characters rather than a full GUID.
            return System.Guid.NewGuid().ToString().Substring(0, 8);
        }
    }
}
