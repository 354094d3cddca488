using Android.App;
using Android.Content;
using Microsoft.Maui.StandIn;
using Application = Android.App.Application;
using quaviza;
using quaviza.Services;
using SQLite;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace quaviza.Tests;

/// <summary>
/// Starts the app once per test class on the stand-in host, as the example does, with a fresh
/// data folder (so a fresh database) and empty preferences.
/// </summary>
public class AppFixture
{
    public AppFixture()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("quaviza").FullName);
        StandInHost.Device.Clear();
        StandInHost.Start(MauiProgram.CreateMauiApp, LaunchMainActivity);
        StandInHost.WaitFor(() => StandInHost.CurrentPage is MainPage);
    }

    /// <summary>Android creates a fresh MainActivity for a fresh start of the app.</summary>
    public static void LaunchMainActivity()
    {
        Activity.Current?.Finish();
        Application.Context.StartActivity(new Intent(Application.Context, typeof(MainActivity)));
    }

    /// <summary>The user goes back to the home page.</summary>
    public static void BackHome()
    {
        StandInHost.Run(() => Shell.Current.Navigation.PopToRootAsync(false));
        StandInHost.WaitFor(() => StandInHost.CurrentPage is MainPage);
    }

    public static MainPage Home => (MainPage)StandInHost.Run(() => ((IShellContentController)Shell.Current.CurrentItem.CurrentItem.CurrentItem).Page);

    public static T Query<T>(string sql, params object[] args)
    {
        using var db = new SQLiteConnection(Database.DbPath);
        return db.ExecuteScalar<T>(sql, args);
    }
}
