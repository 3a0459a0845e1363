/*
 * Event arguments that carry an object sender and an untyped data payload; both are set only
 * through the constructor and are read-only afterwards.
 */
using DotNetty.Buffers;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;
using Newtonsoft.Json.Linq;
using System;

namespace SuperMap.Desktop
{
    public class RealTimeFlowDataChangedArgs : EventArgs
    {
        private object m_data;
        private object m_sender;
        public RealTimeFlowDataChangedArgs(object sender, object data)
        {
            m_data = data;
            m_sender = sender;
        }

        public object Sender
        {
            get { return m_sender; }
        }

        public object Data
        {
            get { return m_data; }
        }
    }
}
