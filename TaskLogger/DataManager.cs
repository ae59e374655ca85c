using System;
using System.IO;
using System.Windows.Forms;

namespace TaskLogger
{
    /// <summary>
    /// Holds the one TimeTrackerData of the running program. It is read from the program's data
    /// file when that file exists, and SaveData writes the whole set back to it.
    /// </summary>
    public static class DataManager
    {
        public static TimeTrackerData TimeTrackerData { get; private set; }

        static DataManager()
        {
            TimeTrackerData = new TimeTrackerData();
            if (File.Exists(DataFile))
            {
                TimeTrackerData.ReadXml(DataFile);
            }
        }

        /// <summary>
        /// TimeTrackerData.xml in a folder named after the running program, under the user's
        /// application data folder, so each program keeps its own data.
        /// </summary>
        static string DataFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    Application.ProductName, "TimeTrackerData.xml");
            }
        }

        public static void SaveData()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DataFile));
            TimeTrackerData.WriteXml(DataFile);
        }
    }
}
