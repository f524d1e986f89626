namespace Library.Core
{
    /// <summary>
    /// One registration of a subscriber for one response id.
    /// </summary>
    public class Subscription
    {
        private int responseId;
        private ISubscriber subscriber;

        public Subscription(int responseId, ISubscriber subscriber)
        {
            this.responseId = responseId;
            this.subscriber = subscriber;
        }

        public int GetResponseId()
        {
            return responseId;
        }

        public ISubscriber GetSubscriber()
        {
            return subscriber;
        }
    }
}
