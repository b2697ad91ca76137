using System;
using System.Linq;
using System.Windows.Forms;

namespace CMYKCube.Tests
{
	// The tests' exe: a test starts it as "CMYKCube.Tests.exe <scenario> <the program's arguments>" to run
	// Program.Main in a process of its own (one first instance a process) and play the user there: it signs
	// in at the login (at "logout", it only says so and ends), reads the message boxes, and once the main
	// window is up does what the scenario names, then ends. It prints what it saw, a line each behind "> ".
	static class Driver
	{
		[STAThread]
		static int Main(string[] args)
		{
			string scenario = args[0];
			Type program = typeof(MainForm).Assembly.GetType("CMYKCube.Program");
			var person = new Person(("LoginForm", form =>
			{
				Console.WriteLine("> login");
				if (scenario == "logout")
					Environment.Exit(0);
				Reflect.SetText(form, "txtId", "partner1");
				Reflect.SetText(form, "txtPassword", "pass1");
				Reflect.Click(form, "btnLogin_Click");
			}));

			bool secondStart = false;
			var timer = new Timer { Interval = 200 };
			timer.Tick += delegate
			{
				MainForm main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
				if (main == null || Reflect.Field<bool>(main, "ShouldHide"))
					return;
				if (!main.Visible && !secondStart)
				{
					Console.WriteLine("> hidden");
					secondStart = true;
					Reflect.Call(program, "Main", new object[] { new string[0] });
				}
				else if (main.Visible)
				{
					Console.WriteLine(secondStart ? "> shown" : "> main");
					NotifyIcon tray = Reflect.Field<NotifyIcon>(main, "noti");
					switch (scenario)
					{
						case "logout":
							Reflect.Click(main, "로그아웃ToolStripMenuItem_Click");
							break;
						case "exit":
							Reflect.Click(main, "종료ToolStripMenuItem_Click");
							break;
						case "tray-exit":
							tray.ContextMenuStrip.Items[2].PerformClick();
							break;
						case "tray":
							main.Close();
							Console.WriteLine("> closed: " + main.Visible);
							tray.ContextMenuStrip.Items[0].PerformClick();
							Console.WriteLine("> open: " + main.Visible);
							main.Hide();
							Reflect.Call(tray, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
							Console.WriteLine("> double-click: " + main.Visible);
							break;
					}
					Console.WriteLine("> end");
					Environment.Exit(0);
				}
			};
			timer.Start();

			Reflect.Call(program, "Main", new object[] { args.Skip(1).ToArray() });
			foreach (string said in person.Said)
				Console.WriteLine("> said: " + said);
			return 0;
		}
	}
}
