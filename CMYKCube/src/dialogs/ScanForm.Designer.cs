namespace CMYKCube.dialogs
{
	partial class ScanForm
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
			this.lblIpStart = new System.Windows.Forms.Label();
			this.lblIpEnd = new System.Windows.Forms.Label();
			this.txtIpStart = new System.Windows.Forms.TextBox();
			this.txtIpEnd = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblIpStart
			// 
			this.lblIpStart.AutoSize = true;
			this.lblIpStart.Location = new System.Drawing.Point(21, 24);
			this.lblIpStart.Name = "lblIpStart";
			this.lblIpStart.Size = new System.Drawing.Size(65, 12);
			this.lblIpStart.TabIndex = 4;
			this.lblIpStart.Text = "시작 IP";
			// 
			// lblIpEnd
			// 
			this.lblIpEnd.AutoSize = true;
			this.lblIpEnd.Location = new System.Drawing.Point(21, 54);
			this.lblIpEnd.Name = "lblIpEnd";
			this.lblIpEnd.Size = new System.Drawing.Size(65, 12);
			this.lblIpEnd.TabIndex = 5;
			this.lblIpEnd.Text = "끝 IP";
			// 
			// txtIpStart
			// 
			this.txtIpStart.Location = new System.Drawing.Point(101, 21);
			this.txtIpStart.Name = "txtIpStart";
			this.txtIpStart.Size = new System.Drawing.Size(180, 21);
			this.txtIpStart.TabIndex = 0;
			// 
			// txtIpEnd
			// 
			this.txtIpEnd.Location = new System.Drawing.Point(101, 51);
			this.txtIpEnd.Name = "txtIpEnd";
			this.txtIpEnd.Size = new System.Drawing.Size(180, 21);
			this.txtIpEnd.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(101, 84);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(87, 32);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "확인";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(194, 84);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "취소";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ScanForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(304, 136);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtIpEnd);
			this.Controls.Add(this.txtIpStart);
			this.Controls.Add(this.lblIpEnd);
			this.Controls.Add(this.lblIpStart);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScanForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "스캔 IP 범위";
			this.Load += new System.EventHandler(this.ScanForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblIpStart;
		private System.Windows.Forms.Label lblIpEnd;
		private System.Windows.Forms.TextBox txtIpStart;
		private System.Windows.Forms.TextBox txtIpEnd;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
	}
}
