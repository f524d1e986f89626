/*
 * Base for meter commands: each has an id and a command string, ParseResponse turns a reply into
 * response objects, and subclasses create and fill m_RespList.
 */
using System.Collections.Generic;

namespace Library.Core
{
    public abstract class ICommand
    {
        private int commandId;
        protected List<IResponseData> m_RespList;

        public abstract string GetCommandString();
        public abstract List<IResponseData> ParseResponse(string message);

        public ICommand(int id)
        {
            commandId = id;
        }

        public void ClearAllResponses()
        {
            if (m_RespList != null)
            {
                m_RespList.Clear();
            }
        }
    }
}
