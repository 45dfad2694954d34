namespace IxroRix.MuSor.Framework.Classes {
    /// <summary>
    /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
    /// </summary>
    class dgvMp3File {
        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Pfad { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Groesse { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Erstelldatum { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Aenderungsdatum { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Laenge { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Bitrate { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Interpret { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Titel { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Album { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string TrackNr { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public string Genre { get; set; }

        /// <summary>
        /// <para xml:lang="de-DE">Nicht verwenden! Überbleibsel aus alten Zeiten.</para>
        /// </summary>
        public dgvMp3File(string name, string pfad, string groesse, string erstelldatum, string aenderungsdatum, string laenge, string bitrate, string interpret, string titel, string album, string tracknr, string genre) {
            // Every argument is stored unchanged, with no null check, trimming or parsing, so null
            // or empty values pass straight through, and the public setters can still overwrite
            // them later.
            Name = name;
            Pfad = pfad;
            // Size, dates, length, bitrate and track number are kept as text, so any formatting
            // must happen before this call, and ordering by them compares characters: "10" sorts
            // before "9".
            Groesse = groesse;
            Erstelldatum = erstelldatum;
            Aenderungsdatum = aenderungsdatum;
            Laenge = laenge;
            Bitrate = bitrate;
            Interpret = interpret;
            Titel = titel;
            Album = album;
            TrackNr = tracknr;
            Genre = genre;
        }
    }
}
