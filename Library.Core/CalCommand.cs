/*
 * Builds the GETCAL request text for a named channel and turns the reply into a CalResponseData
 * added to the shared response list. GetCommandString(string[]) records the channel number that
 * ParseResponse later attaches to the reply, so the two calls must run in that order on the same
 * instance.
 */
using System;
using System.Collections.Generic;

namespace Library.Core
{
    public class CalCommand : ICalCommand
    {
        public const int GET_CAL_COMMAND_ID = 540;

        /// <summary>
        /// Channel number chosen by the last GetCommandString(string[]) call; it stays 0 until
        /// then, and an unrecognised name leaves the previous value in place.
        /// </summary>
        private int m_nChannel;

        internal CalCommand() : base(GET_CAL_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }

        #region ICommand Members

        public override string GetCommandString()
        {
            return "";
        }

        #endregion

        #region ICommand Members

        public override string GetCommandString(string[] arguments)
        {
            // Only arguments[1] is read, so an array shorter than two elements throws
            // IndexOutOfRangeException, and a name must compare equal with its case matching to
            // select a channel.
            if (arguments[1].CompareTo("pH") == 0)
            {
                m_nChannel = 1;
            }
            else if (arguments[1].CompareTo("RMV") == 0)
            {
                m_nChannel = 2;
            }
            else if (arguments[1].CompareTo("ISE") == 0)
            {
                m_nChannel = 3;
            }
            else if (arguments[1].CompareTo("RDO") == 0)
            {
                m_nChannel = 7;
            }
            else if (arguments[1].CompareTo("BOD") == 0)
            {
                m_nChannel = 8;
            }
            else if (arguments[1].CompareTo("OUR") == 0)
            {
                m_nChannel = 9;
            }
            else if (arguments[1].CompareTo("SOUR") == 0)
            {
                m_nChannel = 10;
            }
            else if (arguments[1].CompareTo("COND") == 0)
            {
                m_nChannel = 11;
            }
            else if (arguments[1].CompareTo("RES") == 0)
            {
                m_nChannel = 12;
            }
            else if (arguments[1].CompareTo("SALT") == 0)
            {
                m_nChannel = 14;
            }
            else if (arguments[1].CompareTo("TDS") == 0)
            {
                m_nChannel = 13;
            }

            string str = "GETCAL";

            // The name is sent as given, even if it matched none of the names above; for example
            // {"x", "pH"} yields "GETCAL pH\r".
            str = str + " " + arguments[1];
            str = str + '\r';

            return str;
        }

        #endregion

        #region ICommand Members

        public override List<IResponseData> ParseResponse(string message)
        {
            string[] strToks;

            // Leading spaces, line breaks and '>' characters are removed first, so "\r\n> data"
            // reaches the parser as "data".
            message = message.TrimStart(new char[] { ' ', '\r', '\n', '>' });
            strToks = Parser.ParseMessage(message);

            // Uses the channel set by the last GetCommandString call, so that call must come
            // before parsing.
            // Results build up in m_RespList across calls, and the same list object is returned
            // every time.
            m_RespList.Add(new CalResponseData(m_nChannel, strToks));
            return m_RespList;
        }

        #endregion
    }
}
