/*
 * Lets the user pick the customer of the signed-in partner. On load it fetches that partner's
 * customers from the server into the list and preselects the one saved in the config; OK saves the
 * choice back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CMYKCube.responses;
using CommonUtil;
using Newtonsoft.Json;

namespace CMYKCube.dialogs
{
	public partial class CustomerSettingForm : Form
	{
		public CustomerSettingForm()
		{
			InitializeComponent();
		}

		private void CustomerSettingForm_Load(object sender, EventArgs e)
		{
			Config conf = Config.Load();
			string response = HttpUtil.Get(Constants.Host + "/customers?partnerId=" + System.Net.WebUtility.UrlEncode(conf.partnerId));
			List<User> customers = JsonConvert.DeserializeObject<List<User>>(response);

			foreach (User customer in customers)
			{
				cbCustomer.Items.Add(customer);
				// If no customer's Id matches the saved one, nothing is preselected.
				if (customer.Id == conf.customerId)
				{
					cbCustomer.SelectedItem = customer;
				}
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			User customer = cbCustomer.SelectedItem as User;

			Config conf = Config.Load();
			// With nothing selected, both the id and the name are saved as empty strings.
			conf.customerId = customer == null ? "" : customer.Id;
			conf.customerName = customer == null ? "" : customer.Name;
			conf.Save();
			DialogResult = DialogResult.OK;
		}
	}
}
