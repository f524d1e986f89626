using System.Collections.Generic;

namespace Library.Core
{
    /// <summary>
    /// Process-wide list of subscriptions. Every parsed reply goes to the Callback of each
    /// subscriber of its id, in the order they subscribed.
    /// </summary>
    public class ObserversList
    {
        private static ObserversList m_Instance = new ObserversList();
        private List<Subscription> subscriptions = new List<Subscription>();

        public static ObserversList Instance
        {
            get { return m_Instance; }
        }

        public void Subscribe(Subscription subscription)
        {
            lock (subscriptions)
            {
                subscriptions.Add(subscription);
            }
        }

        public void Unsubscribe(Subscription subscription)
        {
            lock (subscriptions)
            {
                subscriptions.Remove(subscription);
            }
        }

        /// <summary>
        /// Runs the callbacks on the caller's thread and outside the lock, so a callback may
        /// subscribe or unsubscribe.
        /// </summary>
        public void Notify(IResponseData responseData)
        {
            Subscription[] current;
            lock (subscriptions)
            {
                current = subscriptions.ToArray();
            }

            foreach (Subscription subscription in current)
            {
                if (subscription.GetResponseId() == responseData.GetId())
                {
                    subscription.GetSubscriber().Callback(responseData.GetId(), responseData);
                }
            }
        }
    }
}
