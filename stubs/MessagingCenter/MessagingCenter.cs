// Stand-in for Microsoft.Maui.Controls.MessagingCenter, which MAUI 10 keeps internal: publish and
// subscribe by sender type and message name, with the Subscribe, Unsubscribe and Send forms the app calls.
namespace Microsoft.Maui.Controls;

public static class MessagingCenter
{
    static readonly List<(WeakReference Subscriber, Type Sender, string Message, Delegate Callback)> subscriptions = new();

    public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback) where TSender : class
    {
        lock (subscriptions)
            subscriptions.Add((new WeakReference(subscriber), typeof(TSender), message, callback));
    }

    public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class
    {
        lock (subscriptions)
            subscriptions.RemoveAll(s => s.Subscriber.Target == subscriber && s.Sender == typeof(TSender) && s.Message == message);
    }

    public static void Send<TSender>(TSender sender, string message) where TSender : class
    {
        List<Delegate> callbacks;
        lock (subscriptions)
        {
            subscriptions.RemoveAll(s => !s.Subscriber.IsAlive);
            // Unlike MAUI's MessagingCenter, which matches the sender type exactly, this stub also
            // delivers to subscriptions made for a base type of the sender.
            callbacks = subscriptions.Where(s => s.Message == message && s.Sender.IsAssignableFrom(typeof(TSender))).Select(s => s.Callback).ToList();
        }
        foreach (var callback in callbacks)
            ((Action<TSender>)callback)(sender);
    }
}
