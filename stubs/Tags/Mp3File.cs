// Stand-in for Mp3Lib's Mp3File and Id3Lib's TagHandler (not served by any registry).
// Reads and writes the file's ID3v2 tag for real through TagLibSharp.
using Id3Lib;

namespace Mp3Lib
{
    public class Mp3File
    {
        private readonly TagLib.File file;

        public Mp3File(string fileName)
        {
            file = TagLib.File.Create(fileName);
            TagHandler = new TagHandler((TagLib.Id3v2.Tag)file.GetTag(TagLib.TagTypes.Id3v2, true));
        }

        public TagHandler TagHandler { get; }

        /// <summary>Writes the tag back into the file.</summary>
        public void Update()
        {
            file.Save();
        }
    }
}

namespace Id3Lib
{
    public class TagHandler
    {
        private readonly TagLib.Id3v2.Tag tag;

        public TagHandler(TagLib.Id3v2.Tag tag)
        {
            this.tag = tag;
        }

        public string Artist { get => Text("TPE1"); set => tag.SetTextFrame("TPE1", value); }
        public string Title { get => Text("TIT2"); set => tag.SetTextFrame("TIT2", value); }
        public string Album { get => Text("TALB"); set => tag.SetTextFrame("TALB", value); }
        public string Track { get => Text("TRCK"); set => tag.SetTextFrame("TRCK", value); }
        public string Genre { get => Text("TCON"); set => tag.SetTextFrame("TCON", value); }
        public string Year { get => Text("TDRC"); set => tag.SetTextFrame("TDRC", value); }
        public string Comment { get => tag.Comment ?? string.Empty; set => tag.Comment = value; }
        public string Lyrics { get => tag.Lyrics ?? string.Empty; set => tag.Lyrics = value; }

        private string Text(string frameId)
        {
            return IxroRixID3Tag.ID3v2Info.ReadTextFrame(tag, frameId);
        }
    }
}
