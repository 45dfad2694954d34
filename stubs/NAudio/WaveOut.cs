// Stand-in for NAudio's WaveOut (winmm.dll, Windows only). This machine has no sound device: a worker
// thread pulls the provider at real-time pace and drops the audio. When the provider is exhausted the
// device stays Playing for one more read interval, as a real device drains its buffers, then stops.
using System;
using System.Threading;

namespace NAudio.Wave
{
    public class WaveOut : IDisposable
    {
        private const int ReadIntervalMilliseconds = 100;
        private IWaveProvider provider;
        private Thread pumpThread;
        private volatile PlaybackState playbackState = PlaybackState.Stopped;
        private volatile bool disposed;

        public PlaybackState PlaybackState => playbackState;

        public void Init(IWaveProvider waveProvider)
        {
            provider = waveProvider;
        }

        public void Play()
        {
            if (provider == null)
            {
                throw new InvalidOperationException("Init muss vor Play aufgerufen werden");
            }
            playbackState = PlaybackState.Playing;
            if (pumpThread == null)
            {
                pumpThread = new Thread(Pump) { IsBackground = true, Name = "WaveOut stand-in" };
                pumpThread.Start();
            }
        }

        public void Pause()
        {
            if (playbackState == PlaybackState.Playing)
            {
                playbackState = PlaybackState.Paused;
            }
        }

        public void Stop()
        {
            // Only the state changes here; unlike NAudio, no PlaybackStopped event is raised.
            playbackState = PlaybackState.Stopped;
        }

        private void Pump()
        {
            WaveFormat format = provider.WaveFormat;
            int bytesPerInterval = format.AverageBytesPerSecond * ReadIntervalMilliseconds / 1000;
            byte[] buffer = new byte[bytesPerInterval - bytesPerInterval % format.BlockAlign];
            while (!disposed)
            {
                if (playbackState == PlaybackState.Playing)
                {
                    int bytesRead = 0;
                    // A read that throws counts as no data, so the stub stops quietly; NAudio's
                    // WaveOut instead reports the exception through its PlaybackStopped event,
                    // which this stub lacks.
                    try
                    {
                        bytesRead = provider.Read(buffer, 0, buffer.Length);
                    }
                    catch (Exception)
                    {
                    }
                    Thread.Sleep(ReadIntervalMilliseconds);
                    if (bytesRead == 0 && playbackState == PlaybackState.Playing)
                    {
                        playbackState = PlaybackState.Stopped;
                    }
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }

        public void Dispose()
        {
            disposed = true;
            playbackState = PlaybackState.Stopped;
        }
    }
}
