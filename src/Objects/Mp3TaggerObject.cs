namespace IxroRix.MuSor.Framework.Objects
{
    /// <summary>
    /// <para xml:lang="de-DE">Eine Datei für den ID3Tagger: Zeile in der Dateiliste, Name ohne Endung, Ordner und voller Pfad.</para>
    /// </summary>
    public class Mp3TaggerObject
    {
        public Mp3TaggerObject(int mainAppRowId, string name, string pfad, string fullPfad)
        {
            MainAppRowId = mainAppRowId;
            Name = name;
            Pfad = pfad;
            FullPfad = fullPfad;
        }

        public int MainAppRowId { get; set; }

        public string Name { get; set; }

        public string Pfad { get; set; }

        public string FullPfad { get; set; }
    }
}
