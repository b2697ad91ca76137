/*
 * Runs the built program executables through the shared Stubs fixture and checks their printed
 * lines and exit codes. It covers the version output, the self-update, login, logout, exit and the
 * tray. The constructor resets the config folder and the printed log before each test. Where a
 * test needs the program to start past the login, SignedIn writes a saved Config first. Tests in
 * the "stubs" collection share one Stubs instance, so its printed lines are cleared per test.
 */
using System.IO;
using CommonUtil;
using Newtonsoft.Json;
using Xunit;

namespace CMYKCube.Tests
{
	// What starts with Program.Main, each in a process of its own, as the program is started.
	[Collection("stubs")]
	public class ProgramTests
	{
		readonly Stubs stubs;

		public ProgramTests(Stubs stubs)
		{
			this.stubs = stubs;
			// Creates the config folder before any Config.Save, and removes version.txt so one
			// test's saved version cannot steer the update check of the next.
			Directory.CreateDirectory(Constants.ConfigPath);
			File.Delete(Path.Combine(Constants.ConfigPath, "version.txt"));
			stubs.ClearPrinted();
		}

		// Saves what a partner signed in with the token has set up, so that the window asks nothing at load.
		// The programs scan for customer c002: the in-process tests count what c001 has, in any order.
		static void SignedIn(string token = null)
		{
			var login = new requests.Login { id = "partner1", password = "pass1" };
			// Without a token, signs in at the login endpoint and keeps the returned access token;
			// a given token such as "refused" is saved as it is.
			token = token ?? JsonConvert.DeserializeObject<responses.Login>(HttpUtil.Post(Constants.Host + "/login", login)).accessToken;
			new Config { partnerId = "partner1", accessToken = token, customerId = "partner1+c002", ipStart = "10.0.0.1", ipEnd = "10.0.0.12" }.Save();
		}

		[Fact]
		public void Version_shows_the_assembly_version()
		{
			string[] said = stubs.Run("CMYKCube.Tests.exe", "version --version", out int exitCode);

			Assert.Equal(0, exitCode);
			Assert.Equal(new[] { "said: " + typeof(MainForm).Assembly.GetName().Version }, said);
		}

		[Fact]
		public void A_server_version_other_than_version_txt_starts_the_downloaded_updater_and_opens_no_window()
		{
			File.WriteAllText(Path.Combine(Constants.ConfigPath, "version.txt"), "0.9.0.0\r\n");

			stubs.Run("CMYKCube.exe", "", out int exitCode);

			Assert.Equal(0, exitCode);
			// The updater runs apart from the program, so its log is polled for rather than read
			// at once after Run returns.
			Stubs.Until(() => File.Exists(Stubs.Bin + "updater.log"));
			Assert.Contains("Updater.exe stand-in ran", File.ReadAllText(Stubs.Bin + "updater.log"));
			stubs.WaitFor("GET /update/updater");
		}

		[Fact]
		public void An_unreachable_update_server_does_not_stop_the_start()
		{
			SignedIn();
			string updateHost = Constants.UpdateHost;
			// A free port with no listener makes the update check fail to connect; the finally
			// restores the host so later tests use the original one.
			Constants.UpdateHost = $"http://127.0.0.1:{Stubs.FreePort()}";
			try
			{
				Assert.Equal(new[] { "main" }, stubs.Run("CMYKCube.Tests.exe", "exit", out int exitCode));
			}
			finally
			{
				Constants.UpdateHost = updateHost;
			}
		}

		[Fact]
		public void Startup_with_a_refused_token_signs_in_and_hides_and_a_second_start_shows_the_window()
		{
			SignedIn("refused");

			string[] said = stubs.Run("CMYKCube.Tests.exe", "start --startup", out int exitCode);

			Assert.Equal(new[] { "login", "hidden", "shown", "end" }, said);
			// The refused token must have been replaced by the one the login produced and saved.
			Assert.NotEqual("refused", Config.Load().accessToken);
		}

		[Fact]
		public void Logout_clears_the_token_and_the_customer_and_restarts_into_the_login()
		{
			SignedIn();

			string[] said = stubs.Run("CMYKCube.Tests.exe", "logout", out int exitCode);

			Assert.Equal(new[] { "main", "login" }, said);
			Config conf = Config.Load();
			// Both the token and the customer must be empty strings, not null.
			Assert.Equal(("", ""), (conf.accessToken, conf.customerId));
		}

		[Theory]
		[InlineData("exit")]
		[InlineData("tray-exit")]
		public void Exit_from_the_menu_or_the_tray_ends_the_program(string scenario)
		{
			SignedIn();

			string[] said = stubs.Run("CMYKCube.Tests.exe", scenario, out int exitCode);

			Assert.Equal(0, exitCode);
			Assert.Equal(new[] { "main" }, said);
		}

		[Fact]
		public void Closing_hides_the_window_and_the_trays_open_and_double_click_show_it()
		{
			SignedIn();

			string[] said = stubs.Run("CMYKCube.Tests.exe", "tray", out int exitCode);

			Assert.Equal(new[] { "main", "closed: False", "open: True", "double-click: True", "end" }, said);
		}
	}
}
