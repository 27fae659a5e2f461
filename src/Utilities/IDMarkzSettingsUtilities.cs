/*
 * Saves and loads xxMarkzSE as XML in a Northwind folder under the roaming ApplicationData folder,
 * which is separate from the LocalLow token folder.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Convert2IDML.Entities;

namespace Convert2IDML.Utilities
{
    public class IDMarkzSettingsUtilities
    {
        private static string SettingsFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Northwind", "xxMarkzSE.xml"); }
        }

        public void SaveSettingsToDisk(xxMarkzSE applicationPreferences)
        {
            // Creates Northwind on the first save, since File.Create would throw without it.
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            // File.Create truncates any earlier file, so each save fully replaces the settings.
            using (FileStream stream = File.Create(SettingsFile))
            {
                new XmlSerializer(typeof(xxMarkzSE)).Serialize(stream, applicationPreferences);
            }
        }

        /// <summary>
        /// Reads the saved settings, or gives new settings when none are saved yet.
        /// </summary>
        public xxMarkzSE LoadSettingsFromDisk()
        {
            if (!File.Exists(SettingsFile))
            {
                // The defaults apply here, including ActivationServer at the local address.
                return new xxMarkzSE();
            }

            using (FileStream stream = File.OpenRead(SettingsFile))
            {
                return (xxMarkzSE)new XmlSerializer(typeof(xxMarkzSE)).Deserialize(stream);
            }
        }
    }
}
