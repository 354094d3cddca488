/*
 * Runs the app's home page: a numeric keypad for picking a hymn by number, a paged, swipeable hymn
 * list backed by the local database, and a header frame whose labels show a greeting, a devotion
 * prompt or the last opened song. OnAppearing resets the page on each visit, starts the
 * animations, refreshes the header through LoadInitialInfo and reloads the list from page 0.
 * LoadInitialInfo either shows the devotion prompt or hands off to welcomeScreen. welcomeScreen
 * waits 2.5 seconds and then, unless a keypad digit was pressed meanwhile, shows the last song and
 * how long ago the app was last seen. Selecting a list row navigates to the ReadHymn route with
 * that hymn's number, while shared flags such as _UserClickedButton, isSwiping and AllowFrameTap
 * coordinate the handlers.
 */
using SQLite;
using quaviza.Classes;
using quaviza.Animations;
using quaviza.Services;
using quaviza.Controls;
using System.Collections.ObjectModel;
using Plugin.StoreReview;
using System.ComponentModel;
using System.Threading.Tasks;


namespace quaviza
{
    [Preserve(AllMembers = true)]
    public partial class MainPage : ContentPage, INotifyPropertyChanged
    {
        #region Private Fields ===========================>>>>
        /// <summary>
        /// Local database wrapper, created once in the constructor and used for the devotion check,
        /// hymn paging and like updates.
        /// </summary>
        private Database _database;
        /// <summary>
        /// Date that welcomeScreen uses to pick the greeting; LoadInitialInfo refreshes it before
        /// each greeting so a resumed app sees the current day.
        /// </summary>
        private DateTime _today = DateTime.Now;
        private string _devotionid = "";
        /// <summary>
        /// Duration in milliseconds of each half of the detailScreen slide that hides a text
        /// change.
        /// </summary>
        private const int _scrolltime = 150;
        private bool isLoading = false;
        /// <summary>
        /// Index of the next page LoadMoreHymnsAsync will request; reset to 0 in OnAppearing.
        /// </summary>
        private int currentPage = 0;
        /// <summary>
        /// True while a swipe or a favourite tap is in progress, so the selection handler ignores
        /// selection changes and opens no song.
        /// </summary>
        private bool isSwiping = false;
        private readonly StoreReviewService _storeReviewService;
        private int count = 0;
        private double lastPanY = 0;
        #endregion
        #region List Hymns
        /// <summary>
        /// Bound list of hymns for the song list; it grows as pages load and is cleared each time
        /// the page appears.
        /// </summary>
        public ObservableCollection<Hymn> Hymns { get; private set; }
        #endregion
        #region User Interaction & Animations
        /// <summary>
        /// Set when a keypad digit is entered; welcomeScreen checks it after its delay and skips
        /// the last-song prompt when it is true. Opening a song or a search result resets it.
        /// </summary>
        private bool _UserClickedButton = false;
        private uint duration = 100;
        /// <summary>
        /// Turned on by welcomeScreen when a last song is stored, and off again in OnAppearing.
        /// </summary>
        private bool AllowFrameTap = false;
        // The opened height of the drawer
        private double openY = 60;
        private bool isBackdropTapEnabled = true;
        #endregion

        public MainPage()
        {
            InitializeComponent();
            // Each row template is built by SongListTemplate, which is handed a reference to this
            // page.
            CollectionView_SongList.ItemTemplate = new DataTemplate(new SongListTemplate(this).LoadDataTemplate);
            _database = new Database();
            _storeReviewService = new StoreReviewService();
            Hymns = new ObservableCollection<Hymn>();
            // The page is its own binding context, so bindings resolve against this page's public
            // properties, such as IsLoading.
            BindingContext = this;
            // This listens for when the app is resumed
            MessagingCenter.Subscribe<App>(this, "AppResumed", async (sender) =>
            {
                // On resume the greeting or devotion prompt is worked out again with the current
                // date.
                LoadInitialInfo();
            });
            //this clears the subscription for the welcome message
            MessagingCenter.Unsubscribe<string>(this, "WelcomeMessage");
        }
        #region Lifecycle Methods
        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Send(this, "preventLandScape"); // Before the app is opened
            var display = DeviceDisplay.MainDisplayInfo;
            var height = display.Height;
            // Shifts the screen items down on tall displays, judged by pixel height: a 1280 high
            // display gets 60, a 1080 high one gets 50, and anything at or below 1000 keeps its
            // current TranslationY.
            if (height > 1270)
            {
                screenItems.TranslationY = 60;
            }
            else if (height > 1000)
            {
                screenItems.TranslationY = 50;
            }
            //this will animate the keypad and linked UI components
            _ = Task.Run(async () =>
            {
                // The animations touch views, so they are marshalled back to the main thread from
                // the background task.
                Device.BeginInvokeOnMainThread(() =>
                {
                    ViewAnimations.TranslateKeyPad(KeyPadBottomToolbar);
                    ViewAnimations.AnimateObjectBackwards(cloudImage); // Animate the object backwards
                    ViewAnimations.AnimateObject(sunImage);
                });
            });



