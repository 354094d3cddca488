/*
 * Sets up Android notification delivery. One method registers a high-importance channel on Android
 * 8.0 and later. Another arranges two exact alarms, at 6:00 and 19:00, which broadcast to
 * AlarmReceiver with the alarm's id as an extra. Each alarm is keyed by its request code, so
 * scheduling again replaces the pending alarm instead of adding a second one. Each is a one-time
 * exact alarm.
 */
using Android.Content;
using Android.OS;
using Android.App;
using Android.Widget;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Android.Media;
using AndroidX.Core.App;
using Java.Util;
using Java.Lang;
using SQLite;
using Application = Android.App.Application;

namespace quaviza.Services
{
    [Preserve(AllMembers = true)]
    public class NotificationService
    {
        private const string CHANNEL_ID = "hymn_notification_channel";
        public const string NOTIFICATION_CHANNEL_ID = "hymn_notifications_channel";
        /// <summary>
        /// These ids are also the PendingIntent request codes, so they must stay distinct to keep
        /// the morning and evening alarms separate.
        /// </summary>
        public const int MORNING_ALARM_ID = 1000;
        private const int EVENING_ALARM_ID = 1001;

        public void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationManager notificationManager =
                    (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);

                // Looking the channel up first means repeated calls create it only once.
                NotificationChannel channel = notificationManager.GetNotificationChannel(NOTIFICATION_CHANNEL_ID);
                if (channel == null)
                {
                    channel = new NotificationChannel(
                        NOTIFICATION_CHANNEL_ID,
                        "Hymn Notifications",
                       NotificationImportance.High);
                    channel.Description = "Channel for hymn notifications";
                    notificationManager.CreateNotificationChannel(channel);
                }
            }
        }

        public void ScheduleDailyNotifications()
        {
            ScheduleNotification(6, 0, MORNING_ALARM_ID); // 6 AM
            ScheduleNotification(19, 0, EVENING_ALARM_ID); // 7 PM
        }

        private void ScheduleNotification(int hour, int minute, int requestId)
        {
            AlarmManager alarmManager = (AlarmManager)Application.Context.GetSystemService(Context.AlarmService);

            Intent intent = new Intent(Application.Context, typeof(AlarmReceiver));
            // The receiver gets the same id that keyed the PendingIntent, for example 1000 for the
            // morning alarm.
            intent.PutExtra("notificationId", requestId);

            // UpdateCurrent with the same request code and target reuses the existing
            // PendingIntent, so a reschedule overwrites the earlier alarm; newer Android versions
            // require a mutability flag such as Immutable.
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(
                Application.Context,
                requestId,
                intent,
                PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);

            // Calculate the time for the notification
            Calendar calendar = Calendar.Instance;
            // Calendar.Instance starts at the current moment; only hour, minute and second are
            // overwritten, so today's date and the current milliseconds stay.
            calendar.Set(CalendarField.HourOfDay, hour);
            calendar.Set(CalendarField.Minute, minute);
            calendar.Set(CalendarField.Second, 0);

            // If the time has already passed for today, schedule for tomorrow
            if (calendar.TimeInMillis < JavaSystem.CurrentTimeMillis())
            {
                // Example: when this runs at 20:30, both 6:00 and 19:00 have already passed, so
                // both alarms move to tomorrow.
                calendar.Add(CalendarField.DayOfYear, 1);
            }

            // Schedule the notification
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                // From API 23 the alarm may fire even in Doze idle; RtcWakeup wakes the device at
                // that wall-clock time.
                alarmManager.SetExactAndAllowWhileIdle(
                    AlarmType.RtcWakeup,
                    calendar.TimeInMillis,
                    pendingIntent);
            }
            else
            {
                alarmManager.SetExact(
                    AlarmType.RtcWakeup,
                    calendar.TimeInMillis,
                    pendingIntent);
            }
        }
    }
}
