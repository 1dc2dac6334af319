/*
 * Builds and drives the configuration and memory-burst views of the document window. A tree on the
 * left lists what the connected instrument supports, and selecting a node brings the matching
 * panel to the front of the right-hand split area. Nodes carry their data in Tag: a ConfigElem for
 * a configuration and its sub-panels, and a MemBurstElem or a uint group marker for bursts.
 * Handlers dispatch either by comparing the node's Text with resource strings or by testing the
 * Tag type. The Create...Panel methods stack the instrument component's view and a row of
 * read/transmit buttons; the selection handler later stamps the panel's Tag with the chosen
 * ConfigElem, which the button handlers read back through the button's parent. Adding, deleting
 * and renaming a configuration go through the instrument component and then rebuild the tree.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AoipInstrLib; // Specific for CALYS and CORAL instruments
using System.Resources;
using System.Media;
using Microsoft.Reporting.WinForms;

namespace Datacal
{
    /// <summary>
    /// Document window
    /// </summary>
    public partial class DocumentForm : Form
    {
        /// <summary>
        /// Display the list of available Configurations
        /// </summary>
        private void DisplayTreeviewConfigurationList(bool bExpandNode, string nodeNameToExpand)
        {

            // Get the list of configurations available on the instrument
            // Does not work if the instrument in not in the correct state
            if( !Document.GetInstrConfigurationList() )
                return;

            // Reaching this point means the list was fetched. The whole tree is cleared and
            // rebuilt, so any previous selection and expansion state is lost.
            SuspendLayout();
            tvMainDoc.Nodes.Clear();
            // The tree-level images and menu are reset; each node added below sets its own image
            // and, where it has one, its own context menu.
            tvMainDoc.ImageIndex = -1;
            tvMainDoc.SelectedImageIndex = -1;
            tvMainDoc.ContextMenuStrip = null;

            TreeNode n;
            // The two optional top-level nodes are added before the Configurations root, so the
            // root's index in Nodes is 0, 1 or 2 depending on what the instrument supports.
            if (_document.InstrComponent.HasGeneralSetup())
            {
                n = new TreeNode(_resourceFile.GetString("IDS_COMM_AND_SETUP"));
                n.ImageIndex = n.SelectedImageIndex = 2;     // name of Communication panel
                tvMainDoc.Nodes.Add(n);
            }

            if (_document.InstrComponent.HasConfigFiles())
            {
                n = new TreeNode(_resourceFile.GetString("IDS_CONFIG_FILES"));
                n.ImageIndex = n.SelectedImageIndex = 7;     // name of config files panel
                tvMainDoc.Nodes.Add(n);
            }

            // The Configurations root is always added, even when the configuration list is empty.
            // It shares the configuration context menu, and menuConfigTreeView_Opening disables
            // delete and rename when this root is selected.
            TreeNode nc = new TreeNode(_resourceFile.GetString("IDS_CONFIGURATIONS"));
            nc.ImageIndex = nc.SelectedImageIndex = 7;     // name of all configuration panel
            nc.ContextMenuStrip = menuConfigTreeView;
            tvMainDoc.Nodes.Add(nc);
            // Each ConfigElem becomes a node whose Tag is the element itself; deleteConfig_Click,
            // the rename handler and the selection handler rely on this Tag to find the
            // configuration.
            foreach (ConfigElem e in Document.InstrConfigList)
            {
                // Add a subnode for each configuration
                string nom = Document.InstrComponent.GetConfigurationName(e.InstrConfig);
                // Node text is the name returned by the instrument component, so configurations
                // are told apart by their Tag, not by their label.
                TreeNode x = new TreeNode(nom);
                x.ImageIndex = x.SelectedImageIndex = 1; // name of Configuration psecialize
                x.ContextMenuStrip = menuConfigTreeView;
                x.Tag = e;
                nc.Nodes.Add(x);

                // Add second level tree node for each configuration
                for (int i = 0; i < 5; i++)
                {
                    // The index only fixes the order of the sub-panel nodes: input channels,
                    // output channels, calibration sensors, memory bursts, linearities. A
                    // sub-panel the instrument lacks is skipped without leaving a gap. Each
                    // sub-node gets its parent's ConfigElem as Tag, so the selection handler has
                    // to tell them apart by Text.
                    switch (i)
                    {
                        case 0:     // Input Channels panel
                            if (_document.InstrComponent.HasChansInConfig())
                            {
                                n = new TreeNode(_resourceFile.GetString("IDS_IN_CHANNELS"));
                                n.ImageIndex = n.SelectedImageIndex = 3;
                                n.Tag = e;
                                x.Nodes.Add(n);
                            }
                            break;

                        case 1:     // Output Channels panel
                            if (_document.InstrComponent.HasChansOutConfig())
                            {
                                n = new TreeNode(_resourceFile.GetString("IDS_OUT_CHANNELS"));
                                n.ImageIndex = n.SelectedImageIndex = 4;
                                n.Tag = e;
                                x.Nodes.Add(n);
                            }
                            break;

                        case 2:     // Transfer Standard Bank
                            if (_document.InstrComponent.HasCalibSensors())
                            {
                                n = new TreeNode(_resourceFile.GetString("IDS_CALIB_SENSORS"));
                                n.ImageIndex = n.SelectedImageIndex = 5;
                                n.Tag = e;
                                x.Nodes.Add(n);
                            }
                            break;

                        case 3:     // Memory bursts
                            if (_document.InstrComponent.HasMemoryBurstsConfig())
                            {
                                n = new TreeNode(_resourceFile.GetString("IDS_MEMORY_BURST"));
                                n.ImageIndex = n.SelectedImageIndex = 6;
                                n.Tag = e;
                                x.Nodes.Add(n);
                            }
                            break;

                        case 4:     // Linearities
                            if (_document.InstrComponent.HasLinearitiesConfig())
                            {
                                n = new TreeNode(_resourceFile.GetString("IDS_LINEARITY"));
                                n.ImageIndex = n.SelectedImageIndex = 6;
                                n.Tag = e;
                                x.Nodes.Add(n);
                            }
                            break;

                    }
                }
                // by default, collapse this node
                x.Collapse();
            }   // End Foreach 

            // Expand if needed
            TreeNode nodeToExpand = null;
            // With bExpandNode false every node stays collapsed. A null name expands the whole
            // tree; otherwise only top-level nodes are compared by their displayed text, the last
            // match wins, and a name matching nothing expands nothing. Delete and add pass the
            // Configurations label so the list reopens after a change.
            if (bExpandNode == true)
            {
                if (nodeNameToExpand == null)   // expand every nodes
                    tvMainDoc.ExpandAll();
                else        // expand the named node
                {
                    foreach (TreeNode n1 in tvMainDoc.Nodes)
                    {
                        if (n1.Text == nodeNameToExpand)
                            nodeToExpand = n1;
                    }
                    if (nodeToExpand != null)
                        nodeToExpand.Expand();
                }
            }
            // ResumeLayout(false) skips the immediate layout pass, so the single PerformLayout
            // call lays out the tree once after all nodes are in place.
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Select the corresponding panel when click on a Configuration name
        /// </summary>
        private void tvMainDocConfigurationSelect(object sender, TreeViewEventArgs e)
        {
            // Dispatch compares the node's displayed text with the localized resource strings in
            // this order; the first match brings its panel forward, sets its help topic and
            // returns.
            TreeNode t = e.Node;

            /*
             * All configurations
             */
            if (t.Text == _resourceFile.GetString("IDS_COMM_AND_SETUP"))         // communication and setup panel
            {
                // These first three panels show content that does not depend on a configuration,
                // so only the panel and its help topic change.
                _cfgCommPanel.BringToFront();
                SetOnLineHelpContext("SetupConfig.htm",_cfgCommPanel);
                return;
            }
            if (t.Text == _resourceFile.GetString("IDS_CONFIG_FILES"))           // config files panel
            {
                _cfgFilesPanel.BringToFront();
                SetOnLineHelpContext("FichierConfig.htm", _cfgFilesPanel);
                return;
            }
            if (t.Text == _resourceFile.GetString("IDS_CONFIGURATIONS"))         // all configurations panel
            {
                BlankPanel.BringToFront();
                SetOnLineHelpContext("AllConfigs.htm", BlankPanel);
                return;
            }


            /*
             * One specific configuration
             */
            if (t.Text == _resourceFile.GetString("IDS_IN_CHANNELS"))            // in channels panel
            {
                // A sub-panel node carries its parent's ConfigElem. The instrument view is first
                // loaded with that configuration and then shown. The panel's Tag is then set so
                // its read/transmit buttons act on the same configuration; the branches below
                // follow the same steps.
                Document.InstrComponent.EditChansInConfig(((ConfigElem)t.Tag).InstrConfig);
                _cfgChansInPanel.BringToFront();
                _cfgChansInPanel.Tag = t.Tag;
                SetOnLineHelpContext("VoiesEntree.htm", _cfgChansInPanel);
                return;
            }
            if (t.Text == _resourceFile.GetString("IDS_OUT_CHANNELS"))           // out channels panel
            {
                Document.InstrComponent.EditChansOutConfig(((ConfigElem)t.Tag).InstrConfig);
                _cfgchansOutPanel.BringToFront();
                _cfgchansOutPanel.Tag = t.Tag;
                SetOnLineHelpContext("VoiesSortie.htm", _cfgchansOutPanel);
                return;
            }
            if (t.Text == _resourceFile.GetString("IDS_CALIB_SENSORS"))          // calibration sensors panel
            {
                Document.InstrComponent.EditCalibSensors(((ConfigElem)t.Tag).InstrConfig);
                _cfgCalSensorsPanel.BringToFront();
                _cfgCalSensorsPanel.Tag = t.Tag;
                SetOnLineHelpContext("CaptEtalons.htm", _cfgCalSensorsPanel);
                return;
            }
            if (t.Text == _resourceFile.GetString("IDS_LINEARITY"))              // linearities panel
            {
                Document.InstrComponent.EditLinearities(((ConfigElem)t.Tag).InstrConfig);
                _cfgLinearitiesPanel.BringToFront();
                _cfgLinearitiesPanel.Tag = t.Tag;
                SetOnLineHelpContext("Linearites.htm", _cfgLinearitiesPanel);
                return;
            }
            if (t.Text == _resourceFile.GetString("IDS_MEMORY_BURST"))           // memory bursts panel
            {
                Document.InstrComponent.EditMemoryBursts(((ConfigElem)t.Tag).InstrConfig);
                _cfgmemBurstsPanel.BringToFront();
                _cfgmemBurstsPanel.Tag = t.Tag;
                SetOnLineHelpContext("SalvesMes.htm", _cfgmemBurstsPanel);
                return;
            }


            // Reached only when no label matched. Configuration nodes and their sub-nodes both
            // hold a ConfigElem, so this test must stay after the label checks, or sub-panel
            // clicks would end up here. Nodes with any other Tag change nothing.
            if (t.Tag is ConfigElem) {
                lbConfigDirPanel.Text = "Configuration \"" + Document.InstrComponent.GetConfigurationName(((ConfigElem)t.Tag).InstrConfig) + "\"";
                ConfigDirPanel.BringToFront();
                ConfigDirPanel.Tag = t.Tag;
                SetOnLineHelpContext("OneConfig.htm", ConfigDirPanel);
            }


        } 


        /// <summary>
        /// Create the communication and setup panel
        /// </summary>
        private Panel CreateCommAndSetupPanel()
        {
            // Layout starts 10 pixels from the panel's top-left corner, and yPos grows down the
            // panel as each instrument control is placed.
            int leftPos = 10;
            int yPos = 10;

            SuspendLayout();
            Panel panel = CreateGenericPanel(splitContainerMain.Panel2);

            // Either editor may be unsupported or return null; a missing control takes no vertical
            // space, so the next one starts at the same yPos.
            if (_document.InstrComponent.HasCommConfig() == true)
            {
                Control lay;
                lay = _document.InstrComponent.EditCommConfig(panel, leftPos, yPos);
                if (lay != null)
                {
                    // Each control returned by the instrument component pushes the next one down
                    // by its height plus a 10 pixel gap.
                    yPos += lay.Height + 10;              // Save y position for the next control
                    onLineHelpProvider.SetHelpNavigator(lay, HelpNavigator.Topic);
                    onLineHelpProvider.SetHelpKeyword(lay, "SetupConfig.htm");
                }
            }

            // Worked example: a 120-pixel communication control placed at y=10 moves yPos to 140;
            // a 200-pixel setup control then sits at 140, and the buttons end up at y=350.
            if (_document.InstrComponent.HasGeneralSetup() == true)
            {
                Control LaySetup;
                LaySetup = _document.InstrComponent.EditGeneralSetup(panel, leftPos, yPos);
                if (LaySetup != null)
                {
                    yPos += LaySetup.Height + 10;              // Save y position for the next control
                    onLineHelpProvider.SetHelpNavigator(LaySetup, HelpNavigator.Topic);
                    onLineHelpProvider.SetHelpKeyword(LaySetup, "SetupConfig.htm");
                }
            }

            // Both read and transmit buttons are always shown on this panel, placed under whatever
            // controls were added.
            CreateInstrReadWriteButtons(panel, leftPos, yPos, true,true);

            ResumeLayout();
            PerformLayout();

            return panel;
        }

        /// <summary>
        /// Create the channels in panel
        /// </summary>
        private Panel CreateChannelsInPanel()
        {
            int yPos = 10;
            int leftPos=10;

            SuspendLayout();
            Panel panel = CreateGenericPanel(splitContainerMain.Panel2);

            // The view is positioned once here. The selection handler later calls
            // EditChansInConfig with the chosen configuration before bringing this panel forward.
            Control oLay = _document.InstrComponent.CreateViewChansInConfig(panel,leftPos,yPos);
            // The cast to UserControl is what gives access to BorderStyle; a view of any other
            // Control type would throw InvalidCastException.
            if (oLay != null)
            {
                ((UserControl)oLay).BorderStyle = BorderStyle.Fixed3D;

                yPos += oLay.Height + 10;              // Save y position for the next control
                onLineHelpProvider.SetHelpNavigator(oLay, HelpNavigator.Topic);
                onLineHelpProvider.SetHelpKeyword(oLay, "VoiesEntree.htm");
            }

            // Unlike most panels, each button here appears only if the instrument supports reading
            // or writing input-channel settings. When reading is unsupported, the transmit button
            // takes the read button's place at leftPos.
            CreateInstrReadWriteButtons(panel,leftPos,yPos, _document.InstrComponent.HasChansInConfigReading(), _document.InstrComponent.HasChansInConfigWriting());

            ResumeLayout();
            PerformLayout();

            return panel;
        }
        /// <summary>
        /// Create the channels out panel
        /// </summary>
        private Panel CreateChannelsOutPanel()
        {
            int yPos = 10;
            int leftPos=10;

            SuspendLayout();
            Panel panel = CreateGenericPanel(splitContainerMain.Panel2);

            Control oLay = _document.InstrComponent.CreateViewChansOutConfig(panel,leftPos, yPos);
            if (oLay != null)
            {
                ((UserControl)oLay).BorderStyle = BorderStyle.Fixed3D;

                yPos += oLay.Height + 10;              // Save y position for the next control
                onLineHelpProvider.SetHelpNavigator(oLay, HelpNavigator.Topic);
                onLineHelpProvider.SetHelpKeyword(oLay, "VoiesSortie.htm");
            }

            // The read and transmit buttons follow the instrument's support for reading and
            // writing output channels, as on the input panel.
            CreateInstrReadWriteButtons(panel, leftPos, yPos, _document.InstrComponent.HasChansOutConfigReading(), _document.InstrComponent.HasChansOutConfigWriting());

            ResumeLayout();
            PerformLayout();

            return panel;
        }

        /// <summary>
        /// Create the Calibration Sensors panel
        /// </summary>
        private Panel CreateCalibSensorsPanel()
        {
            int yPos = 10;
            int leftPos = 10;

            SuspendLayout();
            Panel panel = CreateGenericPanel(splitContainerMain.Panel2);

            // The view is placed at a fixed 10,10, the same values as leftPos and yPos, so the
            // buttons below line up only while these stay equal.
            Control oLay = _document.InstrComponent.CreateViewCalibSensors(panel, 10, 10);
            if (oLay != null)
            {
                ((UserControl)oLay).BorderStyle = BorderStyle.Fixed3D;
                yPos += oLay.Height + 10;              // Save y position for the next control
                onLineHelpProvider.SetHelpNavigator(oLay, HelpNavigator.Topic);
                onLineHelpProvider.SetHelpKeyword(oLay, "CaptEtalons.htm");
            }

            // The buttons are shown unconditionally for calibration sensors.
            CreateInstrReadWriteButtons(panel, leftPos, yPos,true, true);


            ResumeLayout();
            PerformLayout();

            return panel;
        }

        /// <summary>
        /// Create the e linearities panel
        /// </summary>
        private Panel CreateLinearitiesPanel()
        {
            int yPos = 10;

            SuspendLayout();
            Panel panel = CreateGenericPanel(splitContainerMain.Panel2);

            // No 3D border is set on the view.
            Control oLay = _document.InstrComponent.CreateViewLinearities(panel, 10, 10);
            // When no view is returned, yPos stays at 10 and the buttons take the top of the
            // panel.
            if (oLay != null)
            {
                yPos += oLay.Height + 10;              // Save y position for the next control
                onLineHelpProvider.SetHelpNavigator(oLay, HelpNavigator.Topic);
                onLineHelpProvider.SetHelpKeyword(oLay, "Linearites.htm");
            }
            // The x position is the literal 10, equal to the leftPos used by the other builders,
            // so the buttons line up across panels.
            CreateInstrReadWriteButtons(panel, 10, yPos, true, true);

            ResumeLayout();
            PerformLayout();

            return panel;
        }

        /// <summary>
        /// Create the memory bursts panel
        /// </summary>
        private Panel CreateMemoryBurstsPanel()
        {
            int yPos = 10;
            int leftPos = 10;

            SuspendLayout();
            Panel panel = CreateGenericPanel(splitContainerMain.Panel2);

            // Like the other fixed-position views, the memory burst view starts at 10,10, matching
            // yPos and leftPos before the view's height is added.
            Control oLay = _document.InstrComponent.CreateViewMemoryBursts(panel, 10, 10);
            if (oLay != null)
            {
                ((UserControl)oLay).BorderStyle = BorderStyle.Fixed3D;
                yPos += oLay.Height + 10;              // Save y position for the next control
                onLineHelpProvider.SetHelpNavigator(oLay, HelpNavigator.Topic);
                onLineHelpProvider.SetHelpKeyword(oLay, "SalvesMes.htm");
            }
            CreateInstrReadWriteButtons(panel,leftPos, yPos, true, true);

            ResumeLayout();
            PerformLayout();


            return panel;
        }

        /// <summary>
        /// Create the configuration files panel
        /// </summary>
        private Panel CreateConfigFilesPanel()
        {
            SuspendLayout();
            Panel panel = CreateGenericPanel(splitContainerMain.Panel2);

            // This panel holds only the instrument's config-files editor: no read/transmit buttons
            // and no help keyword are attached here.
            Control oLay = _document.InstrComponent.EditConfigFiles(panel, 10, 10);
            if (oLay != null)
            {
                ((UserControl)oLay).BorderStyle = BorderStyle.Fixed3D;
            }

            ResumeLayout();
            PerformLayout();

            return panel;
        }


        /// <summary>
        /// read datas from instrument for the selected configuration
        /// </summary>
        void btInstrRead_Click(object sender, EventArgs e)
        {
            // The action is chosen from the selected tree node's text. The configuration comes
            // from the Tag of the button's parent panel, which tvMainDocConfigurationSelect set
            // when it brought that panel forward.
            TreeNode t = tvMainDoc.SelectedNode;
            Control oLayPanel = ((Button)sender).Parent;        // panel of this button

            // instr for modal design
            Form docWind = ((Button)sender).FindForm();           // the form containing the panel
            // The wait cursor goes on the containing form; the saved cursor is put back once the
            // instrument call returns.
            Cursor savCursor = docWind.Cursor;
            Control btSender = (Control)sender;

            docWind.Cursor = Cursors.WaitCursor;
            if (t.Text == _resourceFile.GetString("IDS_COMM_AND_SETUP"))                // command and setup
            {
                Document.InstrComponent.ReadSetup();
                // refresh display
                foreach (Control c in oLayPanel.Controls)
                {
                    // Controls from the instrument library are recognised by their type's full
                    // name. Each one is cast to the setup control and refreshed; any cast or
                    // refresh exception is swallowed, so library controls of other types are
                    // skipped.
                    if (c.GetType().ToString().ToLower().Contains("aoipinstrlib"))
                    {
                        try
                        {
                            ((Calys150SetupCtrl)c).RefreshAllControls();
                        }
                        catch (Exception) { }
                    }
                }
            }
            else if (t.Text == _resourceFile.GetString("IDS_IN_CHANNELS"))               // Input Channels panel
            {
                // Read is called before Edit so the view is reloaded after the instrument data has
                // been fetched; every sub-panel branch below uses the same read-then-edit pair.
                Document.InstrComponent.ReadChansInConfig(((ConfigElem)btSender.Parent.Tag).InstrConfig);
                Document.InstrComponent.EditChansInConfig(((ConfigElem)btSender.Parent.Tag).InstrConfig);
                _cfgChansInPanel.BringToFront();
            }
            else if (t.Text == _resourceFile.GetString("IDS_OUT_CHANNELS"))              // OutPut channels panel
            {
                Document.InstrComponent.ReadChansOutConfig(((ConfigElem)btSender.Parent.Tag).InstrConfig);
                Document.InstrComponent.EditChansOutConfig(((ConfigElem)btSender.Parent.Tag).InstrConfig);
                _cfgchansOutPanel.BringToFront();
            }
            else if (t.Text == _resourceFile.GetString("IDS_CALIB_SENSORS"))             // Calibration sensors panel
            {
                Document.InstrComponent.ReadCalibSensors(((ConfigElem)btSender.Parent.Tag).InstrConfig);
                Document.InstrComponent.EditCalibSensors(((ConfigElem)btSender.Parent.Tag).InstrConfig);
                _cfgCalSensorsPanel.BringToFront();
            }
            else if (t.Text == _resourceFile.GetString("IDS_LINEARITY"))     // linearity
            {
                Document.InstrComponent.ReadLinearity(((ConfigElem)btSender.Parent.Tag).InstrConfig);
                Document.InstrComponent.EditLinearities(((ConfigElem)btSender.Parent.Tag).InstrConfig);
                _cfgLinearitiesPanel.BringToFront();
            }
            else if (t.Text == _resourceFile.GetString("IDS_MEMORY_BURST"))         // memory bursts panel
            {
                Document.InstrComponent.ReadMemoryBurstsParam(((ConfigElem)btSender.Parent.Tag).InstrConfig);
                Document.InstrComponent.EditMemoryBursts(((ConfigElem)btSender.Parent.Tag).InstrConfig);
                _cfgmemBurstsPanel.BringToFront();
            }


            // The cursor is restored whether or not any branch matched the selected node.
            docWind.Cursor = savCursor;
        }

        // write datas to instrument for the selected configuration
        void btInstrWrite_Click(object sender, EventArgs e)
        {
            // Same dispatch as the read handler, but it only sends data: the view is not reloaded
            // afterwards, and a selected node matching none of the labels sends nothing.
            TreeNode t = tvMainDoc.SelectedNode;
                // instr for modal design
            Form docWind = ((Button)sender).FindForm();           // the form containing the panel
            Cursor savCursor = docWind.Cursor;
            Control btSender = (Control)sender;

            docWind.Cursor = Cursors.WaitCursor;
            if (t.Text == _resourceFile.GetString("IDS_COMM_AND_SETUP"))                //  command and setup
            {
                Document.InstrComponent.SendSetup();
            }
            else if (t.Text == _resourceFile.GetString("IDS_IN_CHANNELS"))          // input channels
            {
                Document.InstrComponent.WriteChansInConfig(((ConfigElem)btSender.Parent.Tag).InstrConfig);
            }
            else if (t.Text == _resourceFile.GetString("IDS_OUT_CHANNELS"))         // output channels
            {
                Document.InstrComponent.WriteChansOutConfig(((ConfigElem)btSender.Parent.Tag).InstrConfig);
            }
            else if (t.Text == _resourceFile.GetString("IDS_CALIB_SENSORS"))            // calibration sensors
            {
                Document.InstrComponent.WriteCalibSensors(((ConfigElem)btSender.Parent.Tag).InstrConfig);
            }
            else if (t.Text == _resourceFile.GetString("IDS_LINEARITY"))   // linearity
            {
                Document.InstrComponent.WriteLinearity(((ConfigElem)btSender.Parent.Tag).InstrConfig);
            }
            else if (t.Text == _resourceFile.GetString("IDS_MEMORY_BURST"))     // memory bursts panel
            {
                Document.InstrComponent.WriteMemoryBurstsParam(((ConfigElem)btSender.Parent.Tag).InstrConfig);
            }

            docWind.Cursor = savCursor;

        }

        /// <summary>
        /// Create the read and transmit buttons of a panel
        /// </summary>
        private void CreateInstrReadWriteButtons(Panel panel, int xPos, int yPos, bool bDisplayReadBt, bool bDisplayWriteBt)
        {
            // Create the read button 
            if (bDisplayReadBt == true)
            {
                Button btRead = new Button();
                btRead.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                btRead.Location = new System.Drawing.Point(xPos, yPos);
                btRead.Name = "btInstrRead";
                btRead.Size = new System.Drawing.Size(130, 24);
                btRead.TabIndex = 7;
                btRead.Text = _resourceFile.GetString("IDS_INSTR_READ");      //  read 
                btRead.UseVisualStyleBackColor = true;
                // The buttons only hook the shared handlers, which work out what to transfer from
                // the selected tree node and the button's parent panel.
                btRead.Click += new EventHandler(btInstrRead_Click);
                panel.Controls.Add(btRead);
                // Each button is 130 by 24 pixels, and the transmit button moves right by the read
                // button's width plus a 20-pixel gap. Example: xPos 10 puts read at x=10 and
                // transmit at x=160; with read hidden, transmit sits at x=10.
                xPos += btRead.Width + 20;
            }

            // Create the write button 
            if (bDisplayWriteBt == true)
            {
                Button btWrite = new Button();
                btWrite.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                btWrite.Location = new System.Drawing.Point(xPos, yPos);
                btWrite.Name = "btInstrRead";
                btWrite.Size = new System.Drawing.Size(130, 24);
                btWrite.TabIndex = 7;
                btWrite.Text = _resourceFile.GetString("IDS_INSTR_TRANSMIT");         // transmit
                btWrite.UseVisualStyleBackColor = true;
                btWrite.Click += new EventHandler(btInstrWrite_Click);
                panel.Controls.Add(btWrite);
            }
        }
            
        /// <summary>
        /// Runs before the configuration context menu opens. With no selection the items keep their
        /// previous state; on the Configurations root delete and rename are disabled, and on any
        /// other node they are enabled.
        /// </summary>
        private void menuConfigTreeView_Opening(object sender, CancelEventArgs e)
        {
            bool bEnable = true;

            TreeNode selNode = tvMainDoc.SelectedNode;
            if (selNode == null)
                return;

            if (selNode.Text == _resourceFile.GetString("IDS_CONFIGURATIONS") )        // all configuration panel
                bEnable = false;

            deleteConfig.Enabled = bEnable;
            renameConfig.Enabled = bEnable;

        }

        /// <summary>
        /// Only a selected node whose Tag is a ConfigElem leads to a delete; the Configurations
        /// root has no Tag and returns early.
        /// </summary>
        private void deleteConfig_Click(object sender, EventArgs e)
        {
            if (tvMainDoc.SelectedNode == null)
                return;
            if (tvMainDoc.SelectedNode.Tag == null)
                return;

            if (tvMainDoc.SelectedNode.Tag is ConfigElem)
            {
                DoDeleteConfig();
            }
        }

        /// <summary>
        /// Delete the current Configuration
        /// </summary>
        private void DoDeleteConfig()
        {
            // Assumes the caller has already checked that the selected node's Tag is a ConfigElem.
            ConfigElem oConfig = (ConfigElem)tvMainDoc.SelectedNode.Tag;


            string sAsk = string.Format(_resourceFile.GetString("IDS_MEM_ASK_CONFIG_DELETE"), Document.InstrComponent.GetConfigurationName(oConfig.InstrConfig));
            // Button2 (No) is the default, so pressing Enter declines the deletion.
            DialogResult res = MessageBox.Show(sAsk, DatacalApp.Title,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2);
            if (res == DialogResult.No)
                return;

            // After removal the whole tree is rebuilt from the instrument's list, with the
            // Configurations root reopened.
            Document.InstrComponent.SuppressConfiguration(oConfig.InstrConfig);

            DisplayTreeviewConfigurationList(true, Resource.IDS_CONFIGURATIONS); // refresh display
        }

        /// <summary>
        /// Ask for a new configuration
        /// </summary>
        private void addConfig_Click(object sender, EventArgs e)
        {

            // Display the dialog box for name selection
            DlgNameChoice dlgName = new DlgNameChoice();
            // The dialog opens with a default configuration name taken from the resources.
            dlgName.LibelleName = _resourceFile.GetString("IDS_CONFIG_NAME") + " :";
            dlgName.ChoiceName = _resourceFile.GetString("IDS_NEW_CONFIGURATION");
            dlgName.Text = DatacalApp.Title + " : " + _resourceFile.GetString("IDS_CONFIG_CHOICE");
            // The dialog is shown again while the entered name is empty, and the same dialog
            // object is reused each time; Cancel is the only way out without a name.
            do
            {
                DialogResult resdlg = dlgName.ShowDialog();
                if (resdlg == DialogResult.Cancel)
                    return;

            } while (dlgName.ChoiceName.Length == 0);


            // add the configuration

            Document.InstrComponent.CreateNewConfiguration(dlgName.ChoiceName);

            // refresh the list
            DisplayTreeviewConfigurationList(true, Resource.IDS_CONFIGURATIONS); // refresh display
        }


        /// <summary>
        /// Ask for a new name for the selected configuration name
        /// </summary>
        private void renameConfig_Click(object sender, EventArgs e)
        {
            // Renaming happens in place: label editing is turned on here and turned off again by
            // tvMainDoc_AfterLabelEdit once the edit completes.
            TreeNode selNode = tvMainDoc.SelectedNode;
            if (selNode == null)
                return;
            if (selNode.Tag == null)
                return;

            // To rename the node it is sufficient to set the TreeView.LabelEdit 
            // property to true and call the TreeNode.BeginEdit() method of the TreeNode.
            tvMainDoc.LabelEdit = true;
            // BeginEdit is not called again if the node is already in edit mode.
            if (selNode.IsEditing == false)
                selNode.BeginEdit();

        }


        /// <summary>
        /// Callback function when label is completed edited
        /// </summary>
        private void tvMainDoc_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit produced no new text, for example because it was
            // cancelled, so nothing is stored.
            if (e.Label == null )
                return;

            // The kind of item comes from the selected node's Tag. Configurations are renamed
            // through the instrument component; memory bursts are renamed locally after their name
            // is validated.
            if (tvMainDoc.SelectedNode.Tag is ConfigElem)
            {
                // An empty name is refused: setting CancelEdit restores the node's previous text.
                if (e.Label.Length > 0)
                {
                    ConfigElem oConfig;
                    try
                    {
                        oConfig = (ConfigElem)tvMainDoc.SelectedNode.Tag;
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    // The instrument component is updated before the edit is closed, and the node
                    // keeps the typed text, so the tree is not rebuilt.
                    Document.InstrComponent.SetConfigurationName(oConfig.InstrConfig, e.Label);           // update configuration name
                    e.Node.EndEdit(false);			// stop the current edition
                }
                else
                {
                    e.CancelEdit = true;
                    e.Node.EndEdit(true);

                }
            }
            else if (tvMainDoc.SelectedNode.Tag is MemBurstElem)
            {
                // A burst name must pass IsValidBurstName and must not already be in use;
                // GetMemoryBurstByName returning null means the name is free.
                if (_document.IsValidBurstName(e.Label) == true)
                {
                    if (_document.GetMemoryBurstByName(e.Label) == null)
                    {
                        MemBurstElem oMemBurstEle;
                        try
                        {
                            oMemBurstEle = (MemBurstElem)tvMainDoc.SelectedNode.Tag;
                        }
                        catch (Exception)
                        {
                            return;
                        }

                        // string.Copy gives the burst its own string instance instead of the
                        // event's label.
                        oMemBurstEle.MemBurst.Name = string.Copy(e.Label);      // update name
                        e.Node.EndEdit(false);			// stop the current edition

                        // Update burst listing panel title and array column name
                        RefreshBurstListingPanel(oMemBurstEle);
                    }
                    else
                    {
                        MessageBox.Show(Resource.IDS_ERR_BURST_NAME_EXIST, DatacalApp.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        // Even, in case of error, the new name is registered in the TreeView, so we have to reset it tp the previous one
                        e.CancelEdit = true;
                        e.Node.EndEdit(true);			// stop the current edition
                    }
                }
                else
                {
                    MessageBox.Show(Resource.IDS_ERR_BAD_BURST_NAME, DatacalApp.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    // Even, in case of error, the new name is registered in the TreeView, so we have to reset it tp the previous one
                    e.CancelEdit = true;
                    e.Node.EndEdit(true);			// stop the current edition
                }
            }
            // Label editing is switched off again, so later clicks on the tree do not start an
            // edit until a rename asks for one.
            tvMainDoc.LabelEdit = false;

        }

        /*
         *  Configuration transferts
         */

        // read the full configuration
        void btReadFullConfig_Click(object sender, EventArgs e)
        {
            Form docWind = ((Button)sender).FindForm();           // instr for modal design
            Cursor savCursor = docWind.Cursor;
            Control btSender = (Control)sender;

            docWind.Cursor = Cursors.WaitCursor;

            // The configuration comes from the Tag of the button's parent panel. Transfers run in
            // a fixed order: input channels, output channels, calibration sensors, then memory
            // bursts. Each step runs only if the previous one is unsupported or returned 0, and
            // any non-zero result stops the chain. Example: if ReadChansOutConfig returns 1,
            // calibration sensors and memory bursts are not read.
            ConfigElem oConfigEle = (ConfigElem)btSender.Parent.Tag;
            if (Document.InstrComponent.HasChansInConfig() == false ||
                Document.InstrComponent.ReadChansInConfig(oConfigEle.InstrConfig) == 0)
            {
                if (Document.InstrComponent.HasChansOutConfig() == false ||
                    Document.InstrComponent.ReadChansOutConfig(oConfigEle.InstrConfig) == 0)
                {
                    if (Document.InstrComponent.HasCalibSensors() == false ||
                        Document.InstrComponent.ReadCalibSensors(oConfigEle.InstrConfig) == 0)
                    {
                        // The memory burst read is the last step, and its result is not checked.
                        if (Document.InstrComponent.HasMemoryBursts() == true)
                            Document.InstrComponent.ReadMemoryBurstsParam(oConfigEle.InstrConfig);
                    }
                }
            }

            docWind.Cursor = savCursor;
        }

        // write the full configuration
        void btWriteFullConfig_Click(object sender, EventArgs e)
        {
            Form docWind = ((Button)sender).FindForm();           // instr for modal design
            Cursor savCursor = docWind.Cursor;
            Control btSender = (Control)sender;

            docWind.Cursor = Cursors.WaitCursor;

            // Same chain as the full read but writing instead: a non-zero result stops the
            // remaining writes, and linearities are part of neither chain.
            ConfigElem oConfigEle = (ConfigElem)btSender.Parent.Tag;
            if (Document.InstrComponent.HasChansInConfig() == false ||
                Document.InstrComponent.WriteChansInConfig(oConfigEle.InstrConfig) == 0)
            {
                if (Document.InstrComponent.HasChansOutConfig() == false ||
                    Document.InstrComponent.WriteChansOutConfig(oConfigEle.InstrConfig) == 0)
                {
                    if (Document.InstrComponent.HasCalibSensors() == false ||
                        Document.InstrComponent.WriteCalibSensors(oConfigEle.InstrConfig) == 0)
                    {
                        if (Document.InstrComponent.HasMemoryBursts() == true)
                            Document.InstrComponent.WriteMemoryBurstsParam(oConfigEle.InstrConfig);
                    }
                }
            }

            docWind.Cursor = savCursor;
        }


        /// <summary>
        /// Memory key in tool bar
        /// </summary>
        private void tsbtMemory_Click(object sender, EventArgs e)
        {
            // Nothing changes while the instrument component reports a parameter validation error;
            // the current view and toolbar state stay as they are.
            if (_document.InstrComponent.GetParamValidationError() == true)
                return;

            // Force toolbar buttons state
            tsbtMemory.Checked = true;

            // Display memory bursts list and the local burst panel
            xAxis1.Caption = _resourceFile.GetString("IDS_LIBELLE_GRAPH_AXEX");

            // The tree is rebuilt with the burst groups collapsed. The local burst list panel is
            // then shown, and the first node, the local bursts group, is selected.
            DisplayTreeviewMemBurstsList(false);                  // display local memory bursts
            LocalBurstPanel.BringToFront();
            LocalBurstPanel.Focus();
            DisplayLocalBurstListPanel();
            tvMainDoc.SelectedNode = tvMainDoc.Nodes[0];
            SetOnLineHelpContext("SalvesLocales.htm", null);
            // When this form is an MDI child, its parent is told that the child's state changed.
            if (MdiParent != null)
                ((DatacalForm)MdiParent).DoMdiChildStateChange();
        }

        /// <summary>
        /// Display the list of memory bursts
        /// </summary>
        private void DisplayTreeviewMemBurstsList(bool bExpandNode)
        {
            // Only a uint group marker on the current selection is remembered. A selected burst
            // node, or no selection, leaves 0, and then nothing is reselected after the rebuild.
            uint selNode_Tag = 0;

            if (tvMainDoc.SelectedNode != null)
                if( tvMainDoc.SelectedNode.Tag != null )
                    if (tvMainDoc.SelectedNode.Tag is uint)
                        selNode_Tag = (uint)(tvMainDoc.SelectedNode.Tag);


            SuspendLayout();

            tvMainDoc.Nodes.Clear();

            // Local memory bursts
            TreeNode n = new TreeNode(_resourceFile.GetString("IDS_LOCAL_MEMORY_BURST"));       //  local bursts
            n.ImageIndex = n.SelectedImageIndex = 0;
            n.ContextMenuStrip = menuLocalBurstTreeView;
            // The group nodes are tagged with uint markers so they can be
            // told apart from burst nodes, whose Tag is a MemBurstElem; the selection handler
            // compares against these same values.
            n.Tag = TAG_LOCAL_BURSTS_TREVIEW_ITEM;
            tvMainDoc.Nodes.Add(n);

            TreeNode x;
            // Local bursts come from the document and get the burst context menu; the instrument
            // bursts below come from _instrMemBurstList and have no menu.
            foreach (MemBurstElem memBurstEle in Document.MemBurstList)
            {
                x = new TreeNode(memBurstEle.MemBurst.Name);
                x.ImageIndex = x.SelectedImageIndex = 6;
                x.ContextMenuStrip = menuBurstTreeView;
                x.Tag = memBurstEle;
                n.Nodes.Add(x);
            }
            n.Collapse();

            // Instrument memory bursts
            n = new TreeNode(_resourceFile.GetString("IDS_INSTR_MEMORY_BURST"));               // instrument bursts
            n.ImageIndex = n.SelectedImageIndex = 0;
            n.Tag = TAG_INSTR_BURSTS_TREVIEW_ITEM;
            tvMainDoc.Nodes.Add(n);

            foreach (MemBurstElem memBurstEle in _instrMemBurstList)
            {
                x = new TreeNode(memBurstEle.MemBurst.Name);
                x.ImageIndex = x.SelectedImageIndex = 6;
                x.Tag = memBurstEle;
                n.Nodes.Add(x);
            }
            n.Collapse();

            // Graph displayed memory bursts
            n = new TreeNode(_resourceFile.GetString("IDS_DISPLAY_MEMORY_BURST"));     // Displayed bursts
            n.ImageIndex = n.SelectedImageIndex = 0;
            n.Tag = TAG_DISPL_BURSTS_TREVIEW_ITEM;
            // The displayed-bursts group is added here with no children. The reselection below
            // uses indices 0, 1 and 2, which holds only because the three groups are added in
            // exactly this order.
            tvMainDoc.Nodes.Add(n);

            // Expand and select current node
            if( selNode_Tag == TAG_LOCAL_BURSTS_TREVIEW_ITEM )
                tvMainDoc.SelectedNode = tvMainDoc.Nodes[0];
            else if( selNode_Tag == TAG_INSTR_BURSTS_TREVIEW_ITEM ) 
                tvMainDoc.SelectedNode = tvMainDoc.Nodes[1];
            else if( selNode_Tag == TAG_DISPL_BURSTS_TREVIEW_ITEM ) 
                tvMainDoc.SelectedNode = tvMainDoc.Nodes[2];

            // Expansion happens after the selection is restored; with bExpandNode false the groups
            // stay collapsed.
            if (bExpandNode == true)
                tvMainDoc.ExpandAll();

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Called when memory burst panel are displayed
        /// </summary>
        private void tvMainDocMemoryBurstSelect(object sender, TreeViewEventArgs e)
        {
            // Group nodes carry a uint marker and show their own list panel, and only the local
            // group refreshes its list before showing it. A Tag that is neither a uint nor a
            // MemBurstElem, or an unknown marker, leaves the panels unchanged.
            if (e.Node.Tag is uint)
            {

                uint nodeTag = (uint)e.Node.Tag;

                // panel for local bursts
                if (nodeTag == TAG_LOCAL_BURSTS_TREVIEW_ITEM)
                {
                    DisplayLocalBurstListPanel();
                    LocalBurstPanel.BringToFront();
                    SetOnLineHelpContext("SalvesLocales.htm", null);
                    return;
                }

                // panel for instrument bursts
                if (nodeTag == TAG_INSTR_BURSTS_TREVIEW_ITEM)
                {
                    InstrBurstPanel.BringToFront();
                    SetOnLineHelpContext("SalvesInstr.htm", null);
                    return;
                }

                // panel for displayed bursts
                if (nodeTag == TAG_DISPL_BURSTS_TREVIEW_ITEM)
                {
                    GraphBurstPanel.BringToFront();
                    SetOnLineHelpContext("SalvesGraphe.htm", null);
                    return;
                }

            }
            // For a specific burst, Tag attribute is the burst element
            else if (e.Node.Tag is MemBurstElem)
            {
                // Burst nodes in either group carry a MemBurstElem; the listing panel is refreshed
                // for that burst before it is brought forward.
                MemBurstElem oMemBurstEle = (MemBurstElem)e.Node.Tag;
                RefreshBurstListingPanel(oMemBurstEle);
                DisplayBurstPanel.BringToFront();
                SetOnLineHelpContext("SalvesLocales.htm", null);
                return;
            }
        }



    }	// End of class DocumentForm
}	// End of namespace Datacal
