namespace CMYKCube.dialogs
{
	partial class CustomerSettingForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblCustomer = new System.Windows.Forms.Label();
			this.cbCustomer = new System.Windows.Forms.ComboBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCustomer
			// 
			this.lblCustomer.AutoSize = true;
			this.lblCustomer.Location = new System.Drawing.Point(21, 24);
			this.lblCustomer.Name = "lblCustomer";
			this.lblCustomer.Size = new System.Drawing.Size(65, 12);
			this.lblCustomer.TabIndex = 2;
			this.lblCustomer.Text = "고객";
			// 
			// cbCustomer
			// 
			this.cbCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCustomer.Location = new System.Drawing.Point(101, 21);
			this.cbCustomer.Name = "cbCustomer";
			this.cbCustomer.Size = new System.Drawing.Size(180, 20);
			this.cbCustomer.TabIndex = 0;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(101, 54);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(180, 32);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "확인";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// CustomerSettingForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(304, 106);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.cbCustomer);
			this.Controls.Add(this.lblCustomer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomerSettingForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "고객 설정";
			this.Load += new System.EventHandler(this.CustomerSettingForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblCustomer;
		private System.Windows.Forms.ComboBox cbCustomer;
		private System.Windows.Forms.Button btnOk;
	}
}
