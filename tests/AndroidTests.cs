/*
 * Drives the Android side of the app on the host's main thread: the notification channel, the
 * alarms of the two daily slots, the boot receiver, the activity's orientation and the marquee
 * title renderer. Launch re-creates MainActivity as a launcher tap would, Fire sets off a slot's
 * alarm and waits for its notification, and AllowedNow gives the hymn numbers the pick may return
 * at the current local time. The "SongNotificationToggled" preference is set to false for the
 * length of a step and removed afterwards, so later steps find no stored value. Tests that
 * navigate return to the main page before they end.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using AColor = Android.Graphics.Color;
using Android.OS;
using Android.Text;
using Microsoft.Maui.StandIn;
using quaviza.Controls;
using quaviza.Platforms.Android;
using quaviza.Services;
using Application = Android.App.Application;

namespace quaviza.Tests;

/// <summary>
/// The fixture is created once for this class, so all its tests run against the same app, database,
/// preferences and alarm list.
/// </summary>
public class AndroidTests : IClassFixture<AppFixture>
{
    static AlarmManager Alarms => (AlarmManager)Application.Context.GetSystemService(Context.AlarmService);
    static NotificationManager Notices => (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
    static PowerManager Power => (PowerManager)Application.Context.GetSystemService(Context.PowerService);
    /// <summary>
    /// An alarm is found by the request code of its pending intent: null when none is set, and
    /// SingleOrDefault throws if two share a code.
    /// </summary>
    static AlarmManager.Alarm AlarmOf(int code) => Alarms.Alarms.SingleOrDefault(a => a.Operation.RequestCode == code);

    // The launcher icon is tapped after the last MainActivity was closed: a new one is created.
    static MainActivity Launch() => StandInHost.Run(() =>
    {
        // The current activity is finished before the new one starts, and the cast below throws if
        // Activity.Current is then not a MainActivity.
        AppFixture.LaunchMainActivity();
        return (MainActivity)Activity.Current;
    });

    [Fact]
    public void StartCreatesTheChannelOnceAndSetsNoAlarmsWhenSwitchedOff()
    {
        // With the switch off before launch, starting the activity must set no alarm; the list
        // read next is the baseline for that.
        StandInHost.Device.Set("SongNotificationToggled", false);
        var before = Alarms.Alarms;
        Launch();
        var channel = Notices.Channels["hymn_notifications_channel"];
        Assert.Equal(NotificationImportance.High, channel.Importance);

        // A second launch must keep the same channel object rather than replace it, which
        // Assert.Same checks by reference.
        Launch();
        // The preference is removed before the asserts, so a failing assert does not leave the
        // switch off for later tests.
        StandInHost.Device.Remove("SongNotificationToggled");
        Assert.Same(channel, Notices.Channels["hymn_notifications_channel"]);
        // Compared by reference, the list must hold the very same alarm objects as before: none
        // added, removed or re-created.
        Assert.True(before.SequenceEqual(Alarms.Alarms, ReferenceEqualityComparer.Instance));
    }

    // The slot's alarm goes off; returns its notification once it is posted and the wake lock is released.
    static Notification Fire(int code)
    {
        // A notification counts as new when it is a different object from this one, and the lock
        // count marks where this alarm's wake lock will be.
        var old = Notices.Notifications.GetValueOrDefault(code);
        var locks = Power.WakeLocks.Count;
        Alarms.Fire(AlarmOf(code));
        // The first wake lock made after the count belongs to this alarm; the index throws if the
        // alarm took none.
        var wakeLock = Power.WakeLocks[locks];
        Assert.Equal(WakeLockFlags.Partial, wakeLock.Flags);
        // Held until the notification is posted, then released.
        Assert.True(wakeLock.IsHeld || !ReferenceEquals(Notices.Notifications.GetValueOrDefault(code), old));
        // Polls until both hold together: a different notification under the code and the lock
        // released. A timeout throws with the screen's text.
        StandInHost.WaitFor(() => !ReferenceEquals(Notices.Notifications.GetValueOrDefault(code), old) && !wakeLock.IsHeld);
        return Notices.Notifications[code];
    }

    [Fact]
    public void FiredAlarmPostsAnAllowedHymnWhoseNotificationOpensItAndSetsTheNextWhileSwitchedOn()
    {
        Launch();
        // Request code 1000 is the morning slot set for 6:00 and 1001 the evening slot for 19:00.
        foreach (var (code, title, hour) in new[] { (1000, "Morning Hymn", 6), (1001, "Evening Hymn", 19) })
        {
            Notification notice = null;
            // Each Fire also sets the slot's next alarm, which the following Fire then sets off
            // through AlarmOf.
            for (int i = 0; i < 25; i++) // The pick is random: each of several picks is an allowed number.
            {
                notice = Fire(code);
                // The text starts with the number before the colon, so "42: ..." parses to 42.
                Assert.Contains(int.Parse(notice.Text.Split(':')[0]), AllowedNow());
            }
            // The alarm that went off left the list; the next one is set at the slot's time.
            var next = DateTimeOffset.FromUnixTimeMilliseconds(AlarmOf(code).TriggerAtMillis).LocalDateTime;
            // The next alarm is on the hour exactly, e.g. 19:00:00 for the evening slot, in local
            // time.
            Assert.Equal((hour, 0, 0), (next.Hour, next.Minute, next.Second));
            // It must fall within the coming day, so it is the next occurrence of that hour and
            // not a later one.
            Assert.InRange(next - DateTime.Now, TimeSpan.Zero, TimeSpan.FromDays(1));

            Assert.Equal(title, notice.Title);
            Assert.Equal("hymn_notifications_channel", notice.ChannelId);
            int number = int.Parse(notice.Text.Split(':')[0]);
            // The text must be the number, a colon, a space and the title read from the database,
            // e.g. "12: " followed by hymn 12's title.
            Assert.Equal($"{number}: " + AppFixture.Query<string>("SELECT title FROM RRHymnal WHERE hymn_numb = ?", number.ToString()), notice.Text);

            // Sending the content intent stands for tapping the notification; the page must then
            // be ReadHymn for that number, with its heading shown.
            StandInHost.Run(() => notice.ContentIntent.Send());
            StandInHost.WaitFor(() => StandInHost.CurrentPage is ReadHymn page && page.Number == number.ToString()
                && StandInHost.Screen().Contains($"Song no.{number} - "));
            // Returning home means the next slot's notification opens its hymn from the same
            // starting page.
            AppFixture.BackHome();
        }

        // Switched off, the alarm that goes off sets no next one; the one already set stays.
        StandInHost.Device.Set("SongNotificationToggled", false);
        // The evening alarm is kept to show that firing the morning one leaves it untouched.
        var evening = AlarmOf(1001);
        Fire(1000);
        StandInHost.Device.Remove("SongNotificationToggled");
        // The alarm that went off is gone and nothing replaced it.
        Assert.Null(AlarmOf(1000));
        Assert.Same(evening, AlarmOf(1001));
    }

    // 54 to 60 from Friday noon to Saturday noon, otherwise 1 to 224 without the excluded numbers.
    static IEnumerable<int> AllowedNow()
    {
        var now = DateTime.Now;
        // && binds tighter than ||, so this is Friday from 12:00 on or Saturday before 12:00.
        if (now.DayOfWeek == DayOfWeek.Friday && now.Hour >= 12 || now.DayOfWeek == DayOfWeek.Saturday && now.Hour < 12)
            return Enumerable.Range(54, 7);
        int[] excluded = [1, 3, 13, 46, 61, 63, 79, 85, 86, 89, 101, 113, 117, 118, 143, 153, 156, 163, 181, 184, 190, 192, 196, 209, 210, 216];
        // Range(120, 22) also drops 120 to 141, so e.g. 2 and 142 stay allowed while 130 is not.
        return Enumerable.Range(1, 224).Except(excluded).Except(Enumerable.Range(120, 22));
    }

    [Fact]
    public void BootSetsTheAlarmsAgainOnlyForTheBootActions()
    {
        // The two boot actions must set both alarms again; TIME_SET must not.
        foreach (var (action, sets) in new[] { ("android.intent.action.BOOT_COMPLETED", true),
            ("android.intent.action.LOCKED_BOOT_COMPLETED", true), ("android.intent.action.TIME_SET", false) })
        {
            var (morning, evening) = (AlarmOf(1000), AlarmOf(1001));
            // The receiver is called directly on the test thread, not through the main thread.
            new BootReceiver().OnReceive(Application.Context, new Intent { Action = action });
            // Set again means a different, non-null alarm under the code; for TIME_SET the check
            // passes when the object is unchanged or none is set.
            Assert.Equal(sets, !ReferenceEquals(morning, AlarmOf(1000)) && AlarmOf(1000) != null);
            Assert.Equal(sets, !ReferenceEquals(evening, AlarmOf(1001)) && AlarmOf(1001) != null);
        }
    }

    [Fact]
    public void MainPageKeepsTheActivityInPortrait()
    {
        var activity = Launch();
        // Run hands back the navigation task without awaiting it, so WaitFor is what waits for the
        // page.
        StandInHost.Run(() => Shell.Current.GoToAsync("ReadHymn?number=3"));
        StandInHost.WaitFor(() => StandInHost.CurrentPage is ReadHymn);
        AppFixture.BackHome();
        Assert.Equal(ScreenOrientation.Portrait, activity.RequestedOrientation);
    }

    [Fact]
    public void MarqueeTitleIsASingleLineMarqueeThatFollowsTheLabel()
    {
        StandInHost.Run(() => Shell.Current.GoToAsync("ReadHymn?number=12"));
        StandInHost.WaitFor(() => StandInHost.CurrentPage is ReadHymn);
        // The marquee label sits in the Grid used as the page's title view; Single throws unless
        // there is exactly one.
        var label = StandInHost.Run(() => ((Grid)Shell.GetTitleView(StandInHost.CurrentPage)).Children.OfType<MarqueeLabel>().Single());
        // The renderer is made when Shell's Navigated event renders the page, so it can show up
        // after the page itself.
        StandInHost.WaitFor(() => StandInHost.RendererOf(label) != null);
        var renderer = (MarqueeLabelRenderer)StandInHost.RendererOf(label);
        var view = renderer.Control;

        // An Android TextView scrolls as a marquee only when it is single-line, horizontally
        // scrollable and selected, so all three are checked.
        Assert.True(view.IsSingleLine && view.IsHorizontallyScrollable && view.Selected);
        Assert.Equal(TextUtils.TruncateAt.Marquee, view.Ellipsize);
        // A repeat limit of -1 makes the marquee repeat forever.
        Assert.Equal(-1, view.MarqueeRepeatLimit);
        Assert.Equal(new AColor(245, 245, 245, 255), view.TextColor);
        Assert.Equal(17f, view.TextSize);
        Assert.Equal(TypefaceStyle.Normal, view.TypefaceStyle);
        // The page sets the title once the hymn is read.
        StandInHost.WaitFor(() => label.Text?.StartsWith("Song no.12 - ") == true && view.Text == label.Text);

        // These changes must reach the native view at once, so they are checked without waiting.
        StandInHost.Run(() => { label.FontSize = 20; label.FontAttributes = FontAttributes.Bold; label.TextColor = Colors.Red; });
        Assert.Equal((20f, TypefaceStyle.Bold, new AColor(255, 0, 0, 255)), (view.TextSize, view.TypefaceStyle, view.TextColor));
        StandInHost.Run(() => label.FontAttributes = FontAttributes.Italic);
        Assert.Equal(TypefaceStyle.Italic, view.TypefaceStyle);

        // A cleared colour leaves the shown one; a label with none set gets the view's default;
        // a detached label leaves the view in place.
        StandInHost.Run(() => label.TextColor = null);
        Assert.Equal(new AColor(255, 0, 0, 255), view.TextColor);
        // A new element replaces the control, so the view is read again before checking it.
        StandInHost.Run(() => renderer.SetElement(new MarqueeLabel { Text = "Song no.1" }));
        view = renderer.Control;
        Assert.Equal(("Song no.1", new AColor(0, 0, 0, 255)), (view.Text, view.TextColor));
        StandInHost.Run(() => renderer.SetElement(null));
        // With no element the renderer keeps its last control.
        Assert.Same(view, renderer.Control);
        AppFixture.BackHome();
    }
}
