// Stand-in for the IxroRixID3Tag reader (the maker's own library, not served).
// Reads the file's ID3v2 text frames for real through TagLibSharp.
namespace IxroRixID3Tag
{
    public class ID3Info
    {
        public ID3Info(string filePath, bool loadInfo)
        {
            using (TagLib.File file = TagLib.File.Create(filePath))
            {
                ID3v2Info = new ID3v2Info((TagLib.Id3v2.Tag)file.GetTag(TagLib.TagTypes.Id3v2, false));
            }
        }

        public ID3v2Info ID3v2Info { get; }
    }

    public class ID3v2Info
    {
        private readonly TagLib.Id3v2.Tag tag;

        public ID3v2Info(TagLib.Id3v2.Tag tag)
        {
            this.tag = tag;
        }

        /// <summary>The text of the frame, or an empty string when the file has no such frame.</summary>
        public string GetTextFrame(string frameId)
        {
            return ReadTextFrame(tag, frameId);
        }

        internal static string ReadTextFrame(TagLib.Id3v2.Tag tag, string frameId)
        {
            if (tag == null)
            {
                return string.Empty;
            }
            TagLib.Id3v2.TextInformationFrame frame = TagLib.Id3v2.TextInformationFrame.Get(tag, TagLib.ByteVector.FromString(frameId, TagLib.StringType.Latin1), false);
            return frame == null ? string.Empty : string.Join("/", frame.Text);
        }
    }
}
