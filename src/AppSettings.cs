/*
 * Stores the application settings as JSON in a fixed file under the user's application data
 * folder. The non-generic AppSettings loads that file into Common.Settings and writes it back, and
 * passes any failure to Common.ExceptionHandler rather than throwing. The generic AppSettings<T>
 * does the file work with Json.NET. GetFileName builds the path and creates its folder, Load
 * returns a new T when no file exists, and Save overwrites the whole file.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace SelteTia
{
    public static class AppSettings
    {
      
        /// <summary>
        /// Does nothing while Common.Settings is null. The path is recomputed on every call, which
        /// also recreates the folder if it was removed.
        /// </summary>
        public static void SaveSettings()
        {

            try
            {
                string appSettingsFile = AppSettings<MdlSettings>.GetFileName();
                if (Common.Settings != null)
                    Common.Settings.Save(appSettingsFile);

            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// If Load throws, Common.Settings keeps its previous value, because the assignment only
        /// runs after Load returns.
        /// </summary>
        public static void GetSettings()
        {
            try
            {

                string appSettingsFile = AppSettings<MdlSettings>.GetFileName();
                Common.Settings = AppSettings<MdlSettings>.Load(appSettingsFile);

            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        
        static string LoadXmlFile()
        {
            string strSettings = "";

            string applicationDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string settingPath = Path.Combine(applicationDataFolder, "SelteTia");
            Directory.CreateDirectory(settingPath);

            string settingsPath = Path.Combine(applicationDataFolder, "SelteTia.json");

            XmlDocument xmlSettings = new XmlDocument();

            if (File.Exists(settingsPath))
                xmlSettings.Load(settingsPath);

            return strSettings;
        }

        
    }
    public class AppSettings<T> where T : new()
    {
        const string DEFAULT_FILENAME = "settings.json";

        public void Save(string fileName = DEFAULT_FILENAME)
        {
            
            File.WriteAllText(fileName, JsonConvert.SerializeObject(this));
        }

        public static void Save(T pSettings, string fileName = DEFAULT_FILENAME)
        {
      
            File.WriteAllText(fileName, JsonConvert.SerializeObject(pSettings));
        }

        public static T Load(string fileName = DEFAULT_FILENAME)
        {
            T t = new T();
            // When the file is missing, the caller gets a fresh T with default values and no
            // error.
            if (File.Exists(fileName))
                t = JsonConvert.DeserializeObject<T>(File.ReadAllText(fileName));
            return t;
        }

        public static string GetFileName()
        {

            string settingPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string mypath = Path.Combine(settingPath, "Neos");
            Directory.CreateDirectory(mypath);

            string settingsPath = Path.Combine(mypath, "SelteTia.json");
            return settingsPath;

        }
    }
}
