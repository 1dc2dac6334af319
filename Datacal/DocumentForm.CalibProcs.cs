using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using AoipInstrLib;

namespace Datacal
{
    public partial class DocumentForm : Form
    {
        #region Friend Button click
		private void btReadselectedCalib_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.ListView.CheckedListViewItemCollection checkedItems = this.listvInstrCalibProc.CheckedItems;
			string SNWithoutProc = "";
			if (checkedItems.Count == 0) return;
			// The wait cursor is set on the owning form and put back after the loop, before the
			// summary message is shown.
			System.Windows.Forms.Cursor oldCursor = this.CalibProcInstrListPanel.FindForm().Cursor;
			this.CalibProcInstrListPanel.FindForm().Cursor = System.Windows.Forms.Cursors.WaitCursor;
			CalibProcElem calibProcelemSelected = null;					//to store currenlly selected CaliProcElem
			CalibProcElem calibProcelemCreated = null;					//to store currenlly created CaliProcElem (copy of instr calibprocelem)
			bool bExist;
			foreach (ListViewItem item in checkedItems)
			{
				if (item.Tag is CalibProcElem)
				{
					CalibProcElem calibProcelem = (CalibProcElem)item.Tag;
					bExist = false;
					foreach (CalibProcElem elem in _document.CalibProcList)
					{
						// Equality of CalibProc data decides a duplicate. If the user still says
						// Yes, a second local procedure with equal data is added.
						if (calibProcelem.CalibProc.Equals(elem.CalibProc))//si dans la liste il y a les mêmes caractéristiques (device, num, file name, SN min/max, software version...) que l'élément CalibProc qu'on vient de lire
						{
							bExist = true;
							break;
						}
					}
					if (bExist)
					{
                        string s2 = _resourceFile.GetString("IDS_CALIB_PROC_ALREADY_EXIST");
						s2 = string.Format(s2, calibProcelem.GetName());
                        string s = s2 + "\n" +_resourceFile.GetString("IDS_ASK_ADD_CALIB_PROC");
						System.Windows.Forms.DialogResult res = MessageBox.Show(s, DatacalApp.Title,
											 MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
						if (res == DialogResult.No)
							continue;
					}
					//Make new calibproc elem with data from instr
					CalibProcElem cpelem = new CalibProcElem(_document.InstrModel);
                    // A clone is taken so later edits to the local copy do not change the element
                    // shown in the instrument list, and the reverse.
                    cpelem.CalibProc=(CalibrationProc)calibProcelem.CalibProc.Clone();
                    cpelem.ProcSignature = calibProcelem.ProcSignature;
					_document.CalibProcList.Add(cpelem);
					// Remembered so reports checked after this procedure in the same list attach
					// to the new local copy.
					calibProcelemSelected = calibProcelem;
					calibProcelemCreated = cpelem;
				}
				if (item.Tag is CalibReportElem)
				{
					// Checked items are handled in list order, so a report only joins the copy
					// made in this run if its procedure was processed before it.
					CalibProcElem calibProcelemOfThisReport = null;
					CalibReportElem calibReportelem = (CalibReportElem)item.Tag;
					CalibProcElem CalibProcelemref = calibReportelem.ECalibProcRef;
					// When the report's own procedure is the one just copied in this run, the
					// report goes under that copy. Otherwise the user is asked which existing
					// local procedure with equal CalibProc data should take the report.
					if (CalibProcelemref != calibProcelemSelected)		//si le CalibProcelem de référence du CalibReportelem est différent du Calibprocelemselected alors il faut demander d'associer le rapport à un autre CalibProcelem ou à aucun
					{
						foreach (CalibProcElem proc in _document.CalibProcList)
						{
							if (CalibProcelemref.CalibProc.Equals(proc.CalibProc))
							{
                                string s2 = _resourceFile.GetString("IDS_ASSOCIATE_REPORT_TO_PROC");
                                s2 = string.Format(s2, calibReportelem.CalibReport.DeviceSerial, proc.GetName());
                                string s = s2 + "\n" + _resourceFile.GetString("IDS_ASK_ASSOCIATE_REPORT");
								System.Windows.Forms.DialogResult res = MessageBox.Show(s, DatacalApp.Title,
											 MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
								if (res == DialogResult.Yes)
								{
									calibProcelemOfThisReport = proc;	//l'utilisateur veut associer le rapport au Calibprocelem proc ayant les mêmes caractéristiques
									break;
								}
							}
						}
						// If the user refuses every candidate, or none has equal data, the report
						// is not copied and its name is listed to the user at the end.
						if (calibProcelemOfThisReport == null)	//l'utilisateur n'a pas voulu lier le rapport à un CalibProc ayant les mêmes caractéristiques
						{
							SNWithoutProc += "\n" + calibReportelem.GetName();
							continue;	//on ne crée pas le Report
						}
					}
					else
					{
						// calibProcelemCreated is null if the user declined to copy the procedure,
						// or if nothing has been created yet.
						calibProcelemOfThisReport = calibProcelemCreated;	//à reporter sur le calibProcelemCreated
					}
					
					bExist = false;
					
                    // Duplicate reports are detected by Signature only, within the target
                    // procedure's ReportList.
                    foreach (CalibReportElem rep in calibProcelemOfThisReport.ReportList)	//si le rapport existe déjà, demander de remplacer ou non
					{
						if (rep.Signature == calibReportelem.Signature)	//si le Calibreport a la même signature
						{
							bExist = true;
							break;
						}
					}
					if (bExist)
					{
                        string s2 = string.Format(_resourceFile.GetString("IDS_CALIB_REPORT_ALREADY_EXIST"), calibReportelem.CalibReport.DeviceSerial);
                        string s = s2 + "\n" +_resourceFile.GetString("IDS_ASK_ADD_CALIB_REPORT");
						System.Windows.Forms.DialogResult res = MessageBox.Show(s, DatacalApp.Title,
											 MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
						if (res == DialogResult.No)
							continue;
					}
					//Make new calibration report elem with data from instr
					CalibReportElem crelem = new CalibReportElem(calibProcelemOfThisReport);
					crelem.CalibReport=(CalibrationReport)calibReportelem.CalibReport.Clone();
					crelem.Signature = calibReportelem.Signature;
					calibProcelemOfThisReport.ReportList.Add(crelem);
				}
			}
			// Both views are refreshed once after all items are processed, not after each copy.
			DisplayTreeviewCalibrationList(true, null, null);
			DisplayCalibProcListPanel(this.listvLocalCalibProc, _document.CalibProcList, false);

			this.CalibProcInstrListPanel.FindForm().Cursor = oldCursor;
			if (SNWithoutProc.Length != 0)
			{
                string s2 = _resourceFile.GetString("IDS_CALIB_REPORT_WITHOUT_PROC");
				string s = s2 + SNWithoutProc;
				System.Windows.Forms.MessageBox.Show(s, DatacalApp.Title,
									 MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
		}
        ////Supprimer CalibrationProc ou CalibrationReport qui sont dans la liste listvInstrCalibProc
        private void btSupprInstrCalib_Click(object sender, EventArgs e)
        {
            string SNCalibHasReport = "";   //si des CalProc ne sont pas supprimés, on les liste dans un MessageBox
            int nDel_Proc = 0;              //compteur CalibProc supprimés
            int nDel_Rep = 0;               //compteur CalibReport supprimés
            System.Windows.Forms.ListView.CheckedListViewItemCollection checkedItems = this.listvInstrCalibProc.CheckedItems;
            if (checkedItems.Count == 0)
                return;
            // The confirmation lists every checked procedure and report and counts them; these
            // counts drive how many passes the delete loops below make.
            string strList = _resourceFile.GetString("IDS_ASK_DELETE_CALIB_PROC") + "\n";
            foreach (ListViewItem item in checkedItems)   //liste des CalibProc et CalibReport pour demander confirmation
            {
                if (item.Tag is CalibProcElem)
                {
                    CalibProcElem elem = (CalibProcElem)item.Tag;
                    strList += _resourceFile.GetString("IDS_TITLE_PROCEDURE") + " " + elem.GetName() + "\n";
                    nDel_Proc++;
                }


                else if (item.Tag is CalibReportElem)
                {
                    CalibReportElem elem = (CalibReportElem)item.Tag;
                    strList += _resourceFile.GetString("IDS_TITLE_REPORT") + " " + elem.GetName() + "\n";
                    nDel_Rep++;
                }
            }
            // No is the default button, so pressing Enter does not delete anything on the
            // instrument.
            DialogResult res = MessageBox.Show(strList, DatacalApp.Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (res == DialogResult.No)
                return;

            // Reports are deleted one per pass, highest CalibReport.Number first, each pass taking
            // the largest number not above the one just deleted, among the reports not deleted
            // yet. With checked reports 2, 5 and 3 the order is 5, 3, 2; two checked reports with
            // the same number (from two procedures) are both deleted, and so is a report 0.
            int cpNrecent = Int32.MaxValue;     //on commence par un indice CalProc le plus grand possible
            CalibReportElem cpr = null;
            List<CalibReportElem> lstRepDone = new List<CalibReportElem>();    //rapports déjà effacés
            // Reports are removed before procedures, so a procedure whose checked reports were all
            // deleted here is still judged by its in-memory ReportList in the next loop.
            for (int i = 0; i < nDel_Rep; i++)  //on efface maintenant les rapports ayant les plus grand index d'abord
            {
                int cpN = -1;
                foreach (ListViewItem item in checkedItems)
                {
                    if (item.Tag is CalibReportElem)// on recherhe le plus grand index CP du CalibProc correspondant au rapport...
                    {
                        CalibReportElem repr = (CalibReportElem)item.Tag;
                        if (repr.CalibReport.Number > cpN && repr.CalibReport.Number <= cpNrecent && !lstRepDone.Contains(repr))    //le rapport CR le plus grand index mais pas au-dessus du plus grand index précédemment effacé
                        {
                            cpN = repr.CalibReport.Number;
                            cpr = repr; //on stocke ce rapport
                        }
                    }
                }
                // Each pass finds a report not deleted yet, because nDel_Rep counts exactly the
                // CalibReportElem items scanned here.
                lstRepDone.Add(cpr);
                CalibProcElem cp = cpr.ECalibProcRef;
                _document.InstrComponent.DeleteCalibrationReport(cp.CalibProc.Number,
                                                                        cpN,
                                                                        cpr.CalibReport.InstrumentFilePath);
                // The local instrument list is updated by report number right after the instrument
                // call; GetInstrCalibProcList rebuilds it from the instrument anyway once both
                // loops finish.
                cp.RemoveReport(cpN);
                cpNrecent = cpN;
            }
            // Same descending walk for procedures, using CalibProc.Number. Procedures numbered 0
            // or below are never picked, because cpN starts at 0 and the test is strict.
            int cpNrecentproc = Int32.MaxValue;     //on commence par un indice CalProc le plus grand possible
            CalibProcElem cpproc = null;
            for (int i = 0; i < nDel_Proc; i++)  // on efface maintenant les CalibProc ayant les plus grands indices d'abord
            {
                int cpN = 0;
                foreach (ListViewItem item in checkedItems)
                {
                    if (item.Tag is CalibProcElem)
                    {

                        CalibProcElem cp = (CalibProcElem)item.Tag;
                        if (cp.CalibProc.Number > cpN && cp.CalibProc.Number < cpNrecentproc)    //le CalibrationProc le plus grand index mais inférieur au plus grand index précédemment effacé
                        {
                            cpN = cp.CalibProc.Number;
                            cpproc = cp;
                        }
                    }
                }
                // A procedure that still has reports is not deleted on the instrument; its name is
                // collected and listed to the user at the end.
                if (cpproc.ReportList.Count == 0)    //est-ce que le CalibProc elem n'a pas de rapports
                    _document.InstrComponent.DeleteCalibrationProc(cpN, cpproc.CalibProc.InstrumentFilePath);
                else
                    SNCalibHasReport += "\n" + cpproc.GetName();     //on se souvient des cales avec rapports associés qu'on a pas supprimé !
                // Also advanced when the procedure was skipped, so the next pass moves on to a
                // lower number rather than picking the same one again.
                cpNrecentproc = cpN;
            }

            GetInstrCalibProcList();                //Enumérer les CalibProc et CalibReport disponibles 
            this.DisplayCalibProcListPanel(this.listvInstrCalibProc, _instrCalibProcList, true);
            DisplayTreeviewCalibrationList(true, "", null);
            if (SNCalibHasReport.Length != 0)       //s'il y a des cales avec rapports qu'on a pas supprimé alors liste-les dans Messagebox
            {
                string str = _resourceFile.GetString("IDS_CALIB_PROCS_WITH_REPORT") + SNCalibHasReport;
                System.Windows.Forms.MessageBox.Show(str, DatacalApp.Title,
                                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }
        //Lire la liste des CalibProc et CalibReport dans le multimêtre en affichant la fenêtre d'attente 
        private void GetInstrCalibProcList()
        {
            _instrCalibProcList.Clear();
            _frmCalibProcListWait_tempListProc = new List<CalibrationProc>();
            //get asynchrone list of calibration procs and calibration reports from instrument
            int nResult = _document.InstrComponent.ReadCalibrationProcsList(_frmCalibProcListWait_tempListProc);
            // A -1 result with an empty list means nothing could be read, so no wait window is
            // opened.
            if (nResult == -1 && _frmCalibProcListWait_tempListProc.Count == 0)
                return;
            //ouvre la fenêtre d'attente de la récupération des CalProcs et CalReports au multimêtre
            _frmCalibProcListWait_nProc = 0;
            _frmCalibProcListWait = new FrmProgressing();
            _frmCalibProcListWait.SetCancelButtonVisibility(false);
            _frmCalibProcListWait.Title = DatacalApp.Title + " : " + Resource.IDS_FORMAT_DISP_CALIB_PROCS_AND_REPORTS + "...";
            
            _frmCalibProcListWait_bworker = new BackgroundWorker();
            _frmCalibProcListWait_bworker.WorkerReportsProgress = true;
            _frmCalibProcListWait_bworker.WorkerSupportsCancellation = false;
            _frmCalibProcListWait_bworker.DoWork += new DoWorkEventHandler(bw_CalibProcListWait_DoWork);
            _frmCalibProcListWait_bworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_CalibProcListWait_RunWorkerCompleted);
            _frmCalibProcListWait_bworker.ProgressChanged += new ProgressChangedEventHandler(
                                                                    bw_CalibProcListWait_ProgressChanged);
            // The UI culture name is passed as the worker argument; DoWork does not read it.
            _frmCalibProcListWait_bworker.RunWorkerAsync(System.Globalization.CultureInfo.CurrentUICulture.Name);
            // ShowDialog blocks here until RunWorkerCompleted closes the window. The calls after
            // it therefore act on a form that is already closed.
            _frmCalibProcListWait.ShowDialog();
            _frmCalibProcListWait.BringToFront();
            _frmCalibProcListWait.SetDesktopLocation(DatacalApp.MainForm.Location.X + (DatacalApp.MainForm.ClientSize.Width - _frmCalibProcListWait.ClientSize.Width) / 2,
                                                    DatacalApp.MainForm.Location.Y + (DatacalApp.MainForm.ClientSize.Height - _frmCalibProcListWait.ClientSize.Height) / 2);
            _frmCalibProcListWait.SetProgressBarMaximum(100);	//raz de la progress bar
            _frmCalibProcListWait.SetProgressBarValue(0);
            _frmCalibProcListWait.SetMessage(_frmCalibProcListWait_nProc.ToString() + " / " + _frmCalibProcListWait_tempListProc.Count.ToString());
        }
        // boucle de récupération des CalibProc et CalibReport dans le multimêtre
        private void bw_CalibProcListWait_DoWork(object sender, DoWorkEventArgs eventarg)
        {
            // Runs on the worker thread. It fills _instrCalibProcList and calls SetMessage on the
            // wait form directly from this thread.
            int percentProgress = 0;	//doit se charger de lire les données dans la liste et la remplir
            //Read InstrCalibProcList
            System.Threading.Thread.Sleep(500);
            foreach (CalibrationProc tempCalibProc in _frmCalibProcListWait_tempListProc)
            {
                // Only procedures that read back with result 0 are counted toward progress and
                // added to the list. For example, with 4 in the list and 3 read, progress ends at
                // 75%.
                if (_document.InstrComponent.ReadCalibrationProc(tempCalibProc.Number, tempCalibProc) == 0)
                {
                    _frmCalibProcListWait_nProc++;
                    // Integer percent, for example 3 * 100 / 4 = 75. The Count is never 0 here,
                    // because the loop only runs over a non-empty list.
                    percentProgress = _frmCalibProcListWait_nProc * 100 / _frmCalibProcListWait_tempListProc.Count;
                    _frmCalibProcListWait_bworker.ReportProgress(percentProgress);
                    _frmCalibProcListWait.SetMessage(_frmCalibProcListWait_nProc.ToString() + " / " + _frmCalibProcListWait_tempListProc.Count.ToString() 
                                                    + " (\"" + tempCalibProc.DeviceName + "\")"
                                                    +"    =>    " + percentProgress.ToString() + "%");
                    System.Threading.Thread.Sleep(500);
                    CalibProcElem CPelem = new CalibProcElem(_document.InstrModel);
                    CPelem.CalibProc = (CalibrationProc)tempCalibProc.Clone();
                    CPelem.ProcSignature = tempCalibProc.GetSignature();
                    if (tempCalibProc.ReportsQty != 0)
                    {
                        List<CalibrationReport> listrep = new List<CalibrationReport>();
                        // If the report list cannot be read, continue skips the procedure
                        // altogether, so it is left out of _instrCalibProcList even though it was
                        // counted in the progress.
                        if (_document.InstrComponent.ReadCalibrationReportsList(tempCalibProc.Number, listrep) != 0)
						{
							//error to get the list, maybe no reports in Instr
							continue;
						}
                        foreach (CalibrationReport rep in listrep)
                        {
                            CalibReportElem repelem = new CalibReportElem(CPelem);
                            repelem.CalibReport = (CalibrationReport)rep.Clone();
                            // The signature is taken from the clone, so it matches the CalibReport
                            // stored in this element.
                            repelem.Signature = repelem.CalibReport.GetSignature();
                            CPelem.ReportList.Add(repelem);
                        }
                    }
                    _instrCalibProcList.Add(CPelem);	//on en profite pour ajouter ici notre Calibproc elem!
                }
            }
            System.Threading.Thread.Sleep(1000);
        }
        private void bw_CalibProcListWait_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            _frmCalibProcListWait.SetProgressBarMaximum(100);
            _frmCalibProcListWait.SetProgressBarValue(e.ProgressPercentage);
        }
        private void bw_CalibProcListWait_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(500);
            _frmCalibProcListWait.Close();
        }
        /// <summary>
        /// This overload with an int is separate from the ProgressChanged event handler. It sets
        /// the bar directly and returns whether cancel was requested.
        /// </summary>
        private bool bw_CalibProcListWait_ProgressChanged(int nQty)
        {
            _frmCalibProcListWait.SetProgressBarValue(nQty);
            return (_frmCalibProcListWait.IsCancelRequested());
        }
        private void ResetInstrCalibProcList()
        {
            _instrCalibProcList.Clear();
            DisplayCalibProcListPanel(listvInstrCalibProc, _instrCalibProcList, true);
            if (tsbtCalibration.Checked == true)
                DisplayTreeviewCalibrationList(true, "", null);
        }
		#endregion 
        #region Panels Events
        //Changer quelque chose sur le panel de la procedure sélectionnée
        private void CalibProcPanel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CalibProcElem calibProcelem = (CalibProcElem)_calibProcPanel.Tag;
			// The signature is refreshed from the edited data before validation, so comparisons
			// made later see the current values.
			calibProcelem.ProcSignature = calibProcelem.CalibProc.GetSignature();	//update CaliProcelem Signature to compare when validated
			TreeNode curTreeNode = tvMainDoc.SelectedNode;
            if (curTreeNode != null && curTreeNode.Tag is CalibProcElem)
                curTreeNode.Text = ((CalibProcElem)curTreeNode.Tag).GetName();	//renommer le noeud actif avec le nom de la procédure
			DisplayCalibProcListPanel(this.listvLocalCalibProc, Document.CalibProcList, false);
		}
		//Changer quelque chose sur le panel
		private void CalibProcPanel_Validated(object sender, System.EventArgs e)
		{
			CalibProcElem calibProcelem = (CalibProcElem)_calibProcPanel.Tag;
			if (calibProcelem.ReportList.Count != 0)
			{
				// A procedure that has reports gets this check against the snapshot in
				// _tempCalibProc; without a snapshot nothing is compared.
				if (_tempCalibProc == null)
					return;
				if (calibProcelem.CalibProc.GetSignature() != _tempCalibProc.GetSignature())	//si les données dans CalibProcelem.CalibProc ont été modifiées
				{
					// The '®' in the resource string stands for a line break.
					DialogResult res = MessageBox.Show(Resource.IDS_CANT_CHANGE_PROC_ETAL.Replace('®', '\n'), DatacalApp.Title,
										MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
					if (res == DialogResult.No)
					{
						// When the user answers No, the edited procedure is sent to the
						// instrument. When the user answers Yes, a new local procedure is made
						// from the snapshot instead.
						this._document.InstrComponent.EditCalibrationProc(calibProcelem.CalibProc);
						return;
					}
					else if (res == DialogResult.Yes)
					{
						DoNewLocalCalibProc(_tempCalibProc);
					}
				}
			}
		}

		private void menuCalibTreeView_Opening(object sender, System.ComponentModel.CancelEventArgs e)		//enable / disable les éléments du menu en fonction de ce qui est selectionné dans l'arbre
		{
			//enabled / disable - del if CalibProc has Calib report / disable duplicate and del for title
			TreeNode node = tvMainDoc.SelectedNode;
			if (node == null) return;
			duplicateCalibProc.Enabled = true;
			newCalibProc.Enabled = true;
			this.delCalibProcOrReport.Enabled = true;
			// A uint Tag marks a title node, which cannot be duplicated or deleted.
			if (node.Tag is uint)
			{
				duplicateCalibProc.Enabled = false;
				delCalibProcOrReport.Enabled = false;
				return;
			}
			if (node.Tag is CalibProcElem)
			{
				CalibProcElem cpelem = (CalibProcElem)node.Tag;
                // Deletion is offered only for procedures without reports, matching the check in
                // DoDeleteLocalCalibProc.
                if (cpelem.ReportList.Count != 0)
                {
                    delCalibProcOrReport.Enabled = false;
                }
			}
		}       
        //dupliquer calibration_procedure
		private void duplicateCalibProc_Click(object sender, System.EventArgs e)
		{
			if (tvMainDoc.SelectedNode == null)
				return;
			if (tvMainDoc.SelectedNode.Tag is CalibProcElem)
			{
				CalibProcElem cpelem = (CalibProcElem)tvMainDoc.SelectedNode.Tag;
				CalibProcElem cpNew = new CalibProcElem(this._document.InstrModel);
				CalibrationProc cp = (CalibrationProc)cpelem.CalibProc.Clone();
				cpNew.CalibProc = cp;                            //le nom contient [nom procédure]-[numéro dérivé](1, 2...)
				string s = "";
				string DevName = cpelem.GetName();
				int i = 1;
				string extname;
				int MaxLenName;
				// Adds -1, -2 and so on until the name is unused, cutting the base name so the
				// total stays at 15 characters. For example, a 15-character name with "-1" keeps
				// its first 13 characters plus "-1".
				do
				{
					extname = string.Format("-{0}", i++);
					MaxLenName = DevName.Length + extname.Length;
					if (MaxLenName > 15)
						s = DevName.Remove(15 - extname.Length) + extname;
					else
						s = DevName + extname;
				}
				while (Document.ExistProcNameElem(s));
				cpNew.SetName(s);
                // The signature is computed after renaming, so it includes the new name.
                cpNew.ProcSignature = cpNew.CalibProc.GetSignature();
                _document.CalibProcList.Add(cpNew);
				this.DisplayCalibProcListPanel(this.listvLocalCalibProc, Document.CalibProcList, false);
                TreeNode newnode = AddLocalCalibrationProcToTreeview(cpNew);
                tvMainDoc.SelectedNode = newnode;
			}
		}
		/// <summary>
		/// Creates a new local calibration procedure with a name chosen by the user
		/// </summary>
		private void newCalibProc_Click(object sender, System.EventArgs e)
		{
			DoNewLocalCalibProc(null);
		}
		private void DoNewLocalCalibProc(CalibrationProc cProc)
		{
			DlgNameChoice dlgname = new DlgNameChoice();
			dlgname.LibelleName = _resourceFile.GetString("IDS_PROCEDURE_NAME")+" :";
			dlgname.ChoiceName = _resourceFile.GetString("IDS_NEW_PROCEDURE");
			dlgname.MaxLength = _document.InstrComponent.GetProcEtalNameMaxLength();
			dlgname.Text = DatacalApp.Title + " : " + _resourceFile.GetString("IDS_PROCEDURE_CHOICE");
			bool bNameEmpty = false;
			bool bNameExist = false;
			// The dialog is shown again until the name is neither empty nor already used; Cancel
			// leaves without creating anything.
			do
			{
				System.Windows.Forms.DialogResult res = dlgname.ShowDialog();
				if (res == DialogResult.Cancel)
					return;
				bNameEmpty = dlgname.ChoiceName.Length == 0;
				bNameExist = Document.ExistProcNameElem(dlgname.ChoiceName);
				if (bNameExist)
				{
                    string toDisplay = string.Format(Resource.IDS_CALIB_PROC_ALREADY_EXIST, dlgname.ChoiceName);
					System.Windows.Forms.MessageBox.Show(toDisplay, DatacalApp.Title,
										 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			while (bNameEmpty || bNameExist);
			// With no source procedure, a default one is built from the instrument; otherwise the
			// given procedure itself is renamed and reused, not a copy of it.
			if (cProc == null)
			{
				cProc = new CalibrationProc(this._document.InstrModel);
				this._document.InstrComponent.InitDefaultCalibrationProc(cProc);
			}
			cProc.DeviceName = dlgname.ChoiceName;
			DoNewLocalCalibElemProc(cProc);
		}
		
		//Creates New LocalCalibProc with default parameter
		//Add it to globalList (GlobalCalibProc)
		//Add it to Calibration to ListView (LocalCalibProcListView)
		//Add it to Calibration to Tree (LocalCalibProcTreeView)
		private void DoNewLocalCalibElemProc(CalibrationProc cProc)
		{
			CalibProcElem cpelem = new CalibProcElem(this._document.InstrModel);
			cpelem.CalibProc = cProc;
			cpelem.ProcSignature = cpelem.CalibProc.GetSignature();
			_document.CalibProcList.Add(cpelem);
			this.DisplayCalibProcListPanel(this.listvLocalCalibProc, Document.CalibProcList, false);
			TreeNode node = AddLocalCalibrationProcToTreeview(cpelem);
			// Pending events are processed so the new node exists before it is selected. If the
			// selection does not take, the tree is rebuilt with the node selected.
			Application.DoEvents();
			tvMainDoc.SelectedNode = node;
			if (tvMainDoc.SelectedNode != node)
				DisplayTreeviewCalibrationList(true, Resource.IDS_LOCAL_CALIB_PROC, node);
		}
		///            
		///Deletes the selected local calibration procedure or calibration report
		///
		private void delCalibProcOrReport_Click(object sender, System.EventArgs e)
		{
			if (tvMainDoc.SelectedNode == null)
				return;
			if (tvMainDoc.SelectedNode.Tag is CalibProcElem)
			{
				DoDeleteLocalCalibProc();
				return;
			}
			if (tvMainDoc.SelectedNode.Tag is CalibReportElem)
			{
				DoDeleteLocalReportProc();
			}
		}
		private void DoDeleteLocalCalibProc()
		{
			CalibProcElem calibProcelemToDelete = (CalibProcElem)this.tvMainDoc.SelectedNode.Tag;
			string toDisplay = string.Format(this._resourceFile.GetString("IDS_ASK_CALIB_PROC_DELETE"), calibProcelemToDelete.GetName());
			DialogResult res = MessageBox.Show(toDisplay, DatacalApp.Title,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (res == DialogResult.No)
				return;
			// The check comes after the confirmation, so the user is asked first and only then
			// told that deletion is refused.
			if (calibProcelemToDelete.ReportList.Count != 0)//a procedure with reports can't be deleted
			{
                string toDisplay2 = string.Format(_resourceFile.GetString("IDS_THIS_CALIB_PROC_HAS_REPORT"), calibProcelemToDelete.GetName());
				System.Windows.Forms.MessageBox.Show(toDisplay2, DatacalApp.Title,
									 MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return;
			}
			Document.CalibProcList.Remove(calibProcelemToDelete);
			tvMainDoc.SelectedNode.Remove();
			this.DisplayCalibProcListPanel(this.listvLocalCalibProc, Document.CalibProcList, false);
			// Selection goes back to the first root node, which must exist after the removal.
			this.tvMainDoc.SelectedNode = tvMainDoc.Nodes[0];
		}
		//Delete Selected local CalibReport 
		private void DoDeleteLocalReportProc()
		{
			CalibReportElem calibReportelemToDelete = (CalibReportElem)this.tvMainDoc.SelectedNode.Tag;
            string toDisplay = string.Format(_resourceFile.GetString("IDS_ASK_REPORT_PROC_DELETE"), calibReportelemToDelete.GetName());
			DialogResult res = MessageBox.Show(toDisplay, DatacalApp.Title,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (res == DialogResult.No)
				return;
			CalibProcElem calibprocelemRef = calibReportelemToDelete.ECalibProcRef;
			calibprocelemRef.ReportList.Remove(calibReportelemToDelete);
			tvMainDoc.SelectedNode.Remove();
			this.DisplayCalibProcListPanel(this.listvLocalCalibProc, Document.CalibProcList, false);
			this.tvMainDoc.SelectedNode = tvMainDoc.Nodes[0];
		}
		#endregion Panels Events
        protected override void Dispose(bool disposing) {
          if (disposing && (components != null)) {
            components.Dispose();
          }
          base.Dispose(disposing);
        }
    }
}
