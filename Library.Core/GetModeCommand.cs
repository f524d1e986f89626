using System;
using System.Collections.Generic;

namespace Library.Core
{
    /// <summary>
    /// The meter's active mode: four MeasType codes, CH1 to CH4. DeviceMode.Instance follows the
    /// codes, since MeasCommand splits the readings by it.
    /// </summary>
    public class DeviceModeResponseData : IResponseData
    {
        public const int DEVICE_MODE_RESPONSE_ID = 249;

        public int CH1;
        public int CH2;
        public int CH3;
        public int CH4;

        public DeviceModeResponseData(string[] tokens)
            : base(DEVICE_MODE_RESPONSE_ID)
        {
            CH1 = Convert.ToInt32(tokens[0].Trim());
            CH2 = Convert.ToInt32(tokens[1].Trim());
            CH3 = Convert.ToInt32(tokens[2].Trim());
            CH4 = Convert.ToInt32(tokens[3].Trim());

            DeviceMode.Instance.CH1 = CH1;
            DeviceMode.Instance.CH2 = CH2;
            DeviceMode.Instance.CH3 = CH3;
            DeviceMode.Instance.CH4 = CH4;
        }
    }

    public class GetModeCommand : IGetModeCommand
    {
        public const int GET_MODE_COMMAND_ID = 549;

        internal GetModeCommand() : base(GET_MODE_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }

        public override string GetCommandString()
        {
            return "GETMODE\r";
        }

        public override List<IResponseData> ParseResponse(string message)
        {
            m_RespList.Add(new DeviceModeResponseData(Parser.ParseMessage(message)));
            return m_RespList;
        }
    }
}
