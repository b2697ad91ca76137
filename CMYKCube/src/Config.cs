/*
 * Saves a few public string settings as JSON in config.json under Constants.ConfigPath and reads
 * them back. Load returns a new, empty Config whenever the folder, the file or a readable object
 * is missing, so callers never get null.
 */
using Newtonsoft.Json;
using System.IO;
using System.Text;

namespace CMYKCube
{
    public class Config
    {
        public string partnerId;
        public string accessToken;
        public string customerId;
        public string customerName;
        public string ipStart;
        public string ipEnd;

        public void Save()
        {
            if (!Directory.Exists(Constants.ConfigPath))
            {
                Directory.CreateDirectory(Constants.ConfigPath);
            }

            // Json.NET writes these public fields by name, so renaming a field makes Load ignore
            // that key in files that already exist.
            string content = JsonConvert.SerializeObject(this);

            // Load decodes with the same Encoding.Default, so non-ASCII values come back unchanged
            // on the same machine.
            byte[] data = Encoding.Default.GetBytes(content);
            File.WriteAllBytes(Constants.ConfigPath + @"\config.json", data);
        }

        public static Config Load()
        {
            if (Directory.Exists(Constants.ConfigPath))
            {
                if (File.Exists(Constants.ConfigPath + @"\config.json"))
                {
                    Config config = null;
                    // This read is outside the try, so I/O errors reach the caller.
                    byte[] data = File.ReadAllBytes(Constants.ConfigPath + @"\config.json");

                    try
                    {
                        string content = Encoding.Default.GetString(data);
                        config = JsonConvert.DeserializeObject<Config>(content);

                        if (!string.IsNullOrEmpty(config.ipStart) && string.IsNullOrEmpty(config.ipEnd))
                        {
                            config.ipEnd = config.ipStart;
                        }
                    }
                    catch
                    {
                        config = new Config();
                    }

                    return config;
                }
                else
                {
                    return new Config();
                }
            }
            else
            {
                return new Config();
            }
        }
    }
}
