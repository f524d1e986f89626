/*
 * Base for classes that receive responses by id: each SubscribeFor registers a Subscription with
 * ObserversList.Instance and keeps it locally so UnsubscribeFor can remove it again, and responses
 * arrive through the overridable Callback, which does nothing by default.
 */
using System;
using System.Collections.Generic;

namespace Library.Core
{
    public abstract class ISubscriber
    {
        private List<Subscription> m_subscriptions;
        public ISubscriber()
        {
            m_subscriptions = new List<Subscription>();
        }

        protected void SubscribeFor(int responseId)
        {
            Subscription subscription = new Subscription(responseId, this);
            m_subscriptions.Add(subscription);
            ObserversList.Instance.Subscribe(subscription);
        }

        protected void UnsubscribeFor(int responseId)
        {
            foreach (Subscription subscription in m_subscriptions)
            {
                if (subscription.GetResponseId() == responseId)
                {
                    ObserversList.Instance.Unsubscribe(subscription);
                    m_subscriptions.Remove(subscription);
                    // Only the first matching subscription is removed, and leaving the loop here
                    // also avoids continuing a foreach over a list that was just changed.
                    break;
                }
            }
        }

        public virtual void Callback(int respId, IResponseData responseData) { }
    }
}
