using System;
using DotNetty.Transport.Bootstrapping;
using DotNetty.Transport.Channels.Sockets;
using DotNetty.Transport.Channels;
using DotNetty.Codecs;

namespace SuperMap.Desktop
{
    /// <summary>
    /// Client that connects to the stream data proxy at an address given as "host:port" and sends
    /// the test login command once the connection is up.
    /// </summary>
    class NettyClient
    {
        IChannel m_channel;
        private string m_url = string.Empty;
        ConnectState m_connectState;
        RealTimeFlowDataTestConnectHandler m_handler;
        public ConnectState ConnectState
        {
            get { return m_connectState; }
        }

        public IChannel Channel
        {
            get { return m_channel; }
        }

        public NettyClient(string url)
        {
            m_url = url;
        }
        /// <summary>
        /// 连接流数据代理
        /// </summary>
        public async void Connect()
        {
            var eventLoopGroup = new MultithreadEventLoopGroup();
            try
            {
                m_handler = new RealTimeFlowDataTestConnectHandler();
                var bootstrap = new Bootstrap();
                bootstrap.Group(eventLoopGroup)
                .Channel<TcpSocketChannel>()
                .Option(ChannelOption.TcpNodelay, true)
                .Handler(new ActionChannelInitializer<ISocketChannel>(channel => initChannel(channel)));
                // The address must be "host:port"; a missing port throws on index 1, and the
                // catch sets the state to Failed.
                string[] addressPath = m_url.Split(':');

                m_channel = await bootstrap.ConnectAsync(addressPath[0], Convert.ToInt32(addressPath[1]));
                m_connectState = m_channel == null ? ConnectState.Failed : ConnectState.Succeed;
                if (m_channel != null)
                {
                    // The event loop threads end with the channel, which the handler closes.
                    m_channel.CloseCompletion.ContinueWith(task => eventLoopGroup.ShutdownGracefullyAsync());
                    await m_channel.WriteAndFlushAsync(CommonToolkit.RealTimeFlowData.GetTestLoginCommand());
                }
            }
            catch
            {
                m_connectState = ConnectState.Failed;
                eventLoopGroup.ShutdownGracefullyAsync();
            }
        }
        /// <summary>
        /// 获取流数据服务端地址测试连接返回字符串
        /// </summary>
        public string ResultInfoString
        {
            get
            {
                if (m_handler == null)
                {
                    return string.Empty;
                }
                return m_handler.ResultInfoString;
            }
        }
        void initChannel(ISocketChannel channel)
        {
            IChannelPipeline pipeline = channel.Pipeline;
            // Frames begin with a 4-byte length (maximum frame 65535); the last argument strips
            // those 4 bytes so the handler sees only the JSON body.
            pipeline.AddLast(new LengthFieldBasedFrameDecoder(65535, 0, 4, 0, 4));
            pipeline.AddLast(new MessagePackEncoder());
            // The same handler instance is added to the pipeline, so its ResultInfoString shows
            // what arrived on this connection.
            pipeline.AddLast(m_handler);
        }
    }
}
