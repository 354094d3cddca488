/*
 * Runs the floating menu buttons, the bottom drawers and the like toggle on the hymn reading page,
 * and loads each hymn's scripture and notes. Scrolling down past a small offset collapses the menu
 * buttons behind the plus button, and scrolling back near the top brings them out again. The
 * keypad, notes and English version drawers all share one Backdrop, which is made visible before
 * it fades in and hidden only after it fades out. Each open or closed flag is set after its
 * animation finishes. Scripture and notes are read from the database off the UI thread and written
 * to the labels on the main thread.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using quaviza.Classes;
using Microsoft.Maui.Controls.Shapes;
using Plugin.Maui.Audio;
using SkiaSharp;

namespace quaviza;

public partial class ReadHymn : ContentPage
{
    /// <summary>
    /// Turns input back on before animating, so the buttons take taps while still moving in. The
    /// durations run from 200 to 500 ms, so the font size button arrives first and the English
    /// button last.
    /// </summary>
    private async Task ExpandButtons()
    {
        areMenuButtonsExpanded = true;

        EnglishBtn.InputTransparent = false;
        ShareBtn.InputTransparent = false;
        DraggableLikeBtn.InputTransparent = false;
        FontSizeSliderBtn.InputTransparent = false;

        List<Task> animations = new List<Task>();
        animations.Add(FontSizeSliderBtn.TranslateTo(0, 0, 200, Easing.SpringIn));
        animations.Add(ShareBtn.TranslateTo(0, 0, 300, Easing.SpringIn));
        animations.Add(DraggableLikeBtn.TranslateTo(0, 0, 400, Easing.SpringIn));
        animations.Add(EnglishBtn.TranslateTo(0, 0, 500, Easing.SpringIn));

        animations.Add(FontSizeSliderBtn.FadeTo(1, 200, Easing.CubicInOut));
        animations.Add(ShareBtn.FadeTo(1, 300, Easing.CubicInOut));
        animations.Add(DraggableLikeBtn.FadeTo(1, 400, Easing.CubicInOut));
        animations.Add(EnglishBtn.FadeTo(1, 500, Easing.CubicInOut));

        animations.Add(FontSizeSliderBtn.ScaleTo(1, 200, Easing.CubicInOut));
        animations.Add(ShareBtn.ScaleTo(1, 300, Easing.CubicInOut));
        animations.Add(DraggableLikeBtn.ScaleTo(1, 400, Easing.CubicInOut));
        animations.Add(EnglishBtn.ScaleTo(1, 500, Easing.CubicInOut));

        // The plus button hides at the same time; this task is not awaited.
        CollapseMenuButton();
       
        await Task.WhenAll(animations);
        
    }

    /// <summary>
    /// Pushes each button down by a multiple of 42 (English 42, like 84, share 126, font size 168),
    /// so they stack toward the plus button. The farthest button gets the longest time, 500 ms.
    /// </summary>
    private async Task CollapseButtons()
    {
        List<Task<bool>> animations = new List<Task<bool>>();
       
       
        animations.Add(FontSizeSliderBtn.TranslateTo(0, 168, 500, Easing.SpringOut));
        animations.Add(ShareBtn.TranslateTo(0, 126, 400, Easing.SpringOut));
        animations.Add(DraggableLikeBtn.TranslateTo(0, 84, 300, Easing.SpringOut));
        animations.Add(EnglishBtn.TranslateTo(0, 42, 200, Easing.SpringOut));

        animations.Add(FontSizeSliderBtn.FadeTo(0, 500, Easing.CubicInOut));
        animations.Add(ShareBtn.FadeTo(0, 400, Easing.CubicInOut));
        animations.Add(DraggableLikeBtn.FadeTo(0, 300, Easing.CubicInOut));
        animations.Add(EnglishBtn.FadeTo(0, 200, Easing.CubicInOut));

        animations.Add(FontSizeSliderBtn.ScaleTo(0, 500, Easing.CubicInOut));
        animations.Add(ShareBtn.ScaleTo(0, 400, Easing.CubicInOut));
        animations.Add(DraggableLikeBtn.ScaleTo(0, 300, Easing.CubicInOut));
        animations.Add(EnglishBtn.ScaleTo(0, 200, Easing.CubicInOut));

        // Brings the plus button back while the other buttons are still hiding.
        ExpandMenuButton();
        // An animation reports true when it was cancelled: an expand that started meanwhile has
        // taken the buttons back, so they stay tappable and expanded.
        if ((await Task.WhenAll(animations)).Contains(true))
            return;

        // Taps stop reaching the buttons only after they are fully hidden.
        ShareBtn.InputTransparent = true;
        EnglishBtn.InputTransparent = true;
        DraggableLikeBtn.InputTransparent = true;
        FontSizeSliderBtn.InputTransparent = true;
        areMenuButtonsExpanded = false;
    }

    /// <summary>
    /// Slides the plus button 42 down, fades it and shrinks it over 600 ms. It returns without
    /// waiting for these animations.
    /// </summary>
    private async Task CollapseMenuButton()
    {
        List<Task> animations = new List<Task>();
        animations.Add(PlusBtn.TranslateTo(0, 42, 600, Easing.SpringOut));
        animations.Add(PlusBtn.FadeTo(0, 600, Easing.CubicInOut));
        animations.Add(PlusBtn.ScaleTo(0, 600, Easing.CubicInOut));
    }

    private async Task ExpandMenuButton()
    {
        // A zero-length move to 42 makes the rise to 0 always start from the collapsed offset.
        await PlusBtn.TranslateTo(0, 42, 0, Easing.SpringOut);
        List<Task> animations = new List<Task>();
        animations.Add(PlusBtn.TranslateTo(0, 0, 300, Easing.SpringIn));
        animations.Add(PlusBtn.FadeTo(1, 300, Easing.CubicInOut));
        animations.Add(PlusBtn.ScaleTo(1, 300, Easing.CubicInOut));
    }

    /// <summary>
    /// Turns the scroll offset into a factor and collapses the menu when its ceiling is at least
    /// 10, or expands it otherwise. Every scroll event starts a new set of animations. The cancel
    /// check in CollapseButtons covers an expand that cuts in.
    /// </summary>
    private async void ReadScrollView_Scrolled(object sender, ScrolledEventArgs e)
    {
        await Task.Run(async () =>
        {
            var scrollView = sender as ScrollView;
            double viewportHeight = scrollView.Height;
            double halfHeight = viewportHeight / 2;
            double ScrollHeight = 100 - viewportHeight;
            double adjusted_e = halfHeight - viewportHeight;
            // With height 800 and ScrollY 20: ScrollHeight is -700 and adjusted_e is -400, so
            // factor = 20 - 400*20/700 ≈ 8.57. Its ceiling is 9, so the buttons expand.
            double factor = scrollView.ScrollY - (adjusted_e * (scrollView.ScrollY / ScrollHeight));

            // The animations are started on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Math.Ceiling(factor) >= 10)
                {
                    await CollapseButtons();
                }
                else
                {
                    await ExpandButtons();
                }
            });

        });
    }
        
    /// <summary>
    /// Fades all five buttons, the plus button included, over 250 ms, then disables them so they
    /// can't be tapped while invisible. Translation, scale and areMenuButtonsExpanded are left as
    /// they are.
    /// </summary>
    private async Task FadeAndDisableElements()
    {
        uint animDuration = 250;

        // Create animation tasks
         Task[] animations = new[]
        {
            ShareBtn.FadeTo(0, animDuration, Easing.CubicInOut),
            DraggableLikeBtn.FadeTo(0, animDuration, Easing.CubicInOut),
            EnglishBtn.FadeTo(0, animDuration, Easing.CubicInOut),
            FontSizeSliderBtn.FadeTo(0, animDuration, Easing.CubicInOut),
            PlusBtn.FadeTo(0, animDuration, Easing.CubicInOut)
        };

        // Run animations and set IsEnabled = false after animation completes
        await Task.WhenAll(animations);
        
        ShareBtn.IsEnabled = false;
        DraggableLikeBtn.IsEnabled = false;
        EnglishBtn.IsEnabled = false;
        FontSizeSliderBtn.IsEnabled = false;
        PlusBtn.IsEnabled = false;
    }

    private async Task FadeAndEnableElements()
    {
        uint animDuration = 250;

        // The buttons are enabled before fading in, so they respond during the fade.
        ShareBtn.IsEnabled = true;
        DraggableLikeBtn.IsEnabled = true;
        EnglishBtn.IsEnabled = true;
        FontSizeSliderBtn.IsEnabled = true;
        PlusBtn.IsEnabled = true;
        
        // Create animation tasks
        Task[] animations = new[]
        {
            ShareBtn.FadeTo(1, animDuration, Easing.CubicInOut),
            DraggableLikeBtn.FadeTo(1, animDuration, Easing.CubicInOut),
            EnglishBtn.FadeTo(1, animDuration, Easing.CubicInOut),
            FontSizeSliderBtn.FadeTo(1, animDuration, Easing.CubicInOut),
            PlusBtn.FadeTo(1, animDuration, Easing.CubicInOut)
        };

        // Run animations
        await Task.WhenAll(animations);
    }

    /// <summary>
    /// Moves playRing to its resting spot and pushes bottomMenu 38 down over 4.5 s, both at once.
    /// The seek slider appears only after both finish.
    /// </summary>
    public async Task AnimateAudioPlayer()
    {
        // Create animation tasks
        Task[] animations = new[]
        {
            playRing.TranslateTo(0, 0, 4500, Easing.CubicInOut),
            bottomMenu.TranslateTo(0, 38, 4500, Easing.CubicInOut)
        };
        // Run animations, then show the seek slider
        await Task.WhenAll(animations);
        slideSeek.Opacity = 1;  
    }

    private async Task UpdateHymnLikeStatus(string status, string hymnId)
    {
        await _database.UpdateLikeStatusAsync(status, hymnId);
    }

    /// <summary>
    /// isFavorite decides the direction. A like plays a sound and stores "2", and an unlike stores
    /// "1" with no sound.
    /// </summary>
    private async void BtnLike_Clicked(object sender, EventArgs e)
    {
        

        if (!isFavorite)
        {
            // ✅ Play "like" sound only if not already favorite
            try
            {
                // A new player is created on every like; the previous one is disposed first.
                likePlayer?.Dispose();
                likePlayer = audioManager.CreatePlayer(GetStreamFromFile("like.wav"));
                likePlayer.Play();
                // The heart changes before the database write. If the sound or the write throws,
                // the catch puts the outline back.
                isFavorite = true;
                PathLikeOutline.IsVisible = false;
                PathLikeFilled.IsVisible = true;
                // "2" marks a hymn as liked and "1" as not liked, keyed by the current hymn
                // number.
                await UpdateHymnLikeStatus("2", _newPosition);
            }
            catch
            {
                // Nothing was stored, so the heart shows the hymn as not liked.
                isFavorite = false;
                PathLikeOutline.IsVisible = true;
                PathLikeFilled.IsVisible = false;
            }
           
        }
        else
        {
            // Remove from favorites
            isFavorite = false;
            PathLikeOutline.IsVisible = true;
            PathLikeFilled.IsVisible = false;
            await UpdateHymnLikeStatus("1", _newPosition);
        }
    }

    /// <summary>
    /// While dragging, only downward movement (positive TotalY) moves the toolbar, measured from
    /// openY. On release, a total drag under 110 snaps it open again, and anything more closes it.
    /// For example, 80 reopens and 150 closes.
    /// </summary>
    private async void KeyPadBottomToolbar_PanUpdated(object sender, PanUpdatedEventArgs e)
    {
        if (e.StatusType == GestureStatus.Running)
        {
            // The keypad counts as not open during a drag. OpenDrawer sets it back to true if the
            // toolbar snaps back.
            isKeyPadOpen = false;
            lastPanY = e.TotalY;

            // Adjust if scrolling down
            if (e.TotalY > 0)
            {
                KeyPadBottomToolbar.TranslationY = openY + e.TotalY;
            }
        }
        else if (e.StatusType == GestureStatus.Completed)
        {
            if (lastPanY < 110)
            {
                await OpenDrawer();
            }
            else
            {
                await CloseDrawer();
            }
        }
    }

    private async void KeypadIcon_Tapped(object sender, EventArgs e)
    {
        // The two tilts run one after the other, 40° over 60 ms and then back over 50 ms.
        await keypadButton.RotateXTo(40, 60, Easing.Linear);
        await keypadButton.RotateXTo(0, 50, Easing.Linear);

        // The English drawer is closed first, so the two drawers never share the backdrop at once.
        if (isEngVersionOpen)
        {
            await CloseEngVersionDrawer();
        }
            
            if (!isKeyPadOpen)
                await OpenDrawer();
            else
                await CloseDrawer();
    }

    /// <summary>
    /// Closes every drawer that is open. Each close fades and hides the backdrop.
    /// </summary>
    private async void Backdrop_Tapped(object sender, EventArgs e)
    {
        if (isKeyPadOpen)
            await CloseDrawer();
        if (isSongNotesOpen)
            await CloseNotesDrawer();
        if (isEngVersionOpen)
            await CloseEngVersionDrawer();
    }

    private async void NotesDrawer_OnClose(object sender, EventArgs e)
    {
          // The guard keeps a closed drawer from animating again and keeps the backdrop from being
          // hidden twice.
          if(isSongNotesOpen)
             await CloseNotesDrawer();
    }

    private async void EngDrawer_OnClose(object sender, EventArgs e)
    {
        if (isEngVersionOpen)
            await CloseEngVersionDrawer();
    }

    /// <summary>
    /// The keypad rests at Y 150 while audio plays and at openY otherwise. isPlaying is read once,
    /// at open time.
    /// </summary>
    private async Task OpenDrawer()
    {
        Backdrop.IsVisible = true;
        if (isPlaying) // Open above bottom player
        {
            await Task.WhenAll(
                Backdrop.FadeTo(1, duration),
                KeyPadBottomToolbar.TranslateTo(0, 150, duration, Easing.CubicInOut)
                );
        }
        else // Open above bottom toolbar
        {
            await Task.WhenAll(
                   Backdrop.FadeTo(1, duration),
                   KeyPadBottomToolbar.TranslateTo(0, openY, duration, Easing.CubicInOut)
               );
        }

        isKeyPadOpen = true;
    }

    /// <summary>
    /// Slides the toolbar to the page height, just below the visible page. The backdrop keeps
    /// blocking taps until the slide ends.
    /// </summary>
    private async Task CloseDrawer()
    {

        await Task.WhenAll(
            Backdrop.FadeTo(0, duration),
            KeyPadBottomToolbar.TranslateTo(0, ReadPage.Height, duration, Easing.CubicInOut)
        );
        Backdrop.IsVisible = false;
        isKeyPadOpen = false;
    }

    /// <summary>
    /// TrimEnd removes trailing whitespace from the body and the reference. When no row is found, a
    /// placeholder is shown and the verse is cleared.
    /// </summary>
    public async Task GetScripture(string current_song)
    {
        await Task.Run(async () =>
        {
            {
                var scripture = await _database.GetScriptureAsync(current_song);

                Device.BeginInvokeOnMainThread(() =>
                {
                    if (scripture != null)
                    {
                        lblBody.Text = scripture.body.TrimEnd();
                        lblVerse.Text = scripture.reference.TrimEnd();
                    }
                    else
                    {
                        lblBody.Text = "Content not available!";
                        lblVerse.Text = "";
                    }
                });
            }
        });
       
    }

    public async Task GetNotes(string note_number)
    {
        await Task.Run(async () =>
        {
            {
                // The note_number argument is ignored and the current hymn is used. A hymn with no
                // themes row or no notes gets the placeholder text below.
                string notes = (await _database.GetThemesAsync(_newPosition))?.notes ?? "";
                // Notes are separated by ';' and blank pieces are dropped. "Grace; ;Faith "
                // becomes "• Grace\n• Faith\n".
                string[] splittedNotes = notes.Split(';');
                string bulletText = "";


                foreach (var note in splittedNotes)
                {
                    if (!string.IsNullOrWhiteSpace(note))
                    {
                        bulletText += "• " + note.Trim() + "\n"; // Trim spaces + add new line
                    }
                }

                Device.BeginInvokeOnMainThread(() =>
                {
                    // A note list that is empty or only blanks shows the placeholder.
                    if (!string.IsNullOrWhiteSpace(bulletText))
                    {
                        keyPoints.Text = bulletText;
                    }
                    else
                    {
                        keyPoints.Text = "Content not available!";
                    }
                });
            }
        });

    }

    /// <summary>
    /// Writes the current hymn number into the header, then slides the drawer to Height - 520, so
    /// it fills the bottom 520 units of the page.
    /// </summary>
    private async Task OpenNotesDrawer()
    {
        keyPoints_Song_numb.Text = _newPosition;
        Backdrop.IsVisible = true;
        await Task.WhenAll(
            Backdrop.FadeTo(1, duration),
            SongNotesDrawer.TranslateTo(0, ReadPage.Height - 520, duration, Easing.CubicInOut) // show upward
        );
        isSongNotesOpen = true;
    }

    private async Task CloseNotesDrawer()
    {
        await Task.WhenAll(
            Backdrop.FadeTo(0, duration),
            SongNotesDrawer.TranslateTo(0, ReadPage.Height, duration, Easing.CubicInOut) // hide downward
        );
        Backdrop.IsVisible = false;
        isSongNotesOpen = false;
    }

    /// <summary>
    /// Uses the same 520-unit position as the notes drawer. The flag is set only after the slide
    /// finishes.
    /// </summary>
    private async Task OpenEngVersionDrawer()
    {
        Backdrop.IsVisible = true;
        await Task.WhenAll(
            Backdrop.FadeTo(1, duration),
            EngVersionDrawer.TranslateTo(0, ReadPage.Height - 520, duration, Easing.CubicInOut) // show upward
        );
        isEngVersionOpen = true;
    }

    /// <summary>
    /// The backdrop is hidden only after the fade, so it keeps blocking taps until the drawer is
    /// gone.
    /// </summary>
    private async Task CloseEngVersionDrawer()
    {
        await Task.WhenAll(
            Backdrop.FadeTo(0, duration),
            EngVersionDrawer.TranslateTo(0, ReadPage.Height, duration, Easing.CubicInOut) // hide downward
        );
        Backdrop.IsVisible = false;
        isEngVersionOpen = false;
    }
   
}
