using System;
using System.Collections.Generic;

namespace Library.Core
{
    public class SysResponseData : IResponseData
    {
        public const int SYS_RESPONSE_ID = 232;

        public string m_strDeviceName = "";
        public string m_strModel = "";
        public string m_strSerialNo = "";
        public string m_strRevisionNo = "";
        public string m_strDate = "";
        public string m_strTime = "";

        public string m_sessionData = ""; //combined system response for session data

        /// <summary>
        /// Expects at least five tokens (name/model, serial, revision, date, time); fewer throws
        /// IndexOutOfRangeException.
        /// </summary>
        public SysResponseData(string[] tokens)
            : base(SYS_RESPONSE_ID)
        {
            //device information (name and model, serial number, revision, date, time)
            m_strDeviceName = tokens[0];
            // The prompt and line breaks before the name are dropped before it is split below.
            m_strDeviceName = m_strDeviceName.TrimStart(new char[] {' ', '\r', '\n', '>'});

            // Trims the prompt and line-break prefix from the token itself, so the session string
            // below starts clean.
            tokens[0] = tokens[0].TrimStart(new char[] { ' ', '\r', '\n', '>' }); //this fixed problem with extra '\r' at t14
            
            try
            {
                // If there is no space, IndexOf returns -1 and Substring throws, so the catch
                // leaves the name empty while m_strModel keeps the full text.
                int index = m_strDeviceName.IndexOf(' ');
                m_strModel = m_strDeviceName;
                m_strDeviceName = m_strDeviceName.Substring(0, index);
                m_strDeviceName = m_strDeviceName.TrimStart(new char[] { ' ', '\r', '\n', '>' });
            }
            catch (Exception)
            {
                m_strDeviceName = "";
            }

            //serial number
            m_strSerialNo = tokens[1];

            //revision number
            m_strRevisionNo = tokens[2];

            //date
            m_strDate = tokens[3];

            //time
            m_strTime = tokens[4];

            // Tokens are joined with no separator, e.g. "X1 A","123","1.0" gives "X1 A1231.0".
            m_sessionData = tokens[0] + tokens[1] + tokens[2] + tokens[3] + tokens[4];
        }


    }

    public abstract class ISysCommand : ICommand
    {
        public ISysCommand(int id) : base(id)
        {
        }
    }

    public class SysCommand : ISysCommand
    {
        public const int SYS_COMMAND_ID = 532;

        internal SysCommand() : base(SYS_COMMAND_ID)
        {
            //instantiate list
            m_RespList = new List<IResponseData>();
        }

        public override string GetCommandString()
        {
            return "SYSTEM\r";
        }

        /// <summary>
        /// Each call appends to the same list, so earlier replies stay until ClearAllResponses; a
        /// null or empty message makes the SysResponseData constructor throw.
        /// </summary>
        public override List<IResponseData> ParseResponse(string message)
        {
            //parse the message - remove the '\r' the trailing sting of response which return '0006 SYSTEM,'
            string[] tokens = Parser.ParseMessage(message);

            //create SysResponseData from token and add to response list
            m_RespList.Add(new SysResponseData(tokens));

            return m_RespList;
        }
    }
}
