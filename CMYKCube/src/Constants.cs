/*
 * Holds process-wide settings: the config folder under the user's application data, plus the API
 * and update hosts, which environment variables can override.
 */
using System;

namespace CMYKCube
{
    public class Constants
    {
        public static string ConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CMYKCube";
        public static string Host = Environment.GetEnvironmentVariable("CMYKCUBE_HOST") ?? "https://api-server.example/api";
        public static string UpdateHost = Environment.GetEnvironmentVariable("CMYKCUBE_UPDATE_HOST") ?? "https://update-server.example";
        public static string AppVersion = "";
    }
}
