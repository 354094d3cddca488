// Stand-in for Plugin.StoreReview (not served here): a store that records what was asked of it.
// It grants no purchase and signs nobody in; a test may make the in-app review fail.
namespace Plugin.StoreReview;

public interface IStoreReview
{
    Task RequestReview(bool testMode);

    void OpenStoreListing(string appId);
}

public class StoreReviewStandIn : IStoreReview
{
    public int ReviewRequests;
    public List<string> OpenedListings { get; } = new();
    public Exception ReviewFailure { get; set; }

    public Task RequestReview(bool testMode)
    {
        Interlocked.Increment(ref ReviewRequests);
        return ReviewFailure is null ? Task.CompletedTask : Task.FromException(ReviewFailure);
    }

    public void OpenStoreListing(string appId)
    {
        lock (OpenedListings)
            OpenedListings.Add(appId);
    }
}

public static class CrossStoreReview
{
    public static IStoreReview Current { get; } = new StoreReviewStandIn();
}
