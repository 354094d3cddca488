// Stand-in for Plugin.Maui.Audio (not served here): a device with no speaker. A player reads the
// WAV header for its duration and moves its position with the clock while playing; at the end it
// stops and raises PlaybackEnded.
using System.Diagnostics;

namespace Plugin.Maui.Audio;

public interface IAudioManager
{
    IAudioPlayer CreatePlayer(Stream audioStream);
}

public interface IAudioPlayer : IDisposable
{
    double Duration { get; }
    double CurrentPosition { get; }
    bool IsPlaying { get; }
    bool CanSeek { get; }

    event EventHandler PlaybackEnded;

    void Play();
    void Pause();
    void Stop();
    void Seek(double position);
}

public class AudioManager : IAudioManager
{
    public static IAudioManager Current { get; } = new AudioManager();

    /// <summary>Every player created, in order.</summary>
    public List<AudioPlayer> Players { get; } = new();

    public IAudioPlayer CreatePlayer(Stream audioStream)
    {
        var player = new AudioPlayer(audioStream);
        lock (Players)
            Players.Add(player);
        return player;
    }
}

public class AudioPlayer : IAudioPlayer
{
    readonly Stopwatch clock = new();
    double startPosition;
    Timer endTimer;

    public AudioPlayer(Stream stream)
    {
        using var reader = new BinaryReader(stream);
        // RIFF header: byte rate at offset 28, then chunks until "data" gives the sample bytes.
        reader.BaseStream.Position = 28;
        int byteRate = reader.ReadInt32();
        reader.BaseStream.Position = 36;
        while (new string(reader.ReadChars(4)) is var id && id != "data")
            reader.BaseStream.Position += reader.ReadInt32();
        Duration = (double)reader.ReadInt32() / byteRate;
    }

    public double Duration { get; }
    public double CurrentPosition => Math.Min(Duration, startPosition + clock.Elapsed.TotalSeconds);
    public bool IsPlaying => clock.IsRunning;
    public bool CanSeek => true;

    public event EventHandler PlaybackEnded;

    public void Play()
    {
        if (CurrentPosition >= Duration)
            startPosition = 0;
        clock.Start();
        endTimer?.Dispose();
        endTimer = new Timer(_ => End(), null, TimeSpan.FromSeconds(Duration - CurrentPosition), Timeout.InfiniteTimeSpan);
    }

    public void Pause()
    {
        endTimer?.Dispose();
        clock.Stop();
    }

    public void Stop()
    {
        Pause();
        clock.Reset();
        startPosition = 0;
    }

    public void Seek(double position)
    {
        bool playing = IsPlaying;
        Pause();
        clock.Reset();
        startPosition = Math.Clamp(position, 0, Duration);
        if (playing)
            Play();
    }

    void End()
    {
        Pause();
        clock.Reset();
        startPosition = Duration;
        PlaybackEnded?.Invoke(this, EventArgs.Empty);
    }

    public void Dispose() => endTimer?.Dispose();
}
