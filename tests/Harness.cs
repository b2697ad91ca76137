using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CMYKCube.Tests
{
	// Starts the stand-in server of stubs/ on a free loopback port, points the program at it, gives the
	// program a config folder of its own and puts the scanner and collector stand-ins where it starts them.
	[CollectionDefinition("stubs")]
	public class StubsCollection : ICollectionFixture<Stubs>
	{
	}

	public class Stubs : IDisposable
	{
		public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
		public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
		public readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "cmykcube-tests-" + Guid.NewGuid().ToString("N"));
		readonly List<string> printed = new List<string>();
		readonly List<string> placed = new List<string>();
		readonly Process server;

		public Stubs()
		{
			int port = FreePort();
			server = Process.Start(new ProcessStartInfo("python3", $"\"{Root}/stubs/server.py\" {port}") { UseShellExecute = false, RedirectStandardOutput = true });
			server.OutputDataReceived += (s, e) => { lock (printed) if (e.Data != null) printed.Add(e.Data); };
			server.BeginOutputReadLine();
			WaitFor("stand-in server");

			Constants.Host = $"http://127.0.0.1:{port}/api";
			Constants.UpdateHost = $"http://127.0.0.1:{port}";
			Constants.ConfigPath = Path.Combine(ConfigHome, "CMYKCube");
			foreach (string dir in new[] { Application.StartupPath, Bin })
				foreach (string name in new[] { "scanner", "collector" })
				{
					placed.Add(Path.Combine(dir, name + ".exe"));
					Process.Start("ln", $"-sf \"{Root}/stubs/{name}.py\" \"{placed.Last()}\"").WaitForExit();
				}
		}

		public static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		// The first line holding the text that the server printed since ClearPrinted.
		public string WaitFor(string text)
		{
			return Until(() => { lock (printed) return printed.FirstOrDefault(l => l.Contains(text)); });
		}

		// Pumps the form loop until found gives a value other than null or false, for 20 seconds at most.
		public static T Until<T>(Func<T> found)
		{
			for (var watch = Stopwatch.StartNew(); watch.Elapsed.TotalSeconds < 20; Thread.Sleep(20))
			{
				Application.DoEvents();
				T value = found();
				if (value != null && !value.Equals(false))
					return value;
			}
			throw new TimeoutException();
		}

		public void ClearPrinted()
		{
			lock (printed) printed.Clear();
		}

		// Runs mono on an exe of the tests' folder as the program is started, with the stand-ins' settings;
		// returns the lines that the driver printed.
		public string[] Run(string exe, string args, out int exitCode)
		{
			var start = new ProcessStartInfo("mono", $"\"{Bin}{exe}\" {args}") { UseShellExecute = false, RedirectStandardOutput = true };
			start.EnvironmentVariables["CMYKCUBE_HOST"] = Constants.Host;
			start.EnvironmentVariables["CMYKCUBE_UPDATE_HOST"] = Constants.UpdateHost;
			start.EnvironmentVariables["XDG_CONFIG_HOME"] = ConfigHome;
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			for (int attempt = 1; ; attempt++)
				using (Process process = Process.Start(start))
				{
					var output = process.StandardOutput.ReadToEndAsync();
					if (!process.WaitForExit(60000))
						process.Kill();
					exitCode = process.ExitCode;
					// Mono now and then aborts (134) on a SIGSEGV in its own native code, in a run or two of
					// a hundred here: that run is started once more. The program's own faults exit with 1.
					if (exitCode == 134 && attempt == 1)
						continue;
					return output.Result.Split('\n').Where(l => l.StartsWith("> ")).Select(l => l.Substring(2)).ToArray();
				}
		}

		public void Dispose()
		{
			server.Kill();
			foreach (string file in placed.Concat(new[] { Bin + "Updater.exe", Bin + "updater.log" }))
				File.Delete(file);
			Directory.Delete(ConfigHome, true);
		}
	}

	// Plays the user: each visible form that opens is answered once, by the answer named for its class;
	// a message box is read into Said and closed.
	public class Person : IDisposable
	{
		public readonly List<string> Said = new List<string>();
		readonly HashSet<Form> seen = new HashSet<Form>();
		readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

		public Person(params (string form, Action<Form> answer)[] answers)
		{
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
				{
					if (!seen.Add(form))
						continue;
					if (form.GetType().Name == "MessageBoxForm")
					{
						Said.Add(Reflect.Field<string>(form, "msgbox_text"));
						form.DialogResult = DialogResult.OK;
					}
					foreach (var answer in answers.Where(a => a.form == form.GetType().Name))
						answer.answer(form);
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}

	public static class Reflect
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, Any).GetValue(target);
		}

		public static void SetField(object target, string name, object value)
		{
			target.GetType().GetField(name, Any).SetValue(target, value);
		}

		public static void SetText(Form form, string name, string text)
		{
			Field<Control>(form, name).Text = text;
		}

		// Calls a method that the program's own code calls, static ones by their type.
		public static object Call(object target, string name, params object[] args)
		{
			Type type = target as Type ?? target.GetType();
			try
			{
				return type.GetMethod(name, Any).Invoke(target is Type ? null : target, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		// Calls a form's event handler as a click does.
		public static void Click(object form, string handler)
		{
			Call(form, handler, null, EventArgs.Empty);
		}
	}
}
