using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using quaviza.Services;

namespace quaviza;

/// <summary>
/// The launcher activity: sets up the notification channel and the daily alarms, keeps MainPage in
/// portrait, and opens the hymn a tapped notification names in its "NUMB" extra.
/// </summary>
[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, LaunchMode = LaunchMode.SingleTop)]
public class MainActivity : MauiAppCompatActivity
{
    protected override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        var notificationService = new NotificationService();
        notificationService.CreateNotificationChannel();
        if (Preferences.Get("SongNotificationToggled", true))
            notificationService.ScheduleDailyNotifications();

        MessagingCenter.Subscribe<MainPage>(this, "preventLandScape", sender => RequestedOrientation = ScreenOrientation.Portrait);

        OpenHymn(Intent);
    }

    // A tap while the app runs comes here (single top) instead of creating a new activity.
    protected override void OnNewIntent(Intent intent)
    {
        base.OnNewIntent(intent);
        OpenHymn(intent);
    }

    // Dispatched so navigation runs on the UI thread once the shell is ready.
    static void OpenHymn(Intent intent)
    {
        string number = intent?.GetStringExtra("NUMB");
        if (!string.IsNullOrEmpty(number))
            Microsoft.Maui.Controls.Application.Current?.Dispatcher.Dispatch(() => Shell.Current?.GoToAsync($"ReadHymn?number={number}"));
    }
}