            AllowFrameTap = false;//Disable to open song button when the userClikedOnSelect one
            //This Loads the welcome label based on the current day
            LoadInitialInfo();
            FavCounter(); // fav number indicator
            // The walkthrough stays visible until the "WalkThru" preference holds "hide"; a
            // missing value reads as "" and shows it.
            walkthrough.IsVisible = Preferences.Get("WalkThru", "") != "hide";

            // Input is re-enabled on the enter button, frame and list each time the page appears.
            enterButton.InputTransparent = false;
            TranslucentFrame.InputTransparent = false;
            SongList.InputTransparent = false;
            //Because it is the search field and button entry, this clears any previous subscription to avoid multiple subscriptions to the same element
            MessagingCenter.Unsubscribe<string>(this, "OpenSongFromSearch");
            //This loads search text coming from the Search page - Enter button
            MessagingCenter.Subscribe<string>(this, "OpenSongFromSearch", (value) =>
            {
                // Mirrors the list-selection path: hides the secondary labels, clears the keypad
                // flag and shows the loading text.
                framelbl2.IsVisible = false;
                framelbl3.IsVisible = false;
                _UserClickedButton = false;
                framelbl1.Text = "Getting things ready";
            });

            // Request the store review
            _storeReviewService.RequestInAppReview();
            //Do not keep the screen on
            DeviceDisplay.KeepScreenOn = false;

            // The list and its paging counter restart each time the page appears, so the next
            // fetch asks for page 0 again.
            Hymns.Clear();
            currentPage = 0;
            // Started without awaiting, so OnAppearing returns while the first page loads; the
            // IsLoading guard stops the threshold event from fetching in parallel.
            LoadMoreHymnsAsync();
        }

        private async void LoadInitialInfo()
        {
            // The devotion prompt shows only when the "RmbrDevotion" preference is on (it defaults
            // to false) and the stored devotion title differs from today's day name, for example
            // "Monday". Otherwise the normal greeting runs. The day is read afresh, as the app may
            // resume on a later day than the page was made.
            _today = DateTime.Now;
            // Devotion record for a fixed key; its title is compared with today's day name below.
            var devotion = await _database.CheckDayAsync("125");
            var rememberDevotion = Preferences.Get("RmbrDevotion", false);
            if (rememberDevotion == true && devotion.title != _today.DayOfWeek.ToString())
            {
                // The prompt uses the first and third labels, while the middle one is hidden and
                // emptied.
                framelbl1.IsVisible = true;
                framelbl2.IsVisible = false;
                framelbl3.IsVisible = true;

                framelbl1.Text = "A Devotion is available!";
                framelbl2.Text = "";
                framelbl3.Text = "swipe me to the right to open";
            }
            else
            {
                welcomeScreen();
            }
        }
        #endregion

        #region Header =>MENU

        #endregion

        #region Devotion Popup + Method

