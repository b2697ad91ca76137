/*
 * Builds a MonitoringPrinter from the typed, trimmed fields on OK; Printer stays null when the
 * dialog is cancelled.
 */
using System;
using System.Windows.Forms;
using CMYKCube.requests;

namespace CMYKCube.dialogs
{
	public partial class ManualAddForm : Form
	{
		public MonitoringPrinter Printer = null;

		public ManualAddForm()
		{
			InitializeComponent();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Printer = new MonitoringPrinter();
			Printer.ip = txtIp.Text.Trim();
			Printer.serialNo = txtSerialNo.Text.Trim();
			Printer.scannedModel = txtModel.Text.Trim();
			DialogResult = DialogResult.OK;
		}
	}
}
