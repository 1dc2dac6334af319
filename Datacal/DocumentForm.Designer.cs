#region Using directives

using System;
using System.Drawing;
using System.Collections.Generic;

using System.Windows.Forms;

#endregion

namespace Datacal
{
	public partial class DocumentForm : Form
	{
		/// <summary>
		/// Builds the layout; controls read their layout from culture resources.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(DocumentForm));
			splitContainer2 = new System.Windows.Forms.SplitContainer();
			tvMainDoc = new System.Windows.Forms.TreeView();
			imgListDoc = new System.Windows.Forms.ImageList(this.components);
			btConnection = new System.Windows.Forms.Button();
			menuDoc = new System.Windows.Forms.MenuStrip();
			fichierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			enregistrerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			imprimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			aperçuavantimpressionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			editionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			couperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			copierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			collerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			sélectionnertoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			tsMain = new System.Windows.Forms.ToolStrip();
			tsbtConfiguration = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			tsbtMemory = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			tsbtCalibration = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			tstbVirtualInstr = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			splitContainerMain = new System.Windows.Forms.SplitContainer();
			InstrBurstPanel = new System.Windows.Forms.Panel();
			label1 = new System.Windows.Forms.Label();
			btDelSelectBurst = new System.Windows.Forms.Button();
			btReadSelectBurst = new System.Windows.Forms.Button();
			lstvInstrBurst = new System.Windows.Forms.ListView();
			columnHeader1 = new System.Windows.Forms.ColumnHeader();
			columnHeader2 = new System.Windows.Forms.ColumnHeader();
			columnHeader3 = new System.Windows.Forms.ColumnHeader();
			columnHeader4 = new System.Windows.Forms.ColumnHeader();
			columnHeader5 = new System.Windows.Forms.ColumnHeader();
			btReadBurstList = new System.Windows.Forms.Button();
			CalibProcInstrListPanel = new System.Windows.Forms.Panel();
			label8 = new System.Windows.Forms.Label();
			listvInstrCalibProc = new System.Windows.Forms.ListView();
			columnHeader20 = new System.Windows.Forms.ColumnHeader();
			columnHeader19 = new System.Windows.Forms.ColumnHeader();
			columnHeader16 = new System.Windows.Forms.ColumnHeader();
			columnHeader17 = new System.Windows.Forms.ColumnHeader();
			btSupprInstrCalib = new System.Windows.Forms.Button();
			btReadselectedCalib = new System.Windows.Forms.Button();
			btReadCalibList = new System.Windows.Forms.Button();
			ConfigDirPanel = new System.Windows.Forms.Panel();
			lbConfigDirPanel = new System.Windows.Forms.Label();
			lbWriteFullConfig = new System.Windows.Forms.Label();
			lbReadFullConfig = new System.Windows.Forms.Label();
			btReadFullConfig = new System.Windows.Forms.Button();
			btWriteFullConfig = new System.Windows.Forms.Button();
			CalibProcLocalListPanel = new System.Windows.Forms.Panel();
			btEnvoyerLocalCalib = new System.Windows.Forms.Button();
			listvLocalCalibProc = new System.Windows.Forms.ListView();
			columnHeader13 = new System.Windows.Forms.ColumnHeader();
			columnHeader15 = new System.Windows.Forms.ColumnHeader();
			columnHeader18 = new System.Windows.Forms.ColumnHeader();
			btSupprLocalCalib = new System.Windows.Forms.Button();
			btExportLocalCalib = new System.Windows.Forms.Button();
			label7 = new System.Windows.Forms.Label();
			GraphBurstPanel = new System.Windows.Forms.Panel();
			btGraphCursor = new System.Windows.Forms.Button();
			burstLegend = new NationalInstruments.UI.WindowsForms.Legend();
			menuBurstGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
			deletePlot = new System.Windows.Forms.ToolStripMenuItem();
			burstGraph = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			xyCursor1 = new NationalInstruments.UI.XYCursor();
			scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
			xAxis1 = new NationalInstruments.UI.XAxis();
			yAxis1 = new NationalInstruments.UI.YAxis();
			label5 = new System.Windows.Forms.Label();
			DisplayBurstPanel = new System.Windows.Forms.Panel();
			lstDisplayBurst = new System.Windows.Forms.ListView();
			columnHeader24 = new System.Windows.Forms.ColumnHeader();
			columnHeader26 = new System.Windows.Forms.ColumnHeader();
			lvDisplayBurst = new System.Windows.Forms.ListView();
			columnHeader11 = new System.Windows.Forms.ColumnHeader();
			columnHeader12 = new System.Windows.Forms.ColumnHeader();
			llDisplBurstPoints = new System.Windows.Forms.LinkLabel();
			label3 = new System.Windows.Forms.Label();
			BlankPanel = new System.Windows.Forms.Panel();
			LocalBurstPanel = new System.Windows.Forms.Panel();
			lstvLocalBurst = new System.Windows.Forms.ListView();
			columnHeader6 = new System.Windows.Forms.ColumnHeader();
			columnHeader7 = new System.Windows.Forms.ColumnHeader();
			columnHeader8 = new System.Windows.Forms.ColumnHeader();
			columnHeader9 = new System.Windows.Forms.ColumnHeader();
			columnHeader10 = new System.Windows.Forms.ColumnHeader();
			label2 = new System.Windows.Forms.Label();
			btSupprLocalBurst = new System.Windows.Forms.Button();
			btExportLocalBurst = new System.Windows.Forms.Button();
			CalibReportPanel = new System.Windows.Forms.Panel();
			lstCalibReport = new System.Windows.Forms.ListView();
			columnHeader25 = new System.Windows.Forms.ColumnHeader();
			columnHeader27 = new System.Windows.Forms.ColumnHeader();
			scgCalibReport = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			scatterPlot2 = new NationalInstruments.UI.ScatterPlot();
			xAxis2 = new NationalInstruments.UI.XAxis();
			yAxis = new NationalInstruments.UI.YAxis();
			lvCalibReport = new System.Windows.Forms.ListView();
			columnHeader21 = new System.Windows.Forms.ColumnHeader();
			columnHeader22 = new System.Windows.Forms.ColumnHeader();
			columnHeader23 = new System.Windows.Forms.ColumnHeader();
			label9 = new System.Windows.Forms.Label();
			menuBurstTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
			displayBurst = new System.Windows.Forms.ToolStripMenuItem();
			renameBurst = new System.Windows.Forms.ToolStripMenuItem();
			deleteBurst = new System.Windows.Forms.ToolStripMenuItem();
			menuConfigTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
			renameConfig = new System.Windows.Forms.ToolStripMenuItem();
			addConfig = new System.Windows.Forms.ToolStripMenuItem();
			deleteConfig = new System.Windows.Forms.ToolStripMenuItem();
			menuCalibTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
			newCalibProc = new System.Windows.Forms.ToolStripMenuItem();
			duplicateCalibProc = new System.Windows.Forms.ToolStripMenuItem();
			delCalibProcOrReport = new System.Windows.Forms.ToolStripMenuItem();
			printDlg = new System.Windows.Forms.PrintDialog();
			onLineHelpProvider = new System.Windows.Forms.HelpProvider();
			menuLocalBurstTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
			AddCalculBurst = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.menuDoc.SuspendLayout();
			this.tsMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.InstrBurstPanel.SuspendLayout();
			this.CalibProcInstrListPanel.SuspendLayout();
			this.ConfigDirPanel.SuspendLayout();
			this.CalibProcLocalListPanel.SuspendLayout();
			this.GraphBurstPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.burstLegend)).BeginInit();
			this.menuBurstGraph.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.burstGraph)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
			this.DisplayBurstPanel.SuspendLayout();
			this.LocalBurstPanel.SuspendLayout();
			this.CalibReportPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scgCalibReport)).BeginInit();
			this.menuBurstTreeView.SuspendLayout();
			this.menuConfigTreeView.SuspendLayout();
			this.menuCalibTreeView.SuspendLayout();
			this.menuLocalBurstTreeView.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer2
			// 
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.onLineHelpProvider.SetHelpKeyword(this.splitContainer2, resources.GetString("splitContainer2.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.splitContainer2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitContainer2.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.splitContainer2, resources.GetString("splitContainer2.HelpString"));
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
			this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Window;
			this.splitContainer2.Panel1.Controls.Add(this.tvMainDoc);
			this.splitContainer2.Panel1.Controls.Add(this.btConnection);
			this.splitContainer2.Panel1.Controls.Add(this.menuDoc);
			this.onLineHelpProvider.SetHelpKeyword(this.splitContainer2.Panel1, resources.GetString("splitContainer2.Panel1.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.splitContainer2.Panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitContainer2.Panel1.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.splitContainer2.Panel1, resources.GetString("splitContainer2.Panel1.HelpString"));
			this.onLineHelpProvider.SetShowHelp(this.splitContainer2.Panel1, ((bool)(resources.GetObject("splitContainer2.Panel1.ShowHelp"))));
			// 
			// splitContainer2.Panel2
			// 
			resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
			this.splitContainer2.Panel2.Controls.Add(this.tsMain);
			this.onLineHelpProvider.SetHelpKeyword(this.splitContainer2.Panel2, resources.GetString("splitContainer2.Panel2.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.splitContainer2.Panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitContainer2.Panel2.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.splitContainer2.Panel2, resources.GetString("splitContainer2.Panel2.HelpString"));
			this.onLineHelpProvider.SetShowHelp(this.splitContainer2.Panel2, ((bool)(resources.GetObject("splitContainer2.Panel2.ShowHelp"))));
			this.onLineHelpProvider.SetShowHelp(this.splitContainer2, ((bool)(resources.GetObject("splitContainer2.ShowHelp"))));
			// 
			// tvMainDoc
			// 
			resources.ApplyResources(this.tvMainDoc, "tvMainDoc");
			this.tvMainDoc.AllowDrop = true;
			this.tvMainDoc.FullRowSelect = true;
			this.onLineHelpProvider.SetHelpKeyword(this.tvMainDoc, resources.GetString("tvMainDoc.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.tvMainDoc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tvMainDoc.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.tvMainDoc, resources.GetString("tvMainDoc.HelpString"));
			this.tvMainDoc.HideSelection = false;
			this.tvMainDoc.ImageList = this.imgListDoc;
			this.tvMainDoc.Name = "tvMainDoc";
			this.tvMainDoc.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			((System.Windows.Forms.TreeNode)(resources.GetObject("tvMainDoc.Nodes"))),
			((System.Windows.Forms.TreeNode)(resources.GetObject("tvMainDoc.Nodes1")))});
			this.onLineHelpProvider.SetShowHelp(this.tvMainDoc, ((bool)(resources.GetObject("tvMainDoc.ShowHelp"))));
			this.tvMainDoc.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMainDoc_AfterLabelEdit);
			this.tvMainDoc.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvMainDoc_AfterCollapse);
			this.tvMainDoc.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvMainDoc_AfterExpand);
			this.tvMainDoc.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvMainDoc_ItemDrag);
			this.tvMainDoc.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMainDoc_AfterSelect);
			this.tvMainDoc.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvMainDoc_DragDrop);
			this.tvMainDoc.DragOver += new System.Windows.Forms.DragEventHandler(this.tvMainDoc_DragOver);
			this.tvMainDoc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvMainDoc_KeyUp);
			this.tvMainDoc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvMainDoc_MouseDown);
			// 
			// imgListDoc
			// 
			this.imgListDoc.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListDoc.ImageStream")));
			this.imgListDoc.TransparentColor = System.Drawing.Color.Magenta;
			this.imgListDoc.Images.SetKeyName(0, "FolderClosed.bmp");
			this.imgListDoc.Images.SetKeyName(1, "FolderOpened.bmp");
			this.imgListDoc.Images.SetKeyName(2, "gear.bmp");
			this.imgListDoc.Images.SetKeyName(3, "DoubleRightArrowHS.bmp");
			this.imgListDoc.Images.SetKeyName(4, "DoubleLeftArrowHS.bmp");
			this.imgListDoc.Images.SetKeyName(5, "RulerHS.bmp");
			this.imgListDoc.Images.SetKeyName(6, "graphhs.bmp");
			this.imgListDoc.Images.SetKeyName(7, "database_read-only.bmp");
			this.imgListDoc.Images.SetKeyName(8, "SaveFormDesign.bmp");
			this.imgListDoc.Images.SetKeyName(9, "TextboxHS.bmp");
			this.imgListDoc.Images.SetKeyName(10, "DataSet_TableView.bmp");
			// 
			// btConnection
			// 
			resources.ApplyResources(this.btConnection, "btConnection");
			this.onLineHelpProvider.SetHelpKeyword(this.btConnection, resources.GetString("btConnection.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btConnection, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btConnection.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btConnection, resources.GetString("btConnection.HelpString"));
			this.btConnection.Name = "btConnection";
			this.onLineHelpProvider.SetShowHelp(this.btConnection, ((bool)(resources.GetObject("btConnection.ShowHelp"))));
			this.btConnection.UseVisualStyleBackColor = true;
			this.btConnection.Click += new System.EventHandler(this.btConnection_Click);
			// 
			// menuDoc
			// 
			resources.ApplyResources(this.menuDoc, "menuDoc");
			this.onLineHelpProvider.SetHelpKeyword(this.menuDoc, resources.GetString("menuDoc.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.menuDoc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuDoc.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.menuDoc, resources.GetString("menuDoc.HelpString"));
			this.menuDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			fichierToolStripMenuItem,
			editionToolStripMenuItem});
			this.menuDoc.Name = "menuDoc";
			this.onLineHelpProvider.SetShowHelp(this.menuDoc, ((bool)(resources.GetObject("menuDoc.ShowHelp"))));
			// 
			// fichierToolStripMenuItem
			// 
			resources.ApplyResources(this.fichierToolStripMenuItem, "fichierToolStripMenuItem");
			this.fichierToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.enregistrerToolStripMenuItem,
			this.toolStripSeparator5,
			this.imprimerToolStripMenuItem,
			this.aperçuavantimpressionToolStripMenuItem,
			this.toolStripSeparator6});
			this.fichierToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.fichierToolStripMenuItem.MergeIndex = 0;
			this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
			this.fichierToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fichierToolStripMenuItem_DropDownOpening);
			// 
			// enregistrerToolStripMenuItem
			// 
			resources.ApplyResources(this.enregistrerToolStripMenuItem, "enregistrerToolStripMenuItem");
			this.enregistrerToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.enregistrerToolStripMenuItem.MergeIndex = 5;
			this.enregistrerToolStripMenuItem.Name = "enregistrerToolStripMenuItem";
			this.enregistrerToolStripMenuItem.Click += new System.EventHandler(this.enregistrerToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			this.toolStripSeparator5.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator5.MergeIndex = 6;
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// 
			// imprimerToolStripMenuItem
			// 
			resources.ApplyResources(this.imprimerToolStripMenuItem, "imprimerToolStripMenuItem");
			this.imprimerToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.imprimerToolStripMenuItem.MergeIndex = 7;
			this.imprimerToolStripMenuItem.Name = "imprimerToolStripMenuItem";
			this.imprimerToolStripMenuItem.Click += new System.EventHandler(this.imprimerToolStripMenuItem_Click);
			// 
			// aperçuavantimpressionToolStripMenuItem
			// 
			resources.ApplyResources(this.aperçuavantimpressionToolStripMenuItem, "aperçuavantimpressionToolStripMenuItem");
			this.aperçuavantimpressionToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.aperçuavantimpressionToolStripMenuItem.MergeIndex = 8;
			this.aperçuavantimpressionToolStripMenuItem.Name = "aperçuavantimpressionToolStripMenuItem";
			this.aperçuavantimpressionToolStripMenuItem.Click += new System.EventHandler(this.aperçuavantimpressionToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			this.toolStripSeparator6.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator6.MergeIndex = 9;
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// 
			// editionToolStripMenuItem
			// 
			resources.ApplyResources(this.editionToolStripMenuItem, "editionToolStripMenuItem");
			this.editionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.couperToolStripMenuItem,
			this.copierToolStripMenuItem,
			this.collerToolStripMenuItem,
			this.toolStripSeparator10,
			this.sélectionnertoutToolStripMenuItem});
			this.editionToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.editionToolStripMenuItem.MergeIndex = 1;
			this.editionToolStripMenuItem.Name = "editionToolStripMenuItem";
			// 
			// couperToolStripMenuItem
			// 
			resources.ApplyResources(this.couperToolStripMenuItem, "couperToolStripMenuItem");
			this.couperToolStripMenuItem.Name = "couperToolStripMenuItem";
			this.couperToolStripMenuItem.Click += new System.EventHandler(this.couperToolStripMenuItem_Click);
			// 
			// copierToolStripMenuItem
			// 
			resources.ApplyResources(this.copierToolStripMenuItem, "copierToolStripMenuItem");
			this.copierToolStripMenuItem.Name = "copierToolStripMenuItem";
			this.copierToolStripMenuItem.Click += new System.EventHandler(this.copierToolStripMenuItem_Click);
			// 
			// collerToolStripMenuItem
			// 
			resources.ApplyResources(this.collerToolStripMenuItem, "collerToolStripMenuItem");
			this.collerToolStripMenuItem.Name = "collerToolStripMenuItem";
			this.collerToolStripMenuItem.Click += new System.EventHandler(this.collerToolStripMenuItem_Click);
			// 
			// toolStripSeparator10
			// 
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			// 
			// sélectionnertoutToolStripMenuItem
			// 
			resources.ApplyResources(this.sélectionnertoutToolStripMenuItem, "sélectionnertoutToolStripMenuItem");
			this.sélectionnertoutToolStripMenuItem.Name = "sélectionnertoutToolStripMenuItem";
			// 
			// tsMain
			// 
			resources.ApplyResources(this.tsMain, "tsMain");
			this.tsMain.AllowMerge = false;
			this.tsMain.CanOverflow = false;
			this.tsMain.GripMargin = new System.Windows.Forms.Padding(30, 0, 30, 0);
			this.onLineHelpProvider.SetHelpKeyword(this.tsMain, resources.GetString("tsMain.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.tsMain, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tsMain.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.tsMain, resources.GetString("tsMain.HelpString"));
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbtConfiguration,
			this.toolStripSeparator1,
			this.tsbtMemory,
			this.toolStripSeparator2,
			this.tsbtCalibration,
			this.toolStripSeparator3,
			this.tstbVirtualInstr,
			this.toolStripSeparator4});
			this.tsMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.tsMain.Name = "tsMain";
			this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.onLineHelpProvider.SetShowHelp(this.tsMain, ((bool)(resources.GetObject("tsMain.ShowHelp"))));
			this.tsMain.ShowItemToolTips = false;
			this.tsMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsMain_ItemClicked);
			// 
			// tsbtConfiguration
			// 
			resources.ApplyResources(this.tsbtConfiguration, "tsbtConfiguration");
			this.tsbtConfiguration.AutoToolTip = false;
			this.tsbtConfiguration.BackColor = System.Drawing.SystemColors.Control;
			this.tsbtConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtConfiguration.Margin = new System.Windows.Forms.Padding(0);
			this.tsbtConfiguration.Name = "tsbtConfiguration";
			this.tsbtConfiguration.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsbtConfiguration.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
			this.tsbtConfiguration.Click += new System.EventHandler(this.tsbtConfiguration_Click);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// tsbtMemory
			// 
			resources.ApplyResources(this.tsbtMemory, "tsbtMemory");
			this.tsbtMemory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtMemory.Margin = new System.Windows.Forms.Padding(0);
			this.tsbtMemory.Name = "tsbtMemory";
			this.tsbtMemory.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
			this.tsbtMemory.Click += new System.EventHandler(this.tsbtMemory_Click);
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// tsbtCalibration
			// 
			resources.ApplyResources(this.tsbtCalibration, "tsbtCalibration");
			this.tsbtCalibration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtCalibration.Margin = new System.Windows.Forms.Padding(0);
			this.tsbtCalibration.Name = "tsbtCalibration";
			this.tsbtCalibration.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
			this.tsbtCalibration.Click += new System.EventHandler(this.tsbtCalibration_Click);
			// 
			// toolStripSeparator3
			// 
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// tstbVirtualInstr
			// 
			resources.ApplyResources(this.tstbVirtualInstr, "tstbVirtualInstr");
			this.tstbVirtualInstr.BackColor = System.Drawing.SystemColors.Control;
			this.tstbVirtualInstr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tstbVirtualInstr.Margin = new System.Windows.Forms.Padding(0);
			this.tstbVirtualInstr.Name = "tstbVirtualInstr";
			this.tstbVirtualInstr.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
			this.tstbVirtualInstr.Click += new System.EventHandler(this.tstbVirtualInstr_Click);
			// 
			// toolStripSeparator4
			// 
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// splitContainerMain
			// 
			resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
			this.splitContainerMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.onLineHelpProvider.SetHelpKeyword(this.splitContainerMain, resources.GetString("splitContainerMain.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.splitContainerMain, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitContainerMain.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.splitContainerMain, resources.GetString("splitContainerMain.HelpString"));
			this.splitContainerMain.Name = "splitContainerMain";
			// 
			// splitContainerMain.Panel1
			// 
			resources.ApplyResources(this.splitContainerMain.Panel1, "splitContainerMain.Panel1");
			this.splitContainerMain.Panel1.Controls.Add(this.splitContainer2);
			this.onLineHelpProvider.SetHelpKeyword(this.splitContainerMain.Panel1, resources.GetString("splitContainerMain.Panel1.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.splitContainerMain.Panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitContainerMain.Panel1.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.splitContainerMain.Panel1, resources.GetString("splitContainerMain.Panel1.HelpString"));
			this.onLineHelpProvider.SetShowHelp(this.splitContainerMain.Panel1, ((bool)(resources.GetObject("splitContainerMain.Panel1.ShowHelp"))));
			// 
			// splitContainerMain.Panel2
			// 
			resources.ApplyResources(this.splitContainerMain.Panel2, "splitContainerMain.Panel2");
			this.splitContainerMain.Panel2.Controls.Add(this.CalibReportPanel);
			this.splitContainerMain.Panel2.Controls.Add(this.LocalBurstPanel);
			this.splitContainerMain.Panel2.Controls.Add(this.ConfigDirPanel);
			this.splitContainerMain.Panel2.Controls.Add(this.CalibProcInstrListPanel);
			this.splitContainerMain.Panel2.Controls.Add(this.GraphBurstPanel);
			this.splitContainerMain.Panel2.Controls.Add(this.CalibProcLocalListPanel);
			this.splitContainerMain.Panel2.Controls.Add(this.DisplayBurstPanel);
			this.splitContainerMain.Panel2.Controls.Add(this.InstrBurstPanel);
			this.splitContainerMain.Panel2.Controls.Add(this.BlankPanel);
			this.onLineHelpProvider.SetHelpKeyword(this.splitContainerMain.Panel2, resources.GetString("splitContainerMain.Panel2.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.splitContainerMain.Panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitContainerMain.Panel2.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.splitContainerMain.Panel2, resources.GetString("splitContainerMain.Panel2.HelpString"));
			this.onLineHelpProvider.SetShowHelp(this.splitContainerMain.Panel2, ((bool)(resources.GetObject("splitContainerMain.Panel2.ShowHelp"))));
			this.onLineHelpProvider.SetShowHelp(this.splitContainerMain, ((bool)(resources.GetObject("splitContainerMain.ShowHelp"))));
			// 
			// InstrBurstPanel
			// 
			resources.ApplyResources(this.InstrBurstPanel, "InstrBurstPanel");
			this.InstrBurstPanel.Controls.Add(this.label1);
			this.InstrBurstPanel.Controls.Add(this.btDelSelectBurst);
			this.InstrBurstPanel.Controls.Add(this.btReadSelectBurst);
			this.InstrBurstPanel.Controls.Add(this.lstvInstrBurst);
			this.InstrBurstPanel.Controls.Add(this.btReadBurstList);
			this.onLineHelpProvider.SetHelpKeyword(this.InstrBurstPanel, resources.GetString("InstrBurstPanel.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.InstrBurstPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("InstrBurstPanel.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.InstrBurstPanel, resources.GetString("InstrBurstPanel.HelpString"));
			this.InstrBurstPanel.Name = "InstrBurstPanel";
			this.onLineHelpProvider.SetShowHelp(this.InstrBurstPanel, ((bool)(resources.GetObject("InstrBurstPanel.ShowHelp"))));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.onLineHelpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.label1.Name = "label1";
			this.onLineHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			// 
			// btDelSelectBurst
			// 
			resources.ApplyResources(this.btDelSelectBurst, "btDelSelectBurst");
			this.onLineHelpProvider.SetHelpKeyword(this.btDelSelectBurst, resources.GetString("btDelSelectBurst.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btDelSelectBurst, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btDelSelectBurst.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btDelSelectBurst, resources.GetString("btDelSelectBurst.HelpString"));
			this.btDelSelectBurst.Name = "btDelSelectBurst";
			this.onLineHelpProvider.SetShowHelp(this.btDelSelectBurst, ((bool)(resources.GetObject("btDelSelectBurst.ShowHelp"))));
			this.btDelSelectBurst.UseVisualStyleBackColor = true;
			this.btDelSelectBurst.Click += new System.EventHandler(this.btDelSelectBurst_Click);
			// 
			// btReadSelectBurst
			// 
			resources.ApplyResources(this.btReadSelectBurst, "btReadSelectBurst");
			this.onLineHelpProvider.SetHelpKeyword(this.btReadSelectBurst, resources.GetString("btReadSelectBurst.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btReadSelectBurst, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btReadSelectBurst.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btReadSelectBurst, resources.GetString("btReadSelectBurst.HelpString"));
			this.btReadSelectBurst.Name = "btReadSelectBurst";
			this.onLineHelpProvider.SetShowHelp(this.btReadSelectBurst, ((bool)(resources.GetObject("btReadSelectBurst.ShowHelp"))));
			this.btReadSelectBurst.UseVisualStyleBackColor = true;
			this.btReadSelectBurst.Click += new System.EventHandler(this.btReadSelectBurst_Click);
			// 
			// lstvInstrBurst
			// 
			resources.ApplyResources(this.lstvInstrBurst, "lstvInstrBurst");
			this.lstvInstrBurst.AutoArrange = false;
			this.lstvInstrBurst.CheckBoxes = true;
			this.lstvInstrBurst.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4,
			this.columnHeader5});
			this.lstvInstrBurst.FullRowSelect = true;
			this.lstvInstrBurst.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.onLineHelpProvider.SetHelpKeyword(this.lstvInstrBurst, resources.GetString("lstvInstrBurst.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.lstvInstrBurst, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lstvInstrBurst.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.lstvInstrBurst, resources.GetString("lstvInstrBurst.HelpString"));
			this.lstvInstrBurst.HideSelection = false;
			this.lstvInstrBurst.Name = "lstvInstrBurst";
			this.onLineHelpProvider.SetShowHelp(this.lstvInstrBurst, ((bool)(resources.GetObject("lstvInstrBurst.ShowHelp"))));
			this.lstvInstrBurst.SmallImageList = this.imgListDoc;
			this.lstvInstrBurst.UseCompatibleStateImageBehavior = false;
			this.lstvInstrBurst.View = System.Windows.Forms.View.Details;
			this.lstvInstrBurst.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstvInstrBurst_ItemChecked);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// btReadBurstList
			// 
			resources.ApplyResources(this.btReadBurstList, "btReadBurstList");
			this.onLineHelpProvider.SetHelpKeyword(this.btReadBurstList, resources.GetString("btReadBurstList.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btReadBurstList, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btReadBurstList.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btReadBurstList, resources.GetString("btReadBurstList.HelpString"));
			this.btReadBurstList.Name = "btReadBurstList";
			this.onLineHelpProvider.SetShowHelp(this.btReadBurstList, ((bool)(resources.GetObject("btReadBurstList.ShowHelp"))));
			this.btReadBurstList.UseVisualStyleBackColor = true;
			this.btReadBurstList.Click += new System.EventHandler(this.btReadBurstList_Click);
			// 
			// CalibProcInstrListPanel
			// 
			resources.ApplyResources(this.CalibProcInstrListPanel, "CalibProcInstrListPanel");
			this.CalibProcInstrListPanel.Controls.Add(this.label8);
			this.CalibProcInstrListPanel.Controls.Add(this.listvInstrCalibProc);
			this.CalibProcInstrListPanel.Controls.Add(this.btSupprInstrCalib);
			this.CalibProcInstrListPanel.Controls.Add(this.btReadselectedCalib);
			this.CalibProcInstrListPanel.Controls.Add(this.btReadCalibList);
			this.onLineHelpProvider.SetHelpKeyword(this.CalibProcInstrListPanel, resources.GetString("CalibProcInstrListPanel.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.CalibProcInstrListPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CalibProcInstrListPanel.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.CalibProcInstrListPanel, resources.GetString("CalibProcInstrListPanel.HelpString"));
			this.CalibProcInstrListPanel.Name = "CalibProcInstrListPanel";
			this.onLineHelpProvider.SetShowHelp(this.CalibProcInstrListPanel, ((bool)(resources.GetObject("CalibProcInstrListPanel.ShowHelp"))));
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.onLineHelpProvider.SetHelpKeyword(this.label8, resources.GetString("label8.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.label8, resources.GetString("label8.HelpString"));
			this.label8.Name = "label8";
			this.onLineHelpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
			// 
			// listvInstrCalibProc
			// 
			resources.ApplyResources(this.listvInstrCalibProc, "listvInstrCalibProc");
			this.listvInstrCalibProc.AutoArrange = false;
			this.listvInstrCalibProc.CheckBoxes = true;
			this.listvInstrCalibProc.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader20,
			this.columnHeader19,
			this.columnHeader16,
			this.columnHeader17});
			this.listvInstrCalibProc.FullRowSelect = true;
			this.listvInstrCalibProc.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.onLineHelpProvider.SetHelpKeyword(this.listvInstrCalibProc, resources.GetString("listvInstrCalibProc.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.listvInstrCalibProc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("listvInstrCalibProc.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.listvInstrCalibProc, resources.GetString("listvInstrCalibProc.HelpString"));
			this.listvInstrCalibProc.HideSelection = false;
			this.listvInstrCalibProc.Name = "listvInstrCalibProc";
			this.onLineHelpProvider.SetShowHelp(this.listvInstrCalibProc, ((bool)(resources.GetObject("listvInstrCalibProc.ShowHelp"))));
			this.listvInstrCalibProc.SmallImageList = this.imgListDoc;
			this.listvInstrCalibProc.UseCompatibleStateImageBehavior = false;
			this.listvInstrCalibProc.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader20
			// 
			resources.ApplyResources(this.columnHeader20, "columnHeader20");
			// 
			// columnHeader19
			// 
			resources.ApplyResources(this.columnHeader19, "columnHeader19");
			// 
			// columnHeader16
			// 
			resources.ApplyResources(this.columnHeader16, "columnHeader16");
			// 
			// columnHeader17
			// 
			resources.ApplyResources(this.columnHeader17, "columnHeader17");
			// 
			// btSupprInstrCalib
			// 
			resources.ApplyResources(this.btSupprInstrCalib, "btSupprInstrCalib");
			this.onLineHelpProvider.SetHelpKeyword(this.btSupprInstrCalib, resources.GetString("btSupprInstrCalib.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btSupprInstrCalib, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btSupprInstrCalib.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btSupprInstrCalib, resources.GetString("btSupprInstrCalib.HelpString"));
			this.btSupprInstrCalib.Name = "btSupprInstrCalib";
			this.onLineHelpProvider.SetShowHelp(this.btSupprInstrCalib, ((bool)(resources.GetObject("btSupprInstrCalib.ShowHelp"))));
			this.btSupprInstrCalib.UseVisualStyleBackColor = true;
			this.btSupprInstrCalib.Click += new System.EventHandler(this.btSupprInstrCalib_Click);
			// 
			// btReadselectedCalib
			// 
			resources.ApplyResources(this.btReadselectedCalib, "btReadselectedCalib");
			this.onLineHelpProvider.SetHelpKeyword(this.btReadselectedCalib, resources.GetString("btReadselectedCalib.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btReadselectedCalib, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btReadselectedCalib.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btReadselectedCalib, resources.GetString("btReadselectedCalib.HelpString"));
			this.btReadselectedCalib.Name = "btReadselectedCalib";
			this.onLineHelpProvider.SetShowHelp(this.btReadselectedCalib, ((bool)(resources.GetObject("btReadselectedCalib.ShowHelp"))));
			this.btReadselectedCalib.UseVisualStyleBackColor = true;
			this.btReadselectedCalib.Click += new System.EventHandler(this.btReadselectedCalib_Click);
			// 
			// btReadCalibList
			// 
			resources.ApplyResources(this.btReadCalibList, "btReadCalibList");
			this.onLineHelpProvider.SetHelpKeyword(this.btReadCalibList, resources.GetString("btReadCalibList.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btReadCalibList, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btReadCalibList.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btReadCalibList, resources.GetString("btReadCalibList.HelpString"));
			this.btReadCalibList.Name = "btReadCalibList";
			this.onLineHelpProvider.SetShowHelp(this.btReadCalibList, ((bool)(resources.GetObject("btReadCalibList.ShowHelp"))));
			this.btReadCalibList.UseVisualStyleBackColor = true;
			this.btReadCalibList.Click += new System.EventHandler(this.btReadCalibList_Click);
			// 
			// ConfigDirPanel
			// 
			resources.ApplyResources(this.ConfigDirPanel, "ConfigDirPanel");
			this.ConfigDirPanel.Controls.Add(this.lbConfigDirPanel);
			this.ConfigDirPanel.Controls.Add(this.lbWriteFullConfig);
			this.ConfigDirPanel.Controls.Add(this.lbReadFullConfig);
			this.ConfigDirPanel.Controls.Add(this.btReadFullConfig);
			this.ConfigDirPanel.Controls.Add(this.btWriteFullConfig);
			this.onLineHelpProvider.SetHelpKeyword(this.ConfigDirPanel, resources.GetString("ConfigDirPanel.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.ConfigDirPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ConfigDirPanel.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.ConfigDirPanel, resources.GetString("ConfigDirPanel.HelpString"));
			this.ConfigDirPanel.Name = "ConfigDirPanel";
			this.onLineHelpProvider.SetShowHelp(this.ConfigDirPanel, ((bool)(resources.GetObject("ConfigDirPanel.ShowHelp"))));
			// 
			// lbConfigDirPanel
			// 
			resources.ApplyResources(this.lbConfigDirPanel, "lbConfigDirPanel");
			this.onLineHelpProvider.SetHelpKeyword(this.lbConfigDirPanel, resources.GetString("lbConfigDirPanel.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.lbConfigDirPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbConfigDirPanel.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.lbConfigDirPanel, resources.GetString("lbConfigDirPanel.HelpString"));
			this.lbConfigDirPanel.Name = "lbConfigDirPanel";
			this.onLineHelpProvider.SetShowHelp(this.lbConfigDirPanel, ((bool)(resources.GetObject("lbConfigDirPanel.ShowHelp"))));
			// 
			// lbWriteFullConfig
			// 
			resources.ApplyResources(this.lbWriteFullConfig, "lbWriteFullConfig");
			this.onLineHelpProvider.SetHelpKeyword(this.lbWriteFullConfig, resources.GetString("lbWriteFullConfig.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.lbWriteFullConfig, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbWriteFullConfig.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.lbWriteFullConfig, resources.GetString("lbWriteFullConfig.HelpString"));
			this.lbWriteFullConfig.Name = "lbWriteFullConfig";
			this.onLineHelpProvider.SetShowHelp(this.lbWriteFullConfig, ((bool)(resources.GetObject("lbWriteFullConfig.ShowHelp"))));
			// 
			// lbReadFullConfig
			// 
			resources.ApplyResources(this.lbReadFullConfig, "lbReadFullConfig");
			this.onLineHelpProvider.SetHelpKeyword(this.lbReadFullConfig, resources.GetString("lbReadFullConfig.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.lbReadFullConfig, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbReadFullConfig.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.lbReadFullConfig, resources.GetString("lbReadFullConfig.HelpString"));
			this.lbReadFullConfig.Name = "lbReadFullConfig";
			this.onLineHelpProvider.SetShowHelp(this.lbReadFullConfig, ((bool)(resources.GetObject("lbReadFullConfig.ShowHelp"))));
			// 
			// btReadFullConfig
			// 
			resources.ApplyResources(this.btReadFullConfig, "btReadFullConfig");
			this.onLineHelpProvider.SetHelpKeyword(this.btReadFullConfig, resources.GetString("btReadFullConfig.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btReadFullConfig, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btReadFullConfig.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btReadFullConfig, resources.GetString("btReadFullConfig.HelpString"));
			this.btReadFullConfig.Name = "btReadFullConfig";
			this.onLineHelpProvider.SetShowHelp(this.btReadFullConfig, ((bool)(resources.GetObject("btReadFullConfig.ShowHelp"))));
			this.btReadFullConfig.UseVisualStyleBackColor = true;
			this.btReadFullConfig.Click += new System.EventHandler(this.btReadFullConfig_Click);
			// 
			// btWriteFullConfig
			// 
			resources.ApplyResources(this.btWriteFullConfig, "btWriteFullConfig");
			this.onLineHelpProvider.SetHelpKeyword(this.btWriteFullConfig, resources.GetString("btWriteFullConfig.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btWriteFullConfig, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btWriteFullConfig.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btWriteFullConfig, resources.GetString("btWriteFullConfig.HelpString"));
			this.btWriteFullConfig.Name = "btWriteFullConfig";
			this.onLineHelpProvider.SetShowHelp(this.btWriteFullConfig, ((bool)(resources.GetObject("btWriteFullConfig.ShowHelp"))));
			this.btWriteFullConfig.UseVisualStyleBackColor = true;
			this.btWriteFullConfig.Click += new System.EventHandler(this.btWriteFullConfig_Click);
			// 
			// CalibProcLocalListPanel
			// 
			resources.ApplyResources(this.CalibProcLocalListPanel, "CalibProcLocalListPanel");
			this.CalibProcLocalListPanel.Controls.Add(this.btEnvoyerLocalCalib);
			this.CalibProcLocalListPanel.Controls.Add(this.listvLocalCalibProc);
			this.CalibProcLocalListPanel.Controls.Add(this.btSupprLocalCalib);
			this.CalibProcLocalListPanel.Controls.Add(this.btExportLocalCalib);
			this.CalibProcLocalListPanel.Controls.Add(this.label7);
			this.onLineHelpProvider.SetHelpKeyword(this.CalibProcLocalListPanel, resources.GetString("CalibProcLocalListPanel.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.CalibProcLocalListPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CalibProcLocalListPanel.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.CalibProcLocalListPanel, resources.GetString("CalibProcLocalListPanel.HelpString"));
			this.CalibProcLocalListPanel.Name = "CalibProcLocalListPanel";
			this.onLineHelpProvider.SetShowHelp(this.CalibProcLocalListPanel, ((bool)(resources.GetObject("CalibProcLocalListPanel.ShowHelp"))));
			// 
			// btEnvoyerLocalCalib
			// 
			resources.ApplyResources(this.btEnvoyerLocalCalib, "btEnvoyerLocalCalib");
			this.onLineHelpProvider.SetHelpKeyword(this.btEnvoyerLocalCalib, resources.GetString("btEnvoyerLocalCalib.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btEnvoyerLocalCalib, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btEnvoyerLocalCalib.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btEnvoyerLocalCalib, resources.GetString("btEnvoyerLocalCalib.HelpString"));
			this.btEnvoyerLocalCalib.Name = "btEnvoyerLocalCalib";
			this.onLineHelpProvider.SetShowHelp(this.btEnvoyerLocalCalib, ((bool)(resources.GetObject("btEnvoyerLocalCalib.ShowHelp"))));
			this.btEnvoyerLocalCalib.UseVisualStyleBackColor = true;
			this.btEnvoyerLocalCalib.Click += new System.EventHandler(this.btEnvoyerLocalCalib_Click);
			// 
			// listvLocalCalibProc
			// 
			resources.ApplyResources(this.listvLocalCalibProc, "listvLocalCalibProc");
			this.listvLocalCalibProc.AutoArrange = false;
			this.listvLocalCalibProc.CheckBoxes = true;
			this.listvLocalCalibProc.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader13,
			this.columnHeader15,
			this.columnHeader18});
			this.listvLocalCalibProc.FullRowSelect = true;
			this.listvLocalCalibProc.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.onLineHelpProvider.SetHelpKeyword(this.listvLocalCalibProc, resources.GetString("listvLocalCalibProc.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.listvLocalCalibProc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("listvLocalCalibProc.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.listvLocalCalibProc, resources.GetString("listvLocalCalibProc.HelpString"));
			this.listvLocalCalibProc.HideSelection = false;
			this.listvLocalCalibProc.Name = "listvLocalCalibProc";
			this.onLineHelpProvider.SetShowHelp(this.listvLocalCalibProc, ((bool)(resources.GetObject("listvLocalCalibProc.ShowHelp"))));
			this.listvLocalCalibProc.SmallImageList = this.imgListDoc;
			this.listvLocalCalibProc.UseCompatibleStateImageBehavior = false;
			this.listvLocalCalibProc.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader13
			// 
			resources.ApplyResources(this.columnHeader13, "columnHeader13");
			// 
			// columnHeader15
			// 
			resources.ApplyResources(this.columnHeader15, "columnHeader15");
			// 
			// columnHeader18
			// 
			resources.ApplyResources(this.columnHeader18, "columnHeader18");
			// 
			// btSupprLocalCalib
			// 
			resources.ApplyResources(this.btSupprLocalCalib, "btSupprLocalCalib");
			this.onLineHelpProvider.SetHelpKeyword(this.btSupprLocalCalib, resources.GetString("btSupprLocalCalib.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btSupprLocalCalib, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btSupprLocalCalib.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btSupprLocalCalib, resources.GetString("btSupprLocalCalib.HelpString"));
			this.btSupprLocalCalib.Name = "btSupprLocalCalib";
			this.onLineHelpProvider.SetShowHelp(this.btSupprLocalCalib, ((bool)(resources.GetObject("btSupprLocalCalib.ShowHelp"))));
			this.btSupprLocalCalib.UseVisualStyleBackColor = true;
			this.btSupprLocalCalib.Click += new System.EventHandler(this.btSupprLocalCalib_Click);
			// 
			// btExportLocalCalib
			// 
			resources.ApplyResources(this.btExportLocalCalib, "btExportLocalCalib");
			this.onLineHelpProvider.SetHelpKeyword(this.btExportLocalCalib, resources.GetString("btExportLocalCalib.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btExportLocalCalib, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btExportLocalCalib.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btExportLocalCalib, resources.GetString("btExportLocalCalib.HelpString"));
			this.btExportLocalCalib.Name = "btExportLocalCalib";
			this.onLineHelpProvider.SetShowHelp(this.btExportLocalCalib, ((bool)(resources.GetObject("btExportLocalCalib.ShowHelp"))));
			this.btExportLocalCalib.UseVisualStyleBackColor = true;
			this.btExportLocalCalib.Click += new System.EventHandler(this.btExportLocalCalib_Click);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.onLineHelpProvider.SetHelpKeyword(this.label7, resources.GetString("label7.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.label7, resources.GetString("label7.HelpString"));
			this.label7.Name = "label7";
			this.onLineHelpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
			// 
			// GraphBurstPanel
			// 
			resources.ApplyResources(this.GraphBurstPanel, "GraphBurstPanel");
			this.GraphBurstPanel.Controls.Add(this.burstGraph);
			this.GraphBurstPanel.Controls.Add(this.btGraphCursor);
			this.GraphBurstPanel.Controls.Add(this.burstLegend);
			this.GraphBurstPanel.Controls.Add(this.label5);
			this.onLineHelpProvider.SetHelpKeyword(this.GraphBurstPanel, resources.GetString("GraphBurstPanel.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.GraphBurstPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("GraphBurstPanel.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.GraphBurstPanel, resources.GetString("GraphBurstPanel.HelpString"));
			this.GraphBurstPanel.Name = "GraphBurstPanel";
			this.onLineHelpProvider.SetShowHelp(this.GraphBurstPanel, ((bool)(resources.GetObject("GraphBurstPanel.ShowHelp"))));
			// 
			// btGraphCursor
			// 
			resources.ApplyResources(this.btGraphCursor, "btGraphCursor");
			this.onLineHelpProvider.SetHelpKeyword(this.btGraphCursor, resources.GetString("btGraphCursor.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btGraphCursor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btGraphCursor.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btGraphCursor, resources.GetString("btGraphCursor.HelpString"));
			this.btGraphCursor.Name = "btGraphCursor";
			this.onLineHelpProvider.SetShowHelp(this.btGraphCursor, ((bool)(resources.GetObject("btGraphCursor.ShowHelp"))));
			this.btGraphCursor.UseVisualStyleBackColor = true;
			this.btGraphCursor.Click += new System.EventHandler(this.btGraphCursor_Click);
			// 
			// burstLegend
			// 
			resources.ApplyResources(this.burstLegend, "burstLegend");
			this.burstLegend.ContextMenuStrip = this.menuBurstGraph;
			this.onLineHelpProvider.SetHelpKeyword(this.burstLegend, resources.GetString("burstLegend.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.burstLegend, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("burstLegend.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.burstLegend, resources.GetString("burstLegend.HelpString"));
			this.burstLegend.Name = "burstLegend";
			this.onLineHelpProvider.SetShowHelp(this.burstLegend, ((bool)(resources.GetObject("burstLegend.ShowHelp"))));
			this.burstLegend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.burstLegend_MouseDown);
			// 
			// menuBurstGraph
			// 
			resources.ApplyResources(this.menuBurstGraph, "menuBurstGraph");
			this.onLineHelpProvider.SetHelpKeyword(this.menuBurstGraph, resources.GetString("menuBurstGraph.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.menuBurstGraph, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuBurstGraph.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.menuBurstGraph, resources.GetString("menuBurstGraph.HelpString"));
			this.menuBurstGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.deletePlot});
			this.menuBurstGraph.Name = "menuBurstGraph";
			this.onLineHelpProvider.SetShowHelp(this.menuBurstGraph, ((bool)(resources.GetObject("menuBurstGraph.ShowHelp"))));
			this.menuBurstGraph.ShowImageMargin = false;
			this.menuBurstGraph.Opening += new System.ComponentModel.CancelEventHandler(this.menuBurstGraph_Opening);
			// 
			// deletePlot
			// 
			resources.ApplyResources(this.deletePlot, "deletePlot");
			this.deletePlot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.deletePlot.Name = "deletePlot";
			this.deletePlot.Click += new System.EventHandler(this.deletePlot_Click);
			// 
			// burstGraph
			// 
			resources.ApplyResources(this.burstGraph, "burstGraph");
			this.burstGraph.AllowDrop = true;
			this.burstGraph.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
			this.xyCursor1});
			this.onLineHelpProvider.SetHelpKeyword(this.burstGraph, resources.GetString("burstGraph.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.burstGraph, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("burstGraph.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.burstGraph, resources.GetString("burstGraph.HelpString"));
			this.burstGraph.Name = "burstGraph";
			this.burstGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
			this.scatterPlot1});
			this.onLineHelpProvider.SetShowHelp(this.burstGraph, ((bool)(resources.GetObject("burstGraph.ShowHelp"))));
			this.burstGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
			this.xAxis1});
			this.burstGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
			this.yAxis1});
			this.burstGraph.DragDrop += new System.Windows.Forms.DragEventHandler(this.burstGraph_DragDrop);
			this.burstGraph.DragEnter += new System.Windows.Forms.DragEventHandler(this.burstGraph_DragEnter);
			// 
			// xyCursor1
			// 
			this.xyCursor1.Color = System.Drawing.Color.GhostWhite;
			this.xyCursor1.LabelVisible = true;
			this.xyCursor1.Plot = this.scatterPlot1;
			this.xyCursor1.SnapMode = NationalInstruments.UI.CursorSnapMode.ToPlot;
			this.xyCursor1.Visible = false;
			// 
			// scatterPlot1
			// 
			this.scatterPlot1.Visible = false;
			this.scatterPlot1.XAxis = this.xAxis1;
			this.scatterPlot1.YAxis = this.yAxis1;
			// 
			// xAxis1
			// 
			this.xAxis1.Caption = "Tempi (s)";
			this.xAxis1.MajorDivisions.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
			this.xAxis1.MajorDivisions.GridVisible = true;
			this.xAxis1.MinorDivisions.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			// 
			// yAxis1
			// 
			this.yAxis1.MajorDivisions.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
			this.yAxis1.MajorDivisions.GridVisible = true;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.onLineHelpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
			this.label5.Name = "label5";
			this.onLineHelpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			// 
			// DisplayBurstPanel
			// 
			resources.ApplyResources(this.DisplayBurstPanel, "DisplayBurstPanel");
			this.DisplayBurstPanel.Controls.Add(this.lstDisplayBurst);
			this.DisplayBurstPanel.Controls.Add(this.lvDisplayBurst);
			this.DisplayBurstPanel.Controls.Add(this.llDisplBurstPoints);
			this.DisplayBurstPanel.Controls.Add(this.label3);
			this.onLineHelpProvider.SetHelpKeyword(this.DisplayBurstPanel, resources.GetString("DisplayBurstPanel.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.DisplayBurstPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("DisplayBurstPanel.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.DisplayBurstPanel, resources.GetString("DisplayBurstPanel.HelpString"));
			this.DisplayBurstPanel.Name = "DisplayBurstPanel";
			this.onLineHelpProvider.SetShowHelp(this.DisplayBurstPanel, ((bool)(resources.GetObject("DisplayBurstPanel.ShowHelp"))));
			// 
			// lstDisplayBurst
			// 
			resources.ApplyResources(this.lstDisplayBurst, "lstDisplayBurst");
			this.lstDisplayBurst.AutoArrange = false;
			this.lstDisplayBurst.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader24,
			this.columnHeader26});
			this.lstDisplayBurst.FullRowSelect = true;
			this.lstDisplayBurst.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.onLineHelpProvider.SetHelpKeyword(this.lstDisplayBurst, resources.GetString("lstDisplayBurst.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.lstDisplayBurst, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lstDisplayBurst.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.lstDisplayBurst, resources.GetString("lstDisplayBurst.HelpString"));
			this.lstDisplayBurst.Name = "lstDisplayBurst";
			this.lstDisplayBurst.ShowGroups = false;
			this.onLineHelpProvider.SetShowHelp(this.lstDisplayBurst, ((bool)(resources.GetObject("lstDisplayBurst.ShowHelp"))));
			this.lstDisplayBurst.UseCompatibleStateImageBehavior = false;
			this.lstDisplayBurst.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader24
			// 
			resources.ApplyResources(this.columnHeader24, "columnHeader24");
			// 
			// columnHeader26
			// 
			resources.ApplyResources(this.columnHeader26, "columnHeader26");
			// 
			// lvDisplayBurst
			// 
			resources.ApplyResources(this.lvDisplayBurst, "lvDisplayBurst");
			this.lvDisplayBurst.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader11,
			this.columnHeader12});
			this.onLineHelpProvider.SetHelpKeyword(this.lvDisplayBurst, resources.GetString("lvDisplayBurst.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.lvDisplayBurst, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lvDisplayBurst.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.lvDisplayBurst, resources.GetString("lvDisplayBurst.HelpString"));
			this.lvDisplayBurst.Name = "lvDisplayBurst";
			this.onLineHelpProvider.SetShowHelp(this.lvDisplayBurst, ((bool)(resources.GetObject("lvDisplayBurst.ShowHelp"))));
			this.lvDisplayBurst.UseCompatibleStateImageBehavior = false;
			this.lvDisplayBurst.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader11
			// 
			resources.ApplyResources(this.columnHeader11, "columnHeader11");
			// 
			// columnHeader12
			// 
			resources.ApplyResources(this.columnHeader12, "columnHeader12");
			// 
			// llDisplBurstPoints
			// 
			resources.ApplyResources(this.llDisplBurstPoints, "llDisplBurstPoints");
			this.onLineHelpProvider.SetHelpKeyword(this.llDisplBurstPoints, resources.GetString("llDisplBurstPoints.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.llDisplBurstPoints, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("llDisplBurstPoints.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.llDisplBurstPoints, resources.GetString("llDisplBurstPoints.HelpString"));
			this.llDisplBurstPoints.Name = "llDisplBurstPoints";
			this.onLineHelpProvider.SetShowHelp(this.llDisplBurstPoints, ((bool)(resources.GetObject("llDisplBurstPoints.ShowHelp"))));
			this.llDisplBurstPoints.TabStop = true;
			this.llDisplBurstPoints.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llDisplBurstPoints_LinkClicked);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.onLineHelpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
			this.label3.Name = "label3";
			this.onLineHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			// 
			// BlankPanel
			// 
			resources.ApplyResources(this.BlankPanel, "BlankPanel");
			this.onLineHelpProvider.SetHelpKeyword(this.BlankPanel, resources.GetString("BlankPanel.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.BlankPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("BlankPanel.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.BlankPanel, resources.GetString("BlankPanel.HelpString"));
			this.BlankPanel.Name = "BlankPanel";
			this.onLineHelpProvider.SetShowHelp(this.BlankPanel, ((bool)(resources.GetObject("BlankPanel.ShowHelp"))));
			// 
			// LocalBurstPanel
			// 
			resources.ApplyResources(this.LocalBurstPanel, "LocalBurstPanel");
			this.LocalBurstPanel.Controls.Add(this.lstvLocalBurst);
			this.LocalBurstPanel.Controls.Add(this.label2);
			this.LocalBurstPanel.Controls.Add(this.btSupprLocalBurst);
			this.LocalBurstPanel.Controls.Add(this.btExportLocalBurst);
			this.onLineHelpProvider.SetHelpKeyword(this.LocalBurstPanel, resources.GetString("LocalBurstPanel.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.LocalBurstPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("LocalBurstPanel.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.LocalBurstPanel, resources.GetString("LocalBurstPanel.HelpString"));
			this.LocalBurstPanel.Name = "LocalBurstPanel";
			this.onLineHelpProvider.SetShowHelp(this.LocalBurstPanel, ((bool)(resources.GetObject("LocalBurstPanel.ShowHelp"))));
			// 
			// lstvLocalBurst
			// 
			resources.ApplyResources(this.lstvLocalBurst, "lstvLocalBurst");
			this.lstvLocalBurst.AutoArrange = false;
			this.lstvLocalBurst.CheckBoxes = true;
			this.lstvLocalBurst.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader6,
			this.columnHeader7,
			this.columnHeader8,
			this.columnHeader9,
			this.columnHeader10});
			this.lstvLocalBurst.FullRowSelect = true;
			this.lstvLocalBurst.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.onLineHelpProvider.SetHelpKeyword(this.lstvLocalBurst, resources.GetString("lstvLocalBurst.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.lstvLocalBurst, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lstvLocalBurst.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.lstvLocalBurst, resources.GetString("lstvLocalBurst.HelpString"));
			this.lstvLocalBurst.HideSelection = false;
			this.lstvLocalBurst.Name = "lstvLocalBurst";
			this.onLineHelpProvider.SetShowHelp(this.lstvLocalBurst, ((bool)(resources.GetObject("lstvLocalBurst.ShowHelp"))));
			this.lstvLocalBurst.SmallImageList = this.imgListDoc;
			this.lstvLocalBurst.UseCompatibleStateImageBehavior = false;
			this.lstvLocalBurst.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader6
			// 
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// columnHeader7
			// 
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// columnHeader8
			// 
			resources.ApplyResources(this.columnHeader8, "columnHeader8");
			// 
			// columnHeader9
			// 
			resources.ApplyResources(this.columnHeader9, "columnHeader9");
			// 
			// columnHeader10
			// 
			resources.ApplyResources(this.columnHeader10, "columnHeader10");
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.onLineHelpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
			this.label2.Name = "label2";
			this.onLineHelpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			// 
			// btSupprLocalBurst
			// 
			resources.ApplyResources(this.btSupprLocalBurst, "btSupprLocalBurst");
			this.onLineHelpProvider.SetHelpKeyword(this.btSupprLocalBurst, resources.GetString("btSupprLocalBurst.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btSupprLocalBurst, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btSupprLocalBurst.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btSupprLocalBurst, resources.GetString("btSupprLocalBurst.HelpString"));
			this.btSupprLocalBurst.Name = "btSupprLocalBurst";
			this.onLineHelpProvider.SetShowHelp(this.btSupprLocalBurst, ((bool)(resources.GetObject("btSupprLocalBurst.ShowHelp"))));
			this.btSupprLocalBurst.UseVisualStyleBackColor = true;
			this.btSupprLocalBurst.Click += new System.EventHandler(this.btSupprLocalBurst_Click);
			// 
			// btExportLocalBurst
			// 
			resources.ApplyResources(this.btExportLocalBurst, "btExportLocalBurst");
			this.onLineHelpProvider.SetHelpKeyword(this.btExportLocalBurst, resources.GetString("btExportLocalBurst.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.btExportLocalBurst, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btExportLocalBurst.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.btExportLocalBurst, resources.GetString("btExportLocalBurst.HelpString"));
			this.btExportLocalBurst.Name = "btExportLocalBurst";
			this.onLineHelpProvider.SetShowHelp(this.btExportLocalBurst, ((bool)(resources.GetObject("btExportLocalBurst.ShowHelp"))));
			this.btExportLocalBurst.UseVisualStyleBackColor = true;
			this.btExportLocalBurst.Click += new System.EventHandler(this.btExportLocalBurst_Click);
			// 
			// CalibReportPanel
			// 
			resources.ApplyResources(this.CalibReportPanel, "CalibReportPanel");
			this.CalibReportPanel.Controls.Add(this.lstCalibReport);
			this.CalibReportPanel.Controls.Add(this.scgCalibReport);
			this.CalibReportPanel.Controls.Add(this.lvCalibReport);
			this.CalibReportPanel.Controls.Add(this.label9);
			this.onLineHelpProvider.SetHelpKeyword(this.CalibReportPanel, resources.GetString("CalibReportPanel.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.CalibReportPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CalibReportPanel.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.CalibReportPanel, resources.GetString("CalibReportPanel.HelpString"));
			this.CalibReportPanel.Name = "CalibReportPanel";
			this.onLineHelpProvider.SetShowHelp(this.CalibReportPanel, ((bool)(resources.GetObject("CalibReportPanel.ShowHelp"))));
			// 
			// lstCalibReport
			// 
			resources.ApplyResources(this.lstCalibReport, "lstCalibReport");
			this.lstCalibReport.AutoArrange = false;
			this.lstCalibReport.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader25,
			this.columnHeader27});
			this.lstCalibReport.FullRowSelect = true;
			this.lstCalibReport.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.onLineHelpProvider.SetHelpKeyword(this.lstCalibReport, resources.GetString("lstCalibReport.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.lstCalibReport, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lstCalibReport.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.lstCalibReport, resources.GetString("lstCalibReport.HelpString"));
			this.lstCalibReport.Name = "lstCalibReport";
			this.lstCalibReport.Scrollable = false;
			this.lstCalibReport.ShowGroups = false;
			this.onLineHelpProvider.SetShowHelp(this.lstCalibReport, ((bool)(resources.GetObject("lstCalibReport.ShowHelp"))));
			this.lstCalibReport.UseCompatibleStateImageBehavior = false;
			this.lstCalibReport.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader25
			// 
			resources.ApplyResources(this.columnHeader25, "columnHeader25");
			// 
			// columnHeader27
			// 
			resources.ApplyResources(this.columnHeader27, "columnHeader27");
			// 
			// scgCalibReport
			// 
			resources.ApplyResources(this.scgCalibReport, "scgCalibReport");
			this.scgCalibReport.Border = NationalInstruments.UI.Border.None;
			this.onLineHelpProvider.SetHelpKeyword(this.scgCalibReport, resources.GetString("scgCalibReport.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.scgCalibReport, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("scgCalibReport.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.scgCalibReport, resources.GetString("scgCalibReport.HelpString"));
			this.scgCalibReport.Name = "scgCalibReport";
			this.scgCalibReport.PlotAreaColor = System.Drawing.Color.White;
			this.scgCalibReport.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
			this.scatterPlot2});
			this.onLineHelpProvider.SetShowHelp(this.scgCalibReport, ((bool)(resources.GetObject("scgCalibReport.ShowHelp"))));
			this.scgCalibReport.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
			this.xAxis2});
			this.scgCalibReport.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
			this.yAxis});
			// 
			// scatterPlot2
			// 
			this.scatterPlot2.XAxis = this.xAxis2;
			this.scatterPlot2.YAxis = this.yAxis;
			// 
			// xAxis2
			// 
			this.xAxis2.BaseLineVisible = true;
			this.xAxis2.MajorDivisions.GridColor = System.Drawing.Color.Black;
			this.xAxis2.MinorDivisions.GridColor = System.Drawing.Color.Black;
			this.xAxis2.MinorDivisions.TickVisible = true;
			// 
			// yAxis
			// 
			this.yAxis.BaseLineVisible = true;
			this.yAxis.Caption = "toto";
			this.yAxis.MinorDivisions.TickVisible = true;
			this.yAxis.OriginLineColor = System.Drawing.Color.Black;
			// 
			// lvCalibReport
			// 
			resources.ApplyResources(this.lvCalibReport, "lvCalibReport");
			this.lvCalibReport.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader21,
			this.columnHeader22,
			this.columnHeader23});
			this.onLineHelpProvider.SetHelpKeyword(this.lvCalibReport, resources.GetString("lvCalibReport.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.lvCalibReport, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lvCalibReport.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.lvCalibReport, resources.GetString("lvCalibReport.HelpString"));
			this.lvCalibReport.Name = "lvCalibReport";
			this.onLineHelpProvider.SetShowHelp(this.lvCalibReport, ((bool)(resources.GetObject("lvCalibReport.ShowHelp"))));
			this.lvCalibReport.UseCompatibleStateImageBehavior = false;
			this.lvCalibReport.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader21
			// 
			resources.ApplyResources(this.columnHeader21, "columnHeader21");
			// 
			// columnHeader22
			// 
			resources.ApplyResources(this.columnHeader22, "columnHeader22");
			// 
			// columnHeader23
			// 
			resources.ApplyResources(this.columnHeader23, "columnHeader23");
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.onLineHelpProvider.SetHelpKeyword(this.label9, resources.GetString("label9.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.label9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label9.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.label9, resources.GetString("label9.HelpString"));
			this.label9.Name = "label9";
			this.onLineHelpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
			// 
			// menuBurstTreeView
			// 
			resources.ApplyResources(this.menuBurstTreeView, "menuBurstTreeView");
			this.onLineHelpProvider.SetHelpKeyword(this.menuBurstTreeView, resources.GetString("menuBurstTreeView.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.menuBurstTreeView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuBurstTreeView.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.menuBurstTreeView, resources.GetString("menuBurstTreeView.HelpString"));
			this.menuBurstTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.displayBurst,
			this.renameBurst,
			this.deleteBurst});
			this.menuBurstTreeView.Name = "memBurstMenu";
			this.onLineHelpProvider.SetShowHelp(this.menuBurstTreeView, ((bool)(resources.GetObject("menuBurstTreeView.ShowHelp"))));
			this.menuBurstTreeView.ShowImageMargin = false;
			// 
			// displayBurst
			// 
			resources.ApplyResources(this.displayBurst, "displayBurst");
			this.displayBurst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.displayBurst.Name = "displayBurst";
			this.displayBurst.Click += new System.EventHandler(this.displayBurst_Click);
			// 
			// renameBurst
			// 
			resources.ApplyResources(this.renameBurst, "renameBurst");
			this.renameBurst.Name = "renameBurst";
			this.renameBurst.Click += new System.EventHandler(this.renameBurst_Click);
			// 
			// deleteBurst
			// 
			resources.ApplyResources(this.deleteBurst, "deleteBurst");
			this.deleteBurst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.deleteBurst.Name = "deleteBurst";
			this.deleteBurst.Click += new System.EventHandler(this.deleteBurst_Click);
			// 
			// menuConfigTreeView
			// 
			resources.ApplyResources(this.menuConfigTreeView, "menuConfigTreeView");
			this.onLineHelpProvider.SetHelpKeyword(this.menuConfigTreeView, resources.GetString("menuConfigTreeView.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.menuConfigTreeView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuConfigTreeView.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.menuConfigTreeView, resources.GetString("menuConfigTreeView.HelpString"));
			this.menuConfigTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.renameConfig,
			this.addConfig,
			this.deleteConfig});
			this.menuConfigTreeView.Name = "menuBurstGraph";
			this.onLineHelpProvider.SetShowHelp(this.menuConfigTreeView, ((bool)(resources.GetObject("menuConfigTreeView.ShowHelp"))));
			this.menuConfigTreeView.ShowImageMargin = false;
			this.menuConfigTreeView.Opening += new System.ComponentModel.CancelEventHandler(this.menuConfigTreeView_Opening);
			// 
			// renameConfig
			// 
			resources.ApplyResources(this.renameConfig, "renameConfig");
			this.renameConfig.Name = "renameConfig";
			this.renameConfig.Click += new System.EventHandler(this.renameConfig_Click);
			// 
			// addConfig
			// 
			resources.ApplyResources(this.addConfig, "addConfig");
			this.addConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.addConfig.Name = "addConfig";
			this.addConfig.Click += new System.EventHandler(this.addConfig_Click);
			// 
			// deleteConfig
			// 
			resources.ApplyResources(this.deleteConfig, "deleteConfig");
			this.deleteConfig.Name = "deleteConfig";
			this.deleteConfig.Click += new System.EventHandler(this.deleteConfig_Click);
			// 
			// menuCalibTreeView
			// 
			resources.ApplyResources(this.menuCalibTreeView, "menuCalibTreeView");
			this.onLineHelpProvider.SetHelpKeyword(this.menuCalibTreeView, resources.GetString("menuCalibTreeView.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.menuCalibTreeView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuCalibTreeView.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.menuCalibTreeView, resources.GetString("menuCalibTreeView.HelpString"));
			this.menuCalibTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newCalibProc,
			this.duplicateCalibProc,
			this.delCalibProcOrReport});
			this.menuCalibTreeView.Name = "menuCalibTreeView";
			this.onLineHelpProvider.SetShowHelp(this.menuCalibTreeView, ((bool)(resources.GetObject("menuCalibTreeView.ShowHelp"))));
			this.menuCalibTreeView.ShowImageMargin = false;
			this.menuCalibTreeView.Opening += new System.ComponentModel.CancelEventHandler(this.menuCalibTreeView_Opening);
			// 
			// newCalibProc
			// 
			resources.ApplyResources(this.newCalibProc, "newCalibProc");
			this.newCalibProc.Name = "newCalibProc";
			this.newCalibProc.Click += new System.EventHandler(this.newCalibProc_Click);
			// 
			// duplicateCalibProc
			// 
			resources.ApplyResources(this.duplicateCalibProc, "duplicateCalibProc");
			this.duplicateCalibProc.Name = "duplicateCalibProc";
			this.duplicateCalibProc.Click += new System.EventHandler(this.duplicateCalibProc_Click);
			// 
			// delCalibProcOrReport
			// 
			resources.ApplyResources(this.delCalibProcOrReport, "delCalibProcOrReport");
			this.delCalibProcOrReport.Name = "delCalibProcOrReport";
			this.delCalibProcOrReport.Click += new System.EventHandler(this.delCalibProcOrReport_Click);
			// 
			// printDlg
			// 
			this.printDlg.UseEXDialog = true;
			// 
			// onLineHelpProvider
			// 
			resources.ApplyResources(this.onLineHelpProvider, "onLineHelpProvider");
			// 
			// menuLocalBurstTreeView
			// 
			resources.ApplyResources(this.menuLocalBurstTreeView, "menuLocalBurstTreeView");
			this.onLineHelpProvider.SetHelpKeyword(this.menuLocalBurstTreeView, resources.GetString("menuLocalBurstTreeView.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this.menuLocalBurstTreeView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuLocalBurstTreeView.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this.menuLocalBurstTreeView, resources.GetString("menuLocalBurstTreeView.HelpString"));
			this.menuLocalBurstTreeView.ImageScalingSize = new System.Drawing.Size(0, 0);
			this.menuLocalBurstTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.AddCalculBurst});
			this.menuLocalBurstTreeView.Name = "memBurstMenu";
			this.onLineHelpProvider.SetShowHelp(this.menuLocalBurstTreeView, ((bool)(resources.GetObject("menuLocalBurstTreeView.ShowHelp"))));
			this.menuLocalBurstTreeView.ShowImageMargin = false;
			// 
			// AddCalculBurst
			// 
			resources.ApplyResources(this.AddCalculBurst, "AddCalculBurst");
			this.AddCalculBurst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AddCalculBurst.Name = "AddCalculBurst";
			this.AddCalculBurst.Click += new System.EventHandler(this.AddCalculBurst_Click);
			// 
			// DocumentForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerMain);
			this.onLineHelpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.MainMenuStrip = this.menuDoc;
			this.Name = "DocumentForm";
			this.onLineHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.DocumentForm_Load);
			this.Activated += new System.EventHandler(this.DocumentForm_Activated);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.menuDoc.ResumeLayout(false);
			this.menuDoc.PerformLayout();
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
			this.splitContainerMain.ResumeLayout(false);
			this.InstrBurstPanel.ResumeLayout(false);
			this.InstrBurstPanel.PerformLayout();
			this.CalibProcInstrListPanel.ResumeLayout(false);
			this.CalibProcInstrListPanel.PerformLayout();
			this.ConfigDirPanel.ResumeLayout(false);
			this.ConfigDirPanel.PerformLayout();
			this.CalibProcLocalListPanel.ResumeLayout(false);
			this.CalibProcLocalListPanel.PerformLayout();
			this.GraphBurstPanel.ResumeLayout(false);
			this.GraphBurstPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.burstLegend)).EndInit();
			this.menuBurstGraph.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.burstGraph)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
			this.DisplayBurstPanel.ResumeLayout(false);
			this.DisplayBurstPanel.PerformLayout();
			this.LocalBurstPanel.ResumeLayout(false);
			this.LocalBurstPanel.PerformLayout();
			this.CalibReportPanel.ResumeLayout(false);
			this.CalibReportPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.scgCalibReport)).EndInit();
			this.menuBurstTreeView.ResumeLayout(false);
			this.menuConfigTreeView.ResumeLayout(false);
			this.menuCalibTreeView.ResumeLayout(false);
			this.menuLocalBurstTreeView.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
