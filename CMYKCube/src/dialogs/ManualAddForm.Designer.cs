namespace CMYKCube.dialogs
{
	partial class ManualAddForm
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
			this.lblIp = new System.Windows.Forms.Label();
			this.lblSerialNo = new System.Windows.Forms.Label();
			this.lblModel = new System.Windows.Forms.Label();
			this.txtIp = new System.Windows.Forms.TextBox();
			this.txtSerialNo = new System.Windows.Forms.TextBox();
			this.txtModel = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblIp
			// 
			this.lblIp.AutoSize = true;
			this.lblIp.Location = new System.Drawing.Point(21, 24);
			this.lblIp.Name = "lblIp";
			this.lblIp.Size = new System.Drawing.Size(65, 12);
			this.lblIp.TabIndex = 5;
			this.lblIp.Text = "IP";
			// 
			// lblSerialNo
			// 
			this.lblSerialNo.AutoSize = true;
			this.lblSerialNo.Location = new System.Drawing.Point(21, 54);
			this.lblSerialNo.Name = "lblSerialNo";
			this.lblSerialNo.Size = new System.Drawing.Size(65, 12);
			this.lblSerialNo.TabIndex = 6;
			this.lblSerialNo.Text = "시리얼 번호";
			// 
			// lblModel
			// 
			this.lblModel.AutoSize = true;
			this.lblModel.Location = new System.Drawing.Point(21, 84);
			this.lblModel.Name = "lblModel";
			this.lblModel.Size = new System.Drawing.Size(65, 12);
			this.lblModel.TabIndex = 7;
			this.lblModel.Text = "모델";
			// 
			// txtIp
			// 
			this.txtIp.Location = new System.Drawing.Point(101, 21);
			this.txtIp.Name = "txtIp";
			this.txtIp.Size = new System.Drawing.Size(180, 21);
			this.txtIp.TabIndex = 0;
			// 
			// txtSerialNo
			// 
			this.txtSerialNo.Location = new System.Drawing.Point(101, 51);
			this.txtSerialNo.Name = "txtSerialNo";
			this.txtSerialNo.Size = new System.Drawing.Size(180, 21);
			this.txtSerialNo.TabIndex = 1;
			// 
			// txtModel
			// 
			this.txtModel.Location = new System.Drawing.Point(101, 81);
			this.txtModel.Name = "txtModel";
			this.txtModel.Size = new System.Drawing.Size(180, 21);
			this.txtModel.TabIndex = 2;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(101, 114);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(87, 32);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "확인";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(194, 114);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 32);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "취소";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ManualAddForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(304, 166);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtModel);
			this.Controls.Add(this.txtSerialNo);
			this.Controls.Add(this.txtIp);
			this.Controls.Add(this.lblModel);
			this.Controls.Add(this.lblSerialNo);
			this.Controls.Add(this.lblIp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ManualAddForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "직접 추가";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblIp;
		private System.Windows.Forms.Label lblSerialNo;
		private System.Windows.Forms.Label lblModel;
		private System.Windows.Forms.TextBox txtIp;
		private System.Windows.Forms.TextBox txtSerialNo;
		private System.Windows.Forms.TextBox txtModel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
	}
}
