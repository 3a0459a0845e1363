/*
 * Frames each outgoing message as a 4-byte big-endian length (the UTF-8 byte count) followed by
 * its UTF-8 text; the client's length-field decoder reads this back.
 */
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Common.Utilities;
using DotNetty.Transport.Channels;
using System.Text;

namespace SuperMap.Desktop
{
    internal class MessagePackEncoder : MessageToByteEncoder<object>
    {
        protected override void Encode(IChannelHandlerContext context, object message, IByteBuffer output)
        {
            output.WriteInt(Encoding.UTF8.GetByteCount(message.ToString()));
            output.WriteString(message.ToString(), Encoding.UTF8);
        }
    }
}