        /// <summary>
        /// Records the shown devotion as liked with status "1" after the popup closes, then returns
        /// to the normal greeting.
        /// </summary>
        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            // PageFader fades to transparent over 200 ms before it and the popup are hidden, so
            // the dim layer goes away gradually.
            await PageFader.FadeTo(0, 200, Easing.SinInOut);
            PageFader.IsVisible = false;
            DevotionPopup.IsVisible = false;
            await _database.UpdateLikedDevotionAsync("1", _devotionid);
            welcomeScreen();
        }
        /// <summary>
        /// Same closing sequence as BtnSave_Clicked, but nothing is stored.
        /// </summary>
        private async void BtnCloseDevotionPopup_Clicked(object sender, EventArgs e)
        {
            await PageFader.FadeTo(0, 200, Easing.SinInOut);
            PageFader.IsVisible = false;
            DevotionPopup.IsVisible = false;
            welcomeScreen();
        }
        #endregion

        #region Song List Pull In & CollectionView

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged only when the value really changes, so repeated sets cause no
        /// extra UI updates.
        /// </summary>
        public bool IsLoading
        {
            get => isLoading;
            set
            {
                if (isLoading != value)
                {
                    isLoading = value;
                    OnPropertyChanged(nameof(IsLoading));
                }
            }
        }

        /// <summary>
        /// Appends the next 20 hymns from the database to Hymns and returns at once if a load is
        /// already running. Example: after two completed loads currentPage is 2, so the next call
        /// asks for page 2 and leaves the counter at 3. The counter advances after every fetch,
        /// whatever number of rows came back.
        /// </summary>
        public async Task LoadMoreHymnsAsync()
        {
            if (IsLoading)
                return;

            IsLoading = true;
            var data = await _database.GetHymnsByPageAsync(currentPage, 20);
            foreach (var item in data)
            {
                // Adding rows one at a time lets the ObservableCollection notify the list of each
                // new row.
                Hymns.Add(item);
            }
            currentPage++;
            IsLoading = false;
        }

        private void SwipeView_SwipeStarted(object sender, EventArgs e)
        {
            // This ensures that when you are swiping, the like button does not activate
            isSwiping = true;
        }

        private void SwipeView_SwipeEnded(object sender, EventArgs e)
        {
            // This ensures that when you are swiping, the like button does not activate
            isSwiping = false;
        }

        /// <summary>
        /// Gives the hymn whose number is in the button's CommandParameter like status "2", then
        /// awaits the favourite counter refresh. A sender that is not a Button, or an empty number,
        /// skips the update but still resets isSwiping.
        /// </summary>
        private async void swipeFavourite_Clicked(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                // Get the hymn number from the CommandParameter
                var hymnNumber = button.CommandParameter as string;
                if (!string.IsNullOrEmpty(hymnNumber))
                {
                    await _database.UpdateLikeStatusAsync("2", hymnNumber);
                    await FavCounter();//update the favourite count
                    // Clearing the selection lets the same row be selected again later, because a
                    // repeat tap on a row that is already selected raises no change. isSwiping
                    // makes the selection handler pass over this change instead of opening a song.
                    isSwiping = true;
                    CollectionView_SongList.SelectedItem = null;
                }
            }
            // Reset after the cleared selection has been handled, so later row taps open songs
            // again.
            isSwiping = false;
        }

        /// <summary>
        /// Raised as the list nears its end; fetches the next page.
        /// </summary>
        private async void CollectionView_RemainingItemsThresholdReached(object sender, EventArgs e)
        {
            await LoadMoreHymnsAsync();
        }

        private async void CollectionView_SongList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This ensures that when you are swiping, or the selection is cleared, no song opens.
            if (isSwiping || e.CurrentSelection.Count == 0)
            {
                // Clearing here raises this handler again with an empty selection, which this same
                // branch then absorbs.
                CollectionView_SongList.SelectedItem = null;
                return;
            }

            // The drawer is closed and the header switched to the loading text before navigation
            // starts.
            await CloseDrawer();
            framelbl2.IsVisible = false;
            framelbl3.IsVisible = false;
            _UserClickedButton = false;
            framelbl1.Text = "Getting things ready";
            var current = e.CurrentSelection.FirstOrDefault() as Hymn; // Get the first selected item            
            // hymn_numb is a string; surrounding spaces are trimmed before conversion, so " 45 "
            // becomes 45 and the route becomes "ReadHymn?number=45".
            string item = (current)?.hymn_numb;
            await Task.Delay(10);
            //This opens the selected song
            await Shell.Current.GoToAsync($"{nameof(ReadHymn)}?number={Convert.ToInt32(item.Trim())}");
            // Runs once GoToAsync completes: the keypad returns to "0" and all three header labels
            // are emptied and hidden, so the page is blank until OnAppearing refills it.
            screen.Text = "0";
            framelbl1.Text = "";
            framelbl2.Text = "";
            framelbl3.Text = "";
            framelbl1.IsVisible = false;
            framelbl2.IsVisible = false;
            framelbl3.IsVisible = false;
        }
        /// <summary>
        /// Updates the like status and refreshes the favourite count only when the database reports
        /// at least one changed row.
        /// </summary>
        private async Task UpdateHymnLikeStatus(string status, string hymnId)
        {
            int rowsAffected = await _database.UpdateLikeStatusAsync(status, hymnId);
            if (rowsAffected > 0)
            {
                FavCounter();
            }
        }


        /// <summary>
        /// Shows a farewell on the header, then leaves the back press to the base class, whose
        /// return value decides whether the press is consumed.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            framelbl2.IsVisible = false;
            framelbl3.IsVisible = false;
            _UserClickedButton = false;
            framelbl1.Text = "Good bye!";
            Task.Delay(400);
            return base.OnBackButtonPressed();
        }
        #endregion

        #region Page Fade In + Time Method For Last Open Song


        /// <summary>
        /// Picks a greeting by day. On Saturday Random.Next(1, 4) draws 1 to 3, Friday draws 0 to
        /// 2, Wednesday picks one of two fixed lines, and Monday and Sunday get one fixed line
        /// each. Other days pick one of eight generic welcomes, because both of their cases use the
        /// same list. Example: on a Friday a draw of 2 shows one of the eight generic lines. The
        /// last-song prompt follows after the delay.
        /// </summary>
        private async void welcomeScreen()
        {
            framelbl1.IsVisible = true;

            //welcome message
            if (_today.DayOfWeek == DayOfWeek.Saturday)
            {
                Random random = new Random();
                int value = random.Next(1, 4);


                switch (value)
                {
                    case 1:
                        framelbl1.Text = "Happy Sabbath!";
                        break;
                    case 2:
                        framelbl1.Text = "Nyumirwa Sabiiti!";
                        break;
                    case 3:
                        string[] thankYou2 = { "Welcome! Let’s dive in!", "Welcome, enjoy your time!", "Good to see you again!",
                                    "Hello, let's get started!", "Glad to have you back!", "You're here, let’s go!",
                                    "Hello! Let's get going!", "Thanks for being here!" };
                        int count2 = new Random().Next(thankYou2.Length);
                        framelbl1.Text = thankYou2[count2];
                        break;

                }
            }
            else if (_today.DayOfWeek == DayOfWeek.Friday)
            {
                Random random = new Random();
                int value = random.Next(3);
                switch (value)
                {
                    case 0:
                        framelbl1.Text = "Happy Sabbath preparations!";
                        break;
                    case 1:
                        framelbl1.Text = "Ba no'kutekaniriza Sabiiti okurungi!";
                        break;
                    case 2:
                        string[] thankYou2 = { "Welcome! Let’s dive in!", "Welcome, enjoy your time!", "Good to see you again!",
                                    "Hello, let's get started!", "Glad to have you back!", "You're here, let’s go!",
                                    "Hello! Let's get going!", "Thanks for being here!" };
                        int count2 = new Random().Next(thankYou2.Length);
                        framelbl1.Text = thankYou2[count2];
                        break;
                }
            }
            else if (_today.DayOfWeek == DayOfWeek.Wednesday)
            {
                Random random = new Random();
                int value = random.Next(2);
                switch (value)
                {
                    case 0:
                        framelbl1.Text = "All is possible with God!";
                        break;
                    case 1:
                        framelbl1.Text = "God is able!";
                        break;
                }
            }
            else if (_today.DayOfWeek == DayOfWeek.Monday)
            {
                framelbl1.Text = "Mondays are great with God!";
            }
            else if (_today.DayOfWeek == DayOfWeek.Sunday)
            {
                framelbl1.Text = "A blessed new week!";
            }
            else
            {
                Random random = new Random();
                int value = random.Next(2);
                switch (value)
                {
                    case 0:
                        string[] thankYou = { "Welcome! Let’s dive in!", "Welcome, enjoy your time!", "Good to see you again!",
                                    "Hello, let's get started!", "Glad to have you back!", "You're here, let’s go!",
                                    "Hello! Let's get going!", "Thanks for being here!" };
                        int count = new Random().Next(thankYou.Length);
                        framelbl1.Text = thankYou[count];
                        break;
                    case 1:
                        string[] thankYou2 = { "Welcome! Let’s dive in!", "Welcome, enjoy your time!", "Good to see you again!",
                                    "Hello, let's get started!", "Glad to have you back!", "You're here, let’s go!",
                                    "Hello! Let's get going!", "Thanks for being here!" };
                        int count2 = new Random().Next(thankYou2.Length);
                        framelbl1.Text = thankYou2[count2];
                        break;
                }
            }
            // Leaves the greeting up for 2.5 seconds; a digit typed during that time sets
            // _UserClickedButton and suppresses what follows.
            await Task.Delay(2500);

            //welcome to last song
            if (_UserClickedButton == false)
            {
                var lstSong = Preferences.Get("LastSong", "");
                // An empty value is the default when no song has been stored, and it is treated as
                // a first visit.
                if (lstSong == "")
                {
                    framelbl2.IsVisible = true;
                    // The frame slides down 90 units, its text changes, and it slides back, each
                    // move taking _scrolltime milliseconds.
                    await detailScreen.TranslateTo(0, 90, _scrolltime, Easing.SpringIn);
                    framelbl1.Text = "It looks you're new here!";
                    framelbl2.Text = "type a number to continue";
                    await detailScreen.TranslateTo(0, 0, _scrolltime, Easing.SpringOut);
                }
                else
                {
                    // A stored song makes the header frame tappable.
                    AllowFrameTap = true;
                    framelbl2.IsVisible = true;
                    framelbl3.IsVisible = true;
                    await detailScreen.TranslateTo(0, 90, _scrolltime, Easing.SpringIn);
                    framelbl1.Text = "You last opened song " + lstSong;

                    //This serves to calculate how long ago the user was last seen using this app
                    var res = DateTime.Now;
                    // When LastSeen has never been stored, the fallback is the current time, so
                    // TimeAgo reports an age of a few seconds at most.
                    var datetime = Preferences.Get("LastSeen", $"{res}");
                    //Check if the stored data is empty. This is the date when the user was last seen using the app.                        
                    if (datetime != "")
                    {
                        // Convert.ToDateTime parses with the current culture, so the stored text
                        // must be in a format that culture reads.
                        DateTime dateTimeVal = Convert.ToDateTime(datetime); //convert the stored string to Datetime
                        TimeAgo(dateTimeVal); //Pass it on to the method below
                    }

                    framelbl3.Text = "tap me twice to take you there";
                    await detailScreen.TranslateTo(0, 0, _scrolltime, Easing.SpringOut);
                }
            }
        }

        //This method is responsible for checking how long ago the user  last used the app
        private void TimeAgo(DateTime dateTime)
        {
            string result = string.Empty;
            // Tests the elapsed time against widening inclusive bounds and writes a phrase ending
            // in a comma to framelbl2, above framelbl3's tap hint. Examples: 90 seconds gives
            // "about a minute ago,", 3 hours 20 minutes gives "about 3 hours ago,", 30 hours gives
            // "yesterday,", 75 days gives "about 2 months ago," because 75 / 30 is 2 in integer
            // division, and 800 days gives "about 2 years ago,".
            var timeSpan = DateTime.Now.Subtract(dateTime);

            if (timeSpan <= TimeSpan.FromSeconds(60))
            {
                // Seconds is the seconds component of the span, so 45 seconds elapsed shows "45
                // seconds ago,".
                result = string.Format("{0} seconds ago,", timeSpan.Seconds);
                framelbl2.Text = result ?? "";
            }
            else if (timeSpan <= TimeSpan.FromMinutes(60))
            {
                result = timeSpan.Minutes > 1 ?
                    String.Format("about {0} minutes ago,", timeSpan.Minutes) : "about a minute ago,";
                framelbl2.Text = result ?? "";
            }
            else if (timeSpan <= TimeSpan.FromHours(24))
            {
                result = timeSpan.Hours > 1 ?
                    String.Format("about {0} hours ago,", timeSpan.Hours) : "about 1 hour ago,";
                framelbl2.Text = result ?? "";
            }
            else if (timeSpan <= TimeSpan.FromDays(30))
            {
                result = timeSpan.Days > 1 ?
                    String.Format("about {0} days ago,", timeSpan.Days) : "yesterday,";
                framelbl2.Text = result ?? "";
            }
            else if (timeSpan <= TimeSpan.FromDays(365))
            {
                result = timeSpan.Days > 30 ?
                    String.Format("about {0} months ago,", timeSpan.Days / 30) : "about 1 month ago,";
                framelbl2.Text = result ?? "";
            }
            else
            {
                result = timeSpan.Days > 365 ?
                    string.Format("about {0} years ago,", (timeSpan.Days / 365)) : "about 1 year ago,";
                framelbl2.Text = result ?? "";
            }
        }
        #endregion

        #region Keypad Methods
        /// <summary>
        /// Shared by the digit buttons 1 to 9. The first digit replaces the "0" placeholder and at
        /// most three digits are kept: "0" then 4 gives "4", "12" then 3 gives "123", and further
        /// digits leave "123" unchanged.
        /// </summary>
        private void AppendDigit(string digit)
        {
            _UserClickedButton = true;
            if (screen.Text == "0")
            {
                screen.Text = digit;
            }
            else if (screen.Text.Length >= 3)
            {
                screen.Text = screen.Text;
            }
            else
            {
                screen.Text = screen.Text + digit;
            }
        }

        private void Btn1_Clicked(object sender, EventArgs e)
        {
            AppendDigit("1");
        }

        private void Btn2_Clicked(object sender, EventArgs e)
        {
            AppendDigit("2");
        }

        private void Btn3_Clicked(object sender, EventArgs e)
        {
            AppendDigit("3");
        }
        private void Btn4_Clicked(object sender, EventArgs e)
        {
            AppendDigit("4");
        }

        private void Btn5_Clicked(object sender, EventArgs e)
        {
            AppendDigit("5");
        }

        private void Btn6_Clicked(object sender, EventArgs e)
        {
            AppendDigit("6");
        }
        private void Btn7_Clicked(object sender, EventArgs e)
        {
            AppendDigit("7");
        }

        private void Btn8_Clicked(object sender, EventArgs e)
        {
            AppendDigit("8");
        }

        private void Btn9_Clicked(object sender, EventArgs e)
        {
            AppendDigit("9");
        }
        /// <summary>
        /// A zero never leads, so "0" stays "0"; otherwise it is appended under the same
        /// three-digit cap, so "5" becomes "50".
        /// </summary>
        private void Btn0_Clicked(object sender, EventArgs e)
        {
            if (screen.Text == "0")
            {
                screen.Text = "0";
            }
            else if (screen.Text.Length >= 3)
            {
                screen.Text = screen.Text;
            }
            else
            {
                screen.Text = screen.Text + "0";
            }
        }

        /// <summary>
        /// Resets the number, then slides the header out and back with a new prompt.
        /// </summary>
        private async void BtnClear_Clicked(object sender, EventArgs e)
        {
            screen.Text = "0";
            await detailScreen.TranslateTo(0, 90, _scrolltime, Easing.SpringIn);
            framelbl1.Text = "waiting for a new number";
            await detailScreen.TranslateTo(0, 0, _scrolltime, Easing.SpringOut);
        }

        private async void BtnBackSpace_Clicked(object sender, EventArgs e)
        {
            // TrimEnd drops trailing spaces before the last character is removed, so "123" becomes
            // "12".
            if (screen.Text.Length > 0)
                screen.Text = screen.Text.Remove(screen.Text.TrimEnd().Length - 1);
            // Removing the only digit leaves "", which is replaced by the "0" placeholder along
            // with a prompt; pressing backspace on "0" does the same.
            if (screen.Text.Length == 0)
            {
                screen.Text = "0";
                await detailScreen.TranslateTo(0, 90, _scrolltime, Easing.SpringIn);
                framelbl1.Text = "Waiting for a number";
                await detailScreen.TranslateTo(0, 0, _scrolltime, Easing.SpringOut);
            }
        }
        #endregion
    }
}
