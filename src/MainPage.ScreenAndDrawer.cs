/*
 * Drives the main page's hymn-number entry and its side panels. Each change to the screen text is
 * checked: invalid values shake the page and show a message, and other values start a background
 * lookup that fills three labels in detailScreen. The enter button either rejects out-of-range
 * numbers, using count to choose ever sharper replies, or goes to the ReadHymn route with the
 * number as a query. The rest opens a random devotion, animates the favourites count, pushes other
 * pages, slides a bottom drawer by pan or backdrop tap, and reopens the last song, sharing fields
 * such as _scrolltime, duration, openY, lastPanY and AllowFrameTap.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Button = Microsoft.Maui.Controls.Button;
using static System.Console;
using quaviza.Classes;
using Microsoft.Maui.Storage;
using System.Diagnostics;
using Microsoft.Maui.LifecycleEvents;

#pragma warning disable CA1416

namespace quaviza;

public partial class MainPage : ContentPage, INotifyPropertyChanged
{
    /// <summary>
    /// Plays two fading wiggles in a row: the enter button bounces up and down by 5 then 2 units,
    /// then the screen swings sideways by 15, 9, 5 and 2 units. CancelAnimations first stops a
    /// wiggle already running so offsets don't stack. Because it is async void, callers carry on at
    /// once and their label changes run during the wiggle.
    /// </summary>
    private async void shake()
    {
        uint timeout = 30;

        enterButton.CancelAnimations();
        await enterButton.TranslateTo(0, -5, timeout);
        await enterButton.TranslateTo(0, 5, timeout);
        await enterButton.TranslateTo(0, -2, timeout);
        await enterButton.TranslateTo(0, 2, timeout);
        await enterButton.TranslateTo(0, 0, timeout);

        uint timeout1 = 40;

        screen.CancelAnimations();
        await screen.TranslateTo(-15, 0, timeout1);
        await screen.TranslateTo(15, 0, timeout1);
        await screen.TranslateTo(-9, 0, timeout1);
        await screen.TranslateTo(9, 0, timeout1);
        await screen.TranslateTo(-5, 0, timeout1);
        await screen.TranslateTo(5, 0, timeout1);
        await screen.TranslateTo(-2, 0, timeout1);
        await screen.TranslateTo(2, 0, timeout1);
        // The last step leaves the screen at +2, so X is set back to 0 to centre it.
        screen.TranslationX = 0;
    }

    /// <summary>
    /// Rejected entries raise count, and count picks the tone of the reply: tries 1 to 2, tries 3
    /// to 5 (one reply closes the app), and try 6, which resets count.
    /// </summary>
    private async void enterButton_Clicked(object sender, EventArgs e)
    {
        // Any number above 225 or below 1, such as 0 or 300, takes the rejection path.
        if (Convert.ToInt32(screen.Text) > 225 || Convert.ToInt64(screen.Text) < 1)
        {
            count++;

            // First and second bad entries (count 1 or 2) land here, and Next(2) picks one of two
            // wordings of the range message.
            if (count <= 2)
            {
                Random rnd = new Random();
                int num = rnd.Next(2);
                switch (num)
                {
                    case 0: shake();
                        framelbl2.IsVisible = false;
                        framelbl3.IsVisible = false;
                        framelbl1.Text = "Valid Range is between (1-225)";
                        screen.Text = "0";
                        // The pause keeps the message readable. The panel then slides down 90
                        // units, its text is swapped while it is out of view, and it slides back.
                        await Task.Delay(2000);
                        await detailScreen.TranslateTo(0, 90, 400, Easing.SpringIn);
                        framelbl1.Text = "Waiting for a number";
                        await detailScreen.TranslateTo(0, 0, 300, Easing.SpringOut);
                        break;
                    case 1: shake();
                        framelbl2.IsVisible = false;
                        framelbl3.IsVisible = false;
                        framelbl1.Text = "Tahya enamba omururengo rwa (1-225)";
                        screen.Text = "0";
                        await Task.Delay(2000);
                        await detailScreen.TranslateTo(0, 90, 400, Easing.SpringIn);
                        framelbl1.Text = "Waiting for a number";
                        await detailScreen.TranslateTo(0, 0, 300, Easing.SpringOut);
                        break;
                }
            }

            // Count 3 to 5 draws one of six replies with Next(6).
            if (count is > 2 and <= 5)
            {
                Random rnd = new Random();
                int num = rnd.Next(6);
                switch (num)
                {
                    case 0: shake();
                        framelbl2.IsVisible = false;
                        framelbl3.IsVisible = false;
                        framelbl1.Text = "Are you okay brethren?";
                        screen.Text = "0";
                        await Task.Delay(2000);
                        await detailScreen.TranslateTo(0, 90, 600, Easing.SpringIn);
                        framelbl1.Text = "Waiting for a number";
                        await detailScreen.TranslateTo(0, 0, 600, Easing.SpringOut); break;

                    case 1: shake();
                        framelbl2.IsVisible = false;
                        framelbl3.IsVisible = false;
                        framelbl1.Text = "Is it because I'm a machine?";
                        screen.Text = "0";
                        await Task.Delay(2000);
                        await detailScreen.TranslateTo(0, 90, 600, Easing.SpringIn);
                        framelbl1.Text = "type a number to continue";
                        await detailScreen.TranslateTo(0, 0, 600, Easing.SpringOut);
                        break;
                    // Next(225) yields 0 to 224, and that value is the number suggested in the
                    // message.
                    case 2: Random rnd1 = new Random();
                        int num1 = rnd1.Next(225);
                        shake();
                        framelbl2.IsVisible = false;
                        framelbl3.IsVisible = false;
                        framelbl1.Text = $"Don't press me too hard! try No.{num1}";
                        screen.Text = "0";
                        await Task.Delay(2000);
                        await detailScreen.TranslateTo(0, 90, 600, Easing.SpringIn);
                        framelbl1.Text = "waiting for a number";
                        await detailScreen.TranslateTo(0, 0, 600, Easing.SpringOut);
                        break;
                    case 3: shake();
                        framelbl2.IsVisible = false;
                        framelbl3.IsVisible = false;
                        framelbl1.Text = "I'm losing my patience!";
                        screen.Text = "0";
                        await Task.Delay(2000);
                        await detailScreen.TranslateTo(0, 90, 600, Easing.SpringIn);
                        framelbl1.Text = "waiting for a number";
                        await detailScreen.TranslateTo(0, 0, 600, Easing.SpringOut);
                        break;
                    case 4: shake();
                        framelbl2.IsVisible = false;
                        framelbl3.IsVisible = false;
                        framelbl1.Text = "I think you're Stubborn";
                        screen.Text = "0";
                        await Task.Delay(2000);
                        await detailScreen.TranslateTo(0, 90, 400, Easing.SpringIn);
                        framelbl1.Text = "waiting for a number";
                        await detailScreen.TranslateTo(0, 0, 400, Easing.SpringOut); break;

                    // The keypad is disabled so nothing more can be typed during the 3-second
                    // goodbye, and then the process is killed.
                    case 5: shake();
                        screen.Text = "0";
                        framelbl2.IsVisible = false;
                        framelbl3.IsVisible = false;
                        framelbl1.Text = "See you again. Bye!";
                        keypad.IsEnabled = false;
                        await Task.Delay(3000);
                        Process.GetCurrentProcess().Kill();
                        break;
                }
            }

            // The sixth rejection shows the plain range message and sets count to 1. The next bad
            // entry then becomes count 2 and gets the mild tier again.
            if (count == 6)
            {
                shake();
                framelbl2.IsVisible = false;
                framelbl3.IsVisible = false;
                framelbl1.Text = "Valid Range is between (1-225)";
                screen.Text = "0";
                await Task.Delay(2000);
                await detailScreen.TranslateTo(0, 90, _scrolltime, Easing.SpringIn);
                framelbl1.Text = "Waiting for a number";
                await detailScreen.TranslateTo(0, 0, _scrolltime, Easing.SpringOut);
                count = 1;
            }
        }
        else
        {
            // Valid number: progress text is shown, the button flips half a turn and becomes
            // input-transparent, so a second tap can't start another navigation.
            framelbl2.IsVisible = false;
            framelbl3.IsVisible = false;
            _UserClickedButton = false;
            framelbl1.Text = "Getting things ready";
            enterButton.RotateYTo(-180, 200, null);
            enterButton.InputTransparent = true;
            // The short delay lets the label and rotation begin before navigation starts.
            await Task.Delay(10);

            // The number goes as a query value, so screen "12" becomes "ReadHymn?number=12".
            await Shell.Current.GoToAsync("ReadHymn?number=" + screen.Text);

            // Once navigation returns, taps are restored, the screen and labels are cleared, and
            // the button snaps back with a 0 ms rotation.
            enterButton.InputTransparent = false;

            screen.Text = "0";
            framelbl1.Text = "";
            framelbl2.Text = "";
            framelbl3.Text = "";
            framelbl1.IsVisible = false;
            framelbl2.IsVisible = false;
            framelbl3.IsVisible = false;
            enterButton.RotateYTo(0, 0, null);
        }
    }

    /// <summary>
    /// Task.Run is not awaited, so the method returns at once while the lookup and animation run
    /// elsewhere. The hymn is fetched for the current screen text and the panel slides up 90. If a
    /// hymn is found, the label work is posted to the main thread.
    /// </summary>
    private async Task Change_detailScreen()
    {

        Task.Run(async () =>
        {
            var hymn = await _database.GetSingleHymnsAsync(screen.Text);
            await detailScreen.TranslateTo(0, -90, _scrolltime, Easing.SpringOut);
            // With no matching hymn, the panel stays raised at -90 and the labels are left
            // unchanged.
            if (hymn == null)
                return;
            Device.BeginInvokeOnMainThread(async () =>
            {
                // screen.Text is read again here because it may have changed while the lookup ran.
                if (string.IsNullOrEmpty(screen.Text) || Convert.ToInt16(screen.Text) == 0)
            {
                screen.Text = "0";
                await detailScreen.TranslateTo(0, 90, _scrolltime, Easing.SpringIn);
                framelbl1.Text = "Waiting for a number";
                await detailScreen.TranslateTo(0, 0, _scrolltime, Easing.SpringOut);               
            }
            else
            if (Convert.ToInt16(screen.Text) > 0 && Convert.ToInt16(screen.Text) < 226)
            {
                // The lookup of an earlier number that ends last leaves the labels to the newer one.
                if (hymn.hymn_numb != screen.Text)
                    return;
                // For numbers 1 to 225, the top label gets title2, the middle one title and the
                // bottom one key.
                framelbl1.Text = hymn.title2;
                framelbl2.Text = hymn.title;
                framelbl3.Text = hymn.key;
            }
            else
            {
                framelbl2.IsVisible = false;
                framelbl3.IsVisible = false;
                framelbl1.Text = "Valid Range is between (1-225)";
            }
            // The panel drops to 160 and springs back to 0, revealing the new text.
            await detailScreen.TranslateTo(0, 160, _scrolltime, Easing.Linear);
            await detailScreen.TranslateTo(0, 0, _scrolltime, Easing.SpringOut);
        });
        });
        
    }

    /// <summary>
    /// Runs on every edit of the screen text. "0", an empty string or a value above 225 shakes the
    /// page and shows one of eight messages. Any other value shows all three labels and starts
    /// Change_detailScreen without awaiting it.
    /// </summary>
    private async void Screen_TextChanged(object sender, TextChangedEventArgs e)
    {
        // The "0" and "" checks come first, so Convert.ToInt32 is not reached for an empty string.
        if (e.NewTextValue == "0" || e.NewTextValue == "" || Convert.ToInt32(e.NewTextValue) > 225)
        {
            string[] msgs = ["invalid number", "valid entries range from 1-225", "enamba tehikire", "number doesn't exist", "try a number between 1 and 225", "tahya enamba hagati ya 1 na 225", "wrong number!", "enamba egi terumu!"];

            Random rnd = new Random();
            // Next(msgs.Length) gives an index from 0 to 7, always inside the array.
            int msg = rnd.Next(msgs.Length);

            shake();
            screen.Text = "0";
            framelbl2.IsVisible = false;
            framelbl3.IsVisible = false;
            // The labels are cleared before the panel slides down, so old hymn details don't show
            // during the move.
            framelbl1.Text = "";
            framelbl2.Text = "";
            framelbl3.Text = "";
            await detailScreen.TranslateTo(0, 90, _scrolltime, Easing.SpringIn);
            framelbl1.Text = msgs[msg];
            await detailScreen.TranslateTo(0, 0, _scrolltime, Easing.SpringOut);
        }
        else
        {
            framelbl1.IsVisible = true;
            framelbl2.IsVisible = true;
            framelbl3.IsVisible = true;
            Change_detailScreen();
        }
    }

    /// <summary>
    /// Shows the popup over the fader and picks a devotion id with Next(125), which gives 0 to 124.
    /// The id is kept in _devotionid.
    /// </summary>
    public async void OpenDevotion()
    {
        PageFader.IsVisible = true;
        DevotionPopup.IsVisible = true;
        btnSave.IsVisible = true;
        Random rnd = new Random();
        int DevNo = rnd.Next(125);
        _devotionid = DevNo.ToString();
        // Id 0 shows a weekday message and hides save. On a Sunday it reads "No Devotion this
        // Sunday!".
        if (DevNo == 0)
        {
            DateTime today = DateTime.Now;
            lblBody.Text = $"No Devotion this {today.DayOfWeek}!";
            btnSave.IsVisible = false;
            return;
        }
        else if (DevNo == 125)
        {
            DateTime today = DateTime.Now;
            lblBody.Text = $"No Devotion this {today.DayOfWeek}!";
            btnSave.IsVisible = false;
            return;
        }
        // Other ids load the devotion by their string form and trim trailing whitespace from each
        // field.
        var devotion = await _database.GetDevotionAsync(DevNo.ToString());
        lblTitle.Text = devotion.title.TrimEnd();
        lblBody.Text = devotion.message.TrimEnd();
        lblVerse.Text = devotion.verse.TrimEnd();
    }

    /// <summary>
    /// Counts bookmarks, then on a background thread counts lblFavorites up from 0 to the total,
    /// one step every 100 ms, posting each step to the main thread. With 3 bookmarks the label runs
    /// 0, 1, 2, 3 over about 300 ms.
    /// </summary>
    private async Task FavCounter()
    {
        float i = 0;
        lblFavorites.Text = $"{i}";
        var count = await _database.CountAsyncBookmarks();
        await Task.Run(() =>
        {
            int j = 0;
            int total = count;

            // With no bookmarks, "0" is posted and the loop is skipped.
            if (total == 0)
            {
                Device.BeginInvokeOnMainThread(() => lblFavorites.Text = $"0");
                return;
            }

            while (j < total)
            {
                j++;
                Thread.Sleep(100);
                Device.BeginInvokeOnMainThread(() =>
                {
                    lblFavorites.Text = j.ToString();
                });
            }
        });
    }

    private async void btnCatg_Tapped(object sender, EventArgs e)
    {
        // Tilts the button 30 degrees on X and back over 90 ms, then pushes the page onto the
        // navigation stack; the favourites handler below does the same.
        await categoriesButton.RotateXTo(30, 50, Easing.Linear);
        await categoriesButton.RotateXTo(0, 40, Easing.Linear);
        await Navigation.PushAsync(new CategoryPage());
    }

    private async void btnFavorites_Tapped(object sender, EventArgs e)
    {
        await favoritesButton.RotateXTo(30, 50, Easing.Linear);
        await favoritesButton.RotateXTo(0, 40, Easing.Linear);
        await Navigation.PushAsync(new FavoritesPage());
    }
    private void CheckBox_CheckedChanged(System.Object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e)
    {
        // Ticking stores "hide"; unticking clears it, so the walkthrough shows again.
        Preferences.Set("WalkThru", e.Value ? "hide" : "");
        // The walkthrough is hidden at once, whichever way the box is set.
        walkthrough.IsVisible = false;
    }

    private async void About_Tapped(object sender, EventArgs e)
    {
        await Navigation.PushAsync(new AboutPage());
    }
    private async void settings_Tapped(object sender, EventArgs e)
    {
        await Navigation.PushAsync(new SettingsPage());
    }

    /// <summary>
    /// When RmbrDevotion is on, the devotion row "125" holds the weekday name of the last automatic
    /// devotion in its title. If that name differs from today's, the page fades, opens a devotion,
    /// stores today's name and stops. Otherwise it opens the last song as Frame_Tapped does, but
    /// with no 500 ms delay and no progress text.
    /// </summary>
    protected async void FrameSwipeRight(object sender, EventArgs e)
    {
        bool RmbrDevotion = Preferences.Get("RmbrDevotion", false);
        var devotion = await _database.CheckDayAsync("125");
        if (RmbrDevotion == true)
        {
            if (devotion.title != _today.DayOfWeek.ToString())
            {
                PageFader.IsVisible = true;
                await PageFader.FadeTo(1.0, 200, Easing.SinInOut);
                OpenDevotion();
                await _database.UpdateDevotionTitleAsync(_today.DayOfWeek.ToString(), "125");
                return;
            }
        }
        string lastSong = Preferences.Get("LastSong", "");
        // Preferences.Get defaults to "" here, so whether the song opens rests on AllowFrameTap.
        if (lastSong != null && AllowFrameTap)
        {
            await Task.Delay(10);

            await Shell.Current.GoToAsync("ReadHymn?number=" + lastSong);

            // After navigation, TranslucentFrame becomes input-transparent, so taps pass through
            // it.
            TranslucentFrame.InputTransparent = true;
            
            screen.Text = "0";
            framelbl1.Text = "";
            framelbl2.Text = "";
            framelbl3.Text = "";
            framelbl1.IsVisible = false;
            framelbl2.IsVisible = false;
            framelbl3.IsVisible = false;
        }
        return;
    }

    /// <summary>
    /// lastPanY follows the drag, so when the pan ends the choice to open or close uses the
    /// distance dragged.
    /// </summary>
    private async void KeyPadBottomToolbar_PanUpdated(object sender, PanUpdatedEventArgs e)
    {
        // At drag start, backdrop taps are switched off. A downward start moves the toolbar to
        // openY plus the drag offset.
        if (e.StatusType == GestureStatus.Started)
        {
            isBackdropTapEnabled = false;
            lastPanY = e.TotalY;

            if (e.TotalY > 0)
            {
                KeyPadBottomToolbar.TranslationY = openY + e.TotalY;
            }
        }
        if (e.StatusType == GestureStatus.Running)
            lastPanY = e.TotalY;

        if (e.StatusType == GestureStatus.Completed)
        {
            // A lastPanY below 110 opens the drawer; for example, an upward drag (-40) or a short
            // downward drag (50) opens it, and 150 down closes it.
            if (lastPanY < 110)
            {
                await OpenDrawer();
            }
            else
            {
                await CloseDrawer();
            }

            // Backdrop taps are re-enabled only after the open or close animation has finished.
            isBackdropTapEnabled = true;
        }
    }
    private async void Backdrop_Tapped(object sender, EventArgs e)
    {
        // Taps are ignored while a drag is in progress.
        if (isBackdropTapEnabled)
        {
            await CloseDrawer();
        }
    }
    /// <summary>
    /// The song list and backdrop are made visible before the animation so they show while it runs.
    /// The backdrop fade, the toolbar slide to openY and the 180-degree grab-bar flip run together,
    /// and the method ends when all three are done.
    /// </summary>
    async Task OpenDrawer()
    {
        SongList.IsVisible = true;
        keypad.IsVisible = false;
        Backdrop.IsVisible = true;

        await Task.WhenAll(
            Backdrop.FadeTo(1.0, duration),
            KeyPadBottomToolbar.TranslateTo(0, openY, duration, Easing.CubicInOut),
            grabBar.RotateXTo(180, 250));

        // The grab bar's top padding is set to -5 in the open state; CloseDrawer sets it back to
        // -8.
        grabBar.Padding = new Thickness(0, -5, 0, 0);
    }

    /// <summary>
    /// This mirrors OpenDrawer in reverse: it animates first, then hides the backdrop and list and
    /// brings back the keypad, so nothing vanishes mid-slide.
    /// </summary>
    async Task CloseDrawer()
    {
        await Task.WhenAll(
            Backdrop.FadeTo(0, duration),
            KeyPadBottomToolbar.TranslateTo(0, 0, duration, Easing.CubicInOut),
            grabBar.RotateXTo(0, 250));

        grabBar.Padding = new Thickness(0, -8, 0, 0);
        Backdrop.IsVisible = false;
        keypad.IsVisible = true;
        SongList.IsVisible = false;
    }

    /// <summary>
    /// Opens the last song when AllowFrameTap is set, showing progress text and waiting 500 ms
    /// before navigating. It then clears the screen and labels the same way the enter button does.
    /// </summary>
    private async void Frame_Tapped(object sender, EventArgs e)
    {
        string lastSong = Preferences.Get("LastSong", "");
        if (lastSong != null && AllowFrameTap)
        {
            framelbl2.IsVisible = false;
            framelbl3.IsVisible = false;
            framelbl1.Text = "Getting things ready";

            await Task.Delay(500);
            await Shell.Current.GoToAsync("ReadHymn?number=" + lastSong);

            TranslucentFrame.InputTransparent = true;
            
            screen.Text = "0";
            framelbl1.Text = "";
            framelbl2.Text = "";
            framelbl3.Text = "";
            framelbl1.IsVisible = false;
            framelbl2.IsVisible = false;
            framelbl3.IsVisible = false;
        }
        return;
    }
}
