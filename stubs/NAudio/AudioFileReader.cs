// Stand-in for NAudio's Windows-only AudioFileReader (the real one opens files through Media Foundation).
// Reads the MP3 through the NLayer-based Mp3FileReader and applies Volume to the float samples.
namespace NAudio.Wave
{
    public class AudioFileReader : Mp3FileReader
    {
        public AudioFileReader(string fileName) : base(fileName)
        {
            Volume = 1f;
        }

        public float Volume { get; set; }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int bytesRead = base.Read(buffer, offset, count);
            float volume = Volume;
            if (volume != 1f)
            {
                WaveBuffer samples = new WaveBuffer(buffer);
                for (int i = offset / 4; i < (offset + bytesRead) / 4; i++)
                {
                    samples.FloatBuffer[i] *= volume;
                }
            }
            return bytesRead;
        }
    }
}
