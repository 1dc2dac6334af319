/*
 * Shows one instrument document as an MDI child window: a toolbar picks a mode (configuration,
 * memory bursts, calibration or virtual instrument), a tree on the left lists that mode's items,
 * and full-size panels on the right show the selected item. On Load the form asks the document's
 * instrument component what it supports, hides the toolbar buttons it cannot serve and builds only
 * the panels it needs, so several panel fields may stay null. Every mode switch is refused while
 * the component reports a parameter validation error, and most state changes end by calling the
 * MDI parent's DoMdiChildStateChange so its menus and toolbar follow. The same form handles
 * connecting and disconnecting the instrument, printing and previewing local reports and bursts,
 * and, on closing, offering to save, disconnecting and leaving the application's document list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using AoipInstrLib;

namespace Datacal
{
    /// <summary>
    /// Représente la fenêtre fille des document de Datacal.
    /// Cette fenêtre contient 3 panels principaux: configuration, mémoires de mesures et étalonnage
    /// ainsi qu'un arbre de selection du menu en haut à gauche.
    /// La fenêtre contient aussi des zones d'informations sur l'instrument
    /// et sur le fichier courant.
    /// </summary>

    public partial class DocumentForm : System.Windows.Forms.Form
    {
        // constantes de tag pour reconnaître les éléments cliqués de l'arbre de documents:
        private const uint TAG_LOCAL_BURSTS_TREVIEW_ITEM = 0xFFFFFF80;
        private const uint TAG_INSTR_BURSTS_TREVIEW_ITEM = 0xFFFFFF81;
        private const uint TAG_DISPL_BURSTS_TREVIEW_ITEM = 0xFFFFFF82;
        private const uint TAG_LOCAL_CALIB_TREVIEW_ITEM = 0xFFFFFF80;
        private const uint TAG_INSTR_CALIB_TREVIEW_ITEM = 0xFFFFFF81;
        // ressource string:
        private ResourceManager _resourceFile;

        // document de l'instrument en cours de saisie
        private DatacalDoc _document;

        // panels de l'arbre de l'instrument:
        private System.Windows.Forms.Panel _cfgCommPanel;
        /// <summary>
        /// Each of these panels stays null unless DocumentForm_Load finds the matching capability
        /// on the instrument component, so any code that shows or focuses one of them has to test
        /// it for null first, as tsbtConfiguration_Click does for the comm panel.
        /// </summary>
        private System.Windows.Forms.Panel _cfgFilesPanel;
        private System.Windows.Forms.Panel _cfgChansInPanel;
        private System.Windows.Forms.Panel _cfgchansOutPanel;
        private System.Windows.Forms.Panel _cfgCalSensorsPanel;
        private System.Windows.Forms.Panel _cfgLinearitiesPanel;
        private System.Windows.Forms.Panel _cfgmemBurstsPanel;
        private System.Windows.Forms.Panel _calibProcPanel;
        private System.Windows.Forms.Panel _virtualInstrPanel;

        // liste des element burst de l'instrument
        private List<MemBurstElem> _instrMemBurstList;

        // liste des element procedure d'étalonnage de l'instrument
        private List<CalibProcElem> _instrCalibProcList;

        // variables de gestion de la liste des burst de l'instrument
        private FrmProgressing _frmWait;
        private int _iBurstCount, _nBurstCount;

        // controlle et fenetre parent d'accès:
        private Control _cParent;
        private Form _fParent;

        // variables de gestion du "wait" cursor
        private Cursor _csr;

        
        private List<ListViewItem> _lstItemChecked;

        // noeuds des procédures d'étalonnage locales et de l'instrument
        private TreeNode _nodeCalibProcLocal;
        /// <summary>
        /// Both nodes are created empty in the constructor, so they already exist before any
        /// calibration tree is built from them.
        /// </summary>
        private TreeNode _nodeCalibProcInstr;

        // variables de gestion de la liste des procédures de l'instrument
        private FrmProgressing _frmCalibProcListWait;
        private int _frmCalibProcListWait_iProc;
        private int _frmCalibProcListWait_nProc;
        private Cursor _frmCalibProcListWait_csr;
        private List<CalibrationProc> _frmCalibProcListWait_tempListProc;
        private System.ComponentModel.BackgroundWorker _frmCalibProcListWait_bworker;

        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView tvMainDoc;
        private System.Windows.Forms.ToolStripButton tsbtConfiguration;
        private System.Windows.Forms.ToolStripButton tsbtMemory;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtCalibration;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Button btConnection;
        private System.Windows.Forms.MenuStrip menuDoc;
        private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imprimerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aperçuavantimpressionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enregistrerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tstbVirtualInstr;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ImageList imgListDoc;
        private System.Windows.Forms.Panel InstrBurstPanel;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btReadBurstList;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Button btReadSelectBurst;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lstvInstrBurst;
        private System.Windows.Forms.ContextMenuStrip menuBurstTreeView;
        private System.Windows.Forms.ToolStripMenuItem displayBurst;
        private System.Windows.Forms.ToolStripMenuItem deleteBurst;
        private System.Windows.Forms.Panel LocalBurstPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView lstvLocalBurst;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.Panel GraphBurstPanel;
        private NationalInstruments.UI.WindowsForms.ScatterGraph burstGraph;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private NationalInstruments.UI.WindowsForms.Legend burstLegend;
        private System.Windows.Forms.Panel DisplayBurstPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel llDisplBurstPoints;
        private System.Windows.Forms.ListView lvDisplayBurst;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.Label label5;
        private NationalInstruments.UI.XYCursor xyCursor1;
        private System.Windows.Forms.Button btGraphCursor;
        private System.Windows.Forms.Button btSupprLocalBurst;
        private System.Windows.Forms.Button btExportLocalBurst;
        private System.Windows.Forms.ContextMenuStrip menuBurstGraph;
        private System.Windows.Forms.ToolStripMenuItem deletePlot;
        private System.Windows.Forms.ContextMenuStrip menuConfigTreeView;
        private System.Windows.Forms.ToolStripMenuItem addConfig;
        private System.Windows.Forms.ToolStripMenuItem deleteConfig;
        private System.Windows.Forms.ToolStripMenuItem renameConfig;
        private System.Windows.Forms.Panel ConfigDirPanel;
        private System.Windows.Forms.Label lbReadFullConfig;
        private System.Windows.Forms.Button btReadFullConfig;
        private System.Windows.Forms.Button btWriteFullConfig;
        private System.Windows.Forms.Label lbWriteFullConfig;
        private System.Windows.Forms.Panel BlankPanel;
        private System.Windows.Forms.Button btDelSelectBurst;
        private System.Windows.Forms.Label lbConfigDirPanel;
        private System.Windows.Forms.Panel CalibProcLocalListPanel;
        private System.Windows.Forms.Button btSupprLocalCalib;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btExportLocalCalib;
        private System.Windows.Forms.Panel CalibProcInstrListPanel;
        private System.Windows.Forms.Button btSupprInstrCalib;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btReadselectedCalib;
        private System.Windows.Forms.ListView listvInstrCalibProc;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.Button btReadCalibList;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ListView listvLocalCalibProc;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ContextMenuStrip menuCalibTreeView;
        private System.Windows.Forms.ToolStripMenuItem newCalibProc;
        private System.Windows.Forms.ToolStripMenuItem duplicateCalibProc;
        private System.Windows.Forms.ToolStripMenuItem delCalibProcOrReport;
        private System.Windows.Forms.Button btEnvoyerLocalCalib;
        private System.Windows.Forms.PrintDialog printDlg;
        private System.Windows.Forms.ListView lstDisplayBurst;
        private System.Windows.Forms.ColumnHeader columnHeader24;
        private System.Windows.Forms.ColumnHeader columnHeader26;
        private System.Windows.Forms.HelpProvider onLineHelpProvider;
        private System.Windows.Forms.ToolStripMenuItem editionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem couperToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem sélectionnertoutToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip menuLocalBurstTreeView;
        private System.Windows.Forms.ToolStripMenuItem AddCalculBurst;
        private System.Windows.Forms.ToolStripMenuItem renameBurst;
        private System.Windows.Forms.Panel CalibReportPanel;
        private System.Windows.Forms.ListView lstCalibReport;
        private System.Windows.Forms.ColumnHeader columnHeader25;
        private System.Windows.Forms.ColumnHeader columnHeader27;
        private ScatterGraph scgCalibReport;
        private ScatterPlot scatterPlot2;
        private XAxis xAxis2;
        private YAxis yAxis;
        private ListView lvCalibReport;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private Label label9;
        private CalibrationProc _tempCalibProc;
        private Point _saveClickPosition;
        private System.ComponentModel.IContainer components;

       
        #region Evenements des boutons simplifiés de la barre d'outil
               
        /// <summary>
        /// Switches the form to virtual instrument mode. The virtual instrument view has no tree
        /// items, so the tree is emptied and the virtual instrument panel is raised over the other
        /// panels sharing the right-hand area.
        /// </summary>
        private void tstbVirtualInstr_Click(object sender, EventArgs e)
        {
            // A pending parameter validation error blocks the switch; returning here leaves the
            // current mode, its checked button and its panel unchanged, so the user stays on the
            // field in error.
            if (_document.InstrComponent.GetParamValidationError())
                return;

            // tsMain_ItemClicked unchecks all four mode buttons on a toolbar click; this line then
            // marks the virtual instrument button as the current mode, which tvMainDoc_AfterSelect
            // reads to choose its branch.
            tstbVirtualInstr.Checked = true;

            // With the tree empty, no node can be selected, so tvMainDoc_AfterSelect cannot
            // dispatch to a configuration, memory or calibration view while this mode is active.
            tvMainDoc.Nodes.Clear();

            // All panels are docked to fill the same area, so bringing one to the front is what
            // makes it the visible one. Load builds this panel only when the instrument has a
            // virtual instrument, which is also the only condition under which Load keeps this
            // button visible.
            _virtualInstrPanel.BringToFront();

            // GetContainerControl walks up the parent chain to the nearest container control; that
            // control receives selection and the help keyword, so F1 pressed anywhere in the view
            // opens the virtual instrument topic.
            Control containerCtrl = (Control)_virtualInstrPanel.GetContainerControl();
            containerCtrl.Select();

            // Sets the help keyword on the form, the tree, the connect button and the toolbar as
            // well as on the container, so help opens this topic wherever focus happens to be.
            SetOnLineHelpContext(@"InstrVirtuel.htm", containerCtrl);

            // The parent window is told of the mode change so its merged menus and toolbar can
            // update; the null test lets the form work when it is not hosted as an MDI child.
            if(MdiParent != null)
                ((DatacalForm)MdiParent).DoMdiChildStateChange();
        }

        #endregion // Evenements des boutons simplifiés de la barre d'outil

        #region Creation des panels principaux de l'arbre de l'instrument

        // panel de l'instrument virtuel:
        private System.Windows.Forms.Panel CreateVirtualInstrumentPanel()
        {
            // Layout is suspended while the panel is created and filled, so the split container
            // does not lay out once per added control; ResumeLayout and PerformLayout below apply
            // all changes in one pass.
            this.SuspendLayout();
            // The generic panel is already added to the right side of the main split container,
            // docked to fill, with scrolling enabled and the topic help navigator set.
            System.Windows.Forms.Panel virtualInstrPanel = CreateGenericPanel(splitContainerMain.Panel2);

            // realisation du controle instrument virtuel
            Control VirtualPanelCtrl = _document.InstrComponent.DisplayVirtualInstrument(virtualInstrPanel, 10, 4);
            // The instrument component draws its controls inside the panel, placed at the offsets
            // passed (10, 4), and returns the control it built; a null return leaves the panel
            // empty, and only the form-level help keyword then applies.
            if(VirtualPanelCtrl != null)
            {
                // Pointing the returned control at the virtual instrument topic lets F1 pressed
                // inside it open that page instead of the form's current topic.
                onLineHelpProvider.SetHelpNavigator(VirtualPanelCtrl, HelpNavigator.Topic);
                onLineHelpProvider.SetHelpKeyword(VirtualPanelCtrl, @"InstrVirtuel.htm");
            }
            this.ResumeLayout();
            // PerformLayout forces an immediate layout so the new panel and its content have their
            // final size before the panel is returned to Load.
            this.PerformLayout();
            return virtualInstrPanel;
        }

        //Accesseur:
        public DatacalDoc Document 
        {
            // Read-only; the document is set once in the constructor and cannot be replaced
            // afterwards.
            get { return _document; } 
        }
        #endregion creation des parnels

        private System.Drawing.Color[] traceColor = { Color.Green, Color.Red, Color.Blue, Color.Yellow, Color.Pink, Color.White };
        private String _sMessError = " ";
        private String _sMessBackError = " ";
          
        /// <summary>
        /// récupération du document uniquement dans Datacal.cs
        /// </summary>
        public DocumentForm( DatacalDoc document)
        {
            // InitializeComponent must run first: it creates onLineHelpProvider, the toolbar
            // buttons and the designer panels that the next lines and the Load handler use.
            InitializeComponent();
            // Every help keyword set later in this form is resolved against this help file.
            onLineHelpProvider.HelpNamespace = DatacalApp.HelpFile;
            // acces au fichier de ressource
            _resourceFile = new ResourceManager("Datacal.Resource", Assembly.GetExecutingAssembly());

            // The document is stored before any handler runs, because Load, the toolbar handlers
            // and OnClosing all reach the instrument through _document.InstrComponent.
            _document = document;

            // Both lists start empty rather than null, so code that reads or clears the
            // instrument's burst and procedure lists can run before anything has been read from
            // the instrument.
            _instrMemBurstList = new List<MemBurstElem>();
            _instrCalibProcList = new List<CalibProcElem>();

            _nodeCalibProcLocal = new TreeNode();
            _nodeCalibProcInstr = new TreeNode();
        }


        #region Evenement du Form

        /// <summary>
        /// Construction du menu de fenêtre En fonction de l'instrument ouvert
        /// </summary>
       
        private void DocumentForm_Load(object sender, System.EventArgs e)
        {
            // affichage du bouton des mémoires en fonction de hasmembusrt
            if(!_document.InstrComponent.HasMemoryBursts())
                tsbtMemory.Visible = false;

            // affichage du bouton d'étalonnage en fonction de hascalibproc
            if(!_document.InstrComponent.HasCalibrationProcs() && !_document.InstrComponent.HasCalibrationReports())
                tsbtCalibration.Visible = false;               

            // affichage du bouton de l'instrument virtuel en fonction de hasinstrvirtual
            if(!_document.InstrComponent.HasVirtualInstrument())
                tstbVirtualInstr.Visible = false;


            // masquage des boutons des options
            if(DatacalApp.DLicence.IsDatacalOutOptionEnabled())
            {
                // The licence option check runs after the capability checks and overrides them:
                // with the option enabled, the calibration and virtual instrument buttons stay
                // hidden even when the instrument supports them, although their panels are still
                // created below.
                tsbtCalibration.Visible = false;
                tstbVirtualInstr.Visible = false;
            }

            #region Creation des panels configuration

            // panel de conf globale comm
            if(_document.InstrComponent.HasCommConfig() || _document.InstrComponent.HasGeneralSetup())
                _cfgCommPanel = CreateCommAndSetupPanel();

            // panels des entrées physiques de conf de l'instrument
            if(_document.InstrComponent.HasChansInConfig())
                _cfgChansInPanel = CreateChannelsInPanel();

            // panels des sorties physiques de conf de l'instrument
            if(_document.InstrComponent.HasChansOutConfig())
                _cfgchansOutPanel = CreateChannelsOutPanel();

            // panels des capteurs étalons de conf de l'instrument
            if(_document.InstrComponent.HasCalibSensors())
                _cfgCalSensorsPanel = CreateCalibSensorsPanel();

            // panels de linéarité de conf de l'instrument
            if(_document.InstrComponent.HasLinearitiesConfig())
                _cfgLinearitiesPanel = CreateLinearitiesPanel();

            // panel de conf variable mem
            if(_document.InstrComponent.HasMemoryBurstsConfig())
                _cfgmemBurstsPanel = CreateMemoryBurstsPanel();

            // panel de fichier config local:
            if(_document.InstrComponent.HasConfigFiles())
                _cfgFilesPanel = CreateConfigFilesPanel();


            #endregion panels configuration

            #region Creation des panels d'étalonnage
            // panel du proc calibration
            if(_document.InstrComponent.HasCalibrationProcs())
            {
                // The calibration procedure panel is the only generated panel that gets validation
                // handlers; they are attached right after creation so they are in place before the
                // panel can first receive focus.
                _calibProcPanel = CreateCalibrationProcPanel();
                // Validating gets a CancelEventArgs, so its handler can cancel the focus change
                // and keep the user inside the procedure panel; Validated is raised only when
                // validation was not cancelled.
                _calibProcPanel.Validating += new System.ComponentModel.CancelEventHandler(this.CalibProcPanel_Validating);
                _calibProcPanel.Validated += new System.EventHandler(this.CalibProcPanel_Validated);
            }

            #endregion panels d'étalonnage

            #region Creation des panels fil de méthode

            // panel de l'instrumment virtuel
            if(_document.InstrComponent.HasVirtualInstrument())
                _virtualInstrPanel = CreateVirtualInstrumentPanel();
            #endregion Method

            #region Creation des panels fenêtre des procédures et mémoires

            // The designer-built panels are docked to fill at run time, so whichever one is
            // brought to the front covers the whole display area, just like the generated panels.
            LocalBurstPanel.Dock = DockStyle.Fill;
            InstrBurstPanel.Dock = DockStyle.Fill;
            GraphBurstPanel.Dock = DockStyle.Fill;
            DisplayBurstPanel.Dock = DockStyle.Fill;
            ConfigDirPanel.Dock = DockStyle.Fill;
            BlankPanel.Dock = DockStyle.Fill;

            CalibProcLocalListPanel.Dock = DockStyle.Fill;
            CalibProcInstrListPanel.Dock = DockStyle.Fill;
            CalibReportPanel.Dock = DockStyle.Fill;

            // One flag is reused for both the read and the write pair of controls below.
            bool bEnable;

            // conditionner le bouton de lecture de la config générale
            bEnable = _document.InstrComponent.HasGlobalConfigReading();

            // Controls.Find with searchAllChildren set to true looks the control up by its Name at
            // any depth under ConfigDirPanel; the length test skips the step quietly if no control
            // of that name exists.
            Control[] ctrls = ConfigDirPanel.Controls.Find("btReadFullConfig", true);
            if(ctrls.Length > 0)
                ctrls[0].Visible = bEnable;
            // The label is shown or hidden together with its button, so the panel never shows a
            // caption for an action the instrument does not offer.
            ctrls = ConfigDirPanel.Controls.Find("lbReadFullConfig", true);
            if(ctrls.Length > 0)
                ctrls[0].Visible = bEnable;

            // conditionner le bouton d'ecriture de la config générale
            bEnable = _document.InstrComponent.HasGlobalConfigWriting();

            // Same lookup as for reading, driven by the instrument's global configuration writing
            // capability.
            ctrls = ConfigDirPanel.Controls.Find("btWriteFullConfig", true);
            if(ctrls.Length > 0)
                ctrls[0].Visible = bEnable;
            ctrls = ConfigDirPanel.Controls.Find("lbWriteFullConfig", true);
            if(ctrls.Length > 0)
                ctrls[0].Visible = bEnable;
           #endregion
            // remplissage des infos de titre du doc
            btConnection.Text = _resourceFile.GetString("IDS_INSTR_CONNECT");

            // The click handler is called directly to open the form in configuration mode: it
            // builds the configuration tree, selects its first node and raises the comm panel. The
            // null event arguments are not used by the handler.
            tsbtConfiguration_Click(tsbtConfiguration, null);

            // These steps run even if the handler returned early on a validation error, so the
            // form always opens with the configuration button checked and, when it exists, the
            // comm panel on top.
            tsbtConfiguration.Checked = true;
            if(_cfgCommPanel != null)
                _cfgCommPanel.BringToFront();
        }

        // The MDI parent follows the active document (status bar, toolbar), however it was activated.
        private void DocumentForm_Activated(object sender, System.EventArgs e)
        {
            // Activated fires however the child is activated (mouse, window menu, keyboard), so
            // the parent's display is refreshed each time this document becomes the active one.
            if(MdiParent != null)
                ((DatacalForm)MdiParent).DoMdiChildStateChange();
        }

        /// <summary>
        /// Runs for every toolbar item click and clears the four mode buttons before the clicked
        /// button's own handler checks itself again.
        /// </summary>
        private void tsMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Moving focus to the tree takes it off any editor control in the visible panel, which
            // raises that control's validation events before the validation error is tested just
            // below.
            tvMainDoc.Focus(); // stabilisation du focus de l'utilisateur...

            // When validation has failed, the buttons are left as they were; each mode handler
            // makes the same test and also returns, so the previous mode stays checked and
            // displayed.
            if(_document.InstrComponent.GetParamValidationError())
                return;


            // Exactly one mode button is meant to be checked at a time, because
            // tvMainDoc_AfterSelect picks its branch from whichever one is checked.
            tsbtConfiguration.Checked = false;
            tsbtMemory.Checked = false;
            tsbtCalibration.Checked = false;
            tstbVirtualInstr.Checked = false;
        }
        
        #endregion evenement du form

        #region Selection et Affichage des neuds dans l'arborescence de l'instrument

        /// <summary>
        /// Routes a tree selection to the handler of the current mode, read from the toolbar's
        /// checked buttons in the order configuration, memory, calibration. In virtual instrument
        /// mode no branch matches and only the parent is notified.
        /// </summary>
        private void tvMainDoc_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if(tsbtConfiguration.Checked)
            {
                tvMainDocConfigurationSelect(sender, e);
            }
            else if (tsbtMemory.Checked)
            {
                tvMainDocMemoryBurstSelect(sender, e);
            }
            else if(tsbtCalibration.Checked)
            {
                tvMainDocCalibrationSelect(sender, e);
            }

            // The parent's print and edit commands depend on the selected node (see
            // IsVuePrintable), so it is refreshed after each selection change.
            if(MdiParent != null)
                ((DatacalForm)MdiParent).DoMdiChildStateChange();
        }
        #endregion Selection

        #region sauvegarde du doc
        
        private void enregistrerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The menu item and external callers share DoEnregistrer, so saving works the same
            // from this menu and from the parent window.
            DoEnregistrer();
        }

        public void DoEnregistrer()
        {
            // Saves to the document's configuration file; this form does not itself ask for a file
            // name.
            _document.SaveConfigFile();
        }
        #endregion sauvegarde du doc
             
        #region Actions de fermeture et déconnexion
        
        /// <summary>
        /// Runs before the form closes. Cancel in the save prompt stops the close, and because it
        /// returns at once the instrument stays connected and the document stays in the
        /// application's list.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // save document ?
            if(Document.IsModified())
            {
                // The question names the configuration file, so with several documents open the
                // user can tell which one is meant.
                string sAsk = _resourceFile.GetString("IDS_ASK_SAVE_MODIFIED_FILE") + " " + Document.ConfigFileName + "?";
                DialogResult dr = MessageBox.Show(sAsk, DatacalApp.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if(dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if(dr == DialogResult.Yes)
                {
                    // Yes saves before closing, No closes without saving, and both continue to the
                    // disconnect step below.
                    Document.SaveConfigFile();
                }
            }

            // An open connection is closed here, so closing the window does not leave the
            // instrument connected.
            if(Document.InstrComponent.IsConnected())
            {
                Document.InstrComponent.CommDisconnect();
            }
            // mise à jour de la liste des documents courants!
            DatacalApp.DocumentsList.Remove(this.Document);
        }

        #region Connexion et deconnexion

        /// <summary>
        /// The button text doubles as the connection state flag: RefreshDisplayedConnectionState
        /// sets it from IsConnected after each connect or disconnect, so showing the connect
        /// caption means the instrument is not connected.
        /// </summary>
        private void btConnection_Click(object sender, System.EventArgs e)
        {
            if(btConnection.Text == _resourceFile.GetString("IDS_INSTR_CONNECT"))
            {
                DoConnection();
            }
            else
            {
                DoDeconnection();
            }
        }

        /// <summary>
        /// Public so the parent window can trigger a connection as well. An expired licence stops
        /// the attempt with a warning before any communication is tried.
        /// </summary>
        public void DoConnection()
        {
            if(DatacalApp.DLicence.IsLicenceExpired())
            {
                MessageBox.Show(Resource.IDS_LICENCE_EXPIRED_SHORT, DatacalApp.Title + " : " + _resourceFile.GetString("IDS_LICENCE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The current cursor is saved and the wait cursor shown during CommConnect, which
            // blocks the user interface thread until it returns.
            Cursor csr = this.Cursor;
            DatacalForm form = (DatacalForm)this.MdiParent;
            this.Cursor = Cursors.WaitCursor;
            // Whether the connection succeeded is not tested here; the next call reads
            // IsConnected, so after a failed attempt the button keeps its connect caption.
            Document.InstrComponent.CommConnect();
            RefreshDisplayedConnectionState();

            ((DatacalForm)MdiParent).DoMdiChildStateChange();
            // The saved cursor is restored only on the normal path; if CommConnect throws, the
            // wait cursor stays in place.
            this.Cursor = csr;
        }

        /// <summary>
        /// Public counterpart of DoConnection. After disconnecting it empties the instrument's
        /// procedure and burst lists, because those lists describe the contents of an instrument
        /// that can no longer be reached.
        /// </summary>
        public void DoDeconnection()
        {
            Cursor csr = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            Document.InstrComponent.CommDisconnect();
            RefreshDisplayedConnectionState();

            ((DatacalForm)MdiParent).DoMdiChildStateChange();

            // vider les listes des procedures et des burst de l'instrument dispos
            ResetInstrCalibProcList();
            ResetInstrBurstList();
            this.Cursor = csr;
        }

        /// <summary>
        /// Sets the button caption from the component's actual connection state rather than from
        /// the action just attempted, so the caption stays right even when a connect or disconnect
        /// fails.
        /// </summary>
        private void RefreshDisplayedConnectionState()
        {
            if(Document.InstrComponent.IsConnected())
            {
                btConnection.Text = _resourceFile.GetString("IDS_INSTR_DECONNECT");
            }
            else
            {
                btConnection.Text = _resourceFile.GetString("IDS_INSTR_CONNECT");
            }
        }
        #endregion connexion et deconnexion

        #endregion fermeture

        #region Evenements de l'arbre d'affichage: Expand, Collapase, Click Droit, Delete

        /// <summary>
        /// Nodes switch to image 1 when expanded and back to image 0 when collapsed; calibration
        /// procedure nodes are left out of both handlers so they keep their own image.
        /// </summary>
        private void tvMainDoc_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (!(e.Node.Tag is CalibProcElem))
                e.Node.SelectedImageIndex = e.Node.ImageIndex = 1;
        }

        private void tvMainDoc_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if(!(e.Node.Tag is CalibProcElem))
                e.Node.SelectedImageIndex = e.Node.ImageIndex = 0;
        }

        // ouverture du menu de contexte sur bouton droit sur neud
        private void tvMainDoc_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A right click selects the node under the pointer, so the context menu that opens
            // acts on that node and not on the previously selected one; clicking empty space keeps
            // the old selection.
            if (e.Button ==  System.Windows.Forms.MouseButtons.Right)
            {
                Point ptLocation = new Point(e.X,e.Y); 
                TreeNode node = tvMainDoc.GetNodeAt(ptLocation);
                if (node != null)
                    tvMainDoc.SelectedNode = node;
            }
        }

        // touche Delete clavier pour effacer neuds de conf, mesures ou proc déja existants ou rapports et procs nouveaux
        private void tvMainDoc_KeyUp(object sender, KeyEventArgs e)
        {

            // With no selection there is nothing to delete, and the Tag tests below would fail on
            // a null node.
            if(tvMainDoc.SelectedNode == null)
                return;

            // Only a bare Delete key acts; any modifier lets the key through unhandled.
            if(e.KeyCode == Keys.Delete && !e.Shift && !e.Control && !e.Alt)
            {
                // Configuration elements are deleted with no local or instrument check; bursts,
                // calibration procedures and reports below are deleted only when the document says
                // they are local, so instrument-side nodes ignore the key.
                if (tvMainDoc.SelectedNode.Tag is ConfigElem)
                {
                    DoDeleteConfig();
                    e.Handled = true;
                    return;
                }
                
                if (tvMainDoc.SelectedNode.Tag is MemBurstElem )
                {
                    if(Document.IsLocalMemBurstElem((MemBurstElem)tvMainDoc.SelectedNode.Tag))
                    {
                        DoDeleteLocalBurst();
                        e.Handled = true;
                        return;
                    }
                }

                if (tvMainDoc.SelectedNode.Tag is CalibProcElem )
                {
                    if(Document.IsLocalCalibProcElem((CalibProcElem)tvMainDoc.SelectedNode.Tag))
                    {
                        DoDeleteLocalCalibProc();
                        e.Handled = true;
                        return;
                    }
                }

                if (tvMainDoc.SelectedNode.Tag is CalibReportElem )
                {
                    if(Document.IsLocalCalibReportElem((CalibReportElem)tvMainDoc.SelectedNode.Tag))
                    {
                        DoDeleteLocalReportProc();
                        e.Handled = true;
                        return;
                    }
                }                
            }    
        }
        #endregion evenements de l'arbre

        #region création des panels div, scroll, table...

        /// <summary>
        /// Builds an empty, scrollable panel docked to fill the given parent and sets its help
        /// navigator to Topic; callers add content and set the keyword themselves.
        /// </summary>
        private System.Windows.Forms.Panel CreateGenericPanel(System.Windows.Forms.Panel pnlParent)
        {

            System.Windows.Forms.Panel newPanel;
            newPanel = new System.Windows.Forms.Panel();
            newPanel.Location = new System.Drawing.Point(0,0);
            newPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            newPanel.Visible = true;
            newPanel.AutoScroll = true;

            // Adding the panel to the parent's controls puts it in the stack of fill-docked
            // panels, where BringToFront decides which one is shown.
            pnlParent.Controls.Add(newPanel);

            onLineHelpProvider.SetHelpNavigator(newPanel, System.Windows.Forms.HelpNavigator.Topic);
            return newPanel;
        }
        #endregion

        #region Impression et apercu avant impression

        private void aperçuavantimpressionToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DoApercuAvantImpression();
        }
               
        #region Quelques actions en public utilisée par LinkLabel

        /// <summary>
        /// appelée par le menu mais aussi par le lien de la fiche "banc de mémoires/burst"
        /// </summary>
        public void DoApercuAvantImpression()
        {
            // Previews the selected local calibration report or local memory burst in a modal
            // PrintForm; the instrument-side versions of these elements are ignored.
            PrintForm frmPrint = new PrintForm();

            if(tvMainDoc.SelectedNode.Tag is CalibReportElem)
            {
                CalibReportElem calRepElem = (CalibReportElem)tvMainDoc.SelectedNode.Tag;

                if(!(Document.IsLocalCalibReportElem(calRepElem)))
                    return;

                // The Y range currently shown on the report graph is passed on, so the preview
                // uses the same vertical scale as the screen.
                frmPrint.SetGraphYAxeScale(scgCalibReport.YAxes[0].Range.Minimum, scgCalibReport.YAxes[0].Range.Maximum);
                frmPrint.PrintPVCalib(calRepElem);

                frmPrint.ShowDialog();
                frmPrint.Dispose();
            }

            if(tvMainDoc.SelectedNode.Tag is MemBurstElem)
            {
                MemBurstElem memBurstElem = (MemBurstElem)tvMainDoc.SelectedNode.Tag;

                if(!(Document.IsLocalMemBurstElem(memBurstElem)))
                    return;

                // si pas déja fait: chargement des points:
                if(!memBurstElem.IsPointsLoaded())
                {
                    // A burst's points are loaded from its file only the first time they are
                    // needed; a nonzero return from LoadMemoryBurstFile is treated as failure and
                    // the preview is not shown.
                    if(Document.LoadMemoryBurstFile(memBurstElem.MemBurst, memBurstElem.PathName, true) != 0)
                        return;
                }

                frmPrint.PrintMemoryBurst((MemBurstElem)tvMainDoc.SelectedNode.Tag);

                frmPrint.ShowDialog();
                frmPrint.Dispose();
            }
        }
        #endregion
        #region Gestion de l'impression

        private void imprimerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DoImprimer();
        }

        /// <summary>
        /// Prints the same two kinds of element as the preview. The PrintForm is used here only to
        /// build the report content, which ExportationReport then prints after the user confirms
        /// the print dialog.
        /// </summary>
        public void DoImprimer()
        {
            PrintForm frmPrint = new PrintForm();

            if(tvMainDoc.SelectedNode.Tag is CalibReportElem)
            {
                CalibReportElem calRepElem = (CalibReportElem)tvMainDoc.SelectedNode.Tag;

                if(!(Document.IsLocalCalibReportElem(calRepElem)))
                    return;

                frmPrint.PrintPVCalib((CalibReportElem)tvMainDoc.SelectedNode.Tag);

                ExportationReport exportReport = new ExportationReport();

                // A new PrintDocument is attached to the dialog so the printer and settings the
                // user picks are stored in it and used by DoPrinting.
                System.Drawing.Printing.PrintDocument docPrint = new System.Drawing.Printing.PrintDocument();

                printDlg.Document = docPrint;

                DialogResult result = printDlg.ShowDialog();

                // Cancelling the dialog skips printing; the export object is disposed in both
                // cases.
                if(result == DialogResult.OK)
                    exportReport.DoPrinting(frmPrint.Report, docPrint);

                exportReport.Dispose();
            }

            if(tvMainDoc.SelectedNode.Tag is MemBurstElem)
            {
                MemBurstElem memBurstElem = (MemBurstElem)tvMainDoc.SelectedNode.Tag;

                if(!(Document.IsLocalMemBurstElem(memBurstElem)))
                    return;

                // si pas déja fait: chargement des points:
                if(!memBurstElem.IsPointsLoaded())
                {
                    // Same lazy loading as in the preview: a nonzero return aborts printing before
                    // the dialog is shown.
                    if(Document.LoadMemoryBurstFile(memBurstElem.MemBurst, memBurstElem.PathName, true) != 0)
                        return;
                }

                frmPrint.PrintMemoryBurst((MemBurstElem)tvMainDoc.SelectedNode.Tag);

                ExportationReport exportReport = new ExportationReport();

                System.Drawing.Printing.PrintDocument docPrint = new System.Drawing.Printing.PrintDocument();

                printDlg.Document = docPrint;

                DialogResult result = printDlg.ShowDialog();

                if(result == DialogResult.OK)
                    exportReport.DoPrinting(frmPrint.Report, docPrint);

                exportReport.Dispose();
            }
        }
        #endregion

        #region Etat des menus:
        // menu Fichier du document lorsqu'il n'est pas fusionné à celui de la fenêtre principale
        private void fichierToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            MenuFichier_DropDownOpening();
        }

        /// <summary>
        /// appeleé par DatacalForm.OnMenuFichier_DropDownOpening
        /// </summary>
        public void MenuFichier_DropDownOpening()
        {
            // Print and preview are enabled under the same rule, the one DoImprimer and
            // DoApercuAvantImpression also enforce.
            imprimerToolStripMenuItem.Enabled = IsVuePrintable();
            aperçuavantimpressionToolStripMenuItem.Enabled = IsVuePrintable();
        }

        /// <summary>
        /// Returns true only when the selected node holds a local calibration report or a local
        /// memory burst. No selection, a node with no tag, an instrument-side element or any other
        /// element type gives false.
        /// </summary>
        public bool IsVuePrintable()
        {
            // recuperation de l'objet selectionné dans le treeview de l'IHM:
            if(tvMainDoc.SelectedNode != null)
            {
                if(tvMainDoc.SelectedNode.Tag != null)
                {
                    if(tvMainDoc.SelectedNode.Tag is CalibReportElem)
                    {
                        if(Document.IsLocalCalibReportElem((CalibReportElem)tvMainDoc.SelectedNode.Tag))
                            return true;
                    }
                    else if(tvMainDoc.SelectedNode.Tag is MemBurstElem)
                    {
                        if(Document.IsLocalMemBurstElem((MemBurstElem)tvMainDoc.SelectedNode.Tag))
                            return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #endregion impression

        #region actions du menu edition
        private void copierToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // SendWait sends the keyboard shortcut to whichever control has focus and waits until
            // it is processed, so the focused control performs the edit with its own clipboard
            // handling.
            SendKeys.SendWait("^(C)");
        }

        private void collerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SendKeys.SendWait("^(V)");
        }

        private void couperToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SendKeys.SendWait("^(X)");
        }
        #endregion actions du menu edition

        // gestion des fichiers d'aide
        private void SetOnLineHelpContext(string topic, Control control)
        {
            // sur le parent puis sur les controlleurs "transparent" qui n'ont pas d'href particulier:
            onLineHelpProvider.SetHelpKeyword(this, topic);
            // The tree, connect button and toolbar carry no topic of their own, so they get the
            // same keyword as the form; F1 on any of them opens the current view's page.
            onLineHelpProvider.SetHelpKeyword(tvMainDoc, topic);
            onLineHelpProvider.SetHelpKeyword(btConnection, topic);
            onLineHelpProvider.SetHelpKeyword(tsMain, topic);

            // A null control is allowed, for instance when the comm panel was never created, and
            // then only the form-level controls get the keyword.
            if(control != null)
            {
                onLineHelpProvider.SetHelpKeyword(control, topic);
            }
        }
        
        #region Evenements des boutons simplifiés de la barre d'outil

        /// <summary>
        /// Switches to configuration mode, rebuilding the tree as the configuration list, and is
        /// also called once from Load to set up the initial view.
        /// </summary>
        private void tsbtConfiguration_Click(object sender, EventArgs e)
        {
            if(_document.InstrComponent.GetParamValidationError())
                return;

            tsbtConfiguration.Checked = true;
            // The tree is rebuilt from the document's configuration list on each switch, so
            // entering this mode always starts from a fresh list.
            DisplayTreeviewConfigurationList(false, "");
            // Without comm config and general setup there is no comm panel to show.
            if(_cfgCommPanel != null)
            {
                _cfgCommPanel.BringToFront();
                _cfgCommPanel.Focus();
            }

            // Au moins un element dans l'arbre, permettra de donner un contexte à l'aide si clic directement dans fenetre 
            tvMainDoc.SelectedNode = tvMainDoc.Nodes[0];

            // _cfgCommPanel may be null here; SetOnLineHelpContext then sets the topic only on the
            // form-level controls.
            SetOnLineHelpContext(@"SetupConfig.htm", _cfgCommPanel);


            if(MdiParent != null)
                ((DatacalForm)MdiParent).DoMdiChildStateChange();
        }
        #endregion // Evenements des boutons simplifiés de la barre d'outil
      

    }
}
