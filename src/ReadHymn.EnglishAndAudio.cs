/*
 * Runs the English translation drawer and audio playback for the hymn shown on the reading page.
 * The English button loads the English text for the current position and opens or closes its
 * drawer, depending on isEngVersionOpen. The play button toggles on isPlaying. PlayAudio builds a
 * player from an embedded resource and starts two half-second timers that move the seek slider and
 * stop playback at the end. The fields player, isPlaying, audioFile and userIsDraggingSlider are
 * shared by these handlers.
 */
using quaviza.Services;
using quaviza.Classes;
using System.Runtime.CompilerServices;
using Microsoft.Maui.ApplicationModel;
using SkiaSharp;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Plugin.Maui.Audio;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Graphics.Text;
using Microsoft.Maui;

namespace quaviza;

public partial class ReadHymn : ContentPage
{
    private async void EnglishBtn_Tapped(object sender, System.EventArgs e)
    {
        // The quick tilt and return takes about 110 ms and finishes before the drawer logic runs,
        // serving as tap feedback.
        await EnglishBtn.RotateXTo(40, 60, Easing.Linear);
        await EnglishBtn.RotateXTo(0, 50, Easing.Linear);

        if (isEngVersionOpen == false)
        {
            // This call is not awaited, so the drawer starts opening while the database query is
            // still running, and the labels fill in when it returns.
            LoadEnglishHymnAsync(_newPosition);
            await OpenEngVersionDrawer();
        }
        else
        {
            await CloseEngVersionDrawer();
        }
    }

    private async Task LoadEnglishHymnAsync (string hymnNumber)
    {
        // Only the first row is used; a null or empty result only changes the title, leaving the
        // other labels with whatever they held before.
        var data = await _database.LoadEnglishNumberAsync(hymnNumber);
        if (data != null && data.Count > 0)
        {
            var item = data[0];
            song_numb_eng.Text = "Song no." + item.hymn_numb;
            title_eng.Text = item.title;
            key_eng.Text = item.key;
            verse1_eng.Text = item.verse1;
            chorus_eng.Text = item.chorus;
            verse2_eng.Text = item.verse2;
            verse3_eng.Text = item.verse3;
            verse4_eng.Text = item.verse4;
            verse5_eng.Text = item.verse5;
            verse6_eng.Text = item.verse6;

            // Verses
            if (item.verse1 == "")
            {
                verse1_block.IsVisible = false;
            }
            else
            {
                verse1_block.IsVisible = true;
            }

            // Chorus
            if (item.chorus == "")
            {
                chorus_block.IsVisible = false;
            }
            else
            {
                chorus_block.IsVisible = true;
            }

            // Verses
            if (item.verse1 == "")
            {
                verse1_block.IsVisible = false;
            }
            else
            {
                verse1_block.IsVisible = true;
            }

            // Verses
            if (item.verse2 == "")
            {
                verse2_block.IsVisible = false;
            }
            else
            {
                verse2_block.IsVisible = true;
            }

            // Verses
            if (item.verse3 == "")
            {
                verse3_block.IsVisible = false;
            }
            else
            {
                verse3_block.IsVisible = true;
            }

            // Verses
            if (item.verse4 == "")
            {
                verse4_block.IsVisible = false;
            }
            else
            {
                verse4_block.IsVisible = true;
            }

            // Verses
            if (item.verse5 == "")
            {
                verse5_block.IsVisible = false;
            }
            else
            {
                verse5_block.IsVisible = true;
            }

            // Verses
            if (item.verse6 == "")
            {
                verse6_block.IsVisible = false;
            }
            else
            {
                verse6_block.IsVisible = true;
            }
        }
        else
        {
            title_eng.Text = "English not available!";
        }
    }

    private async void SongNotesIcon_Tapped(object sender, System.EventArgs e)
    {
        await speechButton.RotateXTo(40, 60, Easing.Linear);
        await speechButton.RotateXTo(0, 50, Easing.Linear);
        // Notes and scripture are reloaded on every tap, whether the drawer is opening or closing.
        GetNotes(_newPosition);
        GetScripture(_newPosition);
        if (isSongNotesOpen == false)
        {
            await OpenNotesDrawer();
        }
        else
        {
            await CloseNotesDrawer();
        }
    }

