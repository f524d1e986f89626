using System.Collections.Generic;

namespace Library.Core
{
    /// <summary>
    /// Switches the meter to remote mode; the reply only ends the exchange.
    /// </summary>
    public class SetRemoteModeCommand : ISetRemoteModeCommand
    {
        public const int SET_REMOTE_MODE_COMMAND_ID = 539;

        internal SetRemoteModeCommand() : base(SET_REMOTE_MODE_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }

        public override string GetCommandString()
        {
            return "SETREMOTE\r";
        }

        public override List<IResponseData> ParseResponse(string message)
        {
            return m_RespList;
        }
    }
}
