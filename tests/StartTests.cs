/*
 * Checks the first start: the RRHymnal table holds 225 rows, the welcome prompt appears, and
 * alarms with request codes 1000 and 1001 are set for the next 6:00 and 19:00 local time. A second
 * start must keep edits made to the database.
 */
using Android.App;
using Android.Content;
using Microsoft.Maui.StandIn;
using Application = Android.App.Application;

namespace quaviza.Tests;

public class StartTests : IClassFixture<AppFixture>
{
    [Fact]
    public void FirstStartBuildsTheDatabaseAndSchedulesTheDailyAlarms()
    {
        Assert.Equal(225, AppFixture.Query<int>("SELECT COUNT(*) FROM RRHymnal"));
        StandInHost.WaitFor(() => StandInHost.Screen().Contains("type a number to continue"));
        Assert.Contains("It looks you're new here!", StandInHost.Screen());

        var alarms = ((AlarmManager)Application.Context.GetSystemService(Context.AlarmService)).Alarms;
        foreach (var (code, hour) in new[] { (1000, 6), (1001, 19) })
        {
            var at = DateTimeOffset.FromUnixTimeMilliseconds(alarms.Single(a => a.Operation.RequestCode == code).TriggerAtMillis).LocalDateTime;
            Assert.Equal(hour, at.Hour);
            // The trigger time must fall within the next day, so an alarm left in the past fails.
            Assert.InRange(at - DateTime.Now, TimeSpan.Zero, TimeSpan.FromDays(1));
        }

        // A second start finds the file and keeps what it holds.
        AppFixture.Query<int>("UPDATE RRHymnal SET title = 'Kept' WHERE hymn_numb = '7'");
        // If this start rebuilt the database, hymn 7's title would no longer be "Kept".
        StandInHost.Start(MauiProgram.CreateMauiApp);
        Assert.Equal("Kept", AppFixture.Query<string>("SELECT title FROM RRHymnal WHERE hymn_numb = '7'"));
        Assert.Equal(225, AppFixture.Query<int>("SELECT COUNT(*) FROM RRHymnal"));
    }
}