    // AUDIO
        public async void PlayAudio()
        {
            // Both animations run together: the ring rises 38 units and the menu returns to offset
            // 0. StopAudio reverses these offsets, so the two methods must keep matching values.
            await Task.WhenAll(
                playRing.TranslateTo(0, -38, 500, Easing.CubicInOut),
                bottomMenu.TranslateTo(0, 0, 500, Easing.CubicInOut)
            );
            // isPlaying and the Stop icon are set before the player exists, so a failed load must
            // call StopAudio to reset them.
            isPlaying = true;
			btnPlay.ImageSource = "stop.svg";

            try
            {
                // The resource name is built from the audioFile value, so it has to match an
                // embedded file under the ResAudio folder exactly, including its extension. The
                // previous player is disposed first.
                player?.Dispose();
                player = audioManager.CreatePlayer(GetStreamFromFile(audioFile));
                player.Play();
            }
            catch
            {
                // No player for this hymn: the bar goes back and the no-audio message shows.
                player = null;
                MessagingCenter.Send($"{_songNumber}", "showNoAudioToast");
                StopAudio();
                return;
            }
            // The slider range is in seconds, the same unit as CurrentPosition, so the slider
            // value can be passed straight to Seek.
            slideSeek.Maximum = player.Duration;
            slideSeek.IsEnabled = player.CanSeek;

            // Each timer keeps firing every half second only while its callback returns true,
            // which is while the player reports it is playing.
            Device.StartTimer(TimeSpan.FromSeconds(0.5), UpdatePosition);

            Device.StartTimer(TimeSpan.FromSeconds(0.5), () =>
            {
                // Convert.ToInt16 rounds both values to whole seconds. For example, a position of
                // 181.6 and a duration of 182.3 both become 182, so playback stops up to about
                // half a second before the real end.
                if (Convert.ToInt16(player.CurrentPosition) == Convert.ToInt16(player.Duration))
                {
                    StopAudio();
                }

                return player.IsPlaying;
            });

        }

        public async void StopAudio()
        {
            await Task.WhenAll(
                playRing.TranslateTo(0, 0, 500, Easing.CubicInOut),
                bottomMenu.TranslateTo(0, 38, 500, Easing.CubicInOut)
            );
            isPlaying = false;
			btnPlay.ImageSource = "play.svg";
            // The null check covers the case where player creation failed and the catch set player
            // to null.
            player?.Stop();            
        }
    
    private bool UpdatePosition()
    {
        if (!userIsDraggingSlider)
        {
            // The handler is detached during this write so the timer's update does not look like a
            // user move, which would call Seek on every tick.
            slideSeek.ValueChanged -= slideSeek_ValueChanged;
            slideSeek.Value = player.CurrentPosition;
            slideSeek.ValueChanged += slideSeek_ValueChanged;
            lblPosition.Text = TimeSpan.FromSeconds(player.CurrentPosition).ToString(@"mm\:ss");
        }
        return player.IsPlaying;
    }

    void slideSeek_ValueChanged(object sender, ValueChangedEventArgs e)
    {
        // A seek is skipped when the slider sits exactly at the duration, but the time label is
        // still updated.
        if (slideSeek.Value != player.Duration)
        {
            player.Seek(slideSeek.Value);
        }
        lblPosition.Text = TimeSpan.FromSeconds(slideSeek.Value).ToString(@"mm\:ss");
    }

    private void slideSeek_DragCompleted(object sender, EventArgs e)
    {
        userIsDraggingSlider = false;
    }

    private void slideSeek_DragStarted(object sender, EventArgs e)
    {
        userIsDraggingSlider = true;
    }

    private void BtnPlay_Clicked(object sender, EventArgs e)
    {
        if (isPlaying == false)
        {
            // When no audio file is set, only the toast is sent; isPlaying, the icon and the
            // animations are left unchanged.
            if (string.IsNullOrEmpty(audioFile))
            {
                MessagingCenter.Send($"{_songNumber}", "showNoAudioToast");
            }
            else
            {
                PlayAudio();
            }
        }
        else
        {
            StopAudio();
        }
    }

    private Stream GetStreamFromFile(string filename)
    {
        var assembly = typeof(App).GetTypeInfo().Assembly;
        // The name is the root namespace, the folder and the file name joined by dots.
        // GetManifestResourceStream returns null when no embedded resource matches that name.
        var stream = assembly.GetManifestResourceStream("quaviza.ResAudio." + filename);

        return stream;
    }
}
