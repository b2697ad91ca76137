// Stand-in for Updater.exe, which the update server serves and CMYK Cube starts when its version
// differs from the server's (the real updater can't be had here). It only says that it ran.
using System;
using System.IO;

class Updater
{
	static void Main()
	{
		string message = "Updater.exe stand-in ran";
		Console.WriteLine(message);
		// The program starts it by a path with a backslash: the folder is what stands before the last one.
		string location = typeof(Updater).Assembly.Location.Replace('\\', '/');
		File.AppendAllText(Path.Combine(Path.GetDirectoryName(location), "updater.log"), message + Environment.NewLine);
	}
}
