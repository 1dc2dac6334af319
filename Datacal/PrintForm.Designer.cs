namespace Datacal {
    partial class PrintForm {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Datacal.PrintForm));
            this.reportView = new Microsoft.Reporting.WinForms.ReportViewer();
            this.bdSourceList = new System.Windows.Forms.BindingSource(this.components);
            this.onLineHelpProvider = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.bdSourceList)).BeginInit();
            this.SuspendLayout();
            // 
            // reportView
            // 
            this.onLineHelpProvider.SetHelpKeyword(this.reportView, resources.GetString("reportView.HelpKeyword"));
            this.onLineHelpProvider.SetHelpNavigator(this.reportView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("reportView.HelpNavigator"))));
            resources.ApplyResources(this.reportView, "reportView");
            this.reportView.Name = "reportView";
            this.reportView.ShowDocumentMapButton = false;
            this.onLineHelpProvider.SetShowHelp(this.reportView, ((bool)(resources.GetObject("reportView.ShowHelp"))));
            // 
            // bdSourceList
            // 
            this.bdSourceList.DataSource = typeof(Datacal.BindListReport);
            this.bdSourceList.CurrentChanged += new System.EventHandler(this.bdSourceList_CurrentChanged);
            // 
            // PrintForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportView);
            this.onLineHelpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.onLineHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "PrintForm";
            this.onLineHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.PrintForm_Load);
            this.Shown += new System.EventHandler(this.PrintForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bdSourceList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportView;
        private System.Windows.Forms.HelpProvider onLineHelpProvider;
    }
}
