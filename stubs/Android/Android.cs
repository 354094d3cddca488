// Stand-in for the Android API (no Android here): a plain device with shared system services that keep what the app sets.
using System.Collections.Concurrent;

namespace Android.Content
{
    using Android.App;
    using Android.OS;

    public class Context
    {
        public const string AlarmService = "alarm";
        public const string NotificationService = "notification";
        public const string PowerService = "power";

        // One instance per service for the whole device, whichever context asks.
        static readonly Dictionary<string, object> services = new()
        {
            [AlarmService] = new AlarmManager(),
            [NotificationService] = new NotificationManager(),
            [PowerService] = new PowerManager(),
        };

        // The app's id, as its store listing names it.
        public string PackageName => "com.quaviza";

        public object GetSystemService(string name) => services.GetValueOrDefault(name);

        /// <summary>
        /// Unlike Android, which queues an activity start and runs it later on the main thread,
        /// this stub runs OnCreate or OnNewIntent at once on the calling thread and never reads the
        /// intent's flags.
        /// </summary>
        public void StartActivity(Intent intent) => Activity.Start(intent);
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000,
        SingleTop = 0x20000000,
    }

    public class Intent
    {
        readonly Dictionary<string, object> extras = new();

        public Intent()
        {
        }

        public Intent(Context context, Type type)
        {
            Component = type;
        }

        public string Action { get; set; }
        public Type Component { get; private set; }
        public ActivityFlags Flags { get; set; }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            extras[name] = value;
            return this;
        }

        // As on Android, an extra stored with another type reads as missing.
        public int GetIntExtra(string name, int defaultValue) => extras.GetValueOrDefault(name) is int value ? value : defaultValue;

        public string GetStringExtra(string name) => extras.GetValueOrDefault(name) as string;

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        internal Intent Copy()
        {
            var copy = new Intent { Action = Action, Component = Component, Flags = Flags };
            copy.ReplaceExtras(this);
            return copy;
        }

        internal void ReplaceExtras(Intent source)
        {
            extras.Clear();
            foreach (var extra in source.extras)
                extras[extra.Key] = extra.Value;
        }
    }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public bool DirectBootAware { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1,
    }

    public enum LaunchMode
    {
        SingleTop = 1,
    }
}

namespace Android.App
{
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;

    public static class Application
    {
        public static Context Context { get; } = new Context();
    }

    public class Activity : Context
    {
        // The activity created last; intents for its type go to it instead of a new one.
        public static Activity Current { get; private set; }

        public Intent Intent { get; set; }
        public virtual ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            Current = this;
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        // The activity closes; the next start of its type creates a new one.
        public void Finish()
        {
            if (Current == this)
                Current = null;
        }

        internal static void Start(Intent intent)
        {
            var current = Current;
            // Any intent whose target matches the current activity's type goes to OnNewIntent,
            // whatever the launch mode or flags. Android does this only for single-top launches or
            // flags that ask for it; otherwise it creates a new instance.
            if (current != null && current.GetType() == intent.Component)
            {
                current.OnNewIntent(intent);
                return;
            }
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.OnCreate(null);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        Immutable = 0x04000000,
        UpdateCurrent = 0x08000000,
    }

    public sealed class PendingIntent
    {
        // Every pending intent made so far; asking again for the same request code and target
        // gives back the same one, as on Android.
        static readonly List<PendingIntent> all = new();

        PendingIntent(Context context, int requestCode, Intent intent, bool isActivity)
        {
            Context = context;
            RequestCode = requestCode;
            Intent = intent;
            IsActivity = isActivity;
        }

        public Context Context { get; }
        public int RequestCode { get; }
        public Intent Intent { get; }
        public bool IsActivity { get; }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            Get(context, requestCode, intent, flags, false);

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            Get(context, requestCode, intent, flags, true);

        static PendingIntent Get(Context context, int requestCode, Intent intent, PendingIntentFlags flags, bool isActivity)
        {
            lock (all)
            {
                // Matches on kind, request code and target class only. Android's
                // Intent.filterEquals also compares action, data and categories, so two intents
                // that differ only in Action share one PendingIntent here but not on Android.
                var found = all.Find(p => p.IsActivity == isActivity && p.RequestCode == requestCode && p.Intent.Component == intent.Component);
                if (found == null)
                {
                    found = new PendingIntent(context, requestCode, intent.Copy(), isActivity);
                    all.Add(found);
                }
                else if (flags.HasFlag(PendingIntentFlags.UpdateCurrent))
                {
                    found.Intent.ReplaceExtras(intent);
                }
                return found;
            }
        }

        // Delivers a copy of the intent: a new receiver gets the broadcast, an activity intent is
        // started (the running activity of that type gets it in OnNewIntent).
        public void Send()
        {
            // The broadcast branch calls OnReceive at once on the calling thread, whereas Android
            // delivers broadcasts asynchronously on the app's main thread.
            var intent = Intent.Copy();
            if (IsActivity)
                Context.StartActivity(intent);
            else
                ((BroadcastReceiver)Activator.CreateInstance(intent.Component)).OnReceive(Context, intent);
        }
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
    }

    public class AlarmManager
    {
        public sealed record Alarm(AlarmType Type, long TriggerAtMillis, PendingIntent Operation, bool AllowWhileIdle);

        readonly List<Alarm> alarms = new();

        public IReadOnlyList<Alarm> Alarms
        {
            get { lock (alarms) return alarms.ToArray(); }
        }

        // The alarm's time comes: it leaves the list and its PendingIntent is sent, as Android
        // delivers it.
        public void Fire(Alarm alarm)
        {
            lock (alarms)
                alarms.Remove(alarm);
            alarm.Operation.Send();
        }

