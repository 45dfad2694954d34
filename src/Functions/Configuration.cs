/*
 * Keeps the program's settings as named lists of strings in one XML document. Every read and every
 * store loads the whole file again, so nothing is cached. The typed getters and setters only fix
 * the element name and call ReadValues or StoreValues. A missing file reads as an empty document;
 * storing creates the folder and rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IxroRix.MuSor.Framework.Functions
{
    /// <summary>
    /// <para xml:lang="de-DE">Einstellungen des Programms, in einer XML-Datei im Anwendungsdaten-Ordner des Benutzers.</para>
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// Each setting is an element holding one "Wert" element per value.
        /// </summary>
        private static string SettingsFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IxroRix", "MuSor", "Einstellungen.xml"); }
        }

        public static string GetLastFileFolder()
        {
            // With no LastFileFolder element, or one without values, callers get "-1"; of several
            // values only the first counts.
            return ReadValues("LastFileFolder").DefaultIfEmpty("-1").First();
        }

        public static void StoreLastFileFolder(string folder)
        {
            StoreValues("LastFileFolder", new List<string> { folder });
        }

        public static string GetLastFavFolder()
        {
            return ReadValues("LastFavFolder").DefaultIfEmpty("-1").First();
        }

        public static void StoreLastFavFolder(string folder)
        {
            StoreValues("LastFavFolder", new List<string> { folder });
        }

        /// <summary>
        /// Repeat-all first, then random, each "true" or "false".
        /// </summary>
        public static void storePlaymode(List<string> playmode)
        {
            StoreValues("Playmode", playmode);
        }

        public static List<string> getPlaymode()
        {
            // A setting never stored gives an empty list, so callers must check the count, as the
            // hotkey dialog does with its four values.
            return ReadValues("Playmode");
        }

        /// <summary>
        /// Play/pause, stop, next title, previous title.
        /// </summary>
        public static void storeKeyDefintion(List<string> hotkeys)
        {
            StoreValues("Hotkeys", hotkeys);
        }

        public static List<string> getKeyDefintion()
        {
            return ReadValues("Hotkeys");
        }

        private static XElement Load()
        {
            // A file that is not valid XML makes XElement.Load throw, and every getter and setter
            // passes that exception on.
            return File.Exists(SettingsFile) ? XElement.Load(SettingsFile) : new XElement("Einstellungen");
        }

        private static List<string> ReadValues(string name)
        {
            XElement setting = Load().Element(name);
            return setting == null ? new List<string>() : setting.Elements("Wert").Select(value => value.Value).ToList();
        }

        private static void StoreValues(string name, List<string> values)
        {
            XElement settings = Load();
            // Removes the old element so that Element(name) in ReadValues finds the new one, which
            // is appended at the end of the root.
            settings.SetElementValue(name, null);
            settings.Add(new XElement(name, values.Select(value => new XElement("Wert", value))));
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            settings.Save(SettingsFile);
        }
    }
}
