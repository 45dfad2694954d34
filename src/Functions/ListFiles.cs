using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IxroRix.MuSor.Framework.Functions
{
    public class ListFiles
    {
        /// <summary>
        /// <para xml:lang="de-DE">Liefert jede Datei im Ordner, mit subfolders auch in allen Unterordnern.</para>
        /// The callers filter the MP3 files and read their tags themselves, so doTagInfo reads nothing here.
        /// </summary>
        public List<string> GetFileList(string folder, bool subfolders, bool doTagInfo)
        {
            return Directory.GetFiles(folder, "*", subfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).ToList();
        }
    }
}
