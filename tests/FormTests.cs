/*
 * Each test starts from a deleted config file and a cleared server output. It signs in through the
 * real login form and builds the main window for a chosen customer and range, then drives handlers
 * by reflection while a Person answers the dialogs and message boxes. Results are checked in the
 * config, the window's log box, the server's records and the lines the server printed.
 */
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
using CMYKCube.requests;
using CommonUtil;
using Newtonsoft.Json;
using Xunit;

namespace CMYKCube.Tests
{
	// The login and the main window, through their own handlers and workers, against the stand-in server.
	// The workers that a test starts sleep on till the process ends.
	[Collection("stubs")]
	public class FormTests
	{
		readonly Stubs stubs;
		MainForm main;

		public FormTests(Stubs stubs)
		{
			this.stubs = stubs;
			// Deleting the config file means no partner, token, customer or range is left from an
			// earlier test; clearing the printed lines keeps WaitFor from matching an earlier
			// test's request.
			File.Delete(Path.Combine(Constants.ConfigPath, "config.json"));
			stubs.ClearPrinted();
		}

		/// <summary>
		/// Goes through the form's own click handler, so a right password saves the token and sets
		/// the header, and a wrong one leaves the form open.
		/// </summary>
		static LoginForm SignIn(string password = "pass1")
		{
			var form = new LoginForm();
			Reflect.SetText(form, "txtId", "partner1");
			Reflect.SetText(form, "txtPassword", password);
			Reflect.Click(form, "btnLogin_Click");
			return form;
		}

		// The main window as the program makes it, signed in, for the customer and range given.
		MainForm Main(string customerId, string ipStart = "", string ipEnd = "")
		{
			// Signing in first puts the partner and token in the config; Config.Load then reads
			// them back, so the customer and range are saved alongside them.
			SignIn();
			Config conf = Config.Load();
			conf.customerId = customerId;
			conf.ipStart = ipStart;
			conf.ipEnd = ipEnd;
			conf.Save();
			main = new MainForm();
			// Reading Handle creates the window without showing it; the window's conf is then
			// replaced with the config as just saved.
			Assert.NotEqual(IntPtr.Zero, main.Handle);
			Reflect.SetField(main, "conf", Config.Load());
			return main;
		}

		string WaitForLog(string text)
		{
			// Pumps the form loop until the main window's log box holds the text, throwing after
			// Until's 20 seconds.
			return Stubs.Until(() => Reflect.Field<TextBox>(main, "txtLog").Text.Contains(text) ? text : null);
		}

		static List<MonitoringPrinter> Printers(string customerId)
		{
			// The customer id is escaped because ids such as "partner1+scan" hold a plus, which a
			// query string would read as a space.
			string url = Constants.Host + "/monitoring/printers?customerId=" + Uri.EscapeDataString(customerId);
			return JsonConvert.DeserializeObject<List<MonitoringPrinter>>(HttpUtil.Get(url));
		}

		static void Register(string customerId, params string[] serials)
		{
			// Registers each serial straight on the server, with a placeholder model, so a test
			// starts with printers the server already knows.
			foreach (string serial in serials)
				HttpUtil.Post(Constants.Host + "/monitoring/printers", new MonitoringPrinter { customerId = customerId, serialNo = serial, scannedModel = "m" });
		}

		[Fact]
		public void Login_saves_the_partner_and_the_token_and_sets_the_header()
		{
			LoginForm form = SignIn();

			Config conf = Config.Load();
			Assert.Equal(DialogResult.OK, form.DialogResult);
			Assert.Equal("partner1", conf.partnerId);
			Assert.Equal(conf.accessToken, HttpUtil.DefaultHeader["AccessToken-P"]);
			// The ping is sent with the header the login set; the test passes only if this post
			// throws nothing.
			HttpUtil.Post(Constants.Host + "/ping", new AppStatus());
		}

		[Fact]
		public void A_refused_login_shows_the_servers_message_and_stays_open()
		{
			// A Person with no answers only reads and closes message boxes.
			using (var person = new Person())
			{
				LoginForm form = SignIn("wrong");

				Assert.Equal(new[] { "아이디 또는 비밀번호가 올바르지 않습니다." }, person.Said);
				Assert.Equal(DialogResult.None, form.DialogResult);
				// The constructor deleted the config, so a refused login leaves accessToken null.
				Assert.Null(Config.Load().accessToken);
			}
		}

