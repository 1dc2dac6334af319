namespace Datacal
{
    partial class AboutBox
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
            this.lbProduct = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.lbCompany = new System.Windows.Forms.Label();
            this.lbComponent = new System.Windows.Forms.Label();
            this.lbLicence = new System.Windows.Forms.Label();
            this.lbHostId = new System.Windows.Forms.Label();
            this.tbHostId = new System.Windows.Forms.TextBox();
            this.btRecord = new System.Windows.Forms.Button();
            this.btRequest = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbProduct
            // 
            this.lbProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lbProduct.Location = new System.Drawing.Point(12, 12);
            this.lbProduct.Name = "lbProduct";
            this.lbProduct.Size = new System.Drawing.Size(396, 20);
            this.lbProduct.TabIndex = 0;
            // 
            // lbVersion
            // 
            this.lbVersion.Location = new System.Drawing.Point(12, 38);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(396, 16);
            this.lbVersion.TabIndex = 1;
            // 
            // lbCompany
            // 
            this.lbCompany.Location = new System.Drawing.Point(12, 56);
            this.lbCompany.Name = "lbCompany";
            this.lbCompany.Size = new System.Drawing.Size(396, 16);
            this.lbCompany.TabIndex = 2;
            // 
            // lbComponent
            // 
            this.lbComponent.Location = new System.Drawing.Point(12, 74);
            this.lbComponent.Name = "lbComponent";
            this.lbComponent.Size = new System.Drawing.Size(396, 16);
            this.lbComponent.TabIndex = 3;
            // 
            // lbLicence
            // 
            this.lbLicence.Location = new System.Drawing.Point(12, 100);
            this.lbLicence.Name = "lbLicence";
            this.lbLicence.Size = new System.Drawing.Size(396, 44);
            this.lbLicence.TabIndex = 4;
            // 
            // lbHostId
            // 
            this.lbHostId.AutoSize = true;
            this.lbHostId.Location = new System.Drawing.Point(12, 155);
            this.lbHostId.Name = "lbHostId";
            this.lbHostId.Size = new System.Drawing.Size(49, 13);
            this.lbHostId.TabIndex = 5;
            this.lbHostId.Text = "Host ID :";
            // 
            // tbHostId
            // 
            this.tbHostId.Location = new System.Drawing.Point(80, 152);
            this.tbHostId.Name = "tbHostId";
            this.tbHostId.ReadOnly = true;
            this.tbHostId.Size = new System.Drawing.Size(328, 20);
            this.tbHostId.TabIndex = 6;
            // 
            // btRecord
            // 
            this.btRecord.Location = new System.Drawing.Point(12, 188);
            this.btRecord.Name = "btRecord";
            this.btRecord.Size = new System.Drawing.Size(150, 23);
            this.btRecord.TabIndex = 7;
            this.btRecord.Text = "Record a licence...";
            this.btRecord.UseVisualStyleBackColor = true;
            this.btRecord.Click += new System.EventHandler(this.btRecord_Click);
            // 
            // btRequest
            // 
            this.btRequest.Location = new System.Drawing.Point(168, 188);
            this.btRequest.Name = "btRequest";
            this.btRequest.Size = new System.Drawing.Size(150, 23);
            this.btRequest.TabIndex = 8;
            this.btRequest.Text = "Request a licence...";
            this.btRequest.UseVisualStyleBackColor = true;
            this.btRequest.Click += new System.EventHandler(this.btRequest_Click);
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btOk.Location = new System.Drawing.Point(333, 188);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 9;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btOk;
            this.ClientSize = new System.Drawing.Size(420, 223);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btRequest);
            this.Controls.Add(this.btRecord);
            this.Controls.Add(this.tbHostId);
            this.Controls.Add(this.lbHostId);
            this.Controls.Add(this.lbLicence);
            this.Controls.Add(this.lbComponent);
            this.Controls.Add(this.lbCompany);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.lbProduct);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbProduct;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.Label lbCompany;
        private System.Windows.Forms.Label lbComponent;
        private System.Windows.Forms.Label lbLicence;
        private System.Windows.Forms.Label lbHostId;
        private System.Windows.Forms.TextBox tbHostId;
        private System.Windows.Forms.Button btRecord;
        private System.Windows.Forms.Button btRequest;
        private System.Windows.Forms.Button btOk;
    }
}
