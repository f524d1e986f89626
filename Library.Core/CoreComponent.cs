using System;

namespace Library.Core
{
    /// <summary>
    /// The program's entry to the meter: creates the managers, opens the channel and switches
    /// between detecting a meter and reading its live data.
    /// </summary>
    public class CoreComponent
    {
        private static CoreComponent m_Instance;

        public static CoreComponent Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new CoreComponent();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// GlobalData must hold the settings first: the managers read the rates when created.
        /// </summary>
        public void Initialize()
        {
            DataManager dataManager = DataManager.CurrentInstance;
            DeviceManager deviceManager = DeviceManager.CurrentInstance;
            OnlineDataManager onlineDataManager = OnlineDataManager.CurrentInstance;
        }

        /// <summary>
        /// protocol is a Protocol value. With no channel for it, errorHandler gets ERR_INTERNAL
        /// and false is returned.
        /// </summary>
        public bool OpenCommunicationChannel(int protocol, ref EventHandler<ErrorEventArgs> errorHandler)
        {
            ICommunicationChannel channel = ChannelFactory.GetCommunicationChannel((Protocol)protocol);
            if (channel == null)
            {
                if (errorHandler != null)
                {
                    ErrorEventArgs args = new ErrorEventArgs();
                    args.Error = ErrorEventArgs.ErrorCode.ERR_INTERNAL;
                    errorHandler(this, args);
                }
                return false;
            }

            channel.Open();
            DataManager.CurrentInstance.SetCommunicationChannel(channel);
            return true;
        }

        public void SwitchToDetection()
        {
            OnlineDataManager.CurrentInstance.StopReadingLiveData();
            DeviceManager.CurrentInstance.Start(false);
        }

        public void SwitchToMeasurement()
        {
            DeviceManager.CurrentInstance.Stop();
            OnlineDataManager.CurrentInstance.StartReadingLiveData();
        }

        public void EnableMeasurement()
        {
            OnlineDataManager.CurrentInstance.StartReadingLiveData();
        }

        public void DisableMeasurement()
        {
            OnlineDataManager.CurrentInstance.StopReadingLiveData();
        }

        public void DisposeMeasurement()
        {
            OnlineDataManager.CurrentInstance.EndReadingLiveData();
        }
    }
}
