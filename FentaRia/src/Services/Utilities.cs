/*
 * Extension methods over Xamarin.Forms MessagingCenter, keyed by the EventType's name. Notify
 * always sends from one private object typed as object, so only subscriptions registered through
 * these helpers with a matching argument type receive it.
 */
namespace FentaRia.Services
{
    using Xamarin.Forms;

    public static class Utilities
    {
        /// <summary>
        /// Shared sender for every Notify; subscribers never see who actually raised the event.
        /// </summary>
        private static readonly object sender = new object();


        /// <summary>
        /// MessagingCenter delivers only when the sent argument type equals TArgs exactly, so
        /// Notify and Subscribe must use the same type.
        /// </summary>
        public static void Subscribe<TArgs>(this object subscriber, EventType eventSubscribed, System.Action<TArgs> callBack)
        {
            MessagingCenter.Subscribe<object, TArgs>(subscriber, eventSubscribed.ToString(), (e, a) => { callBack.Invoke(a); });
        }

        public static void Subscribe(this object subscriber, EventType eventSubscribed, System.Action callBack)
        {
            MessagingCenter.Subscribe<object>(subscriber, eventSubscribed.ToString(), (s) => { callBack.Invoke(); });
        }
        /// <summary>
        /// Delivered only to subscribers whose TArgs matches this argument type.
        /// </summary>
        public static void Notify<TArgs>(EventType eventNotified, TArgs argument)
        {
            MessagingCenter.Send<object, TArgs>(sender, eventNotified.ToString(), argument);
        }

        public static void Notify(EventType eventNotified)
        {
            MessagingCenter.Send<object>(sender, eventNotified.ToString());
        }

        /// <summary>
        /// Removes only the argument-less subscription for this event; subscriptions made with a
        /// TArgs are keyed separately by MessagingCenter.
        /// </summary>
        public static void Unsubscribe(this object subscriber, EventType eventNotified)
        {
            MessagingCenter.Unsubscribe<object>(subscriber, eventNotified.ToString());
        }

    }
}
