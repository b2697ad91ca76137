/*
 * Signs the partner in by posting the id and password to the login endpoint, then saves the id and
 * returned token to the config and sets the token as a default request header before closing as
 * OK.
 */
using System;
using System.Windows.Forms;
using CommonUtil;
using Newtonsoft.Json;

namespace CMYKCube
{
	public partial class LoginForm : Form
	{
		public LoginForm()
		{
			InitializeComponent();
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			requests.Login login = new requests.Login();
			login.id = txtId.Text.Trim();
			login.password = txtPassword.Text;

			try
			{
				string response = HttpUtil.Post(Constants.Host + "/login", login);
				responses.Login result = JsonConvert.DeserializeObject<responses.Login>(response);

				Config conf = Config.Load();
				conf.partnerId = login.id;
				conf.accessToken = result.accessToken;
				conf.Save();

				HttpUtil.DefaultHeader["AccessToken-P"] = conf.accessToken;
				DialogResult = DialogResult.OK;
			}
			catch (HttpException ex)
			{
				// Only an HttpException is caught: its message is shown, and the form stays open
				// with the config untouched.
				MessageBox.Show(ex.Message);
			}
		}
	}
}
