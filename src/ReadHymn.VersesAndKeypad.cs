/*
 * Builds the lyric views for a hymn page, keeps the page header in step with the carousel, and
 * turns a numeric keypad into carousel navigation. Chorus and verse views are created once with
 * bindings to the current hymn's fields, such as chorus, the verse texts and the visibility flags,
 * so they refresh from the bound item instead of being refilled by hand. Keypad digits edit the
 * screen text, and screen_TextChanged checks it against the range 1 to 225 and moves the carousel.
 * The carousel's PositionChanged handler then loads that hymn from the database, updates the
 * title, audio name and like state, and records the number in _newPosition. Sharing reads
 * _newPosition to fetch and format the lyrics for the system share sheet.
 */
using quaviza.Classes;
using quaviza.Services;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Storage;
using System.Text;

namespace quaviza;

public partial class ReadHymn : ContentPage
{
    #region VERSE STACK LAYOUTS

    /// <summary>
    /// Returns a container that starts hidden and shows only while the bound ChrsNotEmpty is true.
    /// Inside it, a thin accent bar in a 5-unit column sits beside the chorus label, setting the
    /// chorus apart from the verses.
    /// </summary>
    private StackLayout CreateChorusStack()
    {
        var stackLayout = new StackLayout()
        {
            IsVisible = false
        };
        stackLayout.SetBinding(IsVisibleProperty, "ChrsNotEmpty");

        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = new GridLength(5) },   // Line column (fixed width)
                new ColumnDefinition { Width = GridLength.Star }       // Paragraph column (stretch)
            }
        };

        // Line (BoxView) in the first column
        var line = new BoxView
        {
            Opacity = 0.5,
            BackgroundColor = (Microsoft.Maui.Graphics.Color)Application.Current.Resources ["Primary"],
            CornerRadius = 50,
            WidthRequest = 4,
            VerticalOptions = LayoutOptions.FillAndExpand,
        };
        grid.Children.Add(line);
        Grid.SetRow(line, 0);
        Grid.SetColumn(line, 0);

        // Label in the second column
        var label = new Label
        {
            HorizontalTextAlignment = TextAlignment.Start,
            Margin = new Thickness(10, 0, 0, 5)
        };
        // Two spans make up the label: a small fixed header and the chorus text. The header keeps
        // size 11, while the text span's size 20 is only a starting value until the bindings below
        // replace it.
        label.FormattedText = new FormattedString
        {
            Spans =
            {
                new Span
        {
            Text = "[ Chorus ]\n",
            FontSize = GetFontSize(11),
            Style = (Style)Application.Current.Resources ["VerseLabelStyle"]
        },
                new Span
        {
            FontSize = GetFontSize(20),
            LineHeight = 1.3,
            Style = (Style)Application.Current.Resources ["LabelStyle"]
        }
            }
        };
        // Text comes from the bound item's chorus field, and the size follows
        // CreateFontBinding(17) instead of the 20 set above.
        label.FormattedText.Spans [1].SetBinding(Span.TextProperty, "chorus");
        label.FormattedText.Spans [1].SetBinding(Span.FontSizeProperty, CreateFontBinding(17));
        grid.Children.Add(label);
        Grid.SetRow(label, 0);
        Grid.SetColumn(label, 1);

        stackLayout.Children.Add(grid);

        return stackLayout;
    }

    /// <summary>
    /// Builds one verse label in which visibilityBinding and textBinding are property paths on the
    /// bound hymn, and verseHeader is fixed text shown above the verse. For example, the header
    /// "Verse 2" gives a first span of "Verse 2\n". Unlike the chorus, the lyric span sets no Style
    /// of its own; the label itself uses LabelStyle.
    /// </summary>
    private Label CreateVerseLabel(string visibilityBinding, string textBinding, string verseHeader)
    {
        var label = new Label
        {
            Style = (Style)Application.Current.Resources ["LabelStyle"],
            Opacity = 0.9,
            HorizontalTextAlignment = TextAlignment.Start,
            Margin = new Thickness(0, 8, 0, 5)
        };
        label.SetBinding(VisualElement.IsVisibleProperty, visibilityBinding);

        label.FormattedText = new FormattedString
        {
            Spans =
            {
            new Span
                {
                    Text = verseHeader + "\n",
                    FontSize = GetFontSize(11),
                    Style = (Style)Application.Current.Resources ["VerseLabelStyle"]
                },
            new Span
                {
                    FontSize = GetFontSize(20),
                    LineHeight = 1.3
                }
            }
        };
        label.FormattedText.Spans [1].SetBinding(Span.TextProperty, textBinding);
        label.FormattedText.Spans [1].SetBinding(Span.FontSizeProperty, CreateFontBinding(17));

        return label;
    }
    #endregion

    #region DISPLAYING SONGS LOGIC

    /// <summary>
    /// Chooses between two color strings by the app's requested theme. Any theme other than Light,
    /// including Unspecified, takes the dark value.
    /// </summary>
    private Color GetAppThemeColor(string lightResourceOrColor, string darkResourceOrColor)
    {
        if (Application.Current.RequestedTheme == AppTheme.Light)
            return GetColorFromResourceOrCode(lightResourceOrColor);
        else
            return GetColorFromResourceOrCode(darkResourceOrColor);
    }

    /// <summary>
    /// Treats the argument first as a resource key and casts the resource it finds to Color. Only
    /// when no resource has that key is the string parsed as a color code, for example "#1E88E5". A
    /// resource under that key that is not a Color makes the cast throw.
    /// </summary>
    private Microsoft.Maui.Graphics.Color GetColorFromResourceOrCode(string resourceOrColor)
    {
        if (Application.Current.Resources.TryGetValue(resourceOrColor, out var resource))
            return (Microsoft.Maui.Graphics.Color)resource;
        else
            return Microsoft.Maui.Graphics.Color.FromArgb(resourceOrColor);
    }

    /// <summary>
    /// Returns the base size unchanged, so GetFontSize(20) is simply 20.
    /// </summary>
    private double GetFontSize(int baseSize)
    {
        return baseSize;
    }

    /// <summary>
    /// Runs for every carousel move, whether it comes from a swipe or from screen_TextChanged
    /// setting Position. Position is zero-based while hymn numbers start at 1, so position 11 loads
    /// hymn "12".
    /// </summary>
    async void carouselView_PositionChanged(object sender, PositionChangedEventArgs e)
    {
        await FadeAndDisableElements();
        var number = e.CurrentPosition + 1;
        // _newPosition is written before the database await so that a later call can overwrite it,
        // which the staleness check below relies on.
        _songNumber = number;
        _newPosition = number.ToString();
        var hymn = await _database.GetSingleHymnsAsync(number.ToString());
        // A later swipe has moved on while this hymn was read; that swipe's handler fills the page.
        if (_newPosition != number.ToString())
            return;
        audioFile = hymn.audio;
        marqueeTitle.Text = $"Song no.{_newPosition} - {hymn.title} - {hymn.title2}";
        // liked is stored as a code: 1 means not a favorite and 2 means a favorite. Any other
        // value leaves the button paths and isFavorite as they were for the previous hymn.
        favorite = Convert.ToInt16(hymn.liked);

        // Update the like button appearance based on the favorite status
        if (favorite == 1)
        {
            isFavorite = false;
            PathLikeOutline.IsVisible = true;
            PathLikeFilled.IsVisible = false;
        }
        else if (favorite == 2)
        {
            isFavorite = true;
            PathLikeOutline.IsVisible = false;
            PathLikeFilled.IsVisible = true;
        }

        //Check if audio is playing and stop it before switching songs
        if (isPlaying)
        {
            StopAudio();
        }

        await FadeAndEnableElements();
    }
    #endregion

    #region KEYPAD FUNCTIONALITY
    /// <summary>
    /// Fills the keypad grid with 3 auto-sized rows and 4 auto-sized columns. Digits 1 to 9 go in
    /// the first three columns, and backspace, clear and 0 are stacked in the fourth.
    /// </summary>
    async Task Load_Keypads()
    {
        keypad.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        keypad.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        keypad.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        keypad.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        keypad.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        keypad.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        keypad.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        AddToGrid(keypad, CreateTextButton("1", Btn1_Clicked), 0, 0);
        AddToGrid(keypad, CreateTextButton("2", Btn2_Clicked), 0, 1);
        AddToGrid(keypad, CreateTextButton("3", Btn3_Clicked), 0, 2);
        // The backspace button shows a glyph from the icomoon font instead of text.
        AddToGrid(keypad, CreateIconButton("icomoon", "\ue90b", BtnBackSpace_Clicked), 0, 3);

        AddToGrid(keypad, CreateTextButton("4", Btn4_Clicked), 1, 0);
        AddToGrid(keypad, CreateTextButton("5", Btn5_Clicked), 1, 1);
        AddToGrid(keypad, CreateTextButton("6", Btn6_Clicked), 1, 2);
        AddToGrid(keypad, CreateTextButton("C", BtnClear_Clicked), 1, 3);

        AddToGrid(keypad, CreateTextButton("7", Btn7_Clicked), 2, 0);
        AddToGrid(keypad, CreateTextButton("8", Btn8_Clicked), 2, 1);
        AddToGrid(keypad, CreateTextButton("9", Btn9_Clicked), 2, 2);
        AddToGrid(keypad, CreateTextButton("0", Btn0_Clicked), 2, 3);

    }

    /// <summary>
    /// Each digit button follows the same rule: a lone "0" is replaced, a text of 3 or more
    /// characters is left as it is, and otherwise the digit is appended. For example, "0" then 1
    /// gives "1", and then 2 gives "12". Every change raises screen_TextChanged, which checks the
    /// number and moves the carousel.
    /// </summary>
    void Btn1_Clicked(System.Object sender, System.EventArgs e)
    {
        _UserClickedButton = true;

        if (screen.Text == "0")
        {
            screen.Text = "1";
        }
        else if (screen.Text.Length >= 3)
        {
            // Don't add any more digits if already at maximum
            screen.Text = screen.Text;
        }
        else
        {
            screen.Text += "1";
        }
    }

    void Btn2_Clicked(System.Object sender, System.EventArgs e)
    {
        _UserClickedButton = true;

        if (screen.Text == "0")
        {
            screen.Text = "2";
        }
        else if (screen.Text.Length >= 3)
        {
            // Don't add any more digits if already at maximum
            screen.Text = screen.Text;
        }
        else
        {
            screen.Text += "2";
        }
    }

    void Btn3_Clicked(System.Object sender, System.EventArgs e)
    {
        _UserClickedButton = true;

        if (screen.Text == "0")
        {
            screen.Text = "3";

        }
        else if (screen.Text.Length >= 3)
        {
            // Don't add any more digits if already at maximum
            screen.Text = screen.Text;
        }
        else
        {
            screen.Text += "3";
        }
    }

    void Btn4_Clicked(System.Object sender, System.EventArgs e)
    {
        _UserClickedButton = true;

        if (screen.Text == "0")
        {
            screen.Text = "4";
        }
        else if (screen.Text.Length >= 3)
        {
            // Don't add any more digits if already at maximum
            screen.Text = screen.Text;
        }
        else
        {
            screen.Text += "4";
        }
    }

    void Btn5_Clicked(System.Object sender, System.EventArgs e)
    {
        _UserClickedButton = true;

        if (screen.Text == "0")
        {
            screen.Text = "5";
        }
        else if (screen.Text.Length >= 3)
        {
            // Don't add any more digits if already at maximum
            screen.Text = screen.Text;
        }
        else
        {
            screen.Text += "5";
        }
    }

    void Btn6_Clicked(System.Object sender, System.EventArgs e)
    {
        _UserClickedButton = true;

        if (screen.Text == "0")
        {
            screen.Text = "6";
        }
        else if (screen.Text.Length >= 3)
        {
            // Don't add any more digits if already at maximum
            screen.Text = screen.Text;
        }
        else
        {
            screen.Text += "6";
        }
    }

    /// <summary>
    /// Checks each new screen value. An empty value, "0" or anything above 225 shakes the entry and
    /// resets it to "0", while values from 1 to 225 become carousel positions 0 to 224. For
    /// example, "22" followed by 6 gives "226", which resets to "0", while "225" moves to position
    /// 224. BtnClear and a backspace down to nothing also arrive here as "0" or "", so they shake
    /// too.
    /// </summary>
    void screen_TextChanged(System.Object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
    {
        //Check if the entered number is beyond the maximum
        if (e.NewTextValue == "0" || (e.NewTextValue == "") || (Convert.ToInt32(e.NewTextValue) > 225))
        {
            // Shake the entry for visual feedback
            shake();
            // If the entered number is invalid, set it back to 0
            screen.Text = "0";
        }
        else
        {
            // If the entered number is valid, update the carousel view position
            carouselView.Position = Convert.ToInt16(e.NewTextValue) - 1;
        }
    }

    void Btn7_Clicked(System.Object sender, System.EventArgs e)
    {
        _UserClickedButton = true;

        if (screen.Text == "0")
        {
            screen.Text = "7";
        }
        else if (screen.Text.Length >= 3)
        {
            // Don't add any more digits if already at maximum
            screen.Text = screen.Text;
        }
        else
        {
            screen.Text += "7";
        }
    }

    void Btn8_Clicked(System.Object sender, System.EventArgs e)
    {
        _UserClickedButton = true;

        if (screen.Text == "0")
        {
            screen.Text = "8";
        }
        else if (screen.Text.Length >= 3)
        {
            // Don't add any more digits if already at maximum
            screen.Text = screen.Text;
        }
        else
        {
            screen.Text += "8";
        }
    }

    void Btn9_Clicked(System.Object sender, System.EventArgs e)
    {
        _UserClickedButton = true;

        if (screen.Text == "0")
        {
            screen.Text = "9";
        }
        else if (screen.Text.Length >= 3)
        {
            // Don't add any more digits if already at maximum
            screen.Text = screen.Text;
        }
        else
        {
            screen.Text += "9";
        }
    }

    /// <summary>
    /// Unlike the other digit buttons, this one does not set _UserClickedButton. On a lone "0" it
    /// keeps "0", so a leading zero is never typed.
    /// </summary>
    void Btn0_Clicked(System.Object sender, System.EventArgs e)
    {
        if (screen.Text == "0")
        {
            screen.Text = "0";
        }
        else if (screen.Text.Length >= 3)
        {
            // Don't add any more digits if already at maximum
            screen.Text = screen.Text;
        }
        else
        {
            screen.Text += "0";
        }
    }

    void BtnClear_Clicked(System.Object sender, System.EventArgs e)
    {
        screen.Text = "0";
    }

    /// <summary>
    /// Removes the last character: Remove cuts from the index of the final character before any
    /// trailing spaces to the end, so "123" becomes "12". Emptying the text passes "" through
    /// screen_TextChanged, and the second check puts back "0" if the text is still empty
    /// afterwards.
    /// </summary>
    void BtnBackSpace_Clicked(System.Object sender, System.EventArgs e)
    {
        if (screen.Text.Length > 0)
        {
            screen.Text = screen.Text.Remove(screen.Text.TrimEnd().Length - 1);
        }
        if (screen.Text.Length == 0)
        {
            screen.Text = "0";
        }
    }
    /*
    Animation
    */
    async void shake()
    {
        // Swings the entry left and right with offsets of 15, 9, 5 and 2, each move lasting 40 ms,
        // about 320 ms in all. Pending animations are cancelled first so that a second shake
        // restarts instead of running alongside the first.
        uint timeout = 40;
        screen.CancelAnimations();
        await screen.TranslateTo(-15, 0, timeout); // Left
        await screen.TranslateTo(15, 0, timeout);  // Right
        await screen.TranslateTo(-9, 0, timeout);  // Left
        await screen.TranslateTo(9, 0, timeout);   // Right
        await screen.TranslateTo(-5, 0, timeout);  // Left
        await screen.TranslateTo(5, 0, timeout);   // Right
        await screen.TranslateTo(-2, 0, timeout);  // Left
        await screen.TranslateTo(2, 0, timeout);   // Right
        screen.TranslationX = 0; // Reset to original position
    }

    /// <summary>
    /// Sets the number, audio name, title and like state for the hymn the page opens on, using
    /// _startNumber; at position 0 the carousel raises no PositionChanged to set them. The same
    /// liked codes apply as in carouselView_PositionChanged, but this method does not stop playback.
    /// </summary>
    private async Task StartUpSong()
    {
        //Normal loading
        var hymn = await _database.GetSingleHymnsAsync(_startNumber);
        // _newPosition is the number ShareHymnAsync reads, so it has to be set here, before any
        // PositionChanged has run.
        _newPosition = _startNumber;
        audioFile = hymn.audio;
        marqueeTitle.Text = $"Song no.{_startNumber} - {hymn.title} - {hymn.title2}";
        favorite = Convert.ToInt16(hymn.liked);

        // Update the like button appearance based on the favorite status
        if (favorite == 1)
        {
            PathLikeOutline.IsVisible = true;
            PathLikeFilled.IsVisible = false;
            isFavorite = false;
        }
        else if (favorite == 2)
        {
            PathLikeOutline.IsVisible = false;
            PathLikeFilled.IsVisible = true;
            isFavorite = true;
        }
    }
    #endregion

    #region LIKE BUTTON RESPONSE
    /// <summary>
    /// Tilts the like button 40 degrees around the X axis in 60 ms and back in 50 ms. It then hands
    /// the tap to BtnLike_Clicked with the same sender and arguments, so the like toggle runs only
    /// after the animation finishes.
    /// </summary>
    async void LikeButton_Tapped(object sender, EventArgs e)
    {
        await DraggableLikeBtn.RotateXTo(40, 60, Easing.Linear);
        await DraggableLikeBtn.RotateXTo(0, 50, Easing.Linear);

        BtnLike_Clicked(sender, e);
    }
    #endregion

    #region SHARING BUTTON FUNCTIONALITY
    /// <summary>
    /// Shares the hymn recorded in _newPosition after the same tilt animation the like button uses.
    /// </summary>
    async void ShareBtn_Tapped(object sender, EventArgs e)
    {
        await ShareBtn.RotateXTo(40, 60, Easing.Linear);
        await ShareBtn.RotateXTo(0, 50, Easing.Linear);
        await ShareHymnAsync(_newPosition);
    }
    /// <summary>
    /// Loads lyrics for hymnNumber through the English or the other query, chosen by
    /// isEngVersionOpen; both return Hymn_Eng rows. Only the first row is used, and a null or empty
    /// result shares nothing.
    /// </summary>
    async Task ShareHymnAsync(string hymnNumber)
    {
        List<Hymn_Eng> lyrics;
        if (isEngVersionOpen == true)
        {
            lyrics = await _database.LoadSharingEngLyricsAsync(hymnNumber);

        }
        else
        {
            lyrics = await _database.LoadSharingLyricsAsync(hymnNumber);
        }

        if (lyrics != null && lyrics.Count > 0)
        {
            var lyric = lyrics [0];

            // Combine the title, subtitle, key, verses, and chorus into a single string
            var shareText = new StringBuilder();
            shareText.AppendLine(lyric.title);

            if (!string.IsNullOrEmpty(lyric.title2))
            {
                shareText.AppendLine(lyric.title2);
            }

            if (!string.IsNullOrEmpty(lyric.key))
            {
                shareText.AppendLine(lyric.key);
            }

            // Include verses and chorus
            if (!string.IsNullOrEmpty(lyric.verse1))
            {
                // Sections appear in the order verse 1, chorus, then verses 2 to 6, and each is
                // skipped when empty. The blank line before verse 1 separates it from the title
                // block. Every section ends with a blank line except verse 6, whose gap comes from
                // the line added before the app name.
                shareText.AppendLine();
                shareText.AppendLine("Verse 1:");
                shareText.AppendLine(lyric.verse1);
                shareText.AppendLine();
            }
            if (!string.IsNullOrEmpty(lyric.chorus))
            {
                shareText.AppendLine("Chorus:");
                shareText.AppendLine(lyric.chorus);
                shareText.AppendLine();
            }
            if (!string.IsNullOrEmpty(lyric.verse2))
            {
                shareText.AppendLine("Verse 2:");
                shareText.AppendLine(lyric.verse2);
                shareText.AppendLine();
            }
            if (!string.IsNullOrEmpty(lyric.verse3))
            {
                shareText.AppendLine("Verse 3:");
                shareText.AppendLine(lyric.verse3);
                shareText.AppendLine();
            }
            if (!string.IsNullOrEmpty(lyric.verse4))
            {
                shareText.AppendLine("Verse 4:");
                shareText.AppendLine(lyric.verse4);
                shareText.AppendLine();
            }
            if (!string.IsNullOrEmpty(lyric.verse5))
            {
                shareText.AppendLine("Verse 5:");
                shareText.AppendLine(lyric.verse5);
                shareText.AppendLine();
            }
            if (!string.IsNullOrEmpty(lyric.verse6))
            {
                shareText.AppendLine("Verse 6:");
                shareText.AppendLine(lyric.verse6);
            }
            // Include the app name at the end
            shareText.AppendLine();
            shareText.AppendLine("Lyrics shared from Quaviza App.");

            // The same sentence serves as the share title and as the last line of the text.
            var request = new ShareTextRequest
            {
                Text = shareText.ToString(), // Convert the StringBuilder to a string
                Title = "Lyrics shared from Quaviza App."
            };

            await Share.RequestAsync(request);
        }
    }
    #endregion

    #region FONTSIZE BUTTON
    /// <summary>
    /// Toggles the font slider after the tilt animation, keeping isFontSizeSliderVisible in step
    /// with the slider's IsVisible.
    /// </summary>
    async void FontSizeSliderBtn_Tapped(object sender, TappedEventArgs e)
    {
        await FontSizeSliderBtn.RotateXTo(40, 60, Easing.Linear);
        await FontSizeSliderBtn.RotateXTo(0, 50, Easing.Linear);
        // Show on/off fontSlider depending on the current state of isFontSizeSliderVisible
        if (isFontSizeSliderVisible == false)
        {
            FontSlider.IsVisible = true;
            isFontSizeSliderVisible = true;
        }
        else
        {
            FontSlider.IsVisible = false;
            isFontSizeSliderVisible = false;
        }

    }
    #endregion

    #region PLUS BUTTON
    /// <summary>
    /// Expands or collapses the menu buttons depending on areMenuButtonsExpanded, and awaits that
    /// animation before the handler ends.
    /// </summary>
    private async void PlusButton_Tapped(object sender, EventArgs e)
    {
        if (!areMenuButtonsExpanded)
        {
            await ExpandButtons();
        }
        else
        {
            await CollapseButtons();
        }
    }
    #endregion



}
