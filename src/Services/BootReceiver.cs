/*
 * Calls NotificationService.ScheduleDailyNotifications after the device restarts, because Android
 * clears AlarmManager alarms on reboot. The action check means any other broadcast delivered to
 * this exported receiver passes through with no effect.
 */
using quaviza.Services;
using Android.App;
using Android.Content;
using SQLite;

namespace quaviza.Services
{
    [Preserve(AllMembers=true)]
    [BroadcastReceiver(Enabled = true, Exported = true)]
    [IntentFilter(new[] {
    "android.intent.action.BOOT_COMPLETED",
    "android.intent.action.LOCKED_BOOT_COMPLETED"})]
    public class BootReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action == "android.intent.action.BOOT_COMPLETED" || 
                intent.Action == "android.intent.action.LOCKED_BOOT_COMPLETED")
            {
                var notificationService = new NotificationService();
                notificationService.ScheduleDailyNotifications();
            }
        }
    }
}
