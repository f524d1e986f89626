using System.Collections.Generic;

namespace Library.Core
{
    /// <summary>
    /// Asks the meter to answer in comma-separated fields. The meter replies with the format name
    /// only, which the channel takes as the end of the exchange, so there is nothing to parse.
    /// </summary>
    public class SetRespFormatCommand : ISetRespFormatCommand
    {
        public const int SET_RESP_FORMAT_COMMAND_ID = 550;

        internal SetRespFormatCommand() : base(SET_RESP_FORMAT_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }

        public override string GetCommandString()
        {
            return "SETFORMAT CSV\r";
        }

        public override List<IResponseData> ParseResponse(string message)
        {
            return m_RespList;
        }
    }
}
