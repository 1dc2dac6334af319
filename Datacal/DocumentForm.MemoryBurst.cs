/*
 * Keeps two lists of memory bursts in step with the screen: one read from the connected instrument
 * into _instrMemBurstList and shown in lstvInstrBurst, and the document's own
 * Document.MemBurstList shown in lstvLocalBurst and in the tvMainDoc tree. Checked instrument
 * bursts are copied into the document on a BackgroundWorker while the modal progress form is open.
 * Each copied burst is checked for duplicates by signature, given a free name, saved to its own
 * file and appended to the document list. Other handlers delete bursts on the instrument in
 * decreasing number order, export local bursts to semicolon-separated files, remove local bursts,
 * build computed bursts from a formula, and act on the burst selected in the tree. Most handlers
 * that change a list finish by calling DisplayTreeviewMemBurstsList(true) so the tree matches the
 * data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Threading;

using AoipInstrLib;

namespace Datacal
{
    public partial class DocumentForm : Form
    {
        /// <summary>
        /// Selects the tree node whose Tag is eBurst, looking only one level below the top-level
        /// nodes tagged TAG_LOCAL_BURSTS_TREVIEW_ITEM. Every top-level Tag is unboxed as uint, so
        /// each top-level node must carry a boxed uint tag or the cast throws. The scan does not
        /// stop at a match, so if the same element appears twice the last node found is the one
        /// selected. If nothing matches, the current selection is left as it is.
        /// </summary>
        private void DoSelectMemBurstInTreeview(MemBurstElem eBurst)
        {
            if (tvMainDoc.Nodes.Count <= 0)
                return;
            for (int k = 0; k < tvMainDoc.Nodes.Count; k++)
            {
                // Top-level nodes of any other category are skipped, so bursts listed under other
                // branches are never selected here.
                if ((uint)tvMainDoc.Nodes[k].Tag != TAG_LOCAL_BURSTS_TREVIEW_ITEM)
                    continue;
                if (tvMainDoc.Nodes[k].Nodes.Count <= 0)
                    continue;
                for (int m = 0; m < tvMainDoc.Nodes[k].Nodes.Count; m++)
                {
                    // Child nodes are matched on their Tag by comparing element objects, not burst
                    // names, so a renamed or duplicate-named burst still finds its own node.
                    if (eBurst != ((MemBurstElem)tvMainDoc.Nodes[k].Nodes[m].Tag))
                        continue;
                    tvMainDoc.SelectedNode = tvMainDoc.Nodes[k].Nodes[m];
                }
            }
        }

        /// <summary>
        /// Rebuilds _instrMemBurstList from the instrument. The list is emptied first, so if the
        /// read fails it stays empty while lstvInstrBurst keeps its old rows until the next
        /// DisplayInstrBurstListPanel call.
        /// </summary>
        private void GetInstrMemoryBurstList()
        {
            List<MemoryBurst> lstMemBurst = new List<MemoryBurst>();

            _instrMemBurstList.Clear();

            /* Read Instrument memory burst list */
            if (_document.InstrComponent.ReadMemoryBurstsList(lstMemBurst) != (int)eErrCode.AOIP_ERR_NONE)
                return;

            // The list view is cleared only after a good read; it is filled again by
            // DisplayInstrBurstListPanel, which callers run next.
            lstvInstrBurst.Items.Clear();
            foreach (MemoryBurst mBurst in lstMemBurst)
            {
                MemBurstElem mBur = new MemBurstElem();
                // Each burst is cloned into a fresh MemBurstElem, so later changes to the elements
                // do not touch lstMemBurst.
                mBur.MemBurst = (MemoryBurst)mBurst.Clone();
                _instrMemBurstList.Add(mBur);
            }
        }

        /// <summary>
        /// Fills lstvInstrBurst from _instrMemBurstList with the columns name, points quantity,
        /// first point date, measure function and unit. The element goes into each item's Tag,
        /// which the read and delete handlers cast back to MemBurstElem.
        /// </summary>
        private void DisplayInstrBurstListPanel()
        {
            lstvInstrBurst.Items.Clear();
            foreach (MemBurstElem mBurst in _instrMemBurstList)
            {
                ListViewItem item;
                item = new ListViewItem(mBurst.MemBurst.Name);
                item.SubItems.Add(mBurst.MemBurst.PointsQty.ToString());
                item.SubItems.Add(mBurst.MemBurst.DateFirstPoint.ToString());
                item.SubItems.Add(mBurst.MemBurst.MeasureFct.ToString());
                item.SubItems.Add(mBurst.MemBurst.Unit);
                item.ImageIndex = 6;
                item.Tag = mBurst;
                lstvInstrBurst.Items.Add(item);
            }
        }

        /// <summary>
        /// Clears the instrument list and its panel. The tree is redrawn only while the tsbtMemory
        /// toolbar button is checked.
        /// </summary>
        private void ResetInstrBurstList()
        {
            _instrMemBurstList.Clear();
            DisplayInstrBurstListPanel();
            if (tsbtMemory.Checked)
                DisplayTreeviewMemBurstsList(true);
        }
        private void lstvInstrBurst_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
        }
        /// <summary>
        /// Reads the instrument list, shows it in the panel and redraws the tree, keeping the wait
        /// cursor on the form that owns the button for the whole call.
        /// </summary>
        private void btReadBurstList_Click(object sender, EventArgs e)
        {
            Form parentForm = ((Button)sender).FindForm();

            Cursor csr = parentForm.Cursor;
            parentForm.Cursor = Cursors.WaitCursor;
            GetInstrMemoryBurstList();
            DisplayInstrBurstListPanel();
            DisplayTreeviewMemBurstsList(true);
            // The cursor saved before the read is put back here; an exception in the calls above
            // would skip this line.
            parentForm.Cursor = csr;
        }

        /// <summary>
        /// Copies the checked instrument bursts into the document on a BackgroundWorker. The
        /// button's parent, its form, the form's cursor and clones of the checked items are stored
        /// in fields first, because the worker and completion handlers read them from there.
        /// </summary>
        private void btReadSelectBurst_Click(object sender, EventArgs e)
        {
            Control parent = ((Button)sender).Parent;
            Form parentForm = ((Button)sender).FindForm();
            Cursor csr = parentForm.Cursor;
            parentForm.Cursor = Cursors.WaitCursor;
            ListView.CheckedListViewItemCollection lstCheckedItems = lstvInstrBurst.CheckedItems;

            _cParent = parent;
            _fParent = parentForm;
            _csr = csr;
            _lstItemChecked = new List<ListViewItem>();
            ListViewItem newItem;
            // The worker iterates _lstItemChecked, a separate list built here, instead of reading
            // lstvInstrBurst.CheckedItems from its thread.
            foreach (ListViewItem item in lstCheckedItems)
            {
                newItem = (ListViewItem)item.Clone();
                _lstItemChecked.Add(newItem);
            }

            // The progress form has no cancel button, and the worker is created without
            // cancellation support, so a copy cannot be stopped once started.
            _frmWait = new FrmProgressing();
            _frmWait.SetCancelButtonVisibility(false);
            _frmWait.Title = DatacalApp.Title + " : " + Resource.IDS_READ_SELECT_BURST + "...";
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = false;
            /* Add the event handler to do Work */
            bw.DoWork += new DoWorkEventHandler(bw_DoWork_ReadSelectedBursts);
            /* Add the event handler to indicate what has to be done after the work has been completed */
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted_ReadSelectedBursts);
            /* Add the event handler to handle progress */
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged_ReadSelectedBursts);
            /* Start the worker thread */
            bw.RunWorkerAsync();
            /* Open the window to show the progress of the background task */
            _frmWait.ShowDialog();
            // ShowDialog blocks until the completion handler closes _frmWait, so the tree is
            // redrawn and the cursor restored only after the worker has finished.
            DisplayTreeviewMemBurstsList(true);

            _fParent.Cursor = _csr;
        }

        /// <summary>
        /// Runs on the worker thread. For each cloned item it reads the burst's points from the
        /// instrument and skips the burst if its signature already exists and the user answers No.
        /// It then asks for a new name while the name is taken, saves the renamed clone to a new
        /// file and appends a new MemBurstElem to Document.MemBurstList. Progress bar and message
        /// updates go straight to _frmWait from this thread.
        /// </summary>
        private void bw_DoWork_ReadSelectedBursts(object sender, DoWorkEventArgs eventarg)
        {
            int nPercent = 0;
            string strText;

            strText = " ";
            
            System.Threading.Thread.Sleep(500);
            // Counts the cloned items; an empty selection returns before the divisions below,
            // which would otherwise divide by zero.
            _nBurstCount = 0;
            foreach (ListViewItem item in _lstItemChecked)
            {
                _nBurstCount++;
            }
            if (_nBurstCount == 0)
                return;
            _frmWait.SetProgressBarMaximum(100);

            _iBurstCount = 0;
            // Progress is kept in tenths of a percent. With 4 bursts nDeltaPercent is 1000 / 4 =
            // 250 and nDeltaPercent2 is 25, a quarter of one burst's share in tenths.
            int nDeltaPercent = 1000/_nBurstCount;
            int nDeltaPercent2 = nDeltaPercent / 10;
            nPercent = 0;

            foreach (ListViewItem item in _lstItemChecked)
            {
                _iBurstCount++;
                // Integer arithmetic makes this add nDeltaPercent2 / 10: with 4 bursts, starting
                // at 0 the bar shows (0 + 25) / 10 = 2 before the first read.
                nPercent = (nPercent * 10 + nDeltaPercent2) / 10;

                _frmWait.SetProgressBarValue(nPercent);
                System.Threading.Thread.Sleep(250);
                // The item's Tag is read as the MemBurstElem that DisplayInstrBurstListPanel put
                // there.
                MemBurstElem memBurstElem = (MemBurstElem)item.Tag;

                _frmWait.SetMessage(memBurstElem.MemBurst.Name + "...");
                // Points are read into the element's own burst. If the read fails, the rest of
                // this item is skipped and nPercent is not brought up to this burst's share.
                if (_document.InstrComponent.ReadMemoryBurstPoints(memBurstElem.MemBurst.Number, memBurstElem.MemBurst) == (int)eErrCode.AOIP_ERR_NONE)
                {
                    // The signature is taken before any rename, so two copies that differ only in
                    // name still match.
                    int nBurstSignature = memBurstElem.MemBurst.GetSignature();

                    bool bAlreadyExist = false;
                    // Duplicate detection compares signatures only; names play no part here.
                    foreach (MemBurstElem bElem in Document.MemBurstList)
                    {
                        if (bElem.Signature == nBurstSignature)
                        {
                            bAlreadyExist = true;
                            break;
                        }
                    }

                    // Resets progress to this burst's full share in whole percent: for the first
                    // of 4 bursts (1 * 1000) / 4 = 250, then 250 / 10 = 25.
                    nPercent = (_iBurstCount * 1000) / _nBurstCount;
                    nPercent = nPercent / 10;

                    // Shows the bar slightly below the full share, (25 * 10 - 25) / 10 = 22, until
                    // the save below succeeds and moves it to 25.
                    _frmWait.SetProgressBarValue((nPercent * 10 - nDeltaPercent2) / 10);
                    System.Threading.Thread.Sleep(250);
                    // Answering No to the duplicate question skips this burst; Yes goes on to save
                    // a second copy under a new name.
                    if (bAlreadyExist)
                    {
                        strText = string.Format(_resourceFile.GetString("IDS_MEM_BURST_ALREADY_EXIST"), memBurstElem.MemBurst.Name) +
                            "\n" + _resourceFile.GetString("IDS_ASK_ADD_MEM_BURST");

                        // This dialog and the name prompt below are opened on the UI thread,
                        // owned by the progress form that is modal there.
                        DialogResult diRes = (DialogResult)_frmWait.Invoke(new Func<DialogResult>(delegate { return MessageBox.Show(_frmWait, strText, DatacalApp.Title,
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1); }));
                        if (diRes == DialogResult.No)
                            continue;
                    }

                    /* First save the burst in the documentation directory */
                    MemoryBurst mburst = (MemoryBurst)memBurstElem.MemBurst.Clone();

                    // ask for new name
                    DlgGetLine dlg = new DlgGetLine();
                    // The same DlgGetLine is reused for every prompt for this burst, so each
                    // prompt starts with the last name typed.
                    dlg.TitleText = DatacalApp.Title + " : " + Resource.IDS_ENTERING_BURST_NAME;

                    // The prompt starts from the instrument's name; the clone keeps that name
                    // unless the loop below runs.
                    dlg.LineText = memBurstElem.MemBurst.Name;

                    DialogResult diRes2;
                    bool bCancelEntry = false;
                    // The name loop runs on the UI thread through Invoke, and bCancelEntry is set
                    // there and read back here after Invoke returns.
                    _frmWait.Invoke(new MethodInvoker(delegate {
                    // Repeats while a document burst already has the typed name. If the first name
                    // is free the dialog never opens and the clone keeps its original name.
                    while (_document.GetMemoryBurstByName(dlg.LineText) != null)
                    {
                        dlg.MessageText = string.Format(Resource.IDS_ASK_NEW_BURST_NAME, dlg.LineText);
                        diRes2 = dlg.ShowDialog(_frmWait);
                        if (diRes2 == DialogResult.Cancel)
                        {
                            bCancelEntry = true;
                            break;
                        }
                        mburst.Name = dlg.LineText;
                    }
                    }));
                    // A cancelled name prompt skips saving this burst but the loop goes on with
                    // the next one.
                    if (!bCancelEntry)
                    {
                        // The file name is derived from the final burst name, so it is generated
                        // only after the rename loop.
                        string pathName = Document.GenerateBurstFileName(mburst.Name);
                        
                        if (Document.SaveMemoryBurstFile(mburst, pathName) == (int)eErrCode.AOIP_ERR_NONE)
                        {
                            /* Update burst list progress bar */
                            _frmWait.SetProgressBarValue(nPercent);
                            System.Threading.Thread.Sleep(250);
                            // The new element records the file path, the signature taken before
                            // renaming, the renamed clone and the next free identifier, and is
                            // appended to the document list only after the file was saved.
                            MemBurstElem memBurst = new MemBurstElem();
                            memBurst.PathName = pathName;
                            memBurst.Signature = nBurstSignature;
                            memBurst.MemBurst = mburst;
                            memBurst.NumIdent = _document.GetNextValidBurstIdent();
                            Document.MemBurstList.Add(memBurst);
                        }
                    }
                }
            }
            
            // After the last burst the message is blanked and the bar set to the last computed
            // value, which is 100 when the last read succeeded, then held for a second before the
            // worker ends.
            strText =  " ";
            _frmWait.SetMessage(strText);
            _frmWait.SetProgressBarValue(nPercent);
            System.Threading.Thread.Sleep(1000);
        }
        /// <summary>
        /// Shows _sMessError with a fixed title. It runs only when the worker reports progress.
        /// </summary>
        private void bw_ProgressChanged_ReadSelectedBursts(object sender, ProgressChangedEventArgs e)
        {
            MessageBox.Show(_sMessError, "Datacal : Err. !?",
			        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        private void bw_RunWorkerCompleted_ReadSelectedBursts(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. Closing _frmWait ends its ShowDialog, which lets
            // btReadSelectBurst_Click go on to redraw the tree.
            _frmWait.Close();
            // An error that stopped the worker is shown; the series copied before it stay listed.
            if (e.Error != null)
                MessageBox.Show(_resourceFile.GetString("IDS_ERR_HEADING") + e.Error.Message, DatacalApp.Title + " : " + Resource.IDS_READ_SELECT_BURST,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
 
        }
        /// <summary>
        /// Sets the progress bar to the given value and returns whether the progress form reports a
        /// cancel request.
        /// </summary>
        private bool ProgressChanged_ReadSelectedBursts(int nBytesQty)
        {
            _frmWait.SetProgressBarValue(nBytesQty);
            return _frmWait.IsCancelRequested();
        }

        /// <summary>
        /// Deletes the checked instrument bursts after confirmation, then reads the instrument list
        /// again and redraws the panel and the tree.
        /// </summary>
        private void btDelSelectBurst_Click(object sender, EventArgs e)
        {
            ListView.CheckedListViewItemCollection lstCheckedItems = lstvInstrBurst.CheckedItems;

            /* Check if item selected */
            if (lstCheckedItems.Count == 0)
                return;

            /* Confirm deletion from user */
            string strText = _resourceFile.GetString("IDS_ASK_DELETE_INSTR_BURSTS") + "\n";

            #region Check if bursts with same number are checked to remove : deletion should only be done on 
            //memory burst number #1
            foreach (ListViewItem item in lstCheckedItems)
            {
                // Each checked item's burst name is added to the confirmation text, together with
                // any unchecked item that shares its number.
                MemBurstElem membElem = (MemBurstElem)item.Tag;
                int nBurstNumber = membElem.MemBurst.Number;

                strText = strText + membElem.MemBurst.Name + "\n";
                for (int k = 0; k < lstvInstrBurst.Items.Count; k++)
                {
                    MemBurstElem mbi = (MemBurstElem)lstvInstrBurst.Items[k].Tag;
                    // Items sharing a number with a checked item are checked here and listed in
                    // the message, so the user confirms the full set that goes with that number.
                    if ((mbi.MemBurst.Number == nBurstNumber) && (mbi != membElem) && !(lstvInstrBurst.Items[k].Checked))
                    {
                        strText = strText + mbi.MemBurst.Name + "\n";
                        lstvInstrBurst.Items[k].Checked = true;
                    }
                }
            }
            #endregion
            // The default button is No, so pressing Enter does not delete.
            DialogResult diRes = MessageBox.Show(strText, DatacalApp.Title,
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                  MessageBoxDefaultButton.Button2);
            if (diRes == DialogResult.No)
                return;


            /* Delete the burst in instrument */
            {
                List<MemoryBurst> uniqueBurstList = new List<MemoryBurst>();

                //create a unique burst list
                foreach (ListViewItem item in lstCheckedItems)
                {
                    // Keeps one burst per number, since the instrument deletes by number; the
                    // first checked item with a number supplies the name passed along with it.
                    if (!BurstSameNumberExists(uniqueBurstList, ((MemBurstElem)item.Tag).MemBurst.Number))
                        uniqueBurstList.Add(((MemBurstElem)item.Tag).MemBurst);
                }

                // Each pass takes the highest number strictly below the previous pass's number.
                // For numbers {3, 7, 5} the passes pick 7, then 5, then 3. nLastDeletedNumber
                // starts at int.MaxValue so the first pass can accept any number.
                int nLastDeletedNumber = int.MaxValue;
                //now purge the bursts in decreasing order to prevent memory issues with instrument
                for (int j = 0; j < uniqueBurstList.Count; j++)
                {
                    // Starting from 0 means only burst numbers above 0 can be picked.
                    int nHighestNumber = 0;
                    MemoryBurst highestFound = null;

                    foreach (MemoryBurst mb in uniqueBurstList)
                    {
                        if ((mb.Number > nHighestNumber) && (mb.Number < nLastDeletedNumber))
                        {
                            nHighestNumber = mb.Number;
                            highestFound = mb;
                        }
                    }

                    // The result of the delete call is not checked; a failed delete still moves on
                    // to the next lower number.
                    Document.InstrComponent.DeleteMemoryBurst(nHighestNumber, highestFound.Name);
                    nLastDeletedNumber = nHighestNumber;
                }

                // The instrument list is read again so the panel shows what the instrument holds
                // after the deletions, including any renumbering.
                GetInstrMemoryBurstList();
                DisplayInstrBurstListPanel();
                DisplayTreeviewMemBurstsList(true);
            }
        }

        private static bool BurstSameNumberExists(List<MemoryBurst> list, int number)
        {
            foreach (MemoryBurst item in list)
            {
                if (item.Number == number) return true;
            }

            return false;
        }

        /// <summary>
        /// Fills lstvLocalBurst from Document.MemBurstList with the same columns and image as the
        /// instrument panel; each item's Tag holds the document element.
        /// </summary>
        private void DisplayLocalBurstListPanel()
        {
            lstvLocalBurst.Items.Clear();
            foreach (MemBurstElem mBurst in Document.MemBurstList)
            {
                ListViewItem item;
                item = new ListViewItem(mBurst.MemBurst.Name);
                item.SubItems.Add(mBurst.MemBurst.PointsQty.ToString());
                item.SubItems.Add(mBurst.MemBurst.DateFirstPoint.ToString());
                item.SubItems.Add(mBurst.MemBurst.MeasureFct.ToString());
                item.SubItems.Add(mBurst.MemBurst.Unit);
                item.ImageIndex = 6;
                item.Tag = mBurst;

                lstvLocalBurst.Items.Add(item);
            }
        }

        /// <summary>
        /// Exports each checked local burst to its own semicolon-separated file chosen by the user.
        /// A Cancel in the file dialog skips only that burst.
        /// </summary>
        private void btExportLocalBurst_Click(object sender, EventArgs e)
        {
            Form parentForm = ((Button)sender).FindForm();
            Cursor csr = parentForm.Cursor;
            ListView.CheckedListViewItemCollection lstCheckedItems = lstvLocalBurst.CheckedItems;

            /* Check if item selected */
            if (lstCheckedItems.Count == 0)
                return;

            SaveFileDialog dlg = new SaveFileDialog();
            string strFilter = _resourceFile.GetString("IDS_FIELD_CSV_FILES") +
                        " (*." + DatacalApp.EXPORT_EXCEL_FILE_EXTENSION.ToLower() + ")";
            dlg.Filter = strFilter + "|*." + DatacalApp.EXPORT_EXCEL_FILE_EXTENSION;
            // The built-in overwrite prompt is off; the loop below asks its own question about
            // existing files.
            dlg.OverwritePrompt = false;
            dlg.InitialDirectory = System.IO.Path.GetDirectoryName(Document.ConfigFileName);
            foreach (ListViewItem item in lstCheckedItems)
            {
                MemBurstElem memBurstElem = (MemBurstElem)item.Tag;
                DialogResult diRes;
                // Loops until the user picks a new file name or confirms overwriting an existing
                // one. Answering No to the overwrite question shows the file dialog again for the
                // same burst.
                do
                {
                    dlg.Title = _resourceFile.GetString("IDS_NEW_EXPORT_FILE") + " " + memBurstElem.MemBurst.Name;
                    dlg.FileName = memBurstElem.MemBurst.Name;
                    
                    diRes = dlg.ShowDialog();
                    // Breaking with Cancel skips this burst below; breaking with a new file name
                    // goes on to write it.
                    if (diRes == DialogResult.Cancel || !File.Exists(dlg.FileName))
                        break;
                    diRes = MessageBox.Show(_resourceFile.GetString("IDS_EXPORT_FILE_ALREADY_EXIST"), DatacalApp.Title,
                       MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                } while (diRes != DialogResult.Yes);
                if (diRes == DialogResult.Cancel)
                    continue;

                parentForm.Cursor = Cursors.WaitCursor;
                try
                {
                    string strText;
                    /* First save the document in CSV File */
                    strText = "";

                    // FileMode.Create truncates an existing file. Encoding.Default writes in the
                    // system's default ANSI code page.
                    FileStream fb = new System.IO.FileStream(
                                     dlg.FileName, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new System.IO.StreamWriter(
                                          fb, Encoding.Default);
                    // The header lines are label;value pairs, with labels taken from the resource
                    // file in the current language.
                    sw.WriteLine(_resourceFile.GetString("IDS_BURST_NAME") + ";" + memBurstElem.MemBurst.Name);
                    sw.WriteLine(_resourceFile.GetString("IDS_POINTS_QUANTITY") + ";" + memBurstElem.MemBurst.PointsQty.ToString());
                    sw.WriteLine(_resourceFile.GetString("IDS_FIRST_POINT_DATE") + ";" + memBurstElem.MemBurst.DateFirstPoint.ToString());
                    sw.WriteLine(_resourceFile.GetString("IDS_LAST_POINT_DATE") + ";" + memBurstElem.MemBurst.DateLastPoint.ToString());
                    sw.WriteLine(_resourceFile.GetString("IDS_MEAS_FUNCTION") + ";" + memBurstElem.MemBurst.MeasureFct);
                    sw.WriteLine(_resourceFile.GetString("IDS_UNIT_DATE") + ";" + memBurstElem.MemBurst.Unit);

                    #region write ENRE, Scaling, Tare state
                    // Any record type other than programmed or free is written as calculated.
                    if (memBurstElem.MemBurst.TypeEnreg == eMemoryTypeEnreg.AOIP_MEMORY_TYPE_PROG)
                        strText = _resourceFile.GetString("IDS_ENREG_PROG");
                    else if (memBurstElem.MemBurst.TypeEnreg == eMemoryTypeEnreg.AOIP_MEMORY_TYPE_FREE)
                        strText = _resourceFile.GetString("IDS_ENREG_FREE");
                    else 
                        strText = _resourceFile.GetString("IDS_ENREG_CALCUL");
                    sw.WriteLine(_resourceFile.GetString("IDS_TYPE_ENREG") + ";" + strText);

                    if (memBurstElem.MemBurst.ScalingOn)
                        strText = _resourceFile.GetString("IDS_ACTIVE");
                    else
                        strText = _resourceFile.GetString("IDS_INACTIVE");
                    sw.WriteLine(_resourceFile.GetString("IDS_SCALING") + ";" + strText);

                    if (memBurstElem.MemBurst.TareOn)
                        strText = _resourceFile.GetString("IDS_ACTIVE");
                    else
                        strText = _resourceFile.GetString("IDS_INACTIVE");
                    sw.WriteLine(_resourceFile.GetString("IDS_TAR") + ";" + strText);

                    // Calculated bursts write their formula; all others write channel number,
                    // instrument model and serial.
                    if (memBurstElem.MemBurst.TypeEnreg == eMemoryTypeEnreg.AOIP_MEMORY_CALCULUS)
                        sw.WriteLine(_resourceFile.GetString("IDS_CALCUL_FORMULA") + ";" + memBurstElem.MemBurst.Calcul);
                    else
                    {
						sw.WriteLine(_resourceFile.GetString("IDS_CHAN_NUMBER") + ";" + memBurstElem.MemBurst.ChanNumber);
						sw.WriteLine(_resourceFile.GetString("IDS_INSTR_MODEL") + ";" + memBurstElem.MemBurst.InstrumentModel);
						sw.WriteLine(_resourceFile.GetString("IDS_INSTR_SERIAL") + ";" + memBurstElem.MemBurst.InstrumentSerial);
					}
                    #endregion

                    /* Load the burst point */
                    if (memBurstElem.IsPointsLoaded() == false)
                    {
                        // If the points file fails to load the whole export returns, after closing
                        // the file and restoring the cursor. Any remaining checked series are not
                        // exported.
                        if (Document.LoadMemoryBurstFile(memBurstElem.MemBurst, memBurstElem.PathName,
                                                        true) != (int)eErrCode.AOIP_ERR_NONE)
                        {
                            // The file has already received the header lines when this return
                            // runs, so a partial file is left on disk.
                            sw.Close();
                            parentForm.Cursor = csr;
                            return;
                        }
                    }
                    // A column header line separates the header from the point rows.
                    sw.WriteLine(_resourceFile.GetString("IDS_TIME_FIELD") + ";" + 
                                 _resourceFile.GetString("IDS_MEASURE_FIELD"));

                    // One row per point: time stamp, then the measure text produced by the point
                    // itself.
                    foreach (MemoryPoint mPoint in memBurstElem.MemBurst.LstMemoryPoints)
                    {
                        strText = mPoint.timeStamp.ToString() + ";" + mPoint.GetMeasureText();
                        sw.WriteLine(strText);
                    }
                    sw.Close();
                    fb.Close();
                    sw.Dispose();
                    fb.Dispose();
                    
                }
                catch (System.Exception exp)
                {
                    // An exception during writing shows the message and the loop goes on with the
                    // next checked burst.
                    parentForm.Cursor = csr;
                    MessageBox.Show(_resourceFile.GetString("IDS_ERR_HEADING") + exp.Message, DatacalApp.Title +
                            " : " + _resourceFile.GetString("IDS_SAVE_EXPORT_FILE"),
			            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                parentForm.Cursor = csr;
            }
        }

        /// <summary>
        /// Removes the checked local bursts from Document.MemBurstList after confirmation, then
        /// redraws the tree and the local panel. Only the document list is changed here.
        /// </summary>
        private void btSupprLocalBurst_Click(object sender, EventArgs e)
        {
            ListView.CheckedListViewItemCollection lstCheckedItems = lstvLocalBurst.CheckedItems;

            /* Check if item selected */
            if (lstCheckedItems.Count == 0)
                return;

            /* Confirm deletion from user */
            string strText = _resourceFile.GetString("IDS_ASK_DELETE_LOCAL_BURSTS") + "\n";
            foreach (ListViewItem item in lstCheckedItems)
            {
                MemBurstElem membElem = (MemBurstElem)item.Tag;
                strText = strText + membElem.MemBurst.Name + "\n";
            }
            // The default button is No, as for the instrument deletion.
            DialogResult diRes = MessageBox.Show(strText, DatacalApp.Title,
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                  MessageBoxDefaultButton.Button2);
            if (diRes == DialogResult.No)
                return;

            foreach (ListViewItem item in lstCheckedItems)
            {
                MemBurstElem membElem = (MemBurstElem)item.Tag;
                // Removal is by element, matching the object stored in the item's Tag.
                Document.MemBurstList.Remove(membElem);
            }

            DisplayTreeviewMemBurstsList(true);
            DisplayLocalBurstListPanel();
        }
        /// <summary>
        /// Builds a computed burst from a formula. The settings dialog is shown again until every
        /// check passes. The burst is then evaluated point by point, saved to a file, added to the
        /// document and selected in the tree. Cancel in the dialog leaves without changes.
        /// </summary>
        private void AddCalculBurst_Click(object sender, EventArgs e)
        {
            MemoryBurst mBurst = new MemoryBurst();
            CCalcul calcul = new CCalcul(mBurst, _document);
            DlgBurstConfig dlgBurst = new DlgBurstConfig();
            dlgBurst.Title = Resource.IDS_NEW_CALCUL_BURST;
            dlgBurst.Document = _document;
            dlgBurst.Calcul = calcul;

            DialogResult diRes;
            int iPointsQty = 0;
            MemoryBurst sMBurst = null;
            bool bLoadFailed = false;

            /* Ask for burst name, unit, formula, nb point */
            while (true)
            {
                // Each failed check below shows a message and loops back to this dialog.
                diRes = dlgBurst.ShowDialog();
                if (diRes == DialogResult.Cancel)
                {
                    return;
                }

                // The name must pass the document's validity rule and must not already be used by
                // another burst.
                if (!_document.IsValidBurstName(dlgBurst.BurstName))
                {
                    MessageBox.Show(Resource.IDS_ERR_BAD_BURST_NAME, DatacalApp.Title +
                                    " : " + Resource.IDS_BURST_CALCUL_GENER, MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    continue;
                }

                uint uBurstId = 0;
                if (_document.GetMemoryBurstIdByName(dlgBurst.BurstName, ref uBurstId))
                {
                    MessageBox.Show(Resource.IDS_ERR_BURST_NAME_EXIST, DatacalApp.Title +
                                    " : " + Resource.IDS_BURST_CALCUL_GENER, MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    continue;
                }

                // SetExpr parses the formula into calcul and reports an error code; iErrPos
                // receives a position but only the code is used below.
                int iErrPos = 0;
                /* Set the calcul variable list from the calcul */
                eCalculErreur eRes = calcul.SetExpr(dlgBurst.BurstCalcul, ref iErrPos);
                if (eRes != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                {
                    // The error enum's name is used as a resource key, and every '®' in the text
                    // is turned into a line break.
                    string strError = eRes.ToString();
                    string strMessErr = _resourceFile.GetString(strError).Replace("®", "\n");
                    MessageBox.Show(Resource.IDS_ERR_CALCUL_FORMULA + " : " + strMessErr, DatacalApp.Title +
                                    " : " + Resource.IDS_BURST_CALCUL_GENER, MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    continue;
                }

                iPointsQty = 0;
                // The point count is either typed in the dialog or taken from the PointsQty of
                // another burst found by name.
                if (dlgBurst.SrcPointsQty == eSrcBurstPointsQty.SRC_BURST_POINTSQTY_SPEC)
                    iPointsQty = dlgBurst.PointsQty;
                else
                {
                    string strNameSrc = dlgBurst.BurstNameForPointsQty;
                    MemoryBurst segMBurst = _document.GetMemoryBurstByName(strNameSrc);
                    if (segMBurst != null)
                        iPointsQty = segMBurst.PointsQty;
                    else
                    {
                        string strErr = string.Format(Resource.IDS_ERR_BURST_NOT_FOUND, strNameSrc);
                        MessageBox.Show(strErr, DatacalApp.Title +
                                        " : " + Resource.IDS_BURST_CALCUL_GENER, MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                        continue;
                    }
                }

                sMBurst = null;
                // When time stamps come from another burst, that burst's points are loaded now, so
                // a missing file is found before any computing starts.
                if (dlgBurst.SrcPeriod == eSrcBurstPeriod.SRC_BURST_PERIOD_BURST)
                {
                    string strNameSrc = dlgBurst.BurstNameForPeriod;
                    MemBurstElem segMBElem = _document.GetMemoryBurstElemByName(strNameSrc);
                    if (segMBElem != null)
                    {
                        // A failed load breaks out of the retry loop with bLoadFailed set, which
                        // makes the method return without computing, saving or listing.
                        if (segMBElem.IsPointsLoaded() == false)
                        {
                            if (Document.LoadMemoryBurstFile(segMBElem.MemBurst, segMBElem.PathName,
                                                            false) != (int)eErrCode.AOIP_ERR_NONE)
                            {
                                bLoadFailed = true;
                                break;
                            }
                        }
                        sMBurst = segMBElem.MemBurst;
                    }
                    else
                    {
                        string strErr = string.Format(Resource.IDS_ERR_BURST_NOT_FOUND, strNameSrc);
                        MessageBox.Show(strErr, DatacalApp.Title +
                                        " : " + Resource.IDS_BURST_CALCUL_GENER, MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                        continue;
                    }
                }

                // All checks passed; leave the dialog loop.
                break;
            }

            // If the load failed, nothing is computed, saved or listed.
            if (!bLoadFailed)
            {
                /* Begin to compute the value of calcul */
                mBurst.Name = dlgBurst.BurstName;
                // The new burst is marked as calculated on channel 0 with 4 decimals shown, and
                // any old points are cleared.
                mBurst.Unit = dlgBurst.BurstUnit;
                mBurst.Calcul = dlgBurst.BurstCalcul;
                mBurst.ChanNumber = 0;
                mBurst.DecimalAffQty = 4;
                mBurst.TypeEnreg = eMemoryTypeEnreg.AOIP_MEMORY_CALCULUS;
                mBurst.MeasureFct = Resource.IDS_FUNCT_BURST_CALCUL;
                // The document's calculation start date and the burst's first point date receive
                // the same DateTime.Now value.
                mBurst.DateFirstPoint = _document.CalculStartDate = DateTime.Now;
                mBurst.LstMemoryPoints.Clear();

                // Init Calcul time base
                if (dlgBurst.SrcPeriod == eSrcBurstPeriod.SRC_BURST_PERIOD_SPEC)
                    _document.CalculTimeStamp = dlgBurst.DelayFirstPoint; 
                else
                    _document.CalculTimeStamp = 0.0;

                // The evaluation below runs on the UI thread under a wait cursor.
                Cursor csr = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                double dVarResult = 0.0;
                // With a given period, time starts at DelayFirstPoint and steps by Period: a delay
                // of 1.0 and period 0.5 over 3 points gives stamps 1.0, 1.5 and 2.0. With a source
                // burst, each stamp is that burst's i-th stamp.
                for (int i = 0; i < iPointsQty; i++)
                {
                    if (dlgBurst.SrcPeriod == eSrcBurstPeriod.SRC_BURST_PERIOD_BURST)
                    {
                        // A negative stamp from the source burst ends the loop early, so the burst
                        // can hold fewer points than requested.
                        double dNewTime = sMBurst.GetTimeStampByIndice(i);
                        if (dNewTime < 0.0)
                            break;
                        _document.CalculTimeStamp = dNewTime;
                    }
                    
                    // DoCalc is called after _document.CalculTimeStamp holds the current stamp.
                    // Its error code is stored with each point, so failed evaluations still
                    // produce a point.
                    eCalculErreur eRes = calcul.DoCalc(ref dVarResult);
                    MemoryPoint mPoint = new MemoryPoint(dVarResult, _document.CalculTimeStamp, (int)eRes);
                    mBurst.LstMemoryPoints.Add(mPoint);
                    // The period step comes after the point is stored, so the first point sits at
                    // the start delay.
                    if (dlgBurst.SrcPeriod == eSrcBurstPeriod.SRC_BURST_PERIOD_SPEC)
                        _document.CalculTimeStamp += dlgBurst.Period;
                }
                mBurst.PointsQty = mBurst.LstMemoryPoints.Count;
                // Timestamps are in seconds; TimeSpan ticks are 100 ns, so 2.5 s gives 25,000,000
                // ticks. If no point was produced, the last point date is the first one.
                TimeSpan timeSpan = (mBurst.PointsQty == 0) ? TimeSpan.Zero : new TimeSpan((long)(mBurst.LstMemoryPoints[mBurst.PointsQty - 1].timeStamp * 10000000));
                mBurst.DateLastPoint = mBurst.DateFirstPoint + (timeSpan);

                this.Cursor = csr;
            }
            else
                return;
            /* Now save the calcul burst in file and burst list */
            Cursor save = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            // The file name comes from the burst name; if the save fails the method returns and
            // nothing is added to the document.
            string strPath = Document.GenerateBurstFileName(mBurst.Name);
            if (Document.SaveMemoryBurstFile(mBurst, strPath) != (int)eErrCode.AOIP_ERR_NONE)
            {
                this.Cursor = save;
                return;
            }

            // The element takes the signature of the computed burst and a clone of it, so later
            // edits to mBurst do not reach the stored element.
            MemBurstElem memBurst = new MemBurstElem();
            memBurst.PathName = strPath;
            memBurst.Signature = mBurst.GetSignature();
            memBurst.MemBurst = (MemoryBurst)mBurst.Clone();
            memBurst.NumIdent = _document.GetNextValidBurstIdent();
            Document.MemBurstList.Add(memBurst);

            // The tree is rebuilt before selection so the new element has a node to find.
            DisplayTreeviewMemBurstsList(true);

            // Select the new burst in tree view
            DoSelectMemBurstInTreeview(memBurst);

            // Points are shown for the burst that is now selected in the tree.
            DoDisplayBurstPointsList();
            this.Cursor = save;
        }
        /// <summary>
        /// Deletes the burst selected in the tree, doing nothing when no node is selected or the
        /// node has no Tag.
        /// </summary>
        private void deleteBurst_Click(object sender, EventArgs e)
        {
            TreeNode seleNode = this.tvMainDoc.SelectedNode;

            /* Test if a local burst is selected */
            if (seleNode == null)
                return;
            if (seleNode.Tag == null)
                return;
            DoDeleteLocalBurst();
        }
        /// <summary>
        /// The cast fails for nodes whose Tag is not a burst element, such as the uint category
        /// tags, and the method then returns without asking. After a confirmed removal the tree is
        /// rebuilt and the first top-level node is selected.
        /// </summary>
        private void DoDeleteLocalBurst()
        {
            MemBurstElem memBurst;
            TreeNode seleNode = this.tvMainDoc.SelectedNode;
           
            try
            {
                memBurst = (MemBurstElem)(seleNode.Tag);
            }
            catch (System.Exception exp)
            {
                return;
            }

            /* Confirm deletion from user */
            string strText = "";
            strText = string.Format(_resourceFile.GetString("IDS_MEM_ASK_BURST_DELETE"),
                                    memBurst.MemBurst.Name);
            // The default button is No.
            DialogResult diRes = MessageBox.Show(strText, DatacalApp.Title,
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                  MessageBoxDefaultButton.Button2);
            if (diRes == DialogResult.No)
                return;

            /* Remove burst from list */
            Document.MemBurstList.Remove(memBurst);
            DisplayTreeviewMemBurstsList(true);

            /* Reset selection to Doc */
            this.tvMainDoc.SelectedNode = tvMainDoc.Nodes[0];
        }
        /// <summary>
        /// Plots the selected local burst, loading its points from its file first if needed; a
        /// failed load returns without plotting. Selection then moves to the third top-level node
        /// and the graph panel is brought to the front.
        /// </summary>
        private void displayBurst_Click(object sender, EventArgs e)
        {
            TreeNode seleNode = this.tvMainDoc.SelectedNode;

            /* Test if a local burst is selected */
            if (seleNode == null)
                return;
            if (seleNode.Tag == null)
                return;
            MemBurstElem memBurst;
            try
            {
                memBurst = (MemBurstElem)(seleNode.Tag);
            }
            catch (System.Exception exp)
            {
                return;
            }

            /* Load the burst point */
            if (memBurst.IsPointsLoaded() == false)
            {
                if (Document.LoadMemoryBurstFile(memBurst.MemBurst, memBurst.PathName,
                                                true) != (int)eErrCode.AOIP_ERR_NONE)
                    return;
            }

            /* Display points */
            AddBurstPlotToGraphVue(memBurst);

            /* TreeView SelectedNode -> GraphVue Config */
            this.tvMainDoc.SelectedNode = this.tvMainDoc.Nodes[2];
            /* Show the designated control  */
            GraphBurstPanel.BringToFront();
        }
        /// <summary>
        /// Turns on label editing for the tree and starts an in-place edit of the selected node's
        /// text, unless that node is already being edited. Nodes without a Tag are not editable
        /// here.
        /// </summary>
        private void renameBurst_Click(object sender, EventArgs e)
        {
            TreeNode seleNode = this.tvMainDoc.SelectedNode;

            /* Test if a record is selected */
            if (seleNode == null)
                return;
            if (seleNode.Tag == null)
                return;

            tvMainDoc.LabelEdit = true;
            if (!seleNode.IsEditing)
            {
                seleNode.BeginEdit();
            }
        }
    }
}
