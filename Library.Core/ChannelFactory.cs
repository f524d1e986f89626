/*
 * Hands out one channel per protocol: RS232 gets a single instance created on first request, kept
 * in a static field and returned on every later call, and any other protocol gets null.
 */
namespace Library.Core
{
    public class ChannelFactory
    {
        private static ICommunicationChannel rs232Channel = null;
        private static ICommunicationChannel usbChannel = null;

        public static ICommunicationChannel GetCommunicationChannel(Protocol protocol)
        {
            switch (protocol)
            {
                case Protocol.RS232:
                    if (rs232Channel == null)
                    {
                        rs232Channel = new RS232CommunicationChannel();
                    }
                    return rs232Channel;
                default:
                    return null;
            }
        }
    }
}
