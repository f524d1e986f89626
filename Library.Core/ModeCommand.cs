using System;
using System.Collections.Generic;

namespace Library.Core
{
    public abstract class IModeCommand : ICommand
    {
        public IModeCommand(int id) : base(id) { }
        public abstract string GetCommandString(String[] arguments);
    };

    public class ModeResponseData : IResponseData
    {
        public const int MODE_RESPONSE_ID = 234;

        public int m_nChannel;
        public string m_strParameter = "";

        /// <summary>
        /// Token 0 is the parameter text and token 1 the channel number. At least two tokens are
        /// required.
        /// </summary>
        public ModeResponseData(string[] tokens)
            : base(MODE_RESPONSE_ID)
        {
            m_strParameter = tokens[0];
            m_nChannel = Convert.ToInt32(tokens[1].Trim());
        }
    }

    /// <summary>
    /// Sets the display mode of one channel; arguments are the parameter text and the channel
    /// number, which ParseResponse hands on in place of the reply text, as ChannelCommand does.
    /// </summary>
    public class ModeCommand : IModeCommand
    {
        public const int MODE_COMMAND_ID = 535;

        string[] tokens;

        internal ModeCommand() : base(MODE_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }

        public override string GetCommandString()
        {
            return "";
        }

        public override string GetCommandString(string[] arguments)
        {
            tokens = new string[arguments.Length];
            arguments.CopyTo(tokens, 0);
            return "SETMODE " + string.Join(" ", arguments) + "\r";
        }

        public override List<IResponseData> ParseResponse(string message)
        {
            m_RespList.Add(new ModeResponseData(tokens));
            return m_RespList;
        }
    }
}