		[Fact]
		public void Scan_registers_the_printers_of_the_range_that_the_server_does_not_have()
		{
			// The saved range must appear in the dialog; the answer narrows its end before OK, and
			// one serial is already registered, so the server should end with it plus the one the
			// scan adds.
			Main("partner1+scan", "10.0.0.1", "10.0.0.20");
			Register("partner1+scan", "SN-A100-0001");
			string[] filled = null;
			using (new Person(("ScanForm", form =>
			{
				filled = new[] { Reflect.Field<TextBox>(form, "txtIpStart").Text, Reflect.Field<TextBox>(form, "txtIpEnd").Text };
				Reflect.SetText(form, "txtIpEnd", "10.0.0.12");
				Reflect.Click(form, "btnOk_Click");
			})))
			{
				Reflect.Click(main, "btnScan_Click");
				// The scan runs on a worker; waiting for its end line keeps the Person alive while
				// it runs.
				WaitForLog("프린터 스캔 종료");
			}

			Assert.Equal(new[] { "10.0.0.1", "10.0.0.20" }, filled);
			Assert.Equal("10.0.0.12", Config.Load().ipEnd);
			Assert.Equal(new[] { "SN-A100-0001", "SN-B200-0002" }, Printers("partner1+scan").Select(p => p.serialNo));
		}

		[Fact]
		public void Manual_add_posts_the_printer_for_the_customer()
		{
			Main("partner1+manual");
			using (var person = new Person(("ManualAddForm", form =>
			{
				Reflect.SetText(form, "txtIp", "10.0.0.30");
				Reflect.SetText(form, "txtSerialNo", "SN-C300-0003");
				Reflect.SetText(form, "txtModel", "ApeosPort C2560");
				Reflect.Click(form, "btnOk_Click");
			})))
			{
				Reflect.Click(main, "btnManual_Click");
				// The confirmation box is read before btnManual_Click returns, since the modal
				// dialogs run the form loop and the Person's timer with it.
				Assert.Equal(new[] { "추가 되었습니다." }, person.Said);
			}

			MonitoringPrinter printer = Assert.Single(Printers("partner1+manual"));
			Assert.Equal(("10.0.0.30", "SN-C300-0003", "ApeosPort C2560"), (printer.ip, printer.serialNo, printer.scannedModel));
		}

		[Fact]
		public void Cancelled_scan_and_manual_add_dialogs_change_nothing()
		{
			Main("partner1+cancel", "10.0.0.1", "10.0.0.20");
			using (var person = new Person(("ScanForm", Cancel), ("ManualAddForm", Cancel)))
			{
				Reflect.Click(main, "btnScan_Click");
				Reflect.Click(main, "btnManual_Click");
				Assert.Empty(person.Said);
			}

			Assert.Equal("10.0.0.1", Config.Load().ipStart);
			// A cancelled range dialog starts no scan worker.
			Assert.Null(Reflect.Field<Thread>(main, "thScan"));
			Assert.Empty(Printers("partner1+cancel"));
		}

		static void Cancel(Form form)
		{
			Reflect.SetText(form, form is dialogs.ScanForm ? "txtIpStart" : "txtIp", "10.0.0.99");
			Reflect.Field<Button>(form, "btnCancel").PerformClick();
		}

		[Fact]
		public void Customer_setting_asks_again_for_an_empty_customer_and_the_collection_starts_for_the_new_one()
		{
			Main("partner1+c002");
			var selected = new List<string>();
			using (var person = new Person(("CustomerSettingForm", form =>
			{
				ComboBox box = Reflect.Field<ComboBox>(form, "cbCustomer");
				selected.Add(box.Text);
				// The first answer clears the selection, which the window answers with a message
				// and a second dialog; that one shows nothing selected, since the saved id is now
				// empty, and the answer takes the first item.
				box.SelectedIndex = selected.Count == 1 ? -1 : 0;
				Reflect.Click(form, "btnOk_Click");
			})))
			{
				Reflect.Click(main, "고객ToolStripMenuItem_Click");
				Assert.Equal(new[] { "고객 설정이 필요합니다." }, person.Said);
			}

			Assert.Equal(new[] { "푸른물산", "" }, selected);
			Assert.Equal("한빛상사", Config.Load().customerName);
			// The window's own conf now holds the first customer of the server's list, and a
			// collection starts for it.
			Assert.Equal("partner1+c001", Reflect.Field<Config>(main, "conf").customerId);
			Assert.NotNull(Reflect.Field<Thread>(main, "thCollect"));
			WaitForLog("프린터 메타 수집 0건 종료");
		}

