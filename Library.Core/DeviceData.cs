/*
 * Holds the identity a meter reports (model string, serial number, software revision and raw
 * received text) and turns the model string into one of the integer codes NONE, XL or AB.
 * IsSameDevice matches two instances on model and serial alone. GetMeterModel looks only at the
 * first space-separated word of the model and tests substrings in a fixed order, so the first
 * match wins.
 */
using System;
using System.Linq;

namespace Library.Core
{
    public class DeviceData
    {
        private string receivedData;
        private string meterModel = "";
        private string serialNo = "";
        private string softwareRevision = "";

        public const int NONE = 0;
        public const int XL = 1;
        public const int AB = 2;
        public const int A450 = 3;
        /// <summary>
        /// Uses ordinal, case-sensitive string equality; revision and received data play no part,
        /// and a null argument gives false.
        /// </summary>
        public bool IsSameDevice(DeviceData meter)
        {
            if (meter == null)
                return false;

            if (meter.MeterModel == this.MeterModel && meter.SerialNo == this.SerialNo)
                return true;
            
            return false;
        }

        public string ReceivedData
        {
            get
            {
                return receivedData;
            }
            set
            {
                receivedData = value;
            }
        }

        public string MeterModel
        {
            get
            {
                return meterModel;
            }
            set
            {
                meterModel = value;
            }
        }

        public string SerialNo
        {
            get
            {
                return serialNo;
            }
            set
            {
                serialNo = value;
            }
        }

        public string SoftwareRevision
        {
            get
            {
                return softwareRevision;
            }
            set
            {
                softwareRevision = value;
            }
        }

        /// <summary>
        /// Convert from model number string into its enum value
        /// </summary>
        /// <returns></returns>
        public int GetMeterModel()
        {
            // MeterModel starts as an empty string; if it was set to null, Trim throws here.
            string type = this.MeterModel.Trim();

            // An empty or whitespace-only model returns 10, not NONE.
            if (string.IsNullOrEmpty(type))
                return 10;
            else
            {
                string[] split = type.Split(' ');
                if (split.Length < 1 || split[0] == string.Empty)
                    return NONE;
                type = split[0];

                // AB is tested before XL, so "ABXL" gives AB, and XL is tested before "150", so
                // "XL150" gives XL; a word holding only "450" or "150" also gives AB.
                int i = type.IndexOf("AB");
                if (i >= 0)
                    return AB;

                i = type.IndexOf("XL");
                if (i >= 0)
                    return XL;

                i = type.IndexOf("450");
                if (i >= 0)
                    return AB;

                i = type.IndexOf("150");
                if (i >= 0)
                    return AB;

                return NONE;
            }
        }
    }
}
