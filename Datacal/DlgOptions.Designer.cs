namespace Datacal
{
    partial class DlgOptions
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgOptions));
            this.General = new System.Windows.Forms.TabControl();
            this.tabLangue = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ckbDefaultLang = new System.Windows.Forms.CheckBox();
            this.cbChoiceLang = new System.Windows.Forms.ComboBox();
            this.tabPrint = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btBrowseLogo = new System.Windows.Forms.Button();
            this.tbFileLogo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.onLineHelpProvider = new System.Windows.Forms.HelpProvider();
            this.General.SuspendLayout();
            this.tabLangue.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPrint.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // General
            // 
            this.General.AccessibleDescription = null;
            this.General.AccessibleName = null;
            resources.ApplyResources(this.General, "General");
            this.General.BackgroundImage = null;
            this.General.Controls.Add(this.tabLangue);
            this.General.Controls.Add(this.tabPrint);
            this.General.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.General, null);
            this.onLineHelpProvider.SetHelpNavigator(this.General, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("General.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.General, null);
            this.General.Name = "General";
            this.General.SelectedIndex = 0;
            this.onLineHelpProvider.SetShowHelp(this.General, ((bool)(resources.GetObject("General.ShowHelp"))));
            // 
            // tabLangue
            // 
            this.tabLangue.AccessibleDescription = null;
            this.tabLangue.AccessibleName = null;
            resources.ApplyResources(this.tabLangue, "tabLangue");
            this.tabLangue.BackgroundImage = null;
            this.tabLangue.Controls.Add(this.groupBox2);
            this.tabLangue.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.tabLangue, null);
            this.onLineHelpProvider.SetHelpNavigator(this.tabLangue, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabLangue.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.tabLangue, null);
            this.tabLangue.Name = "tabLangue";
            this.onLineHelpProvider.SetShowHelp(this.tabLangue, ((bool)(resources.GetObject("tabLangue.ShowHelp"))));
            this.tabLangue.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.ckbDefaultLang);
            this.groupBox2.Controls.Add(this.cbChoiceLang);
            this.groupBox2.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.groupBox2, null);
            this.onLineHelpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.groupBox2, null);
            this.groupBox2.Name = "groupBox2";
            this.onLineHelpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.label3, null);
            this.onLineHelpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.label3, null);
            this.label3.Name = "label3";
            this.onLineHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.label1, null);
            this.onLineHelpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.label1, null);
            this.label1.Name = "label1";
            this.onLineHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // ckbDefaultLang
            // 
            this.ckbDefaultLang.AccessibleDescription = null;
            this.ckbDefaultLang.AccessibleName = null;
            resources.ApplyResources(this.ckbDefaultLang, "ckbDefaultLang");
            this.ckbDefaultLang.BackgroundImage = null;
            this.ckbDefaultLang.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.ckbDefaultLang, null);
            this.onLineHelpProvider.SetHelpNavigator(this.ckbDefaultLang, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ckbDefaultLang.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.ckbDefaultLang, null);
            this.ckbDefaultLang.Name = "ckbDefaultLang";
            this.onLineHelpProvider.SetShowHelp(this.ckbDefaultLang, ((bool)(resources.GetObject("ckbDefaultLang.ShowHelp"))));
            this.ckbDefaultLang.UseVisualStyleBackColor = true;
            this.ckbDefaultLang.CheckedChanged += new System.EventHandler(this.ckbDefaultLang_CheckedChanged);
            // 
            // cbChoiceLang
            // 
            this.cbChoiceLang.AccessibleDescription = null;
            this.cbChoiceLang.AccessibleName = null;
            resources.ApplyResources(this.cbChoiceLang, "cbChoiceLang");
            this.cbChoiceLang.BackgroundImage = null;
            this.cbChoiceLang.Font = null;
            this.cbChoiceLang.FormattingEnabled = true;
            this.onLineHelpProvider.SetHelpKeyword(this.cbChoiceLang, null);
            this.onLineHelpProvider.SetHelpNavigator(this.cbChoiceLang, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbChoiceLang.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.cbChoiceLang, null);
            this.cbChoiceLang.Items.AddRange(new object[] {
            resources.GetString("cbChoiceLang.Items"),
            resources.GetString("cbChoiceLang.Items1"),
            resources.GetString("cbChoiceLang.Items2"),
            resources.GetString("cbChoiceLang.Items3")});
            this.cbChoiceLang.Name = "cbChoiceLang";
            this.onLineHelpProvider.SetShowHelp(this.cbChoiceLang, ((bool)(resources.GetObject("cbChoiceLang.ShowHelp"))));
            // 
            // tabPrint
            // 
            this.tabPrint.AccessibleDescription = null;
            this.tabPrint.AccessibleName = null;
            resources.ApplyResources(this.tabPrint, "tabPrint");
            this.tabPrint.BackgroundImage = null;
            this.tabPrint.Controls.Add(this.groupBox1);
            this.tabPrint.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.tabPrint, null);
            this.onLineHelpProvider.SetHelpNavigator(this.tabPrint, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPrint.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.tabPrint, null);
            this.tabPrint.Name = "tabPrint";
            this.onLineHelpProvider.SetShowHelp(this.tabPrint, ((bool)(resources.GetObject("tabPrint.ShowHelp"))));
            this.tabPrint.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.btBrowseLogo);
            this.groupBox1.Controls.Add(this.tbFileLogo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.groupBox1, null);
            this.onLineHelpProvider.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.groupBox1, null);
            this.groupBox1.Name = "groupBox1";
            this.onLineHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // btBrowseLogo
            // 
            this.btBrowseLogo.AccessibleDescription = null;
            this.btBrowseLogo.AccessibleName = null;
            resources.ApplyResources(this.btBrowseLogo, "btBrowseLogo");
            this.btBrowseLogo.BackgroundImage = null;
            this.btBrowseLogo.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.btBrowseLogo, null);
            this.onLineHelpProvider.SetHelpNavigator(this.btBrowseLogo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btBrowseLogo.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.btBrowseLogo, null);
            this.btBrowseLogo.Name = "btBrowseLogo";
            this.onLineHelpProvider.SetShowHelp(this.btBrowseLogo, ((bool)(resources.GetObject("btBrowseLogo.ShowHelp"))));
            this.btBrowseLogo.UseVisualStyleBackColor = true;
            this.btBrowseLogo.Click += new System.EventHandler(this.btBrowseLogo_Click);
            // 
            // tbFileLogo
            // 
            this.tbFileLogo.AccessibleDescription = null;
            this.tbFileLogo.AccessibleName = null;
            resources.ApplyResources(this.tbFileLogo, "tbFileLogo");
            this.tbFileLogo.BackgroundImage = null;
            this.tbFileLogo.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.tbFileLogo, null);
            this.onLineHelpProvider.SetHelpNavigator(this.tbFileLogo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbFileLogo.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.tbFileLogo, null);
            this.tbFileLogo.Name = "tbFileLogo";
            this.onLineHelpProvider.SetShowHelp(this.tbFileLogo, ((bool)(resources.GetObject("tbFileLogo.ShowHelp"))));
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.label2, null);
            this.onLineHelpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.label2, null);
            this.label2.Name = "label2";
            this.onLineHelpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // btOk
            // 
            this.btOk.AccessibleDescription = null;
            this.btOk.AccessibleName = null;
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.BackgroundImage = null;
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.btOk, null);
            this.onLineHelpProvider.SetHelpNavigator(this.btOk, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btOk.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.btOk, null);
            this.btOk.Name = "btOk";
            this.onLineHelpProvider.SetShowHelp(this.btOk, ((bool)(resources.GetObject("btOk.ShowHelp"))));
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.AccessibleDescription = null;
            this.btCancel.AccessibleName = null;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackgroundImage = null;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Font = null;
            this.onLineHelpProvider.SetHelpKeyword(this.btCancel, null);
            this.onLineHelpProvider.SetHelpNavigator(this.btCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btCancel.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this.btCancel, null);
            this.btCancel.Name = "btCancel";
            this.onLineHelpProvider.SetShowHelp(this.btCancel, ((bool)(resources.GetObject("btCancel.ShowHelp"))));
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // onLineHelpProvider
            // 
            resources.ApplyResources(this.onLineHelpProvider, "onLineHelpProvider");
            // 
            // DlgOptions
            // 
            this.AcceptButton = this.btOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.General);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.onLineHelpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.onLineHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.onLineHelpProvider.SetHelpString(this, null);
            this.Icon = null;
            this.Name = "DlgOptions";
            this.onLineHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DlgOptions_Load);
            this.General.ResumeLayout(false);
            this.tabLangue.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPrint.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl General;
        private System.Windows.Forms.TabPage tabLangue;
        private System.Windows.Forms.TabPage tabPrint;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbChoiceLang;
        private System.Windows.Forms.CheckBox ckbDefaultLang;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbFileLogo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btBrowseLogo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.HelpProvider onLineHelpProvider;
    }
}
