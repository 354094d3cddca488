/*
 * Starts the app. On a launch with no database file at Database.DbPath, it creates the SQLite
 * database by running the SQL script embedded in the assembly. It then applies the theme and
 * accent colour saved in preferences and listens for "showNoAudioToast" messages carrying a song
 * number. Each window gets a new AppShell, and on resume an "AppResumed" message goes out to
 * whoever subscribed.
 */
using CommunityToolkit.Maui.Alerts;
using quaviza.Services;
using SQLite;

namespace quaviza;

public partial class App : Application
{
    public App()
    {
        InitializeComponent();
        // The first start finds no database file and builds it from the bundled script.
        if (!File.Exists(Database.DbPath))
        {
            using var script = new StreamReader(typeof(App).Assembly.GetManifestResourceStream("quaviza.Resources.quaviza.sql"));
            using var connection = new SQLiteConnection(Database.DbPath);
            // sqlite3_exec runs every semicolon-separated statement in the script, whereas a
            // prepared statement would compile only the first one.
            SQLitePCL.raw.sqlite3_exec(connection.Handle, script.ReadToEnd(), out _);
        }
        // The theme and accent colour that SettingsPage stored.
        UserAppTheme = Preferences.Get("AppTheme", "Default") switch
        {
            "Light" => AppTheme.Light,
            "Dark" => AppTheme.Dark,
            _ => AppTheme.Unspecified
        };
        string color = Preferences.Get("SelectedColor", null);
        if (!string.IsNullOrEmpty(color))
            Resources["Primary"] = Color.FromArgb(color);
        MessagingCenter.Subscribe<string>(this, "showNoAudioToast", number => Toast.Make($"Song {number} has no audio yet").Show());
    }

    protected override Window CreateWindow(IActivationState activationState) => new Window(new AppShell());

    protected override void OnResume()
    {
        base.OnResume();
        MessagingCenter.Send(this, "AppResumed");
    }
}
