/*
 * Edits the scan IP range kept in the config: load shows the saved start and end, and OK saves the
 * trimmed values back and closes.
 */
using System;
using System.Windows.Forms;

namespace CMYKCube.dialogs
{
	public partial class ScanForm : Form
	{
		public ScanForm()
		{
			InitializeComponent();
		}

		private void ScanForm_Load(object sender, EventArgs e)
		{
			Config conf = Config.Load();
			txtIpStart.Text = conf.ipStart;
			txtIpEnd.Text = conf.ipEnd;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Config conf = Config.Load();
			conf.ipStart = txtIpStart.Text.Trim();
			conf.ipEnd = txtIpEnd.Text.Trim();
			conf.Save();
			DialogResult = DialogResult.OK;
		}
	}
}
