/*
 * Runs the MDI main window of the program, where each open configuration file (.dcc) becomes a
 * DatacalDoc with its own document window. New and Open both end the same way: the document is
 * added to DatacalApp.DocumentsList, its window is shown maximized, the path is added to the
 * recent-files list, and the children are tiled. Menu and toolbar commands are sent on to the
 * active DocumentForm. After any change of active child, the status labels and the toolbar's
 * enabled states are rebuilt from that window. The recent-files manager is created in Load, which
 * runs before Shown, so the licence check and the optional command-line open and auto-connect in
 * Shown can already use it. A 200 ms timer started in Shown keeps the CAP and NUM labels current.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MRUManagement;
using Microsoft.Win32;
using Datacal.Properties;
using System.Reflection;

namespace Datacal
{
	/// <summary>
	/// MDI main window. It hosts one DocumentForm per open configuration and routes menu and
	/// toolbar commands to the active one.
	/// </summary>
	public class DatacalForm : Form, IMRUClient
	{
        /// <summary>
        /// Owns the timer and the binding source created in InitializeComponent, so Dispose
        /// releases both through this one container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip DatacalMenu;
        private System.Windows.Forms.ToolStripMenuItem outilsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sommaireToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rechercherToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem àproposdeToolStripMenuItem;
        private System.Windows.Forms.ToolStrip DatacaltoolStrip;
        private System.Windows.Forms.ToolStripButton nouveauToolStripButton;
        private System.Windows.Forms.ToolStripButton ouvrirToolStripButton;
        private System.Windows.Forms.ToolStripButton enregistrerToolStripButton;
        private System.Windows.Forms.ToolStripButton imprimerToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton couperToolStripButton;
        private System.Windows.Forms.ToolStripButton copierToolStripButton;
        private System.Windows.Forms.ToolStripButton collerToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton aideToolStripButton;
        /// <summary>
        /// Set as the main menu's MdiWindowListItem, so WinForms lists the open document windows
        /// under this menu after the cascade and tile items.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem fenêtresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nouveauToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ouvrirToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem fermerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem quitterToolStripMenuItem1;
        private System.Windows.Forms.BindingSource CalibReportElemBindingSource;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem configImpToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton optionsToolStripButton;
        private System.Windows.Forms.ToolStripButton fermertoolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton apercuToolStripButton;
        private System.Windows.Forms.ToolStripButton connectToolStripButton;
        private System.Windows.Forms.ToolStripButton disconnectToolStripButton;
        /// <summary>
        /// Its HelpNamespace is set to DatacalApp.HelpFile in the constructor. The keyword,
        /// navigator and ShowHelp values for each control come from the form's resources.
        /// </summary>
        private System.Windows.Forms.HelpProvider onLineHelpProvider;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        /// <summary>
        /// The status labels are not items of this strip; they sit in tableLayoutPanel1, which is
        /// added to the form directly.
        /// </summary>
        private System.Windows.Forms.StatusStrip DatacalStatusStrip;
        /// <summary>
        /// Holds the five status labels by column: 0 instrument, 1 extended identification, 3
        /// serial number, 4 CAP, 5 NUM. Column 2 is left empty.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lbStatStripSerial;
        private System.Windows.Forms.Label lbStatStripInstr;
        private System.Windows.Forms.Label lbStatStripInstrEx;
        private System.Windows.Forms.Label lbStatStripCapslock;
        private System.Windows.Forms.Label lbStatStripNumlock;
        /// <summary>
        /// Its Interval is 200 ms. It is enabled in Shown and drives only the lock-key labels.
        /// </summary>
        private System.Windows.Forms.Timer DatacalTimer;
        /// <summary>
        /// Passed to the recent-files manager in Load as the menu under which recent paths are
        /// listed.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem recentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileHorizonToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tileVerticToolStripMenuItem;

        /// <summary>
        /// Created in the constructor and used at run time for dialog titles, file filters, the
        /// "already exists" message and the status-label prefixes.
        /// </summary>
        System.Resources.ResourceManager      _resourceFileMngr;
        /// <summary>
        /// Stays null until Load runs. DoOpenDocument and the New handler call Add or Remove on it,
        /// so they rely on Load having already run.
        /// </summary>
        MRUManagement.MRUManager _mruManager;
        /// <summary>
        /// Last lock-key states seen by the timer; a label is rewritten only when the live state
        /// differs from these. Since both start false, a key already on at startup gets its label
        /// on the first tick.
        /// </summary>
        bool _capsLock, _numLock;

        /// <summary>
        /// Disposes the component container (timer and binding source) before the base Form
        /// disposal, which handles the controls.
        /// </summary>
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
        /// Builds the menus, toolbar and status labels. ApplyResources fills in text, images and
        /// layout by each control's name, so renaming a control needs matching resource keys. The
        /// toolbar New and Open buttons are wired to the same handlers as the menu items, and the
        /// form is set up as a maximized MDI container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatacalForm));
            this.DatacalMenu = new System.Windows.Forms.MenuStrip();
            this.fichierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nouveauToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ouvrirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.fermerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.recentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.quitterToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.outilsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fenêtresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.aideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sommaireToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rechercherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.àproposdeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.configImpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DatacaltoolStrip = new System.Windows.Forms.ToolStrip();
            this.nouveauToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ouvrirToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.enregistrerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fermertoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.imprimerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.apercuToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.couperToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copierToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.collerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.aideToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.connectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.disconnectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.onLineHelpProvider = new System.Windows.Forms.HelpProvider();
            this.DatacalStatusStrip = new System.Windows.Forms.StatusStrip();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbStatStripSerial = new System.Windows.Forms.Label();
            this.lbStatStripInstr = new System.Windows.Forms.Label();
            this.lbStatStripCapslock = new System.Windows.Forms.Label();
            this.lbStatStripNumlock = new System.Windows.Forms.Label();
            this.lbStatStripInstrEx = new System.Windows.Forms.Label();
            this.DatacalTimer = new System.Windows.Forms.Timer(this.components);
            this.CalibReportElemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DatacalMenu.SuspendLayout();
            this.DatacaltoolStrip.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalibReportElemBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // DatacalMenu
            // 
            resources.ApplyResources(this.DatacalMenu, "DatacalMenu");
            this.onLineHelpProvider.SetHelpKeyword(this.DatacalMenu, resources.GetString("DatacalMenu.HelpKeyword"));
            this.onLineHelpProvider.SetHelpNavigator(this.DatacalMenu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("DatacalMenu.HelpNavigator"))));
            this.DatacalMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fichierToolStripMenuItem,
            this.outilsToolStripMenuItem,
            this.fenêtresToolStripMenuItem,
            this.aideToolStripMenuItem,
            this.toolStripMenuItem1});
            this.DatacalMenu.MdiWindowListItem = this.fenêtresToolStripMenuItem;
            this.DatacalMenu.Name = "DatacalMenu";
            this.onLineHelpProvider.SetShowHelp(this.DatacalMenu, ((bool)(resources.GetObject("DatacalMenu.ShowHelp"))));
            // 
            // fichierToolStripMenuItem
            // 
            this.fichierToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nouveauToolStripMenuItem,
            this.ouvrirToolStripMenuItem,
            this.toolStripSeparator,
            this.fermerToolStripMenuItem,
            this.toolStripSeparator1,
            this.recentToolStripMenuItem,
            this.toolStripSeparator3,
            this.quitterToolStripMenuItem1});
            this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
            resources.ApplyResources(this.fichierToolStripMenuItem, "fichierToolStripMenuItem");
            this.fichierToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fichierToolStripMenuItem_DropDownOpening);
            // 
            // nouveauToolStripMenuItem
            // 
            resources.ApplyResources(this.nouveauToolStripMenuItem, "nouveauToolStripMenuItem");
            this.nouveauToolStripMenuItem.Name = "nouveauToolStripMenuItem";
            this.nouveauToolStripMenuItem.Click += new System.EventHandler(this.nouveauToolStripMenuItem_Click);
            // 
            // ouvrirToolStripMenuItem
            // 
            resources.ApplyResources(this.ouvrirToolStripMenuItem, "ouvrirToolStripMenuItem");
            this.ouvrirToolStripMenuItem.Name = "ouvrirToolStripMenuItem";
            this.ouvrirToolStripMenuItem.Click += new System.EventHandler(this.ouvrirToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // fermerToolStripMenuItem
            // 
            resources.ApplyResources(this.fermerToolStripMenuItem, "fermerToolStripMenuItem");
            this.fermerToolStripMenuItem.Name = "fermerToolStripMenuItem";
            this.fermerToolStripMenuItem.Click += new System.EventHandler(this.fermerToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // recentToolStripMenuItem
            // 
            this.recentToolStripMenuItem.Name = "recentToolStripMenuItem";
            resources.ApplyResources(this.recentToolStripMenuItem, "recentToolStripMenuItem");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // quitterToolStripMenuItem1
            // 
            this.quitterToolStripMenuItem1.Name = "quitterToolStripMenuItem1";
            resources.ApplyResources(this.quitterToolStripMenuItem1, "quitterToolStripMenuItem1");
            this.quitterToolStripMenuItem1.Click += new System.EventHandler(this.quitterToolStripMenuItem_Click);
            // 
            // outilsToolStripMenuItem
            // 
            this.outilsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.outilsToolStripMenuItem.Name = "outilsToolStripMenuItem";
            resources.ApplyResources(this.outilsToolStripMenuItem, "outilsToolStripMenuItem");
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // fenêtresToolStripMenuItem
            // 
            this.fenêtresToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripMenuItem,
            this.tileHorizonToolStripMenuItem,
            this.tileVerticToolStripMenuItem,
            this.toolStripSeparator4});
            this.fenêtresToolStripMenuItem.Name = "fenêtresToolStripMenuItem";
            resources.ApplyResources(this.fenêtresToolStripMenuItem, "fenêtresToolStripMenuItem");
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            resources.ApplyResources(this.cascadeToolStripMenuItem, "cascadeToolStripMenuItem");
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // tileHorizonToolStripMenuItem
            // 
            this.tileHorizonToolStripMenuItem.Name = "tileHorizonToolStripMenuItem";
            resources.ApplyResources(this.tileHorizonToolStripMenuItem, "tileHorizonToolStripMenuItem");
            this.tileHorizonToolStripMenuItem.Click += new System.EventHandler(this.tileHorizonToolStripMenuItem_Click_1);
            // 
            // tileVerticToolStripMenuItem
            // 
            this.tileVerticToolStripMenuItem.Name = "tileVerticToolStripMenuItem";
            resources.ApplyResources(this.tileVerticToolStripMenuItem, "tileVerticToolStripMenuItem");
            this.tileVerticToolStripMenuItem.Click += new System.EventHandler(this.tileVerticToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // aideToolStripMenuItem
            // 
            this.aideToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sommaireToolStripMenuItem,
            this.indexToolStripMenuItem,
            this.rechercherToolStripMenuItem,
            this.toolStripSeparator5,
            this.àproposdeToolStripMenuItem});
            this.aideToolStripMenuItem.Name = "aideToolStripMenuItem";
            resources.ApplyResources(this.aideToolStripMenuItem, "aideToolStripMenuItem");
            // 
            // sommaireToolStripMenuItem
            // 
            this.sommaireToolStripMenuItem.Name = "sommaireToolStripMenuItem";
            resources.ApplyResources(this.sommaireToolStripMenuItem, "sommaireToolStripMenuItem");
            this.sommaireToolStripMenuItem.Click += new System.EventHandler(this.sommaireToolStripMenuItem_Click);
            // 
            // indexToolStripMenuItem
            // 
            this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
            resources.ApplyResources(this.indexToolStripMenuItem, "indexToolStripMenuItem");
            this.indexToolStripMenuItem.Click += new System.EventHandler(this.indexToolStripMenuItem_Click);
            // 
            // rechercherToolStripMenuItem
            // 
            this.rechercherToolStripMenuItem.Name = "rechercherToolStripMenuItem";
            resources.ApplyResources(this.rechercherToolStripMenuItem, "rechercherToolStripMenuItem");
            this.rechercherToolStripMenuItem.Click += new System.EventHandler(this.rechercherToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // àproposdeToolStripMenuItem
            // 
            this.àproposdeToolStripMenuItem.Name = "àproposdeToolStripMenuItem";
            resources.ApplyResources(this.àproposdeToolStripMenuItem, "àproposdeToolStripMenuItem");
            this.àproposdeToolStripMenuItem.Click += new System.EventHandler(this.àproposdeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // configImpToolStripMenuItem
            // 
            this.configImpToolStripMenuItem.Name = "configImpToolStripMenuItem";
            resources.ApplyResources(this.configImpToolStripMenuItem, "configImpToolStripMenuItem");
            // 
            // DatacaltoolStrip
            // 
            this.DatacaltoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nouveauToolStripButton,
            this.ouvrirToolStripButton,
            this.enregistrerToolStripButton,
            this.fermertoolStripButton,
            this.toolStripSeparator6,
            this.imprimerToolStripButton,
            this.apercuToolStripButton,
            this.toolStripSeparator11,
            this.couperToolStripButton,
            this.copierToolStripButton,
            this.collerToolStripButton,
            this.toolStripSeparator12,
            this.optionsToolStripButton,
            this.aideToolStripButton,
            this.connectToolStripButton,
            this.disconnectToolStripButton});
            resources.ApplyResources(this.DatacaltoolStrip, "DatacaltoolStrip");
            this.DatacaltoolStrip.Name = "DatacaltoolStrip";
            this.DatacaltoolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.onLineHelpProvider.SetShowHelp(this.DatacaltoolStrip, ((bool)(resources.GetObject("DatacaltoolStrip.ShowHelp"))));
            // 
            // nouveauToolStripButton
            // 
            this.nouveauToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.nouveauToolStripButton, "nouveauToolStripButton");
            this.nouveauToolStripButton.Name = "nouveauToolStripButton";
            this.nouveauToolStripButton.Click += new System.EventHandler(this.nouveauToolStripMenuItem_Click);
            // 
            // ouvrirToolStripButton
            // 
            this.ouvrirToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ouvrirToolStripButton, "ouvrirToolStripButton");
            this.ouvrirToolStripButton.Name = "ouvrirToolStripButton";
            this.ouvrirToolStripButton.Click += new System.EventHandler(this.ouvrirToolStripMenuItem_Click);
            // 
            // enregistrerToolStripButton
            // 
            this.enregistrerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.enregistrerToolStripButton, "enregistrerToolStripButton");
            this.enregistrerToolStripButton.Name = "enregistrerToolStripButton";
            this.enregistrerToolStripButton.Click += new System.EventHandler(this.enregistrerToolStripButton_Click);
            // 
            // fermertoolStripButton
            // 
            this.fermertoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.fermertoolStripButton, "fermertoolStripButton");
            this.fermertoolStripButton.Name = "fermertoolStripButton";
            this.fermertoolStripButton.Click += new System.EventHandler(this.fermertoolStripButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // imprimerToolStripButton
            // 
            this.imprimerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.imprimerToolStripButton, "imprimerToolStripButton");
            this.imprimerToolStripButton.Name = "imprimerToolStripButton";
            this.imprimerToolStripButton.Click += new System.EventHandler(this.imprimerToolStripButton_Click);
            // 
            // apercuToolStripButton
            // 
            this.apercuToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.apercuToolStripButton, "apercuToolStripButton");
            this.apercuToolStripButton.Name = "apercuToolStripButton";
            this.apercuToolStripButton.Click += new System.EventHandler(this.ApercuToolStripButton_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // couperToolStripButton
            // 
            this.couperToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.couperToolStripButton, "couperToolStripButton");
            this.couperToolStripButton.Name = "couperToolStripButton";
            // 
            // copierToolStripButton
            // 
            this.copierToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.copierToolStripButton, "copierToolStripButton");
            this.copierToolStripButton.Name = "copierToolStripButton";
            // 
            // collerToolStripButton
            // 
            this.collerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.collerToolStripButton, "collerToolStripButton");
            this.collerToolStripButton.Name = "collerToolStripButton";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // optionsToolStripButton
            // 
            this.optionsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.optionsToolStripButton, "optionsToolStripButton");
            this.optionsToolStripButton.Name = "optionsToolStripButton";
            this.optionsToolStripButton.Click += new System.EventHandler(this.optionsToolStripButton_Click);
            // 
            // aideToolStripButton
            // 
            this.aideToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.aideToolStripButton, "aideToolStripButton");
            this.aideToolStripButton.Name = "aideToolStripButton";
            this.aideToolStripButton.Click += new System.EventHandler(this.aideToolStripButton_Click);
            // 
            // connectToolStripButton
            // 
            this.connectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.connectToolStripButton, "connectToolStripButton");
            this.connectToolStripButton.Name = "connectToolStripButton";
            this.connectToolStripButton.Click += new System.EventHandler(this.connectToolStripButton_Click);
            // 
            // disconnectToolStripButton
            // 
            this.disconnectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.disconnectToolStripButton, "disconnectToolStripButton");
            this.disconnectToolStripButton.Name = "disconnectToolStripButton";
            this.disconnectToolStripButton.Click += new System.EventHandler(this.DisconnectToolStripButton_Click);
            // 
            // onLineHelpProvider
            // 
            resources.ApplyResources(this.onLineHelpProvider, "onLineHelpProvider");
            // 
            // DatacalStatusStrip
            // 
            resources.ApplyResources(this.DatacalStatusStrip, "DatacalStatusStrip");
            this.DatacalStatusStrip.Name = "DatacalStatusStrip";
            this.onLineHelpProvider.SetShowHelp(this.DatacalStatusStrip, ((bool)(resources.GetObject("DatacalStatusStrip.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lbStatStripSerial, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbStatStripInstr, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbStatStripInstrEx, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbStatStripCapslock, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbStatStripNumlock, 5, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.onLineHelpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // lbStatStripSerial
            // 
            resources.ApplyResources(this.lbStatStripSerial, "lbStatStripSerial");
            this.lbStatStripSerial.Name = "lbStatStripSerial";
            this.onLineHelpProvider.SetShowHelp(this.lbStatStripSerial, ((bool)(resources.GetObject("lbStatStripSerial.ShowHelp"))));
            // 
            // lbStatStripInstr
            // 
            resources.ApplyResources(this.lbStatStripInstr, "lbStatStripInstr");
            this.lbStatStripInstr.Name = "lbStatStripInstr";
            this.onLineHelpProvider.SetShowHelp(this.lbStatStripInstr, ((bool)(resources.GetObject("lbStatStripInstr.ShowHelp"))));
            // 
            // lbStatStripCapslock
            // 
            resources.ApplyResources(this.lbStatStripCapslock, "lbStatStripCapslock");
            this.lbStatStripCapslock.Name = "lbStatStripCapslock";
            this.onLineHelpProvider.SetShowHelp(this.lbStatStripCapslock, ((bool)(resources.GetObject("lbStatStripCapslock.ShowHelp"))));
            // 
            // lbStatStripNumlock
            // 
            resources.ApplyResources(this.lbStatStripNumlock, "lbStatStripNumlock");
            this.lbStatStripNumlock.Name = "lbStatStripNumlock";
            this.onLineHelpProvider.SetShowHelp(this.lbStatStripNumlock, ((bool)(resources.GetObject("lbStatStripNumlock.ShowHelp"))));
            // 
            // lbStatStripInstrEx
            // 
            resources.ApplyResources(this.lbStatStripInstrEx, "lbStatStripInstrEx");
            this.lbStatStripInstrEx.Name = "lbStatStripInstrEx";
            this.onLineHelpProvider.SetShowHelp(this.lbStatStripInstrEx, ((bool)(resources.GetObject("lbStatStripInstrEx.ShowHelp"))));
            // 
            // DatacalTimer
            // 
            this.DatacalTimer.Interval = 200;
            this.DatacalTimer.Tick += new System.EventHandler(this.DatacalTimer_Tick);
            // 
            // CalibReportElemBindingSource
            // 
            this.CalibReportElemBindingSource.DataSource = typeof(CalibReportElem);
            // 
            // DatacalForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.DatacaltoolStrip);
            this.Controls.Add(this.DatacalStatusStrip);
            this.Controls.Add(this.DatacalMenu);
            this.onLineHelpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.onLineHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.DatacalMenu;
            this.Name = "DatacalForm";
            this.onLineHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DatacalForm_Load);
            this.MdiChildActivate += new System.EventHandler(this.DatacalForm_MdiChildActivate);
            this.Shown += new System.EventHandler(this.DatacalForm_Shown);
            this.DatacalMenu.ResumeLayout(false);
            this.DatacalMenu.PerformLayout();
            this.DatacaltoolStrip.ResumeLayout(false);
            this.DatacaltoolStrip.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalibReportElemBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        // constructor
        public DatacalForm()
        {
            // Must run first, because the help provider and every control used below are created
            // inside it.
            InitializeComponent();

            //Attribution d'un fichier d'aide à l'aide contextuelle (HelpProvider)
            onLineHelpProvider.HelpNamespace = DatacalApp.HelpFile;

	        // String resources are looked up at run time by key in "Datacal.Resource"; a missing
	        // key yields null, which concatenates as empty.
	        _resourceFileMngr = new System.Resources.ResourceManager ("Datacal.Resource", System.Reflection.Assembly.GetExecutingAssembly());	        
	        // Both lock-key states start as off.
	        _capsLock = _numLock = false;
        }

        // event handler (onLoad)
        private void DatacalForm_Load(object sender, EventArgs e)
        {
            // The window caption is taken from the application title once, when the form loads.
            this.Text = DatacalApp.Title;
           
            // create the MRU list manager
            _mruManager = new MRUManagement.MRUManager();
            // The form is passed as IMRUClient, so picking a recent entry calls back into
            // OpenMRUFile. The list is kept under the user registry path.
            _mruManager.Initialize(this, recentToolStripMenuItem,DatacalApp.HKEY_USER_REGISTRY_PATH);
            // At most six recent files; displayed names are limited to 40 characters.
            _mruManager.MaxMRULength = 6;
            _mruManager.MaxDisplayNameLength = 40;  
        }

        // event handler (onShown)
        private void DatacalForm_Shown(object sender, EventArgs e)
        {
            // Set only when a command-line file opens successfully; auto-connect below is skipped
            // while it stays null.
            DatacalDoc doc = null;

            // The 200 ms tick that refreshes the lock-key labels starts only once the form is
            // shown.
            DatacalTimer.Enabled = true;

            // TEMPORARY LICENCE

            // Information si version temporaire
            int daysToExpire = DatacalApp.DLicence.GetRemainingDays();
            // A missing registry value reads as 1, so the warning is on until the user turns it
            // off.
            bool affMessage = (int)DatacalApp.GetUserRegistryValue("Options", "WarnTempLicence",1) != 0 ;
            // && binds tighter than ||, so the dialog appears when warnings are on and 31 days or
            // fewer remain, or whatever the option says when fewer than 3 remain. With warnings
            // off: 2 days shows it, 10 days does not.
            if ( affMessage && daysToExpire <= 31 || daysToExpire < 3)
            {
                // affichage boite de dialogue
                string ligne1;
                // An expired licence gets a fixed message. Otherwise the remaining day count is
                // formatted into the text, for example 12 gives the "expires in" text with 12.
                if ( DatacalApp.DLicence.IsLicenceExpired())
                    ligne1 = Resource.IDS_LICENCE_EXPIRED;
                else
                    ligne1 = string.Format(Resource.IDS_LICENCE_EXPIRE_IN,daysToExpire);
                
                // The dialog shows two lines: the expiry state and a request text that includes
                // DatacalApp.CompanyName.
                Licence.DlgInfoLicence licenceDlg = new Licence.DlgInfoLicence();
                licenceDlg.Ligne1Text = ligne1;
                licenceDlg.Ligne2Text = string.Format(Resource.IDS_LICENCE_REQUEST,DatacalApp.CompanyName);
                // Modal: UserChoice and AffMessChecked are read only after the user closes the
                // dialog.
                licenceDlg.ShowDialog();
                // 1002 records a licence and 1001 requests one; any other choice just closes the
                // dialog.
                switch (licenceDlg.UserChoice)
                {
                    case 1002: AboutBox.DoRecordLicence(); break;
                    case 1001: AboutBox.DoRequestLicence(); break;
                }
                licenceDlg.Dispose();
                // Ticking the box stores 0, which silences the warning until the last days covered
                // by the "< 3" branch above.
                if (licenceDlg.AffMessChecked)
                    DatacalApp.SetUserRegistryValue("Options", "WarnTempLicence", 0, Microsoft.Win32.RegistryValueKind.DWord);
            }

            // AUTO CONNECT
            if (DatacalApp.DocFileToOpen.Length != 0)
            {
                // l'ouverture change l'état
                doc = DoOpenDocument(DatacalApp.DocFileToOpen);
            }

            // Connection 
            if (DatacalApp.AutoConnect && doc != null)
            {
                // Auto-connect needs a document that really opened; a failed open returns null and
                // skips it.
                doc.DocForm.DoConnection();
            }

            // Runs last so the buttons reflect any document opened and connection made above.
            DisplayControlsToolsBar();

        }

        // IMRUClient interface
        public void OpenMRUFile(string fileName)
        {
            // The result is ignored; a failed open already removed the entry from the list.
            DoOpenDocument(fileName);
        }

        // event handler (Menu Fichier -> Onpening)
        private void fichierToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Every MDI child is assumed to be a DocumentForm; any other child type would make
            // this cast throw.
            DocumentForm docForm = (DocumentForm)this.ActiveMdiChild;
            // Close and its separator are visible only while a document window is active.
            fermerToolStripMenuItem.Visible = toolStripSeparator.Visible = (docForm != null);
            // Lets the active document adjust its own File-menu entries before the drop-down
            // appears.
            if (docForm != null)
                docForm.MenuFichier_DropDownOpening();
        }

        // event handler (Menu -> Fichier -> Nouveau)
        private void nouveauToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //saisie modèle
            DlgInstrChoice dlg = new DlgInstrChoice();
            // Cancelling the model choice stops before any file dialog; otherwise dlg.InstrModel
            // is used later to build the empty document.
            DialogResult dlgResult = dlg.ShowDialog();
            if (dlgResult == DialogResult.Cancel)
                return;

            // ouvrir boite de dialogue fichier
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            // Filter format is "label (*.dcc)|*.dcc".
            string FilterString = _resourceFileMngr.GetString("IDS_FIELD_CONFIG_FILES") + " (*.dcc)";
	        saveFileDlg.Filter = FilterString + "|*.dcc";
            // Overwrite is handled by the loop below, so the built-in prompt is turned off.
            saveFileDlg.OverwritePrompt = false;
            // The title comes from resources, while the filter is the same one the Open dialog
            // uses.
            saveFileDlg.Title = _resourceFileMngr.GetString("IDS_NEW_CONFIG_FILES");
            // The loop ends only when the chosen file does not exist (break, result OK) or the
            // user cancels a dialog. OK on the "already exists" message shows the file dialog
            // again, so an existing file is never overwritten.
            do 
            {
                // afficher boite de dialogue fichier
                dlgResult = saveFileDlg.ShowDialog();
                if (dlgResult == DialogResult.Cancel)
                    return;
                if ( ! System.IO.File.Exists (saveFileDlg.FileName))
                    break;
                // For example, the user picks an existing file and presses OK here: the file
                // dialog reappears. If the user then picks a new name, the next pass breaks with
                // the file dialog's OK, and creation goes on with that name.
                dlgResult = MessageBox.Show(
                                    _resourceFileMngr.GetString("IDS_CONFIG_FILE_ALREADY_EXIST"),
                                    DatacalApp.Title,MessageBoxButtons.OKCancel,MessageBoxIcon.Asterisk);
            } while (dlgResult != DialogResult.Cancel);
            // Only a Cancel from the "already exists" message reaches here; the break path leaves
            // the result at OK.
            if ( dlgResult == DialogResult.Cancel)
                return;

            // curseur sablier, patienter SVP
            System.Windows.Forms.Cursor saveCursor = this.Cursor;
            // The wait cursor covers the save and window creation. It is restored at the end
            // whether the save succeeded or not.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor; 
            
            // 1 - Créer un document type vide
            DatacalDoc Doc = new DatacalDoc(dlg.InstrModel,saveFileDlg.FileName);

            // The new empty document is written to disk first. It is listed, shown and added to
            // the recent list only when the save returns 0.
            int errCode = Doc.SaveConfigFile();
            // On a non-zero code the new DatacalDoc is simply dropped: no list entry, no window,
            // no recent entry, and this method shows no message.
            if (errCode == 0)
            {
                // The document is added to the application-wide list before its window is created
                // and shown.
                DatacalApp.DocumentsList.Add(Doc);
                // The child window starts maximized, sized from the main form.
                Doc.CreateDocForm(this,System.Windows.Forms.FormWindowState.Maximized, Size.Width, Size.Height).Show();
                // Only a file that was actually written is offered in the recent list.
                _mruManager.Add(saveFileDlg.FileName);   
            }
            
            // 5 - Raffraichir afficher 
            ArrangeMdiChildForm ();
            
            //restorer curseur
            this.Cursor = saveCursor;
        }

        // event handler (Menu -> Fichier -> Ouvrir)
        private void ouvrirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ouvrir boite de dialogue fichier
            OpenFileDialog openFileDlg = new OpenFileDialog();
            // Same .dcc filter as New, but with the Open title from resources.
            string FilterString = _resourceFileMngr.GetString("IDS_FIELD_CONFIG_FILES") + " (*.dcc)";
            openFileDlg.Filter = FilterString + "|*.dcc";
	        openFileDlg.Title = _resourceFileMngr.GetString ("IDS_OPEN_CONFIG_FILES");
	        
	        DialogResult dlgResult = openFileDlg.ShowDialog ();
            if (dlgResult == DialogResult.Cancel)
                return;

            // The returned document is not needed here; DoOpenDocument already handles failure,
            // including removing the recent entry.
            DoOpenDocument(openFileDlg.FileName);
        }

        /// <summary>
        /// Returns the opened document, or null when loading fails. On failure the path is dropped
        /// from the recent list, so an entry that cannot be loaded stops being offered.
        /// </summary>
        private DatacalDoc DoOpenDocument(string documentFile)
        {
            // curseur sablier, patienter SVP
            System.Windows.Forms.Cursor saveCursor = this.Cursor;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // 2 - Ouvrir le document type fichier de config
            DatacalDoc doc = new DatacalDoc(documentFile);
            doc.ConfigFileName = documentFile;
            // Zero is the only code treated as success; any other value goes to the failure branch
            // below.
            int errCode = doc.LoadConfigFile();
            if (errCode == 0)
            {
                // Registration, window and recent-list entry happen only for a document that
                // loaded with code 0.
                DatacalApp.DocumentsList.Add(doc);
                // The window is sized from the main form's current outer size, and it opens
                // maximized.
                doc.CreateDocForm(this, System.Windows.Forms.FormWindowState.Maximized, Size.Width, Size.Height).Show();
                _mruManager.Add(documentFile);
            }
            else
            {
                // Returning null tells the Shown handler to skip auto-connect; OpenMRUFile and the
                // Open handler ignore the result.
                doc = null;
                // For example, a recent entry whose file was deleted fails to load and disappears
                // from the recent menu at this point.
                _mruManager.Remove(documentFile);
            }

            // 5 - Raffraichir afficher 
            ArrangeMdiChildForm();

            //restorer curseur
            this.Cursor = saveCursor;

            // retourner doc si ouverture ok
            return doc;

        }

        // event handler (menu fichier -> fermer)
        private void fermerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoFermerChildForm();
        }
                
        // event handler (toolbar fermer)
        private void fermertoolStripButton_Click(object sender, System.EventArgs e)
        {
            DoFermerChildForm();
        }
        
        // event handler (toolbar fermer)
        private void DoFermerChildForm()
        {
            // Shared by the Close menu item and the Close toolbar button. With no active child
            // nothing happens, otherwise that window's own Close runs.
            DocumentForm docForm = (DocumentForm)this.ActiveMdiChild;
            if (docForm == null)
                return ;
            docForm.Close();
        }

        // event handler (menu fichier -> Quitter)
        private  void quitterToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Closing the MDI parent also closes its document windows through the normal WinForms
            // form-closing sequence.
            Close();
        }

        // event handler (closing)
	    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
		}
		
        // toolbar events		
		
        // evènement menu outil->option
        private  void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
		    // The menu item and the toolbar button both open the same options dialog.
		    DoDisplayOptions ();
        }

        // évènement toolStrip->option
        private  void optionsToolStripButton_Click(object sender, EventArgs e)
        {
		    DoDisplayOptions ();
        }

        // event handle (Menu - Fenêtres - Cascade)
        private void cascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Layout is applied only with at least two children, as in the other window commands.
            if (MdiChildren.Length > 1)
                this.LayoutMdi(MdiLayout.Cascade);
        }

        // event handle (Menu - Fenêtres - Mosaiques horizontales)
        private void tileHorizonToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Like Cascade, it does nothing with a single child window.
            if (MdiChildren.Length > 1)
                this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        // event handle (Menu - Fenêtres - Mosaiques verticales)
        private void tileVerticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MdiChildren.Length > 1)
                this.LayoutMdi(MdiLayout.TileVertical);
        }

        // juste le rangement
        private void ArrangeMdiChildForm()
        {
            // Called after each new or open; a single child is left as it is, two or more are
            // tiled horizontally.
            if (MdiChildren.Length > 1)
               this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        // affichage des options
        private void DoDisplayOptions()
        {
            // initialiser la boite de dialogue
            DlgOptions oDialog = new DlgOptions();
            // An empty AppLanguage means the default language. Indices 0 to 3 map to fr-FR, en-US,
            // de-DE and it-IT and must match the mapping written back below. An unknown code
            // leaves LangChoice as the dialog set it.
            oDialog.LangDefault = (Datacal.Properties.Settings.Default.AppLanguage.Length == 0);
            if (Datacal.Properties.Settings.Default.AppLanguage == "fr-FR")
                oDialog.LangChoice = 0;
            else if (Datacal.Properties.Settings.Default.AppLanguage == "en-US")
                oDialog.LangChoice = 1;
            else if (Datacal.Properties.Settings.Default.AppLanguage == "de-DE")
                oDialog.LangChoice = 2;
            else if (Datacal.Properties.Settings.Default.AppLanguage == "it-IT")
                oDialog.LangChoice = 3;
            // The current logo path is preloaded. On OK, whatever the dialog returns is written
            // back, including an empty value.
            oDialog.ImpLogoPath = Datacal.Properties.Settings.Default.PrintLogoPath;

            // afficher la boite de dialogue
            DialogResult dlgResult = oDialog.ShowDialog();
            if (dlgResult == DialogResult.Cancel)
                return;

            // affichage options
            if (oDialog.LangDefault)
                Datacal.Properties.Settings.Default.AppLanguage = "";
            else if (oDialog.LangChoice == 0)
                Datacal.Properties.Settings.Default.AppLanguage = "fr-FR";
            else if (oDialog.LangChoice == 1)
                Datacal.Properties.Settings.Default.AppLanguage = "en-US";
            else if (oDialog.LangChoice == 2)
                Datacal.Properties.Settings.Default.AppLanguage = "de-DE";
           else if (oDialog.LangChoice == 3)
                Datacal.Properties.Settings.Default.AppLanguage = "it-IT";
            Datacal.Properties.Settings.Default.PrintLogoPath = oDialog.ImpLogoPath;
            // Language and logo path are persisted to user settings only on OK; Cancel keeps the
            // old values.
            Datacal.Properties.Settings.Default.Save();
        }

        // évènement toolStrip->print
        private  void imprimerToolStripButton_Click(object sender, System.EventArgs e)
        {
		    // Print and preview act only on the active document window and return when there is
		    // none. DisplayControlsToolsBar also keeps both buttons disabled in that case.
		    DocumentForm docForm = (DocumentForm)this.ActiveMdiChild;
		    if (docForm == null)
                return ;

		    docForm.DoImprimer();
        }

        // évènement toolStrip->Apercu
        private  void ApercuToolStripButton_Click(object sender, System.EventArgs e)
        {
		    DocumentForm docForm = (DocumentForm)this.ActiveMdiChild;
		    if (docForm == null)
                return ;

		    docForm.DoApercuAvantImpression();
        }

        // évènement menu Aide->Sommaire
	    private void sommaireToolStripMenuItem_Click(object sender, System.EventArgs e)
	    {
		     // The help commands open DatacalApp.HelpFile, the same file given to the context-help
		     // provider in the constructor, at the table of contents, the index or search.
		     System.Windows.Forms.Help.ShowHelp(this,DatacalApp.HelpFile, System.Windows.Forms.HelpNavigator.TableOfContents);
        }
        
        // évènement menu Aide->Index
	    private void indexToolStripMenuItem_Click(object sender, System.EventArgs e)
	    {
		     System.Windows.Forms.Help.ShowHelpIndex(this,DatacalApp.HelpFile);
        }

        // évènement menu Aide->Recherche  
	    private void rechercherToolStripMenuItem_Click(object sender, System.EventArgs e)
	    {
		     // The Find navigator with an empty parameter opens the help file's search page
		     // without a preset term.
		     System.Windows.Forms.Help.ShowHelp(this,DatacalApp.HelpFile, System.Windows.Forms.HelpNavigator.Find,"");
        }

        // évènement menu Aide->AProposde
        private void àproposdeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The About box uses the same choice codes as the licence dialog in Shown: 1002
            // records a licence and 1001 requests one.
            AboutBox box = new AboutBox();
            box.ShowDialog();		
            switch (box.UserChoice)
            {
                case 1002: AboutBox.DoRecordLicence(); break;
                case 1001: AboutBox.DoRequestLicence(); break;
            }
            // Disposed only after UserChoice has been read.
            box.Dispose();
        }

        private void aideToolStripButton_Click(object sender, EventArgs e)
        {
            // The toolbar help button opens the same table of contents as Help > Contents.
            System.Windows.Forms.Help.ShowHelp(this,DatacalApp.HelpFile, System.Windows.Forms.HelpNavigator.TableOfContents);
        }

        private void connectToolStripButton_Click(object sender, EventArgs e)
        {
		    DocumentForm docForm = (DocumentForm)this.ActiveMdiChild;
		    if (docForm == null)
                return ;

		    // Connecting is left to the document form. The toolbar enabling below keeps Connect
		    // disabled while that document is already connected.
		    docForm.DoConnection();
        }

        private void DisconnectToolStripButton_Click(object sender, EventArgs e)
        {
		    DocumentForm docForm = (DocumentForm)this.ActiveMdiChild;
		    if (docForm == null)
                return ;

		    // Disconnecting is likewise forwarded to the active document window.
		    docForm.DoDeconnection();
        }

        private void enregistrerToolStripButton_Click(object sender, EventArgs e)
        {
		    DocumentForm docForm = (DocumentForm)this.ActiveMdiChild;
            if (docForm == null)
                return;

            // The wait cursor is restored once the save returns.
            Cursor saveCursor = this.Cursor;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Saving is done by the document form; this form only supplies the wait cursor around
            // it.
            docForm.DoEnregistrer();
            this.Cursor = saveCursor;
        }

        // event handler (MDI Child Activated)
        private void DatacalForm_MdiChildActivate(object sender, EventArgs e)
        {
            // WinForms also raises this event when the last child closes and ActiveMdiChild
            // becomes null, so both bars are cleared then too.
            DoMdiChildStateChange();
        }

        // callback
        public void DoMdiChildStateChange()
        {
            // Public, so code outside this form can ask for a refresh after a document's state
            // changes. Both calls read only ActiveMdiChild, so status bar and toolbar describe the
            // same window.
            DisplayInfosStatusBar();
            DisplayControlsToolsBar();
        }

        /// <summary>
        /// Each button's Enabled state comes from the active child at call time; nothing is cached
        /// between calls.
        /// </summary>
        private void DisplayControlsToolsBar()
        {
            DocumentForm docForm = null;
            
            // état utilisable si doc et sans motif d'erreur
            bool bDocActive = (this.ActiveMdiChild != null) && (this.ActiveMdiChild is DocumentForm);
            // Here the type is tested instead of cast, so a non-document child just disables the
            // buttons.
            if (bDocActive)
                docForm = (DocumentForm)this.ActiveMdiChild;
            // Save and Close depend only on whether a document window is active, not on its
            // content or connection.
            enregistrerToolStripButton.Enabled = fermertoolStripButton.Enabled = bDocActive;
            
                // le document existe 
            if (bDocActive)
            {
                // imprimer-aperçu
                imprimerToolStripButton.Enabled = apercuToolStripButton.Enabled = docForm.IsVuePrintable();
                            
                // conect et déconnect
                connectToolStripButton.Enabled    = ! docForm.Document.InstrComponent.IsConnected();
                // With a document active, Connect and Disconnect always have opposite states: a
                // connected instrument enables Disconnect only, a disconnected one enables Connect
                // only.
                disconnectToolStripButton.Enabled = docForm.Document.InstrComponent.IsConnected();
            }
            else
            {
                // With no document, every document-dependent button is disabled.
                imprimerToolStripButton.Enabled = apercuToolStripButton.Enabled = false;
                connectToolStripButton.Enabled = disconnectToolStripButton.Enabled = false;
            }
       }

        /// <summary>
        /// Refreshes the status bar from the active document's instrument. With no document, all
        /// three labels are blanked.
        /// </summary>
        private void DisplayInfosStatusBar()
        {
            // The three strings start empty and are passed by ref to the instrument getters, which
            // supply the shown values.
            string commercialType = "", identInstrument = "", InstrSerialNbr = "";

            // récupérer l'instrument
            if ((this.ActiveMdiChild != null) && (this.ActiveMdiChild is DocumentForm))
            {
                // Unlike the File-menu handler, this cast runs only after the type test above.
                DocumentForm docForm = (DocumentForm)this.ActiveMdiChild;
                // The instrument label is blanked first; it gets text only when
                // FlagDisplayInstrumentName is set.
                lbStatStripInstr.Text = commercialType;
                docForm.Document.InstrComponent.GetInstrRealIdent(ref commercialType);
                docForm.Document.InstrComponent.GetInstrIdentEx(ref identInstrument);
                if ( Datacal.Properties.Settings.Default.FlagDisplayInstrumentName)
                {
                    // For example, with the flag set and a commercial type of "X", the label reads
                    // the IDS_INSTRUM resource text followed by " : X".
                    lbStatStripInstr.Text = _resourceFileMngr.GetString("IDS_INSTRUM") + " : " + commercialType;
                    lbStatStripInstrEx.Text = identInstrument;
                }
                docForm.Document.InstrComponent.GetInstrSerialNumber(ref InstrSerialNbr);
                // The serial number is shown whether or not the name flag is set.
                lbStatStripSerial.Text = _resourceFileMngr.GetString("IDS_SERIAL_NUMBER") + " : " + InstrSerialNbr;
            }
            else
            {
                // With no document window active, the instrument, identification and serial labels
                // are all blanked.
                lbStatStripInstr.Text = "";
                lbStatStripInstrEx.Text = "";
                lbStatStripSerial.Text = "";
            }
        }
                    
        /// <summary>
        /// Shows CAP and NUM in the status bar while those keys are on, blank otherwise.
        /// </summary>
        private void DatacalTimer_Tick(object sender, EventArgs e)
        {
            // capslock
            if (Console.CapsLock != this._capsLock)
            {
                // The label changes only on a transition. For example, with Caps Lock switched on
                // between ticks, live true differs from the stored false and "CAP" is written; on
                // the next tick both are true and the label is left alone.
                if (Console.CapsLock)
                    lbStatStripCapslock.Text = "CAP";
                else
                    lbStatStripCapslock.Text = "" ;
            }
            // numlock
            if (Console.NumberLock != this._numLock)
            {
                if (Console.NumberLock)
                    lbStatStripNumlock.Text = "NUM"; 
                else
                    lbStatStripNumlock.Text = "";
            }
            // Remembered for comparison on the next tick.
            _capsLock = Console.CapsLock;
            // Both states are read again here, so a change made after the comparisons above is
            // caught on the next 200 ms tick.
            _numLock = Console.NumberLock;
        }
    }
}
