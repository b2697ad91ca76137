/*
 * Starts the app as a single instance: a later launch only asks the running copy, over loopback
 * port 6210, to show its window, and then exits. The first launch refreshes Updater.exe, handles
 * --version and --startup, and compares the local version with the update server's. A differing
 * version hands off to Updater.exe instead of opening the UI. Otherwise it makes sure a working
 * access token exists, by ping or login, before running MainForm.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonUtil;
using CMYKCube.requests;
using System.IO;
using CMYKCube.responses;
using System.Net.Sockets;
using System.Threading;
using System.Reflection;
using System.Net;
using System.Diagnostics;
using System.Text;
using System.Runtime.InteropServices;

namespace CMYKCube
{
    static class Program
    {
        /// <summary>
        /// Restore window from hidden / Minimized state
        /// </summary> 
        private static int SW_SHOWNORMAL = 1;
        private static int SW_SHOW = 5;

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        // Activate the window 
        [DllImport("User32.dll")]
        public static extern int SetForegroundWindow(IntPtr hWnd);
        [DllImport("User32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // Writes every exception to the console when it is first thrown, including ones later
            // caught, such as failed pings.
            AppDomain.CurrentDomain.FirstChanceException
            += (object source, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs e) =>
                 Console.WriteLine(
                    "FirstChanceException event raised in {0}: {1}\r\n",
                    AppDomain.CurrentDomain.FriendlyName,
                    e.Exception.Message, e.Exception.StackTrace);

            const string appName = "SmartCube";
            bool createdNew;
            // Owning the named mutex marks this as the first instance; createdNew is false when
            // another process holds it.
            Mutex mutex = new Mutex(true, appName, out createdNew);

            if (!createdNew)
            {
                // Any bytes make the running instance show its window; the text itself is not
                // checked.
                TcpClient client = new TcpClient("127.0.0.1", 6210);
                string message = "SHOW";
                Byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
                NetworkStream stream = client.GetStream();

                stream.Write(data, 0, data.Length);
                stream.Close();
                client.Close();
            }
            else
            {
                UpdateUpdater();

                bool isStartup = false;
                foreach (string arg in args)
                {
                    if (arg == "--version")
                    {
                        Version version = Assembly.GetExecutingAssembly().GetName().Version;
                        MessageBox.Show(version.ToString());
                        return;
                    }
                    else if (arg == "--startup")
                    {
                        isStartup = true;
                    }
                }

                // When the versions differ, the updater is started and Main returns without the
                // form.
                if ( IsOldVersion() )
                {
					try
					{
						System.Diagnostics.Process.Start(Application.StartupPath + @"\Updater.exe");
					}
					catch (Exception e)
					{
						MessageBox.Show(e.Message + "\r\n관리자 권한이 필요합니다.");
					}
				}
                else
                {
                    Config conf = Config.Load();
                    // A stored token is checked with a ping. No token or a failed ping opens the
                    // login dialog, which ends the process on cancel.
                    if (string.IsNullOrEmpty(conf.accessToken))
                    {
                        Login();
                    }
                    else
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
                        {
                            Login();
                        }
                    }

					MainForm mainForm = new MainForm();
                    if (isStartup)
					{
                        mainForm.Opacity = 0;
                        mainForm.ShouldHide = true;
					}
                    Application.Run(mainForm);
                    // Keeps the mutex reachable until Application.Run returns, so it is not
                    // collected and released while the app runs.
                    GC.KeepAlive(mutex);
                }
            }
        }

        /// <summary>
        /// Replaces Updater.exe in the startup folder from the update server; any failure is
        /// ignored and startup continues.
        /// </summary>
        private static void UpdateUpdater()
        {
            try
            {
                WebClient client = new WebClient();
                client.Encoding = Encoding.UTF8;
                client.DownloadFile(new Uri(Constants.UpdateHost + "/update/updater"), Application.StartupPath + @"\Updater.exe");
            }
            catch(Exception e)
            {
            }
        }
		private static void Login()
        {
            LoginForm dlg = new LoginForm();
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				Environment.Exit(1);
			}
		}

		/// <summary>
		/// Shows the full text of exceptions that escape UI-thread event handlers; exceptions on
		/// the worker threads do not reach it.
		/// </summary>
		static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			MessageBox.Show(e.Exception.ToString());
		}

        private static bool IsOldVersion()
        {
            if ( !Directory.Exists(Constants.ConfigPath) )
            {
                Directory.CreateDirectory(Constants.ConfigPath);
            }

            WebClient client = new WebClient();
            string version;
            try
            {
                version = client.DownloadString(Constants.UpdateHost + "/update/version");
            }
            catch (WebException)
            {
                // The update server can't be reached: start the version that is here.
                version = null;
            }
            try
            {
                Constants.AppVersion = File.ReadAllText(Constants.ConfigPath + @"\version.txt");
            }
            catch
            {
                Constants.AppVersion = "1.0.0.0";
            }
            Constants.AppVersion = Constants.AppVersion.Trim();

            if (version != null && version.Trim() != Constants.AppVersion)
            {
                return true;
            }
            return false;
        }
    }
}
