/*
 * Handles an alarm broadcast by posting one notification that names a randomly drawn hymn, then
 * calls ScheduleDailyNotifications when the SongNotificationToggled preference is on (it defaults
 * to true). OnReceive takes a partial wake lock and hands the work to a background task.
 * ShowNotification picks a number from a pool chosen by IsFridayNoonToSaturdayNoon, looks the hymn
 * up through Database, and builds a notification whose tap opens MainActivity with that number.
 * The wake lock is released in a finally block once the notification and rescheduling steps have
 * finished or thrown.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Android.Net;
using SQLite;

namespace quaviza.Services
{
    [Preserve(AllMembers=true)]
    [BroadcastReceiver(Enabled = true, Exported = true, DirectBootAware = true)]
    public class AlarmReceiver : BroadcastReceiver
    {
        /// <summary>
        /// Created fresh on every ShowNotification call, so no connection state carries over
        /// between broadcasts.
        /// </summary>
        private Database _database;

        public override void OnReceive(Context context, Intent intent)
        {
            PowerManager powerManager = (PowerManager)context.GetSystemService(Context.PowerService);
            // A partial wake lock keeps the CPU running, with the screen allowed off, while the
            // background task runs on after OnReceive has already returned.
            PowerManager.WakeLock wakeLock = powerManager.NewWakeLock(WakeLockFlags.Partial, "BackgroundReceiver");
            wakeLock.Acquire();

            Task.Run(async () =>
            {
                try
                {
                    // Falls back to 0 when the alarm carries no id. That 0 is then used as both
                    // the notification id and the PendingIntent request code, and it gets the
                    // evening title.
                    int notificationId = intent.GetIntExtra("notificationId", 0);

                    await ShowNotification(context, notificationId);
                    // The alarm went off and is gone: set the next one, as MainActivity does at start.
                    if (Preferences.Get("SongNotificationToggled", true))
                        new NotificationService().ScheduleDailyNotifications();
                }
                finally
                {
                    wakeLock.Release();
                }
            });
        }

        private async Task ShowNotification(Context context, int notificationId)
        {
            try
            {
                _database = new Database();

                bool fridayNoonToSaturdayNoon = IsFridayNoonToSaturdayNoon();

                int defaultStartRange = 1;
                int defaultEndRange = 224;
                int alternateStartRange = 54;
                int alternateEndRange = 60;
                // Applied to either pool. Worked count: the default pool 1..224 loses these 26
                // numbers and the 22 numbers 120..141, leaving 176 candidates. The alternate pool
                // 54..60 contains none of them and keeps all 7.
                List<int> numbersToExclude = new List<int> { 1, 3, 13, 46, 61, 63, 79, 85, 86, 89, 101, 113, 117, 118, 143, 153, 156, 163, 181, 184, 190, 192, 196, 209, 210, 216 };
                List<(int, int)> rangesToExclude = new List<(int, int)>
                {
                    (120, 141)
                };

                List<int> hymnNumbers;
                if (fridayNoonToSaturdayNoon)
                {
                    // Enumerable.Range takes a start and a count, so end - start + 1 makes the end
                    // inclusive: 60 - 54 + 1 = 7 numbers.
                    hymnNumbers = Enumerable.Range(alternateStartRange, alternateEndRange - alternateStartRange + 1).ToList();
                }
                else
                {
                    hymnNumbers = Enumerable.Range(defaultStartRange, defaultEndRange - defaultStartRange + 1).ToList();
                }

                hymnNumbers = hymnNumbers.Except(numbersToExclude).ToList();

                foreach (var range in rangesToExclude)
                {
                    hymnNumbers = hymnNumbers.Except(Enumerable.Range(range.Item1, range.Item2 - range.Item1 + 1)).ToList();
                }

                // Next(n) returns 0..n-1, which is always a valid index into the filtered list,
                // e.g. 0..175 for the default pool.
                int randomIndex = new Random().Next(hymnNumbers.Count); 
                int hymnNumber = hymnNumbers[randomIndex];

                // Looked up by the number's text. If no row matches, the result is null, reading
                // its title throws, and the catch below ends the call without posting a
                // notification.
                var hymn = await _database.GetSingleHymnsAsync(hymnNumber.ToString());
                 
                Intent notificationIntent = new Intent(context, typeof(MainActivity));
                notificationIntent.PutExtra("NUMB", hymnNumber.ToString());
                // With ClearTop and SingleTop, a running MainActivity at the top of the stack
                // receives the intent instead of a new instance being stacked on it.
                notificationIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);

                Android.Net.Uri soundUri = Android.Net.Uri.Parse("android.resource://" + context.PackageName + "/raw/note"); 

                // Using the notification id as the request code keeps morning and evening
                // PendingIntents apart. UpdateCurrent replaces the NUMB extra on a reused one, so
                // a tap opens the newest hymn.
                PendingIntent pendingIntent = PendingIntent.GetActivity(context, notificationId, notificationIntent, PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent);

                var builder = new NotificationCompat.Builder(context, NotificationService.NOTIFICATION_CHANNEL_ID)
                    .SetContentTitle(notificationId == NotificationService.MORNING_ALARM_ID ? "Morning Hymn" : "Evening Hymn")
                    .SetContentText($"{hymnNumber}: {hymn.title}") 
                    .SetSmallIcon(Resource.Drawable.hymnicon)
                    .SetContentIntent(pendingIntent)
                    .SetAutoCancel(true)
                    .SetSound(soundUri)
                    .SetPriority(NotificationCompat.PriorityHigh)
                    .SetVibrate(new long[0])
                    .SetColor(0xBC4E9C)
                    .SetStyle(new NotificationCompat.BigTextStyle())
                    .SetDefaults((int)(NotificationDefaults.Vibrate | NotificationDefaults.Sound))
                    .SetVisibility(NotificationCompat.VisibilityPublic)
                    .SetOngoing(false);

                var notificationManager = NotificationManagerCompat.From(context);
                // Posting under the same id replaces the earlier notification of that slot instead
                // of adding a second one.
                notificationManager.Notify(notificationId, builder.Build());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses local device time with strict comparisons. Friday 18:30 and Saturday 11:59 give
        /// true. Exactly 12:00:00 on either day, Saturday 13:00 and every other day give false.
        /// </summary>
        private static bool IsFridayNoonToSaturdayNoon()
        {
            DateTime now = DateTime.Now;
            DayOfWeek dayOfWeek = now.DayOfWeek;
            TimeSpan timeOfDay = now.TimeOfDay;
            TimeSpan noon = new TimeSpan(12, 0, 0);

            if (dayOfWeek == DayOfWeek.Friday && timeOfDay > noon)
            {
                return true;
            }
            if (dayOfWeek == DayOfWeek.Saturday && timeOfDay < noon)
            {
                return true;
            }
            return false;
        }
    }
}
