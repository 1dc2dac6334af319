namespace Datacal.Licence
{
    partial class DlgInfoLicence
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbLigne1 = new System.Windows.Forms.Label();
            this.lbLigne2 = new System.Windows.Forms.Label();
            this.cbAffMess = new System.Windows.Forms.CheckBox();
            this.btRecord = new System.Windows.Forms.Button();
            this.btRequest = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbLigne1
            // 
            this.lbLigne1.Location = new System.Drawing.Point(12, 12);
            this.lbLigne1.Name = "lbLigne1";
            this.lbLigne1.Size = new System.Drawing.Size(416, 32);
            this.lbLigne1.TabIndex = 0;
            // 
            // lbLigne2
            // 
            this.lbLigne2.Location = new System.Drawing.Point(12, 48);
            this.lbLigne2.Name = "lbLigne2";
            this.lbLigne2.Size = new System.Drawing.Size(416, 44);
            this.lbLigne2.TabIndex = 1;
            // 
            // cbAffMess
            // 
            this.cbAffMess.AutoSize = true;
            this.cbAffMess.Location = new System.Drawing.Point(12, 100);
            this.cbAffMess.Name = "cbAffMess";
            this.cbAffMess.Size = new System.Drawing.Size(170, 17);
            this.cbAffMess.TabIndex = 2;
            this.cbAffMess.Text = "Do not show this message again";
            this.cbAffMess.UseVisualStyleBackColor = true;
            // 
            // btRecord
            // 
            this.btRecord.Location = new System.Drawing.Point(12, 130);
            this.btRecord.Name = "btRecord";
            this.btRecord.Size = new System.Drawing.Size(150, 23);
            this.btRecord.TabIndex = 3;
            this.btRecord.Text = "Record a licence...";
            this.btRecord.UseVisualStyleBackColor = true;
            this.btRecord.Click += new System.EventHandler(this.btRecord_Click);
            // 
            // btRequest
            // 
            this.btRequest.Location = new System.Drawing.Point(168, 130);
            this.btRequest.Name = "btRequest";
            this.btRequest.Size = new System.Drawing.Size(150, 23);
            this.btRequest.TabIndex = 4;
            this.btRequest.Text = "Request a licence...";
            this.btRequest.UseVisualStyleBackColor = true;
            this.btRequest.Click += new System.EventHandler(this.btRequest_Click);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(353, 130);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 5;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // DlgInfoLicence
            // 
            this.AcceptButton = this.btClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(440, 165);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btRequest);
            this.Controls.Add(this.btRecord);
            this.Controls.Add(this.cbAffMess);
            this.Controls.Add(this.lbLigne2);
            this.Controls.Add(this.lbLigne1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgInfoLicence";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbLigne1;
        private System.Windows.Forms.Label lbLigne2;
        private System.Windows.Forms.CheckBox cbAffMess;
        private System.Windows.Forms.Button btRecord;
        private System.Windows.Forms.Button btRequest;
        private System.Windows.Forms.Button btClose;
    }
}
