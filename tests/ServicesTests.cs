using Microsoft.Maui.Networking;
using Microsoft.Maui.StandIn;
using Plugin.Maui.Audio;
using Plugin.StoreReview;
using quaviza.Services;

namespace quaviza.Tests;

public class ServicesTests : IClassFixture<AppFixture>
{
    [Fact]
    public void AFailedReviewOpensTheStoreListingOnlineAtMostThreeTimes()
    {
        var store = (StoreReviewStandIn)CrossStoreReview.Current;
        int Opened() { lock (store.OpenedListings) return store.OpenedListings.Count; }
        int Executions() => Preferences.Get("ExecutionCount", 0);
        store.ReviewFailure = new Exception("No review here");
        try
        {
            // Offline, a failed review opens nothing and uses no attempt.
            StandInHost.Device.NetworkAccess = NetworkAccess.None;
            int opened = Opened(), asked = store.ReviewRequests, count = Executions();
            StandInHost.Start(MauiProgram.CreateMauiApp);
            StandInHost.WaitFor(() => store.ReviewRequests > asked);
            Assert.Equal(opened, Opened());
            Assert.Equal(count, Executions());

            // Online now: a hymn asks for a review when it appears; coming back home opens the listing once.
            StandInHost.Device.NetworkAccess = NetworkAccess.Internet;
            StoreReviewService.ResetExecutionCount();
            BackHomeAfterAHymn(store);
            Assert.Equal(opened + 1, Opened());
            Assert.Equal(1, Executions());

            // Online, each start asks for a review and falls back to the listing, three starts out of four.
            StoreReviewService.ResetExecutionCount();
            asked = store.ReviewRequests;
            for (int i = 0; i < 4; i++)
                StandInHost.Start(MauiProgram.CreateMauiApp);
            StandInHost.WaitFor(() => store.ReviewRequests >= asked + 4);
            Assert.Equal(opened + 4, Opened());
            lock (store.OpenedListings)
                Assert.All(store.OpenedListings.Skip(opened), id => Assert.Equal("com.quaviza", id));
            Assert.Equal(3, Executions());

            // Offline after an online start: coming back home opens nothing and uses no attempt.
            StoreReviewService.ResetExecutionCount();
            StandInHost.Device.NetworkAccess = NetworkAccess.None;
            BackHomeAfterAHymn(store);
            Assert.Equal(opened + 4, Opened());
            Assert.Equal(0, Executions());
        }
        finally
        {
            store.ReviewFailure = null;
            StandInHost.Device.NetworkAccess = NetworkAccess.Internet;
        }
    }

    // Opens a hymn and comes back home; each page asks for a review as it appears.
    static void BackHomeAfterAHymn(StoreReviewStandIn store)
    {
        int asked = store.ReviewRequests;
        StandInHost.Run(() => Shell.Current.GoToAsync("ReadHymn?number=1"));
        StandInHost.WaitFor(() => store.ReviewRequests > asked);
        AppFixture.BackHome();
        StandInHost.WaitFor(() => store.ReviewRequests > asked + 1);
    }

    [Fact]
    public void AudioPlaysAnEmbeddedFileAndReportsItsPosition()
    {
        var audio = new AudioService();
        Assert.Throws<FileNotFoundException>(() => audio.LoadAudio("h99.wav"));

        var reports = new List<double>();
        audio.OnPlaybackPositionChanged += p => { lock (reports) reports.Add(p); };
        audio.LoadAudio("h1.wav");
        var player = ((AudioManager)AudioManager.Current).Players.Last();
        Assert.Equal(3, audio.Duration, 2);

        // From 1.5 s: one report about a second in, then 0 when the file ends.
        audio.PlayAudio();
        audio.SeekAudio(1.5);
        Assert.True(player.IsPlaying);
        StandInHost.WaitFor(() => { lock (reports) return reports.Count == 2; }, 5000);
        Assert.InRange(reports[0], 2.0, 3.0);
        Assert.Equal(0, reports[1]);
        Assert.False(player.IsPlaying);

        audio.PlayAudio();
        audio.PauseAudio();
        Assert.False(player.IsPlaying);
        audio.SeekAudio(2);
        Assert.Equal(2, audio.CurrentPosition, 2);
        audio.StopAudio();
        Assert.Equal(0, audio.CurrentPosition);

        // Loading the next file stops the one playing.
        audio.PlayAudio();
        audio.LoadAudio("like.wav");
        Assert.False(player.IsPlaying);
        Assert.Equal(0.3, audio.Duration, 2);
        audio.StopAudio();
    }
}
