/*
 * Wraps one Plugin.Maui.Audio player over an embedded audio resource and reports its playback
 * position once per second. LoadAudio swaps in a new player. Play, Pause and Stop drive both the
 * player and the one-second timer, and OnPlaybackEnded stops the timer and reports position 0.
 * Every control method does nothing until a LoadAudio call has succeeded.
 */
using Plugin.Maui.Audio;
using System;
using System.IO;
using System.Reflection;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Graphics;
using SQLite;

namespace quaviza.Services
{
    [Preserve(AllMembers = true)]
    public class AudioService
    {
        private IAudioPlayer _audioPlayer;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so OnPlaybackPositionChanged
        /// subscribers are called off the UI thread on each tick.
        /// </summary>
        private readonly System.Timers.Timer _timer;

        public event Action<double> OnPlaybackPositionChanged;

        public AudioService()
        {
            _timer = new System.Timers.Timer(1000);
            _timer.Elapsed += (sender, e) =>
            {
                if (_audioPlayer != null)
                {
                    OnPlaybackPositionChanged?.Invoke(_audioPlayer.CurrentPosition);
                }
            };
        }

        /// <summary>
        /// Both read 0 until a player exists.
        /// </summary>
        public double Duration => _audioPlayer?.Duration ?? 0;
        public double CurrentPosition => _audioPlayer?.CurrentPosition ?? 0;

        public void LoadAudio(string resourceFilePath)
        {
            // The resource name gets a fixed prefix, so "a.mp3" is looked up as
            // "quaviza.ResAudio.a.mp3".
            Stream resourceStream = typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream("quaviza.ResAudio."+resourceFilePath);
            if (resourceStream != null)
            {
                var audioManager = AudioManager.Current;
                // Stops, detaches and releases the previous player before replacing it.
                _audioPlayer?.Stop();
                if (_audioPlayer != null)
                {
                    _audioPlayer.PlaybackEnded -= OnPlaybackEnded;
                    _audioPlayer.Dispose();
                }
                _audioPlayer = audioManager.CreatePlayer(resourceStream);
                _audioPlayer.PlaybackEnded += OnPlaybackEnded;
            }
            else
            {
                // When the resource is missing, the current player is left in place untouched.
                throw new FileNotFoundException("Embedded resource not found.", resourceFilePath);
            }
        }

        public void PlayAudio()
        {
            if (_audioPlayer != null)
            {
                _audioPlayer.Play();
                _timer.Start();
            }
        }

        public void PauseAudio()
        {
            if (_audioPlayer != null)
            {
                _audioPlayer.Pause();
                _timer.Stop();
            }
        }

        public void StopAudio()
        {
            if (_audioPlayer != null)
            {
                _audioPlayer.Stop();
                _timer.Stop();
            }
        }

        public void SeekAudio(double position)
        {
            if (_audioPlayer != null)
            {
                // Seeking does not touch the timer; while playing, the new position is reported on
                // the next tick.
                _audioPlayer.Seek(position);
            }
        }

        private void OnPlaybackEnded(object sender, EventArgs e)
        {
            _timer.Stop();
            OnPlaybackPositionChanged?.Invoke(0);
        }
    }
}
