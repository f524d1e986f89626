/*
 * Base for parsed replies: it keeps the id given by the subclass plus an error flag and text,
 * which start cleared and are set by subclass constructors on short replies.
 */
namespace Library.Core
{
    public abstract class IResponseData
    {
        private int responseId;
        protected string errorWarning;
        protected bool errResponse;

        public IResponseData(int id)
        {
            //reset error 
            responseId = id;
            errResponse = false;
            errorWarning = "";
        }

        public int GetId()
        {
            return responseId;
        }

        public bool IsErrorResponse()
        {
            return errResponse;
        }

        public string GetErrorWarning()
        {
            return errorWarning;
        }
    }
}
