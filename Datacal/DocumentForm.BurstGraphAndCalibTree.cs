/*
 * Drives two parts of the document window: the display of memory series (bursts), with their
 * points list and graph, and the calibration tree page. RefreshBurstListingPanel shows a series
 * and stores it in DisplayBurstPanel.Tag. DoDisplayBurstPointsList later reads that tag and loads
 * points from disk on demand through Document.LoadMemoryBurstFile. Series dragged from the tree
 * are loaded the same way and plotted by AddBurstPlotToGraphVue; each plot and legend item carries
 * its series in Tag, which is how duplicates are detected and how removal finds them. The legend's
 * Tag holds the last right-click point, shared by the mouse-down handler, the context-menu opening
 * check and the delete command. The calibration tree is rebuilt from Document.CalibProcList and
 * _instrCalibProcList, and its selection handler brings a panel to the front according to the
 * node's tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using AoipInstrLib;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Datacal.Properties;

namespace Datacal
{
	public partial class DocumentForm : Form
	{
        /// <summary>
        /// Fills the property list with one label/value row per attribute of the series. A calculus
        /// series gets a formula row, and any other series gets channel, optional model and serial
        /// rows. The points list and its link are shown only when the series has a file path, so an
        /// empty PathName hides both.
        /// </summary>
        private void RefreshBurstListingPanel(MemBurstElem eburst)
        {
            // Layout is suspended for all the row additions and resumed at the end with
            // ResumeLayout(false) followed by PerformLayout, so the panel lays out once rather
            // than after each row.
            this.SuspendLayout();

            // Clearing the points list here keeps points of the previously shown series from
            // lingering; they come back only if already loaded (see below) or when the link is
            // clicked.
            this.lvDisplayBurst.Items.Clear();
            this.llDisplBurstPoints.Visible = (eburst.PathName.Length != 0);
            this.lvDisplayBurst.Visible = (eburst.PathName.Length != 0);

            this.lstDisplayBurst.Items.Clear();
            this.lstDisplayBurst.Items.Add(new ListViewItem(new String[] { _resourceFile.GetString("IDS_BURST_NAME")+" :", eburst.MemBurst.Name}));
            this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_POINTS_QUANTITY") + " :", eburst.MemBurst.PointsQty.ToString() }));
            this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_FIRST_POINT_DATE") + " :", eburst.MemBurst.DateFirstPoint.ToString() }));
            this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_LAST_POINT_DATE") + " :", eburst.MemBurst.DateLastPoint.ToString() }));
            this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_MEAS_FUNCTION") + " :", eburst.MemBurst.MeasureFct }));
            this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_UNIT_DATE") + " :", eburst.MemBurst.Unit }));
            string usEnregType;
            // Only PROG and FREE have their own labels; any other record type, including calculus,
            // falls through to the calculus label.
            if (eburst.MemBurst.TypeEnreg == eMemoryTypeEnreg.AOIP_MEMORY_TYPE_PROG)
                usEnregType = _resourceFile.GetString("IDS_ENREG_PROG");
            else if (eburst.MemBurst.TypeEnreg == eMemoryTypeEnreg.AOIP_MEMORY_TYPE_FREE)
                usEnregType = _resourceFile.GetString("IDS_ENREG_FREE");
            else
                usEnregType = _resourceFile.GetString("IDS_ENREG_CALCUL");
            this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_TYPE_ENREG") + " :", usEnregType }));
            string usActive;
            if (eburst.MemBurst.ScalingOn)
                usActive = _resourceFile.GetString("IDS_ACTIVE");
            else
                usActive = _resourceFile.GetString("IDS_INACTIVE");
            this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_SCALING") + " :", usActive }));
            if (eburst.MemBurst.TareOn)
                usActive = _resourceFile.GetString("IDS_ACTIVE");
            else
                usActive = _resourceFile.GetString("IDS_INACTIVE");
            this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_TAR") + " :", usActive }));

            // This test uses AOIP_MEMORY_CALCULUS, a different member from the two tested above,
            // and it decides between the formula row and the channel/instrument rows.
            if (eburst.MemBurst.TypeEnreg == eMemoryTypeEnreg.AOIP_MEMORY_CALCULUS)
                this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_CALCUL_FORMULA") + " :", eburst.MemBurst.Calcul }));
            else
            {
                this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_CHAN_NUMBER") + " :", eburst.MemBurst.ChanNumber.ToString() }));
                // The instrument model row depends on the FlagDisplayInstrumentName user setting,
                // while the serial row is always added for non-calculus series.
                if (Settings.Default.FlagDisplayInstrumentName)
                    this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_INSTR_MODEL") + " :", eburst.MemBurst.InstrumentModel }));
                this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_INSTR_SERIAL") + " :", eburst.MemBurst.InstrumentSerial }));
            }
            this.lstDisplayBurst.Items.Add(new ListViewItem(new string[] { _resourceFile.GetString("IDS_FILE_ON_DISK") + " :", eburst.PathName }));
            // Both columns are sized after every row exists, so each width fits its longest label
            // or value.
            this.lstDisplayBurst.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
            this.lstDisplayBurst.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);

            // DoDisplayBurstPointsList takes no parameter and reads the series from this tag, so
            // the tag must be set before the call just below.
            this.DisplayBurstPanel.Tag = eburst;
            // Points already in memory are listed at once; otherwise nothing is read from disk
            // until the user clicks the points link.
            if (eburst.IsPointsLoaded())
                DoDisplayBurstPointsList();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void llDisplBurstPoints_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DoDisplayBurstPointsList();
        }

        /// <summary>
        /// Reads the series from DisplayBurstPanel.Tag and does nothing if the tag is null. Points
        /// not yet in memory are loaded first. If the load returns anything but AOIP_ERR_NONE, the
        /// method returns before clearing, so the list keeps what it showed. Each point then
        /// becomes a row holding its timestamp and its formatted measure.
        /// </summary>
        private void DoDisplayBurstPointsList()
        {
            MemBurstElem eBurst = (MemBurstElem)this.DisplayBurstPanel.Tag;
            if (eBurst != null)
            {
                if (!eBurst.IsPointsLoaded())
                {
                    if (Document.LoadMemoryBurstFile(eBurst.MemBurst, eBurst.PathName, true) != (int)eErrCode.AOIP_ERR_NONE)
                        return;
                }
                this.lvDisplayBurst.Items.Clear();
                foreach (MemoryPoint pt in eBurst.MemBurst.LstMemoryPoints)
                {
                    ListViewItem item = new ListViewItem(pt.timeStamp.ToString());
                    item.SubItems.Add(pt.GetMeasureText());
                    this.lvDisplayBurst.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Assumes the series points are already loaded, because every caller loads them first. The
        /// legend scan compares each item's series tag with ==, so dropping the same series twice
        /// adds no second plot. X holds the timestamps and Y the measures, in arrays of equal
        /// length; a 3-point series gives two 3-element arrays.
        /// </summary>
        private void AddBurstPlotToGraphVue(MemBurstElem eBurst)
        {
            //On verifie si le plot existe deja
            foreach (LegendItem item in this.burstLegend.Items)
            {
                if ((MemBurstElem)item.Tag == eBurst)
                    return;
            }
            //Creation du plot pour le graphique
            ScatterPlot plot = new ScatterPlot();
            // Colours are reused cyclically by plot count; with six colours, the seventh plot gets
            // the first colour again.
            plot.LineColor = traceColor[burstGraph.Plots.Count % traceColor.Length];
            // This tag is what RemoveBurstPlotFromGraphVue matches when it removes this plot.
            plot.Tag = eBurst;
            this.burstGraph.Plots.Add(plot);
            double[] lValuesX = new double[eBurst.MemBurst.LstMemoryPoints.Count];
            double[] lValuesY = new double[eBurst.MemBurst.LstMemoryPoints.Count];
            for (int i = 0; i < eBurst.MemBurst.LstMemoryPoints.Count; i++)
            {
                lValuesX[i] = eBurst.MemBurst.LstMemoryPoints[i].timeStamp;
                lValuesY[i] = eBurst.MemBurst.LstMemoryPoints[i].measure;
            }
            plot.PlotXY(lValuesX, lValuesY);
            //Creation de l'element correspondant dans la legend
            LegendItem litem = new LegendItem();
            // The legend shows the series name with its unit in parentheses. Name "T1" with unit
            // "V" gives "T1 (V)", and an empty unit leaves just "T1".
            litem.Text = eBurst.MemBurst.Name;
            if (eBurst.MemBurst.Unit.Length != 0)
                litem.Text = litem.Text + " (" + eBurst.MemBurst.Unit + ")";
            // Source links the legend entry to this plot, and Tag lets the delete command and the
            // duplicate check find the series.
            litem.Source = plot;
            litem.Tag = eBurst;
            this.burstLegend.Items.Add(litem);
        }

        /// <summary>
        /// Scans the plots and legend items for entries tagged with this series and removes at most
        /// one of each. If none match, nothing changes. Because AddBurstPlotToGraphVue refuses
        /// duplicates, each series has at most one plot and one legend item.
        /// </summary>
        private void RemoveBurstPlotFromGraphVue(MemBurstElem eBurst)
        {
            ScatterPlot plotToRemove = null;
            LegendItem lgItemToDelete = null;

            foreach (ScatterPlot plot in burstGraph.Plots)
            {
                if ((MemBurstElem)plot.Tag == eBurst)
                {
                    plotToRemove = plot;
                }
            }
            foreach (LegendItem lgItem in burstLegend.Items)
            {
                if ((MemBurstElem)lgItem.Tag == eBurst)
                {
                    lgItemToDelete = lgItem;
                }
            }
            // Removal is done after both loops so neither collection changes while it is being
            // enumerated.
            if (plotToRemove != null)
                this.burstGraph.Plots.Remove(plotToRemove);
            if (lgItemToDelete != null)
                this.burstLegend.Items.Remove(lgItemToDelete);
        }

        /// <summary>
        /// Toggles the first graph cursor. When the cursor is shown, it is placed at the centre of
        /// the current axis ranges: an X range of 0..100 and a Y range of -10..10 put it at (50,
        /// 0). Hiding leaves its position as it was.
        /// </summary>
        private void btGraphCursor_Click(object sender, EventArgs e)
        {
            bool bvisible = (!burstGraph.Cursors[0].Visible);
            if (bvisible)
            {
                burstGraph.Cursors[0].XPosition = (burstGraph.XAxes[0].Range.Maximum + burstGraph.XAxes[0].Range.Minimum) / 2;
                burstGraph.Cursors[0].YPosition = (burstGraph.YAxes[0].Range.Maximum + burstGraph.YAxes[0].Range.Minimum) / 2;
            }
            burstGraph.Cursors[0].Visible = bvisible;
        }

        /// <summary>
        /// Cancels the context menu when the stored right-click point is not over a legend item, so
        /// the delete command is offered only on a plot entry. If no right-click has been stored
        /// yet, the Tag is not a Point and the menu opens.
        /// </summary>
        private void menuBurstGraph_Opening(object sender, CancelEventArgs e)
        {
            if (burstLegend.Tag is Point)
            {
                Point eclickPoint = (Point)burstLegend.Tag;
                LegendItem pItemUnderCursor = burstLegend.GetItemAt(eclickPoint.X, eclickPoint.Y);
                if (pItemUnderCursor == null)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Only the right button records its location, in legend client coordinates; the menu
        /// opening check and deletePlot_Click both read it back from the Tag.
        /// </summary>
        private void burstLegend_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                burstLegend.Tag = e.Location;
            }
        }

        /// <summary>
        /// Hit-tests the stored right-click point again rather than relying on the opening check,
        /// and removes the plot of the series under it, if any.
        /// </summary>
        private void deletePlot_Click(object sender, EventArgs e)
        {
            if (burstLegend.Tag is Point)
            {
                Point eclickPoint = (Point)burstLegend.Tag;
                LegendItem pItemUnderCursor = burstLegend.GetItemAt(eclickPoint.X, eclickPoint.Y);
                if (pItemUnderCursor != null)
                    this.RemoveBurstPlotFromGraphVue((MemBurstElem)pItemUnderCursor.Tag);
            }
        }

        /// <summary>
        /// A drag starts only for a left-button drag of a node tagged with a series that is not an
        /// instrument series. The MemBurstElem itself is the drag data, offered as Copy.
        /// </summary>
        private void tvMainDoc_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeNode node = (TreeNode)e.Item;
                if (node.Tag is MemBurstElem)
                {
                    MemBurstElem eBurst = (MemBurstElem)node.Tag;
                    if(!eBurst.IsInstrumentBurst())
                        this.DoDragDrop(node.Tag, DragDropEffects.Copy);
                }
            }
        }

        private void tvMainDoc_DragOver(object sender, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, so they are converted to tree client
            // coordinates before hit-testing nodes.
            Point epoint = this.tvMainDoc.PointToClient(new Point(e.X, e.Y));
            TreeNode nodeUnderCursor = this.tvMainDoc.GetNodeAt(epoint);

            if (nodeUnderCursor != null)
            {
                // Only the tree node tagged TAG_DISPL_BURSTS_TREVIEW_ITEM accepts a drop, and only
                // of a series; over empty space the effect is left unchanged.
                if ((nodeUnderCursor.Tag is uint && (uint)nodeUnderCursor.Tag == TAG_DISPL_BURSTS_TREVIEW_ITEM)
                    && e.Data.GetDataPresent(typeof(MemBurstElem)))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void burstGraph_DragDrop(object sender, DragEventArgs e)
        {
            // The drop is read by type MemBurstElem, the same type DragEnter requires before it
            // allows Copy.
            MemBurstElem eBurst = (MemBurstElem)e.Data.GetData(typeof(MemBurstElem));
            // If loading the points fails, the drop adds no plot.
            if (!eBurst.IsPointsLoaded())
            {
                if (Document.LoadMemoryBurstFile(eBurst.MemBurst, eBurst.PathName, true) != (int)eErrCode.AOIP_ERR_NONE)
                    return;
            }
            AddBurstPlotToGraphVue(eBurst);
        }

        private void burstGraph_DragEnter(object sender, DragEventArgs e)
        {
            // Only data carrying a MemBurstElem is accepted on the graph; anything else shows the
            // no-drop effect.
            if (e.Data.GetDataPresent(typeof(MemBurstElem)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Dropping on the tree does the same as dropping on the graph: it loads the points if
        /// needed and plots the series. DragOver allows the drop only over the node tagged
        /// TAG_DISPL_BURSTS_TREVIEW_ITEM.
        /// </summary>
        private void tvMainDoc_DragDrop(object sender, DragEventArgs e)
        {
            MemBurstElem eBurst = (MemBurstElem)e.Data.GetData(typeof(MemBurstElem));
            if (!eBurst.IsPointsLoaded())
            {
                if (Document.LoadMemoryBurstFile(eBurst.MemBurst, eBurst.PathName, true) != (int)eErrCode.AOIP_ERR_NONE)
                    return;
            }
            AddBurstPlotToGraphVue(eBurst);
        }

        //-----------------------------------------------------------------
        // CALIBRATION PAGE
        //-----------------------------------------------------------------

        private void tsbtCalibration_Click(object sender, EventArgs e)
        {
            // While the instrument component reports a parameter validation error, the page is not
            // switched and the button is left unchecked.
            if(_document.InstrComponent.GetParamValidationError())
                return;

            tsbtCalibration.Checked = true;

            // Rebuilds the tree without expanding it and with no forced selection, so only a
            // previously selected root is selected again.
            DisplayTreeviewCalibrationList(false, null, null);
            //On afiche le programme local
            CalibProcLocalListPanel.BringToFront();
            CalibProcLocalListPanel.Focus();
            DisplayCalibProcListPanel(listvLocalCalibProc, Document.CalibProcList, false);
            // Nodes[0] is the local procedure root that was added first by the rebuild.
            tvMainDoc.SelectedNode = tvMainDoc.Nodes[0];
            SetOnLineHelpContext("ProcLocales.htm", null);

            //Sait on doit afficher le menu calibration
            if (MdiParent != null)
                ((DatacalForm)MdiParent).DoMdiChildStateChange();
        }

        /// <summary>
        /// Rebuilds the whole tree: a local root whose procedures each hold their reports, then an
        /// instrument root built the same way from _instrCalibProcList. With bExpandNode set, a
        /// null name expands every node, and otherwise only a top-level node whose text equals the
        /// name is expanded; if several match, the last one wins. A non-null nodeToselect overrides
        /// the restored selection.
        /// </summary>
        private void DisplayTreeviewCalibrationList(bool bExpandNode, String nodeNameToExpand, TreeNode nodeToselect)
        {
            //On sauvegarde le noeud selectionné avant le reaffichage
            uint nodeTag = 0;
            // Only the two roots carry uint tags, so if a procedure or report was selected,
            // nodeTag stays 0 and nothing is selected again unless nodeToselect is given.
            if (tvMainDoc.SelectedNode != null && tvMainDoc.SelectedNode.Tag != null && tvMainDoc.SelectedNode.Tag is uint)
                nodeTag = (uint)tvMainDoc.SelectedNode.Tag;

            this.SuspendLayout();
            tvMainDoc.Nodes.Clear();
            //Mise à jour des Proc et des rapports locaux
            _nodeCalibProcLocal = new TreeNode(Resource.IDS_LOCAL_CALIB_PROC);
            _nodeCalibProcLocal.ImageIndex = _nodeCalibProcLocal.SelectedImageIndex = 0;
            _nodeCalibProcLocal.ContextMenuStrip = menuCalibTreeView;
            // TAG_LOCAL_CALIB_TREVIEW_ITEM marks the local procedure root and TAG_INSTR_CALIB_TREVIEW_ITEM
            // the instrument root; the selection handler tests these exact values.
            _nodeCalibProcLocal.Tag = TAG_LOCAL_CALIB_TREVIEW_ITEM;
            tvMainDoc.Nodes.Add(_nodeCalibProcLocal);

            foreach (CalibProcElem ProcElem in Document.CalibProcList)
            {
                // AddLocalCalibrationProcToTreeview appends under _nodeCalibProcLocal, so that
                // root must be created before this loop.
                TreeNode nodeProc = AddLocalCalibrationProcToTreeview(ProcElem);
                foreach (CalibReportElem ReportElem in ProcElem.ReportList)
                {
                    TreeNode nodeReport = new TreeNode(ReportElem.GetName());
                    nodeReport.ImageIndex = nodeReport.SelectedImageIndex = 9;
                    nodeReport.ContextMenuStrip = menuCalibTreeView;
                    nodeReport.Tag = ReportElem;
                    nodeProc.Nodes.Add(nodeReport);
                }
            }
            _nodeCalibProcLocal.Collapse();
            // Instrument-side nodes get no context menu, unlike the local root, its procedures and
            // its reports.
            _nodeCalibProcInstr = new TreeNode(_resourceFile.GetString("IDS_INSTR_CALIB_PROC"));
            _nodeCalibProcInstr.ImageIndex = _nodeCalibProcInstr.SelectedImageIndex = 0;
            _nodeCalibProcInstr.Tag = TAG_INSTR_CALIB_TREVIEW_ITEM;
            tvMainDoc.Nodes.Add(_nodeCalibProcInstr);

            foreach (CalibProcElem ProcElem in _instrCalibProcList)
            {
                TreeNode nodeProc = new TreeNode(ProcElem.GetName());
                nodeProc.ImageIndex = nodeProc.SelectedImageIndex = 10;
                nodeProc.Tag = ProcElem;
                _nodeCalibProcInstr.Nodes.Add(nodeProc);
                foreach (CalibReportElem ReportElem in ProcElem.ReportList)
                {
                    TreeNode nodeReport = new TreeNode(ReportElem.GetName());
                    nodeReport.ImageIndex = nodeReport.SelectedImageIndex = 9;
                    nodeReport.Tag = ReportElem;
                    nodeProc.Nodes.Add(nodeReport);
                }
            }
            _nodeCalibProcInstr.Collapse();

            TreeNode nodeFromName = null;
            if (bExpandNode)
            {
                if (nodeNameToExpand == null)
                {
                    tvMainDoc.ExpandAll();
                }
                else
                {
                    foreach (TreeNode node in tvMainDoc.Nodes)
                    {
                        if (node.Text == nodeNameToExpand)
                            nodeFromName = node;
                    }
                    if (nodeFromName != null)
                        nodeFromName.Expand();
                }
            }
            //On selectionne le le noeud selectionné
            try
            {
                // Any exception raised while setting the selection is swallowed, so layout is
                // still resumed below.
                if (nodeToselect == null)
                {
                    if (nodeTag == TAG_LOCAL_CALIB_TREVIEW_ITEM)
                        tvMainDoc.SelectedNode = _nodeCalibProcLocal;
                    else if (nodeTag == TAG_INSTR_CALIB_TREVIEW_ITEM)
                        tvMainDoc.SelectedNode = _nodeCalibProcInstr;
                }
                else
                    tvMainDoc.SelectedNode = nodeToselect;
            }
            catch (Exception)
            { 
            }
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Creates a node for one local procedure under _nodeCalibProcLocal, which must already
        /// exist, and returns it so the caller can add report children.
        /// </summary>
        private TreeNode AddLocalCalibrationProcToTreeview(CalibProcElem eProc)
        {
            TreeNode nodeProc = new TreeNode(eProc.GetName());
            nodeProc.ImageIndex = nodeProc.SelectedImageIndex = 10;
            nodeProc.ContextMenuStrip = menuCalibTreeView;
            nodeProc.Tag = eProc;
            _nodeCalibProcLocal.Nodes.Add(nodeProc);
            return nodeProc;
        }

        private void tvMainDocCalibrationSelect(object sender, TreeViewEventArgs e)
        {
            // Roots are recognised by their uint tag. For a procedure node, the parent's tag is
            // tested; for a report node, the grandparent's tag is tested. The parent or
            // grandparent tag tells the local and instrument branches apart.
            if (e.Node.Tag is uint)
            {
                uint eTag = (uint)e.Node.Tag;
                if (eTag == TAG_LOCAL_CALIB_TREVIEW_ITEM)//Local calibration proc
                {
                    CalibProcLocalListPanel.BringToFront();
                    SetOnLineHelpContext("ProcLocales.htm", null);
                    return;
                }
                else if (eTag == TAG_INSTR_CALIB_TREVIEW_ITEM)//Instr calibration proc
                {
                    CalibProcInstrListPanel.BringToFront();
                    SetOnLineHelpContext("ProcInstr.htm", null);
                    return;
                }
            }
            else if (e.Node.Tag is CalibProcElem && (uint)e.Node.Parent.Tag == TAG_LOCAL_CALIB_TREVIEW_ITEM)
            {
                CalibProcElem eProc = (CalibProcElem)e.Node.Tag;
                CalibrationProc pCalibProc = eProc.CalibProc;
                //Si la procedure de calibration contient des rapports on fait une copie car il ne faut pas la modifier
                if (eProc.ReportList.Count != 0)
                {
                    CalibrationProc pCalibProcClone = (CalibrationProc)pCalibProc.Clone();
                    _tempCalibProc = pCalibProcClone;
                    Document.InstrComponent.EditCalibrationProc(pCalibProcClone);
                }
                else
                    Document.InstrComponent.EditCalibrationProc(pCalibProc);
                //On affiche la procedure de calibration
                _calibProcPanel.BringToFront();
                // The panel tag holds the tree's CalibProcElem, not the clone given to the editor.
                _calibProcPanel.Tag = e.Node.Tag;
                SetOnLineHelpContext("ProcEtal.htm", null);
            }
            else if (e.Node.Tag is CalibReportElem && (uint)e.Node.Parent.Parent.Tag == TAG_LOCAL_CALIB_TREVIEW_ITEM)
            {
                CalibReportElem eReport = (CalibReportElem)e.Node.Tag;
                DisplayCalibReportPanel(eReport);
                CalibReportPanel.BringToFront();
                CalibReportPanel.Tag = e.Node.Tag;
                SetOnLineHelpContext("RapportEtal.htm", null);
            }
            else if (e.Node.Tag is CalibProcElem && (uint)e.Node.Parent.Tag == TAG_INSTR_CALIB_TREVIEW_ITEM)
            {
                // Instrument procedures and reports have no panel of their own; selecting one
                // shows the instrument procedure list.
                CalibProcInstrListPanel.BringToFront();
                SetOnLineHelpContext("ProcInstr.htm", null);
            }
            else if (e.Node.Tag is CalibReportElem && (uint)e.Node.Parent.Parent.Tag == TAG_INSTR_CALIB_TREVIEW_ITEM)
            {
                CalibProcInstrListPanel.BringToFront();
                SetOnLineHelpContext("ProcInstr.htm", null);
            }
        }

        /// <summary>
        /// Creates a generic panel inside splitContainerMain.Panel2, lets the instrument component
        /// build its calibration procedure view inside it, and returns the panel to the caller.
        /// </summary>
        private Panel CreateCalibrationProcPanel()
        {
            this.SuspendLayout();
            Panel calibProcPanelTemp = CreateGenericPanel(splitContainerMain.Panel2);
            _document.InstrComponent.CreateViewCalibrationProc(calibProcPanelTemp, 10, 4);
            this.ResumeLayout();
            this.PerformLayout();
            return calibProcPanelTemp;
        }
    }
}
