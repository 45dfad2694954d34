// Stand-in for NAudio's Windows-only Mp3FileReader (the real one decodes through the Windows ACM codec).
// Decodes the MP3 for real with the managed NLayer decoder and hands out 32-bit float PCM.
// Once the decoder has no more data, Position is Length until the next seek, as the player's end-of-track test needs.
using System;
using NLayer;

namespace NAudio.Wave
{
    public class Mp3FileReader : WaveStream
    {
        private readonly MpegFile mpegFile;
        private readonly WaveFormat waveFormat;
        private readonly object readLock = new object();
        private readonly string fileName;
        private Mp3WaveFormat mp3WaveFormat;
        private bool atEnd;

        public Mp3FileReader(string mp3FileName)
        {
            fileName = mp3FileName;
            mpegFile = new MpegFile(mp3FileName);
            waveFormat = WaveFormat.CreateIeeeFloatWaveFormat(mpegFile.SampleRate, mpegFile.Channels);
        }

        public override WaveFormat WaveFormat => waveFormat;

        /// <summary>The format of the compressed data; its average bytes per second give the bit rate.</summary>
        public Mp3WaveFormat Mp3WaveFormat
        {
            get
            {
                if (mp3WaveFormat == null)
                {
                    using (TagLib.File file = TagLib.File.Create(fileName))
                    {
                        mp3WaveFormat = new Mp3WaveFormat(mpegFile.SampleRate, mpegFile.Channels, 0, file.Properties.AudioBitrate * 1000);
                    }
                }
                return mp3WaveFormat;
            }
        }

        public override long Length => mpegFile.Length;

        public override long Position
        {
            get { lock (readLock) { return atEnd ? Length : mpegFile.Position; } }
            set
            {
                lock (readLock)
                {
                    long position = Math.Max(0, Math.Min(value, Length));
                    position -= position % waveFormat.BlockAlign;
                    mpegFile.Position = position;
                    atEnd = false;
                    // The decoder lands on the start of the frame; the rest of the way is decoded and dropped.
                    long skip = position - mpegFile.Position;
                    if (skip > 0)
                    {
                        mpegFile.ReadSamples(new byte[skip], 0, (int)skip);
                    }
                }
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            lock (readLock)
            {
                int bytesRead = mpegFile.ReadSamples(buffer, offset, count - count % waveFormat.BlockAlign);
                atEnd |= bytesRead == 0 && count >= waveFormat.BlockAlign;
                return bytesRead;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mpegFile.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
