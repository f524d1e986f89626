using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using Library.Core;

namespace TelveNix
{
    /// <summary>
    /// The program's files: the settings in the per-user data folder, the readings saved while
    /// live data runs (GlobalData.DataRegistryFile) and the help file shipped beside the program.
    /// </summary>
    public class FileManager
    {
        /// <summary>
        /// Set by WriteHelpFileLocation; HelpDialog reads the help text from here.
        /// </summary>
        public static string HelpFileLocation;

        public FileManager(string swRev)
        {
            GlobalData.SystemDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TelveNix", swRev);
            Directory.CreateDirectory(GlobalData.SystemDataFolder);
        }

        private string SettingsFile
        {
            get { return Path.Combine(GlobalData.SystemDataFolder, "SystemData.xml"); }
        }

        /// <summary>
        /// Leaves sysDB as it is, with its defaults, while no settings have been saved.
        /// </summary>
        public void ReadSysDB_XML(ref SystemData sysDB)
        {
            if (File.Exists(SettingsFile))
            {
                using (FileStream stream = File.OpenRead(SettingsFile))
                {
                    sysDB = (SystemData)new XmlSerializer(typeof(SystemData)).Deserialize(stream);
                }
            }
        }

        public void WriteSysDB_XML(SystemData sysDB)
        {
            using (FileStream stream = File.Create(SettingsFile))
            {
                new XmlSerializer(typeof(SystemData)).Serialize(stream, sysDB);
            }
        }

        public void WriteHelpFileLocation()
        {
            HelpFileLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.txt");
        }

        /// <summary>
        /// Appends one reading that reached a live table: its channel, its mode code on that
        /// channel and the cells of the row it made.
        /// </summary>
        public static void SaveOnlineData(int nCh, int nMode, ListViewItem row)
        {
            string file = GlobalData.DataRegistryFile;
            XElement registry = File.Exists(file) ? XElement.Load(file) : new XElement("DataRegistry");
            XElement reading = new XElement("Reading", new XAttribute("Channel", nCh), new XAttribute("Mode", nMode));
            foreach (ListViewItem.ListViewSubItem cell in row.SubItems)
            {
                reading.Add(new XElement("Column", cell.Text));
            }
            registry.Add(reading);
            registry.Save(file);
        }

        /// <summary>
        /// The saved readings in the order they were taken.
        /// </summary>
        public static IEnumerable<XElement> ReadOnlineData()
        {
            string file = GlobalData.DataRegistryFile;
            return File.Exists(file) ? XElement.Load(file).Elements("Reading") : new XElement[0];
        }
    }
}
