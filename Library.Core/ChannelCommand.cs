/*
 * Builds "SETCHNL" command text from caller arguments and turns device replies into channel lists.
 * ChannelResponseData reads a count followed by that many channel tokens. ChannelCommand writes
 * the command and keeps a copy of its arguments. Its ParseResponse splits the reply with
 * Parser.ParseMessage, builds a ChannelResponseData and appends it to a response list that
 * persists across calls.
 */
using System;
using System.Collections.Generic;

namespace Library.Core
{
    public abstract class IChannelCommand : ICommand
    {
        public IChannelCommand(int id) : base(id) { }
        public abstract string GetCommandString(String[] arguments);
    };


    public class ChannelResponseData : IResponseData
    {
        public const int CHANNEL_RESPONSE_ID = 233;
        public int m_noChannel;
        public int[] m_nChannels;


        public ChannelResponseData(string[] tokens)
            : base(CHANNEL_RESPONSE_ID)
        {
            // The first token is the channel count. Convert.ToInt32 throws FormatException if it
            // is not numeric, and a negative count makes the array allocation throw
            // OverflowException.
            m_noChannel = Convert.ToInt32(tokens[0].Trim());

            m_nChannels = new int[m_noChannel];

            for (int i = 0; i < m_noChannel; i++)
            {
             // Each channel token loses its first two characters before parsing, so "ab4" gives 4;
             // there must be at least count + 1 tokens.
             m_nChannels[i] = Convert.ToInt32(tokens[1 + i].Substring(2).Trim());

            }
             
        }
    }


    /// <summary>
    /// ChannelCommand
    /// </summary>
    public class ChannelCommand : IChannelCommand
    {
        public const int CHANNEL_COMMAND_ID = 534;

        /// <summary>
        /// GetCommandString
        /// </summary>
        /// <returns></returns>
        public override String GetCommandString()
        {
            return "";
        }

        /// <summary>
        /// The arguments of the last built command.
        /// </summary>
        string[] tokens;
        /// <summary>
        /// GetCommandString
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public override string GetCommandString(string[] arguments)
        {
            string strCommand = "SETCHNL";
            
            for (int i = 0; i < arguments.Length; i++  )
            {
                strCommand = strCommand + " " + arguments[i];
             }

            // Example: arguments {"1", "3"} produce "SETCHNL 1 3\r"; an empty array produces
            // "SETCHNL\r".
            strCommand  = strCommand + '\r';

            tokens = new string[arguments.Length];
            arguments.CopyTo(tokens, 0);
            
            return strCommand;
        }

        /// <summary>
        /// ParseResponse
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public override List<IResponseData> ParseResponse(string message)
        {
            ChannelResponseData response = new ChannelResponseData(Parser.ParseMessage(message));
            // The list is created once in the constructor and is not cleared here, so a second
            // call returns both responses.
            m_RespList.Add(response);
            return m_RespList;
        }

        /// <summary>
        /// ChannelCommand
        /// </summary>
        internal ChannelCommand()
            : base(CHANNEL_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }
    }
}