        /// <summary>
        /// Alarms are only stored. Unlike on Android, nothing goes off at TriggerAtMillis; an alarm
        /// fires only when Fire is called for it.
        /// </summary>
        public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) =>
            Set(new Alarm(type, triggerAtMillis, operation, false));

        public void SetExactAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) =>
            Set(new Alarm(type, triggerAtMillis, operation, true));

        // The same request code and target always give the same PendingIntent, so this replaces
        // that slot's earlier alarm.
        void Set(Alarm alarm)
        {
            lock (alarms)
            {
                alarms.RemoveAll(a => a.Operation == alarm.Operation);
                alarms.Add(alarm);
            }
        }
    }

    public enum NotificationImportance
    {
        High = 4,
    }

    [Flags]
    public enum NotificationDefaults
    {
        Sound = 1,
        Vibrate = 2,
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
    }

    // Built by NotificationCompat.Builder; a copy of what the builder was given.
    public sealed record Notification
    {
        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public int SmallIcon { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public Android.Net.Uri Sound { get; internal set; }
        public int Priority { get; internal set; }
        public long[] Vibrate { get; internal set; }
        public int Color { get; internal set; }
        public AndroidX.Core.App.NotificationCompat.BigTextStyle Style { get; internal set; }
        public int Defaults { get; internal set; }
        public int Visibility { get; internal set; }
        public bool Ongoing { get; internal set; }
    }

    public class NotificationManager
    {
        readonly ConcurrentDictionary<string, NotificationChannel> channels = new();
        readonly ConcurrentDictionary<int, Notification> notifications = new();

        public IReadOnlyDictionary<string, NotificationChannel> Channels => channels;

        // Posted notifications by id; posting with the same id replaces the earlier one.
        public IReadOnlyDictionary<int, Notification> Notifications => notifications;

        public NotificationChannel GetNotificationChannel(string id) => channels.TryGetValue(id, out var channel) ? channel : null;

        /// <summary>
        /// Replaces any channel with the same id outright. Android keeps an existing channel's
        /// importance and updates only its name and description.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel) => channels[channel.Id] = channel;

        public void Notify(int id, Notification notification) => notifications[id] = notification;
    }
}

namespace Android.OS
{
    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always reports API level 34, whatever runs the code, so any check that the level is
            /// at least M or O is true.
            /// </summary>
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)34;
        }
    }

    public enum BuildVersionCodes
    {
        M = 23,
        O = 26,
    }

    public class Bundle
    {
    }

    public enum WakeLockFlags
    {
        Partial = 1,
    }

    public class PowerManager
    {
        readonly List<WakeLock> wakeLocks = new();

        // Every wake lock made so far, held or not.
        public IReadOnlyList<WakeLock> WakeLocks
        {
            get { lock (wakeLocks) return wakeLocks.ToArray(); }
        }

        public WakeLock NewWakeLock(WakeLockFlags flags, string tag)
        {
            var wakeLock = new WakeLock(flags, tag);
            lock (wakeLocks)
                wakeLocks.Add(wakeLock);
            return wakeLock;
        }

        // Counted like Android's default: held until released as often as acquired.
        public class WakeLock
        {
            int count;

            internal WakeLock(WakeLockFlags flags, string tag)
            {
                Flags = flags;
                Tag = tag;
            }

            public WakeLockFlags Flags { get; }
            public string Tag { get; }

            public bool IsHeld
            {
                get { lock (this) return count > 0; }
            }

            public void Acquire()
            {
                lock (this)
                    count++;
            }

            public void Release()
            {
                lock (this)
                {
                    // Android throws a Java RuntimeException with this message; the stub throws
                    // InvalidOperationException instead.
                    if (count == 0)
                        throw new InvalidOperationException("WakeLock under-locked " + Tag);
                    count--;
                }
            }
        }
    }
}

namespace Android.Net
{
    public sealed class Uri
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Android.Media
{
    // NotificationService imports this namespace but calls nothing in it; this keeps the import valid.
    internal static class NamespaceMarker
    {
    }
}

namespace Android.Graphics
{
    public readonly record struct Color(byte R, byte G, byte B, byte A);

    public sealed class Typeface
    {
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }
}

namespace Android.Text
{
    public static class TextUtils
    {
        public enum TruncateAt
        {
            Marquee,
        }
    }
}

namespace Android.Widget
{
    using Android.Content;
    using Android.Graphics;
    using Android.Text;

    public class TextView
    {
        public TextView(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public string Text { get; set; }
        public TextUtils.TruncateAt? Ellipsize { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool Selected { get; set; }
        public float TextSize { get; set; }
        public bool IsSingleLine { get; private set; }
        public bool IsHorizontallyScrollable { get; private set; }
        public int MarqueeRepeatLimit { get; private set; } = 3;
        public Color TextColor { get; private set; } = new Color(0, 0, 0, 255);
        public Typeface Typeface { get; private set; }
        public TypefaceStyle TypefaceStyle { get; private set; }

        public void SetSingleLine(bool singleLine) => IsSingleLine = singleLine;

        public void SetHorizontallyScrolling(bool whether) => IsHorizontallyScrollable = whether;

        public void SetMarqueeRepeatLimit(int marqueeLimit) => MarqueeRepeatLimit = marqueeLimit;

        public void SetTextColor(Color color) => TextColor = color;

        public void SetTypeface(Typeface typeface, TypefaceStyle style)
        {
            Typeface = typeface;
            TypefaceStyle = style;
        }
    }
}

namespace _Microsoft.Android.Resource.Designer
{
    public class ResourceConstant
    {
        public class Drawable
        {
            public const int hymnicon = 0x7F080000;
        }
    }
}
