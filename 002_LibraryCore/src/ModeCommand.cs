using System;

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
}
