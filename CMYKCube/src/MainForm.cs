/*
 * Runs the tray-resident window that drives printer monitoring. Worker loops run scanner.exe
 * hourly to find printers on the configured IP range and post new ones, run collector.exe every
 * ten minutes on the server's printer list and post its readings, and ping the server every
 * minute. Each loop reads the shared conf field, which the UI thread reloads whenever a settings
 * dialog closes. Load checks the IP range and customer, starts each loop at most once, and opens a
 * loopback listener that lets a later launch bring this window back. Closing only hides the
 * window; the exit and logout menus end the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CMYKCube.requests;
using CMYKCube.responses;
using CommonUtil;
using CMYKCube.dialogs;
using Newtonsoft.Json;
using System.Net.Sockets;
using System.Drawing;
using System.Net;
using System.Diagnostics;
using System.Threading;

namespace CMYKCube
{
    public partial class MainForm : Form
    {
		/// <summary>
		/// Shared by the UI thread and every worker loop; it is reassigned from Config.Load after
		/// each dialog, so the loops see new settings on their next pass.
		/// </summary>
		Config conf = null;
		/// <summary>
		/// Set by Program before Application.Run on a --startup launch; MainForm_Shown consumes it
		/// once.
		/// </summary>
		public bool ShouldHide = false;

		/// <summary>
		/// Counts entries written since the last trim; Log trims the box once this passes 100.
		/// </summary>
		int logCount = 0;

		/// <summary>
		/// Each stays null until its loop starts, and the null checks keep a second copy from
		/// starting. None are reset, and all are foreground threads, so exiting needs
		/// Environment.Exit.
		/// </summary>
		Thread thScan = null;
		Thread thCollect = null;
        Thread thVersion = null;

		/// <summary>
		/// Port 6210 on loopback is where a later launch of Program sends its request to show this
		/// window.
		/// </summary>
		TcpListener listener = new TcpListener(IPAddress.Loopback, 6210);

		private NotifyIcon noti = null;

		public MainForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Appends a timestamped line through Invoke, so the worker loops can call it and wait
		/// until the UI thread has run it. On every 101st call the box is first cut to its last
		/// line: for "a\r\nb\r\n" the trimmed text's last "\r\n" is at index 1, so the cut starts
		/// at 3 and keeps "b\r\n".
		/// </summary>
		private void Log(string msg)
		{
			logCount += 1;
			if (logCount > 100)
			{
				this.Invoke(new MethodInvoker(() =>
				{
					int lastNewLine = txtLog.Text.TrimEnd().LastIndexOf("\r\n") + 2;
					if (lastNewLine < txtLog.Text.Length)
					{
						txtLog.Text = txtLog.Text.Substring(lastNewLine);
					}
				}));
				logCount = 0;
			}

			string now = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

			this.Invoke(new MethodInvoker(delegate {
				txtLog.Text += $"[{now}] {msg}\r\n";
				if (txtLog.Visible)
				{
					txtLog.SelectionStart = txtLog.TextLength;
					txtLog.ScrollToCaret();
				}
			}));

			Console.WriteLine(msg);
		}

        /// <summary>
        /// Starts a windowless child with stdin and stdout redirected, writes the input as one
        /// line, and returns everything the child printed. A failure shows a message box and
        /// returns an empty string.
        /// </summary>
        public static string RunProcess(string fileName, string args, string standardInput)
        {
            string rv = "";
            try
            {
				Process process = new Process();
				
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.FileName = fileName;
                if (args != null && args != "")
                {
                    process.StartInfo.Arguments = args;
                }

                process.StartInfo.RedirectStandardInput = true;
                Console.WriteLine("run process: " + fileName);
                process.Start();
                if (standardInput != null && standardInput != "")
                {
                    process.StandardInput.WriteLine(standardInput);
                }
                // Closing stdin gives the child end-of-file, so a child that reads until its input
                // ends can finish.
                process.StandardInput.Close();
                // Reading all output before WaitForExit keeps a child with a full output pipe from
                // blocking while this side waits.
                rv = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                process.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return rv;
        }

        /// <summary>
        /// After the range dialog returns OK, settings are reloaded. A running scan loop picks up
        /// the new range on its next hourly pass, so a new thread starts only if none exists.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            ScanForm dialog = new ScanForm();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
				conf = Config.Load();

				if (!string.IsNullOrEmpty(conf.ipStart) && thScan == null)
				{
					thScan = new Thread(doScan);
					thScan.Start();
				}
            }
        }

		/// <summary>
		/// Fetches the customer's active printers that have OIDs, pipes that JSON to collector.exe,
		/// and posts its parsed readings stamped with partner and customer ids. Both the request
		/// JSON and the result JSON are saved under ConfigPath. Output that deserializes to null
		/// posts nothing. Null-reference errors go only to the console, and other errors also go to
		/// a message box.
		/// </summary>
		private void Collect()
		{
			try
			{
				string partnerId = conf.partnerId;
				string customerId = conf.customerId;
				string url = Constants.Host + "/monitoring/printers?customerId=" + WebUtility.UrlEncode(customerId) + "&filterState=Y&hasOid=Y&limit=999";
				string response = HttpUtil.Get(url);
				File.WriteAllText(Constants.ConfigPath + @"\collect.json", response);

                string exePath = Application.StartupPath + @"\collector.exe";
				response = RunProcess(exePath, "", response);
				List<MonitoringData> list = JsonConvert.DeserializeObject<List<MonitoringData>>(response);
				if (list != null)
				{
					File.WriteAllText(Constants.ConfigPath + @"\collect_result.json", response);
					Log("프린터 메타 수집 시작");
					foreach (MonitoringData data in list)
					{
						data.partnerId = partnerId;
						data.customerId = customerId;
					}
					HttpUtil.Post(Constants.Host + "/monitoring/data", null, list);
					Log(string.Format("프린터 메타 수집 {0}건 종료", list.Count));
				}
			}
			catch (NullReferenceException e)
			{
				Console.WriteLine(e);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				Console.WriteLine(e);
			}
		}

		/// <summary>
		/// With an empty start address this does nothing. Otherwise it runs scanner.exe with "start
		/// end" as arguments and parses its stdout as a list of printers.
		/// </summary>
		private void Scan()
		{
			if (conf.ipStart == "")
			{
			}
			else
			{
				Log(string.Format("프린터 스캔 시작\r\n  IP 범위 {0} ~ {1}", conf.ipStart, conf.ipEnd));

                string exePath = Application.StartupPath + @"\scanner.exe";
				string result = RunProcess(exePath, conf.ipStart + " " + conf.ipEnd, "");

				try
				{
					List<MonitoringPrinter> list = JsonConvert.DeserializeObject<List<MonitoringPrinter>>(result);
					if (list != null)
					{
						string url = Constants.Host + "/monitoring/printers?customerId=" + WebUtility.UrlEncode(conf.customerId) + "&limit=9999";
						string response = HttpUtil.Get(url);
						List<MonitoringPrinter> serverList = JsonConvert.DeserializeObject<List<MonitoringPrinter>>(response);
						if (serverList != null)
						{
							// Matches are gathered first and removed after the loops, because
							// removing from list while enumerating it throws.
							List<MonitoringPrinter> removeList = new List<MonitoringPrinter>();
							foreach (MonitoringPrinter printer in list)
							{
								foreach (MonitoringPrinter server in serverList)
								{
									// Drops a scanned printer whose trimmed serial equals any
									// server serial, or whose serial is empty. For example,
									// scanned "A ", "" and "B" against server "A" leaves only "B".
									// The empty-serial test runs inside the inner loop, so it
									// applies only when serverList has at least one entry.
									if ((printer.serialNo ?? "").Trim() == (server.serialNo ?? "").Trim() || string.IsNullOrEmpty(printer.serialNo))
									{
										removeList.Add(printer);
										break;
									}
								}
							}

							foreach (MonitoringPrinter printer in removeList)
							{
								list.Remove(printer);
							}
						}

						// Each remaining printer is posted on its own, tagged with the current
						// customer. When the server list parses to null, every scanned printer is
						// posted.
						foreach (MonitoringPrinter printer in list)
						{
                            printer.customerId = conf.customerId; 
							url = Constants.Host + "/monitoring/printers";
							HttpUtil.Post(url, null, printer);
						}
					}
				}
				catch (NullReferenceException e)
				{
					Console.WriteLine(e);
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message);
					Console.WriteLine(e);
				}

				// Logged after every pass with a start address, including passes that failed.
				Log("프린터 스캔 종료\r\n스마트포털에 접속하여 장비를 등록하여 주세요.");
			}
		}

		/// <summary>
		/// Scans now and then every hour (1000*60*60 = 3,600,000 ms) for the life of the process.
		/// </summary>
		private void doScan()
		{
			while (true)
			{
				Scan();
				Thread.Sleep(1000*60*60);
			}
		}

		/// <summary>
		/// Collects now and then every ten minutes (1000*60*10 = 600,000 ms).
		/// </summary>
		private void doCollect()
		{
			while (true)
			{
				Collect();
				Thread.Sleep(1000 * 60*10);
			}
		}

        /// <summary>
        /// Pings once a minute. The token header is reapplied from conf on each pass, and ping
        /// failures are ignored.
        /// </summary>
        private void doNotifyVersion()
        {
            while (true)
            {
                AppStatus app = new AppStatus();
                app.PartnerId = conf.partnerId;
                app.CustomerId = conf.customerId;
                app.Version = Constants.AppVersion;
                HttpUtil.DefaultHeader["AccessToken-P"] = conf.accessToken;
                try
                {
                    HttpUtil.Post(Constants.Host + "/ping", app);
                }
                catch
                { }
                Thread.Sleep(1000 * 60);
            }
        }
		/// <summary>
		/// The order matters: the tray icon exists before any dialog, each prompt reloads conf, and
		/// the threads start only after the settings are checked. The prompt through btnScan_Click
		/// may already start the scan thread, and the later null check respects that.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			SetTrayIcon();

			conf = Config.Load();

			if (string.IsNullOrEmpty(conf.ipStart))
			{
				MessageBox.Show("프린터를 스캔할 IP 범위를 지정해야 합니다.");
				btnScan_Click(null, null);
			}

			// The customer id must start with the partner id and '+'. For partner "p1", "p1+c9"
			// passes and "c9" opens the customer dialog.
			if (string.IsNullOrEmpty(conf.customerId) || !conf.customerId.StartsWith(conf.partnerId + "+"))
			{
				고객ToolStripMenuItem_Click(null, null);
				conf = Config.Load();
			}

			if (!string.IsNullOrEmpty(conf.customerId) && thCollect == null)
			{
				thCollect = new Thread(doCollect);
				thCollect.Start();
			}

			if (!string.IsNullOrEmpty(conf.ipStart) && thScan == null)
			{
				thScan = new Thread(doScan);
				thScan.Start();
			}
            thVersion = new Thread(doNotifyVersion);
            thVersion.Start();
            StartServer();
        }

		/// <summary>
		/// Accepts one loopback client at a time and shows the window for each chunk it reads,
		/// whatever the bytes are. Errors are swallowed, and the client is closed before the next
		/// accept.
		/// </summary>
		void StartServer()
		{
			Thread thServer = new Thread(() =>
			{
				listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontLinger, true);
				listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

				listener.Start();

				Byte[] bytes = new Byte[1024];
				while (true)
				{
					TcpClient client = null;
					try
					{
						client = listener.AcceptTcpClient();
						NetworkStream stream = client.GetStream();
						int i;
						while ((i = stream.Read(bytes, 0, bytes.Length)) != 0)
						{
							this.Invoke(new MethodInvoker(() =>
							{
								Show();
							}));
						}
					}
					catch
					{ }
					finally
					{
						client?.Close();
					}
				}
			});
			thServer.Start();
		}

		/// <summary>
		/// Builds the tray icon. Double-click or Open shows the hidden window, and Exit disposes
		/// the icon so it leaves the tray, then ends every thread.
		/// </summary>
		void SetTrayIcon()
		{
			noti = new NotifyIcon();
			noti.Text = this.Text;
			noti.Icon = CMYKCube.Properties.Resources.cube;
			noti.MouseDoubleClick += new MouseEventHandler((o,i)=>
			{
				if (!Visible)
				{
					Opacity = 100;
					Show();
				}
			});

			noti.ContextMenuStrip = new ContextMenuStrip();

			noti.ContextMenuStrip.Items.Add("열기", null, new EventHandler((o, i) =>
			{
				if (!Visible)
					Show();
			}));

			noti.ContextMenuStrip.Items.Add(new ToolStripSeparator());

			noti.ContextMenuStrip.Items.Add("종료", null, new EventHandler((o, i) =>
			{
				noti.Dispose();
				Environment.Exit(0);
			}));

			noti.Visible = true;
		}

		/// <summary>
		/// Cancelling turns the close box into hide-to-tray; only the exit paths end the process.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = true;
			this.Hide();
		}

		/// <summary>
		/// Posts the manually entered printer under the current customer; errors go only to the
		/// console.
		/// </summary>
		private void btnManual_Click(object sender, EventArgs e)
		{
			ManualAddForm dlg = new ManualAddForm();
			if ( dlg.ShowDialog() == DialogResult.OK)
			{
				if ( dlg.Printer != null )
				{
					try {
						conf = Config.Load();
						dlg.Printer.customerId = conf.customerId;
						HttpUtil.Post(Constants.Host + "/monitoring/printers", null, dlg.Printer);
						MessageBox.Show("추가 되었습니다.");
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex);
					}
				}
			}
		}

		/// <summary>
		/// On a --startup launch the form hides once at its first show. The flag then clears and
		/// opacity is restored, so later Show calls are visible.
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			if ( ShouldHide )
			{
				Hide();
				ShouldHide = false;
			}
			Opacity = 100;
		}

		/// <summary>
		/// MainForm_FormClosing cancels the close, so this only hides the window.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Reopens the customer dialog up to ten times until an id is accepted. For partner "p1",
		/// an empty id, "p1+" and "p1" are rejected, and "p1+c9" is accepted. Acceptance starts the
		/// collect loop if it is not running; ten rejections leave it off.
		/// </summary>
		private void 고객ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < 10; i++)
			{
				CustomerSettingForm dlg = new CustomerSettingForm();
				dlg.ShowDialog();
				conf = Config.Load();

				if (string.IsNullOrEmpty(conf.customerId) || conf.customerId == conf.partnerId + "+")
				{
					MessageBox.Show("고객 설정이 필요합니다.");
				}
				else if (conf.customerId == conf.partnerId)
				{
					MessageBox.Show("파트너 아이디와 고객 아이디는 같을 수 없습니다.");
				}
				else
				{
					if (thCollect == null)
					{
						thCollect = new Thread(doCollect);
						thCollect.Start();
					}

					break;
				}
			}
		}

		private void 종료ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			noti.Dispose();
			listener.Stop();
			Environment.Exit(0);
		}

		/// <summary>
		/// Clears the token and customer, then stops the listener to free port 6210 before
		/// restarting. Exit follows because the foreground worker threads would otherwise keep this
		/// process alive.
		/// </summary>
		private void 로그아웃ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			conf.accessToken = "";
			conf.customerId = "";
			conf.Save();

			listener.Stop();

			Application.Restart();
			Environment.Exit(0);
		}

		/// <summary>
		/// Keeps the log scrolled to its newest line whenever the window is reactivated.
		/// </summary>
		private void MainForm_Activated(object sender, EventArgs e)
		{
			txtLog.SelectionStart = this.txtLog.TextLength;
			// Scroll to show the caret position
			txtLog.ScrollToCaret();
		}
	}
}
