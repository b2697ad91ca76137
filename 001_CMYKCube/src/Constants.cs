using System;

namespace CMYKCube
{
    public class Constants
    {
        public static string ConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CMYKCube";
        public static string Host = "https://api-server.example/api";
        public static string AppVersion = "";
    }
}
