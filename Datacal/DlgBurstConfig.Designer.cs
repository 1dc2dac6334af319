namespace Datacal
{
    partial class DlgBurstConfig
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
            this.lbName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbUnit = new System.Windows.Forms.Label();
            this.tbUnit = new System.Windows.Forms.TextBox();
            this.lbFormula = new System.Windows.Forms.Label();
            this.tbFormula = new System.Windows.Forms.TextBox();
            this.btFormula = new System.Windows.Forms.Button();
            this.gbPointsQty = new System.Windows.Forms.GroupBox();
            this.rbPointsQtySpec = new System.Windows.Forms.RadioButton();
            this.tbPointsQty = new System.Windows.Forms.TextBox();
            this.rbPointsQtyBurst = new System.Windows.Forms.RadioButton();
            this.cbBurstPointsQty = new System.Windows.Forms.ComboBox();
            this.gbPeriod = new System.Windows.Forms.GroupBox();
            this.rbPeriodSpec = new System.Windows.Forms.RadioButton();
            this.tbPeriod = new System.Windows.Forms.TextBox();
            this.lbDelay = new System.Windows.Forms.Label();
            this.tbDelay = new System.Windows.Forms.TextBox();
            this.rbPeriodBurst = new System.Windows.Forms.RadioButton();
            this.cbBurstPeriod = new System.Windows.Forms.ComboBox();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.gbPointsQty.SuspendLayout();
            this.gbPeriod.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(12, 15);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(35, 13);
            this.lbName.TabIndex = 0;
            this.lbName.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(130, 12);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(318, 20);
            this.tbName.TabIndex = 1;
            // 
            // lbUnit
            // 
            this.lbUnit.AutoSize = true;
            this.lbUnit.Location = new System.Drawing.Point(12, 41);
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Size = new System.Drawing.Size(26, 13);
            this.lbUnit.TabIndex = 2;
            this.lbUnit.Text = "Unit";
            // 
            // tbUnit
            // 
            this.tbUnit.Location = new System.Drawing.Point(130, 38);
            this.tbUnit.Name = "tbUnit";
            this.tbUnit.Size = new System.Drawing.Size(100, 20);
            this.tbUnit.TabIndex = 3;
            // 
            // lbFormula
            // 
            this.lbFormula.AutoSize = true;
            this.lbFormula.Location = new System.Drawing.Point(12, 67);
            this.lbFormula.Name = "lbFormula";
            this.lbFormula.Size = new System.Drawing.Size(44, 13);
            this.lbFormula.TabIndex = 4;
            this.lbFormula.Text = "Formula";
            // 
            // tbFormula
            // 
            this.tbFormula.Location = new System.Drawing.Point(130, 64);
            this.tbFormula.Name = "tbFormula";
            this.tbFormula.Size = new System.Drawing.Size(278, 20);
            this.tbFormula.TabIndex = 5;
            // 
            // btFormula
            // 
            this.btFormula.Location = new System.Drawing.Point(414, 62);
            this.btFormula.Name = "btFormula";
            this.btFormula.Size = new System.Drawing.Size(34, 23);
            this.btFormula.TabIndex = 6;
            this.btFormula.Text = "...";
            this.btFormula.UseVisualStyleBackColor = true;
            this.btFormula.Click += new System.EventHandler(this.btFormula_Click);
            // 
            // gbPointsQty
            // 
            this.gbPointsQty.Controls.Add(this.cbBurstPointsQty);
            this.gbPointsQty.Controls.Add(this.rbPointsQtyBurst);
            this.gbPointsQty.Controls.Add(this.tbPointsQty);
            this.gbPointsQty.Controls.Add(this.rbPointsQtySpec);
            this.gbPointsQty.Location = new System.Drawing.Point(12, 96);
            this.gbPointsQty.Name = "gbPointsQty";
            this.gbPointsQty.Size = new System.Drawing.Size(436, 76);
            this.gbPointsQty.TabIndex = 7;
            this.gbPointsQty.TabStop = false;
            this.gbPointsQty.Text = "Points quantity";
            // 
            // rbPointsQtySpec
            // 
            this.rbPointsQtySpec.AutoSize = true;
            this.rbPointsQtySpec.Checked = true;
            this.rbPointsQtySpec.Location = new System.Drawing.Point(10, 20);
            this.rbPointsQtySpec.Name = "rbPointsQtySpec";
            this.rbPointsQtySpec.Size = new System.Drawing.Size(100, 17);
            this.rbPointsQtySpec.TabIndex = 8;
            this.rbPointsQtySpec.TabStop = true;
            this.rbPointsQtySpec.Text = "Number of points";
            this.rbPointsQtySpec.UseVisualStyleBackColor = true;
            this.rbPointsQtySpec.CheckedChanged += new System.EventHandler(this.rbSource_CheckedChanged);
            // 
            // tbPointsQty
            // 
            this.tbPointsQty.Location = new System.Drawing.Point(170, 19);
            this.tbPointsQty.Name = "tbPointsQty";
            this.tbPointsQty.Size = new System.Drawing.Size(80, 20);
            this.tbPointsQty.TabIndex = 9;
            this.tbPointsQty.Text = "100";
            // 
            // rbPointsQtyBurst
            // 
            this.rbPointsQtyBurst.AutoSize = true;
            this.rbPointsQtyBurst.Location = new System.Drawing.Point(10, 47);
            this.rbPointsQtyBurst.Name = "rbPointsQtyBurst";
            this.rbPointsQtyBurst.Size = new System.Drawing.Size(100, 17);
            this.rbPointsQtyBurst.TabIndex = 10;
            this.rbPointsQtyBurst.Text = "Same as burst";
            this.rbPointsQtyBurst.UseVisualStyleBackColor = true;
            this.rbPointsQtyBurst.CheckedChanged += new System.EventHandler(this.rbSource_CheckedChanged);
            // 
            // cbBurstPointsQty
            // 
            this.cbBurstPointsQty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBurstPointsQty.FormattingEnabled = true;
            this.cbBurstPointsQty.Location = new System.Drawing.Point(170, 46);
            this.cbBurstPointsQty.Name = "cbBurstPointsQty";
            this.cbBurstPointsQty.Size = new System.Drawing.Size(256, 21);
            this.cbBurstPointsQty.TabIndex = 11;
            // 
            // gbPeriod
            // 
            this.gbPeriod.Controls.Add(this.cbBurstPeriod);
            this.gbPeriod.Controls.Add(this.rbPeriodBurst);
            this.gbPeriod.Controls.Add(this.tbDelay);
            this.gbPeriod.Controls.Add(this.lbDelay);
            this.gbPeriod.Controls.Add(this.tbPeriod);
            this.gbPeriod.Controls.Add(this.rbPeriodSpec);
            this.gbPeriod.Location = new System.Drawing.Point(12, 180);
            this.gbPeriod.Name = "gbPeriod";
            this.gbPeriod.Size = new System.Drawing.Size(436, 104);
            this.gbPeriod.TabIndex = 12;
            this.gbPeriod.TabStop = false;
            this.gbPeriod.Text = "Time base";
            // 
            // rbPeriodSpec
            // 
            this.rbPeriodSpec.AutoSize = true;
            this.rbPeriodSpec.Checked = true;
            this.rbPeriodSpec.Location = new System.Drawing.Point(10, 20);
            this.rbPeriodSpec.Name = "rbPeriodSpec";
            this.rbPeriodSpec.Size = new System.Drawing.Size(100, 17);
            this.rbPeriodSpec.TabIndex = 13;
            this.rbPeriodSpec.TabStop = true;
            this.rbPeriodSpec.Text = "Period (s)";
            this.rbPeriodSpec.UseVisualStyleBackColor = true;
            this.rbPeriodSpec.CheckedChanged += new System.EventHandler(this.rbSource_CheckedChanged);
            // 
            // tbPeriod
            // 
            this.tbPeriod.Location = new System.Drawing.Point(170, 19);
            this.tbPeriod.Name = "tbPeriod";
            this.tbPeriod.Size = new System.Drawing.Size(80, 20);
            this.tbPeriod.TabIndex = 14;
            this.tbPeriod.Text = "1";
            // 
            // lbDelay
            // 
            this.lbDelay.AutoSize = true;
            this.lbDelay.Location = new System.Drawing.Point(27, 48);
            this.lbDelay.Name = "lbDelay";
            this.lbDelay.Size = new System.Drawing.Size(110, 13);
            this.lbDelay.TabIndex = 15;
            this.lbDelay.Text = "First point delay (s)";
            // 
            // tbDelay
            // 
            this.tbDelay.Location = new System.Drawing.Point(170, 45);
            this.tbDelay.Name = "tbDelay";
            this.tbDelay.Size = new System.Drawing.Size(80, 20);
            this.tbDelay.TabIndex = 16;
            this.tbDelay.Text = "0";
            // 
            // rbPeriodBurst
            // 
            this.rbPeriodBurst.AutoSize = true;
            this.rbPeriodBurst.Location = new System.Drawing.Point(10, 75);
            this.rbPeriodBurst.Name = "rbPeriodBurst";
            this.rbPeriodBurst.Size = new System.Drawing.Size(100, 17);
            this.rbPeriodBurst.TabIndex = 17;
            this.rbPeriodBurst.Text = "Times of burst";
            this.rbPeriodBurst.UseVisualStyleBackColor = true;
            this.rbPeriodBurst.CheckedChanged += new System.EventHandler(this.rbSource_CheckedChanged);
            // 
            // cbBurstPeriod
            // 
            this.cbBurstPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBurstPeriod.FormattingEnabled = true;
            this.cbBurstPeriod.Location = new System.Drawing.Point(170, 74);
            this.cbBurstPeriod.Name = "cbBurstPeriod";
            this.cbBurstPeriod.Size = new System.Drawing.Size(256, 21);
            this.cbBurstPeriod.TabIndex = 18;
            // 
            // btOk
            // 
            this.btOk.Location = new System.Drawing.Point(292, 295);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 19;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(373, 295);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 20;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // DlgBurstConfig
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(460, 330);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.gbPeriod);
            this.Controls.Add(this.gbPointsQty);
            this.Controls.Add(this.btFormula);
            this.Controls.Add(this.tbFormula);
            this.Controls.Add(this.lbFormula);
            this.Controls.Add(this.tbUnit);
            this.Controls.Add(this.lbUnit);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgBurstConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.gbPointsQty.ResumeLayout(false);
            this.gbPointsQty.PerformLayout();
            this.gbPeriod.ResumeLayout(false);
            this.gbPeriod.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lbUnit;
        private System.Windows.Forms.TextBox tbUnit;
        private System.Windows.Forms.Label lbFormula;
        private System.Windows.Forms.TextBox tbFormula;
        private System.Windows.Forms.Button btFormula;
        private System.Windows.Forms.GroupBox gbPointsQty;
        private System.Windows.Forms.RadioButton rbPointsQtySpec;
        private System.Windows.Forms.TextBox tbPointsQty;
        private System.Windows.Forms.RadioButton rbPointsQtyBurst;
        private System.Windows.Forms.ComboBox cbBurstPointsQty;
        private System.Windows.Forms.GroupBox gbPeriod;
        private System.Windows.Forms.RadioButton rbPeriodSpec;
        private System.Windows.Forms.TextBox tbPeriod;
        private System.Windows.Forms.Label lbDelay;
        private System.Windows.Forms.TextBox tbDelay;
        private System.Windows.Forms.RadioButton rbPeriodBurst;
        private System.Windows.Forms.ComboBox cbBurstPeriod;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
    }
}
