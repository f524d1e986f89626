using System;

namespace Library.Core
{
    /// <summary>
    /// DataReceivedEventArgs
    /// </summary>
    public class DataReceivedEventArgs : EventArgs
    {
        string receivedData;

        /// <summary>
        /// DataReceivedEventArgs
        /// </summary>
        /// <param name="data"></param>
        public DataReceivedEventArgs(string data)
        {
            receivedData = data;
        }

        /// <summary>
        /// ReceivedData
        /// </summary>
        public string ReceivedData
        {
            get
            {
                return receivedData;
            }
        }
    }


    /// <summary>
    /// PnPEventArgs
    /// </summary>
    public class PnPEventArgs : EventArgs
    {
        bool attached;

        /// <summary>
        /// PnPEventArgs
        /// </summary>
        /// <param name="attach"></param>
        public PnPEventArgs(bool attach)
        {
            attached = attach;
        }

        /// <summary>
        /// Attached
        /// </summary>
        public bool Attached
        {
            get
            {
                return attached;
            }
        }
    }
}