		[Fact]
		public void Load_without_range_and_customer_asks_for_both_and_starts_one_scan_and_one_collection()
		{
			Main(null);
			// Port 6210 is left to the programs that the other tests start.
			Reflect.SetField(main, "listener", new TcpListener(IPAddress.Loopback, 0));
			using (var person = new Person(("ScanForm", form =>
			{
				Reflect.SetText(form, "txtIpStart", "10.0.0.1");
				Reflect.SetText(form, "txtIpEnd", "10.0.0.5");
				Reflect.Click(form, "btnOk_Click");
			}), ("CustomerSettingForm", form =>
			{
				Reflect.Field<ComboBox>(form, "cbCustomer").SelectedIndex = 0;
				Reflect.Click(form, "btnOk_Click");
			})))
			{
				// The Load handler is called directly, as its event would; it asks for the range
				// through ScanForm and the customer through CustomerSettingForm.
				Reflect.Click(main, "MainForm_Load");
				WaitForLog("프린터 스캔 종료");
				WaitForLog("건 종료");
				var settle = Stopwatch.StartNew();
				// Two more seconds let a second scan or collection, if one started, reach the log
				// before counting.
				Stubs.Until(() => settle.Elapsed.TotalSeconds > 2);
				Assert.Equal(new[] { "프린터를 스캔할 IP 범위를 지정해야 합니다." }, person.Said);
			}

			string log = Reflect.Field<TextBox>(main, "txtLog").Text;
			// Splitting on a text gives one more piece than its occurrences, so one start line
			// gives two pieces and Length - 1 = 1.
			Assert.Equal(1, log.Split(new[] { "프린터 스캔 시작" }, StringSplitOptions.None).Length - 1);
			Assert.Equal(1, log.Split(new[] { "건 종료" }, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void Collect_hands_the_registered_printers_to_the_collector_and_posts_their_meters()
		{
			Main("partner1+collect");
			Register("partner1+collect", "SN-A100-0001", "SN-D400-0004");

			// Collect is private and runs here on the test thread; its result is read from the
			// server's printed output.
			Reflect.Call(main, "Collect");

			string posted = stubs.WaitFor("POST /api/monitoring/data");
			// The printed line holds the request before its JSON body, which starts at the first
			// '['.
			var data = JsonConvert.DeserializeObject<List<MonitoringData>>(posted.Substring(posted.IndexOf('[')));
			Assert.Equal(new[] { "SN-A100-0001", "SN-D400-0004" }, data.Select(d => d.serialNo));
			Assert.All(data, d => Assert.Equal(("partner1", "partner1+collect"), (d.partnerId, d.customerId)));
			Assert.Equal(("15230", "35"), (data[0].count1, data[0].tonerK));
			WaitForLog("프린터 메타 수집 2건 종료");
		}

		[Fact]
		public void Status_ping_posts_the_partner_customer_and_version()
		{
			Main("partner1+c001");
			Constants.AppVersion = "1.0.0.7";
			// doNotifyVersion is private, so a delegate bound to this window runs it on its own
			// thread; Abort stops that thread once the ping has been seen.
			var ping = new Thread((ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), main, typeof(MainForm).GetMethod("doNotifyVersion", BindingFlags.NonPublic | BindingFlags.Instance)));

			ping.Start();
			string line = stubs.WaitFor("POST /api/ping");
			ping.Abort();

			Assert.EndsWith("{\"PartnerId\": \"partner1\", \"CustomerId\": \"partner1+c001\", \"Version\": \"1.0.0.7\"}", line);
		}
	}
}
