// Stand-in for AndroidX Core's NotificationCompat and NotificationManagerCompat (no Android here): builds Android.App.Notification values and posts them.
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public const int PriorityHigh = 1;
        public const int VisibilityPublic = 1;

        /// <summary>
        /// Empty here, whereas AndroidX's BigTextStyle carries the expanded text, so a notification
        /// built with it keeps no big text in this stub.
        /// </summary>
        public class BigTextStyle
        {
        }

        public class Builder
        {
            readonly Notification draft;

            public Builder(Context context, string channelId)
            {
                draft = new Notification { ChannelId = channelId };
            }

            public Builder SetContentTitle(string title) { draft.Title = title; return this; }
            public Builder SetContentText(string text) { draft.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { draft.SmallIcon = icon; return this; }
            public Builder SetContentIntent(PendingIntent intent) { draft.ContentIntent = intent; return this; }
            public Builder SetAutoCancel(bool autoCancel) { draft.AutoCancel = autoCancel; return this; }
            public Builder SetSound(Android.Net.Uri sound) { draft.Sound = sound; return this; }
            public Builder SetPriority(int priority) { draft.Priority = priority; return this; }
            public Builder SetVibrate(long[] pattern) { draft.Vibrate = pattern; return this; }
            public Builder SetColor(int argb) { draft.Color = argb; return this; }
            public Builder SetStyle(BigTextStyle style) { draft.Style = style; return this; }
            public Builder SetDefaults(int defaults) { draft.Defaults = defaults; return this; }
            public Builder SetVisibility(int visibility) { draft.Visibility = visibility; return this; }
            public Builder SetOngoing(bool ongoing) { draft.Ongoing = ongoing; return this; }

            // A copy, so later setter calls do not change a notification already built.
            public Notification Build() => draft with { };
        }
    }

    public class NotificationManagerCompat
    {
        readonly NotificationManager manager;

        NotificationManagerCompat(NotificationManager manager)
        {
            this.manager = manager;
        }

        public static NotificationManagerCompat From(Context context) =>
            new NotificationManagerCompat((NotificationManager)context.GetSystemService(Context.NotificationService));

        // Posts to the device's one NotificationManager, where the notifications are kept by id.
        public void Notify(int id, Notification notification) => manager.Notify(id, notification);
    }
}
