using System.IO;
using System.IO.Ports;

namespace Library.Core
{
    /// <summary>
    /// Process-wide settings and the current meter, shared by every caller without locking.
    /// </summary>
    public static class GlobalData
    {
        #region Private Decalrations...
        private static DeviceData meterInfo;
        #endregion

        #region Global Variables..
        public static bool EnableDataLogging = false;
        public static bool IsDataLoggingPause = false;
        public static AppSession SessionData = new AppSession();

        public static string SystemDataFolder;
        /// <summary>
        /// Creates the folder on first read as a side effect, so SystemDataFolder must be set
        /// before this is accessed; Path.Combine throws on null.
        /// </summary>
        public static string UserDataFolder
        {
            get 
            {
                string userFolder = Path.Combine(SystemDataFolder, "Anonymous");

                if (!Directory.Exists(userFolder))
                {
                    Directory.CreateDirectory(userFolder);
                }
                return userFolder;
            }
        }
        /// <summary>
        /// Reading this also triggers UserDataFolder, so the folder exists before the file path is
        /// returned.
        /// </summary>
        public static string DataRegistryFile
        {
            get
            {
                return Path.Combine(UserDataFolder, "DataRegistry.xml"); 
            }
        }

        public static string UserDBFile;

        public static string CommPortToUse = "COM1"; //global value set by selected Comm port
        /// <summary>
        /// Held as text; callers must convert it before passing it to BaudRate.
        /// </summary>
        public static string BaudRateToUse = "9600"; //global value set by user preference Baud rate

        public static int UpdateRateToUse = 3;     //global value - Update rate - reading values are displayed/plotted 
        public static int OnlineDataRateToUse = 3; //global value - interval of Comm request for getting values from meter
        /// <summary>
        /// Keeps the configured rate so OnlineDataRateToUse can be restored after it is changed for
        /// pushed data.
        /// </summary>
        public static int OnlineDataRateToUseOrg = 3; //global value - Comm request for getting values from meter - original value (never updated when push data)

        public static string ErrorLogFolder;

        public static string SampleInterval;

        public static string SecurityKey;

        public static string Sw_Rev = "1.10"; //Companion App
        #endregion

        #region Public Properties
        public static DeviceData MeterInfo
        {
            get { return meterInfo; }
            // Keeps SessionData.DeviceInfo in step with the meter: null clears it to an empty
            // string instead of leaving stale device text.
            set 
            { 
                meterInfo = value;
                
                if(SessionData != null)
                {
                    if (meterInfo != null)
                        SessionData.DeviceInfo = meterInfo.ReceivedData;
                    else
                        SessionData.DeviceInfo = string.Empty;
                }
            }
        }
        #endregion
    }
}
