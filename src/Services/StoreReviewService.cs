using Plugin.StoreReview;
using System;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;
using SQLite;

namespace quaviza.Services
{
    /// <summary>
    /// Kept whole so the linker does not strip members.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class StoreReviewService
    {
        private readonly string _appId = "com.quaviza";
        bool isConnected => Connectivity.Current.NetworkAccess == NetworkAccess.Internet;
        const string ExecutionCountKey = "ExecutionCount";
        const int ExecutionLimit = 3;
        public void OpenStoreReviewPage()
        {
            // Opens the store listing page. 
            // For iOS: Opens App Store.
            // For Android: Opens Play Store.
            CrossStoreReview.Current.OpenStoreListing(_appId);
        }

        /// <summary>
        /// async void, so callers can't await it and exceptions don't reach them; all failures are
        /// handled in the catch.
        /// </summary>
        public async void RequestInAppReview()
        {
            // Triggers the system in-app review dialog
            try
            {
                await CrossStoreReview.Current.RequestReview(false);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error requesting review: " + ex.Message);
                // The store page opens only as a fallback, online, and at most ExecutionLimit
                // times across app launches.
                if (isConnected && CanExecuteCode())
                {
                    CrossStoreReview.Current.OpenStoreListing(_appId);
                }
            }
        }

        /// <summary>
        /// Each call that returns true also uses up one of the stored attempts; with a limit of 3,
        /// the fourth call and later return false until reset.
        /// </summary>
        public static bool CanExecuteCode()
        {
            // Retrieve how many times the code has already been executed
            int executionCount = Preferences.Get(ExecutionCountKey, 0);

            if (executionCount < ExecutionLimit)
            {
                // Increment the counter and save it
                executionCount++;
                Preferences.Set(ExecutionCountKey, executionCount);

                return true; // Allow execution
            }

            return false; // Block execution if limit is reached
        }

        public static void ResetExecutionCount()
        {
            // Optionally provide a way to reset the counter (e.g., for testing or after a certain period)
            Preferences.Set(ExecutionCountKey, 0);
        }
    }
}
