/*
 * Stores the measurement type of four channels as integers meant to hold MeasType values, shared
 * through one static Instance. Every channel starts at 0, which is MeasType.NO_VALUE. MeasCommand
 * sets CH1 from AB replies and reads all four channels to pick a reading class.
 */
namespace Library.Core
{
    public enum MeasType
    {
        NO_VALUE    = 0,
        PH          = 1,
        MV          = 2,
        ION         = 3,
        DO          = 4,
        BOD         = 5,
        OUR         = 6,
        SOUR        = 7,
        COND        = 8,
        RESIST      = 9,
        TDS         = 10,
        SALT        = 11
    }
    public class DeviceMode
    {
        int ch1;
        int ch2;
        int ch3;
        int ch4;
        public DeviceMode()
        {
          
        }
        public int CH1
        {
            get { return ch1; }
            set { ch1 = value; }
        }
        public int CH2
        {
            get { return ch2; }
            set { ch2 = value; }
        }
        public int CH3
        {
            get { return ch3; }
            set { ch3 = value; }
        }
        public int CH4
        {
            get { return ch4; }
            set { ch4 = value; }
        }
        /// <summary>
        /// Created once when the type initializes; the public constructor still allows separate
        /// instances that Instance never returns.
        /// </summary>
        private static DeviceMode m_Instance = new DeviceMode();

        public static DeviceMode Instance
        {
            get
            {
                return m_Instance;
            }
        }
    }
}
