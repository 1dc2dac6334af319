/*
 * Shows, exports, sends and deletes the calibration procedures and reports held by the document
 * form. DisplayCalibReportPanel fills a header list, a points table and a scatter graph from one
 * CalibReportElem, taking units, method, scaling and tolerance limits from its owning
 * CalibProcElem. The button handlers act on the checked rows of listvLocalCalibProc, whose Tag
 * holds either a CalibProcElem or a CalibReportElem as set by DisplayCalibProcListPanel, so that
 * method must fill a list view before any handler can find a checked element. Deletion edits
 * Document.CalibProcList and the procedures' report lists, then redraws the tree view and the
 * local list. The display and the text export share the same column layout and the same
 * double.MaxValue error convention, so a change to one usually needs the same change in the other.
 */
namespace Datacal
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.IO;
    using System.Data;
    using System.Text;
    using NationalInstruments.UI;
    using NationalInstruments.UI.WindowsForms;
    using AoipInstrLib;

	public partial class DocumentForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Fills the report view for one report. eReport.ECalibProcRef must be non-null, because
        /// the column units, the calibration method, the scaling and the tolerance limits all come
        /// from the owning procedure. The header list gets one label/value row per field, the table
        /// one row per calibration point, and the graph plots each point's difference against its
        /// reference value.
        /// </summary>
        private void DisplayCalibReportPanel(CalibReportElem eReport)
        {
            CalibProcElem eCalibProc = eReport.ECalibProcRef;
            var calibReport = eReport.CalibReport;

            // Layout is suspended while both lists are cleared and the header rows added, then
            // resumed with PerformLayout once the header columns are sized.
            this.SuspendLayout();

            // The burst list is emptied too, so it shows nothing while a report is displayed.
            this.lvDisplayBurst.Items.Clear();
            this.lstCalibReport.Items.Clear();

            // Device name, manufacturer, device serial, instrument model and instrument serial
            // rows are always added, even when empty; most rows after them appear only when their
            // value is set.
            this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_DEVICE_NAME") + " :", calibReport.DeviceName}));
            this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_MANUFACTURER_NAME") + " :", calibReport.DeviceManufact}));
            this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_DEVICE_SERIAL")+ " :", calibReport.DeviceSerial}));

            this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_INSTR_MODEL") + " :", calibReport.InstrumentModel}));
            this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_INSTR_SERIAL") + " :", calibReport.InstrumentSerial}));
            // DateTime.MinValue is taken as an unset date, so each of the two instrument date rows
            // is left out instead of showing the minimum date.
            if (calibReport.InstrumentDateAjust != DateTime.MinValue)
                this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_INSTR_ADJUST_DATE") + " :", calibReport.InstrumentDateAjust.ToString()}));
            if (calibReport.InstrumentDateEtal != DateTime.MinValue)
                this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_INSTR_ETAL_DATE") + " :", calibReport.InstrumentDateEtal.ToString()}));
            // Text fields are tested by Length, so each is expected to be a non-null string; an
            // empty value drops its row.
            if (calibReport.InstrumentCertif.Length != 0)
                this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_INSTR_CERTIF") + " :", calibReport.InstrumentCertif}));

            if (calibReport.SensorSerial.Length != 0)
                this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_SENSOR_SERIAL")+ " :", calibReport.SensorSerial}));

            if (calibReport.OperatorName.Length != 0)
                this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_OPERATOR_NAME") + " :", calibReport.OperatorName}));

            // The comment row is always added, unlike the operator and adjustment-step rows around
            // it.
            this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_COMMENT") + " :", calibReport.Comment}));
            if (calibReport.AdjustementStep.Length != 0)
                this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_ADJUST_STEP") + " :", calibReport.AdjustementStep}));

            // The execution date is always shown, with no DateTime.MinValue test, unlike the two
            // instrument dates.
            this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_EXEC_DATE") + " :", calibReport.ExecutionDate.ToString()}));
            if (calibReport.Verdict.Length != 0)
                this.lstCalibReport.Items.Add(new ListViewItem(new string[2] {_resourceFile.GetString("IDS_VERDICT") + " :", calibReport.Verdict}));

            // Both columns are sized to their content only after all rows exist, so the longest
            // label and value decide the widths.
            this.lstCalibReport.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
            this.lstCalibReport.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);

            this.ResumeLayout(false);
            this.PerformLayout();

            // listSize starts at 10 and every column width added below is summed into it, so the
            // list view is resized to its columns plus 10: 10+110+100+110+110+100 = 540 pixels in
            // the absolute method, 10+110+100+125+100 = 445 otherwise.
            int listSize = 10;

            // The header strings are kept in variables because sDifference, sTrueMeasure and
            // sSetPoint are reused at the end as the graph's axis captions.
            string name = "";
            string sSetPoint = "";
            string sMeasure = "";
            string sTrueMeasure = "";
            string sDifference = "";
            string strUnit = "";

            // Construction du header list view
            this.lvCalibReport.Columns.Clear();
            // Each header is its resource label followed by the unit in parentheses when the
            // procedure gives one, for example the set point label plus " (V)" when
            // GetSetPointUnit returns "V".
            sSetPoint = _resourceFile.GetString("IDS_SETPOINT");
            strUnit = eCalibProc.CalibProc.GetSetPointUnit();
            if (strUnit.Length != 0)
                sSetPoint += " (" + strUnit + ")";
            this.lvCalibReport.Columns.Add(sSetPoint, 110);
            listSize += 110;
            sMeasure = _resourceFile.GetString("IDS_MEASURE");
            strUnit = eCalibProc.CalibProc.GetMeasureUnit();
            if (strUnit.Length != 0)
                sMeasure += " (" + strUnit + ")";
            this.lvCalibReport.Columns.Add(sMeasure, 100);
            listSize += 100;
            // The absolute method adds two columns, the scaled reading and the reference, giving
            // five columns in all; other methods get only the scaled-reading column, widened to
            // 125, and four columns in all.
            if (eCalibProc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE)
            {
                name = _resourceFile.GetString("IDS_EQUIV_INPUT");
                strUnit = eCalibProc.CalibProc.GetMeasureEquivUnit();
                if (strUnit.Length != 0)
                    name += " (" + strUnit + ")";
                this.lvCalibReport.Columns.Add(name, 110);
                listSize += 110;
                sTrueMeasure = _resourceFile.GetString("IDS_REFERENCE");
                strUnit = eCalibProc.CalibProc.GetReferenceUnit();
                if (strUnit.Length != 0)
                    sTrueMeasure += " (" + strUnit + ")";
                this.lvCalibReport.Columns.Add(sTrueMeasure, 110);
                listSize += 110;
            }
            else
            {
                name = _resourceFile.GetString("IDS_EQUIV_INPUT");
                strUnit = eCalibProc.CalibProc.GetMeasureEquivUnit();
                if (strUnit.Length != 0)
                    name += " (" + strUnit + ")";
                this.lvCalibReport.Columns.Add(name, 125);
                listSize += 125;
            }
            sDifference = _resourceFile.GetString("IDS_ECART");
            strUnit = eCalibProc.CalibProc.GetDifferenceUnit();
            if (strUnit.Length != 0)
                sDifference += " (" + strUnit + ")";
            this.lvCalibReport.Columns.Add(sDifference, 100);
            listSize += 100;
            // Only the width changes; the list view keeps its current height.
            this.lvCalibReport.Size = new Size(listSize, this.lvCalibReport.Size.Height);

            // Construction du tableau d'affichage
            int i = 0;
            // The four arrays have one slot per point and are filled by index in step with the
            // table rows: X values for the graph, differences, and the lower and upper limits.
            double[] scaleSetPoints = new double[eReport.CalibReport.PointsList.Count];
            double[] differences = new double[eReport.CalibReport.PointsList.Count];
            double[] maxDifferences = new double[eReport.CalibReport.PointsList.Count];
            double[] minDifferences = new double[eReport.CalibReport.PointsList.Count];
            double setPointTmp;
            bool isCalibPointError = false;

            lvCalibReport.Items.Clear();
            i = 0;
            // i follows the point's position in PointsList, so every array slot and the index
            // passed to GetPointErrorMax/Min refer to the same point.
            foreach (CalibrationPoint point in eReport.CalibReport.PointsList)
            {
                // double.MaxValue in any of the three values marks a point with no valid reading:
                // it gets a difference of zero and no tolerance limits.
                isCalibPointError = (point.trueMeasure == double.MaxValue) || (point.readMeasure == double.MaxValue) || (point.setPoint == double.MaxValue);
                setPointTmp = 0;
                // The reference value is the true measure in the absolute method and the set point
                // otherwise; it is both the graph's X value and what the scaled reading is
                // compared with.
                if (eCalibProc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE)
                    setPointTmp = point.trueMeasure;
                else
                    setPointTmp = point.setPoint;
                scaleSetPoints[i] = setPointTmp;
                // The difference is the scaled reading minus the reference. Example: a set point
                // of 10.0000 and a reading that ScalePoint turns into 10.0250 give 0.0250.
                differences[i] = isCalibPointError ? 0 : eCalibProc.CalibProc.InScalingV1.ScalePoint(point.readMeasure) - setPointTmp;

                // Limits come from the procedure only when it displays a verdict and the point is
                // valid, and each call gets the point index along with the reference value.
                // Otherwise both limits are 0; the limit plots are drawn only with a verdict, so
                // these zeros show on the graph only for invalid points.
                if (eCalibProc.CalibProc.DisplayVerdict && (isCalibPointError == false))
                {
                    maxDifferences[i] = eCalibProc.CalibProc.GetPointErrorMax(setPointTmp, i);
                    minDifferences[i] = eCalibProc.CalibProc.GetPointErrorMin(setPointTmp, i);
                }
                else
                {
                    minDifferences[i] = maxDifferences[i] = 0;
                }
                // The first column always shows the set point as stored, with four decimals, while
                // the reading and scaled-reading columns show the upper-cased error text when the
                // reading is double.MaxValue.
                ListViewItem item = new ListViewItem(point.setPoint.ToString("F4"));
                if (point.readMeasure != double.MaxValue)
                    item.SubItems.Add(point.readMeasure.ToString("F4"));
                else
                    item.SubItems.Add(Resource.IDS_ERROR.ToUpper());
                if (point.readMeasure != double.MaxValue)
                    item.SubItems.Add(eCalibProc.CalibProc.InScalingV1.ScalePoint(point.readMeasure).ToString("F4"));
                else
                    item.SubItems.Add(Resource.IDS_ERROR.ToUpper());
                // The reference subitem is added only in the absolute method, matching the
                // five-column header built above, so every row has as many subitems as the table
                // has columns.
                if (eCalibProc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE)
                {
                    if (point.trueMeasure != double.MaxValue)
                        item.SubItems.Add(point.trueMeasure.ToString("F4"));
                    else
                        item.SubItems.Add(Resource.IDS_ERROR.ToUpper());
                }
                // The difference column shows the same value that is plotted, so an invalid point
                // reads 0.0000.
                item.SubItems.Add(differences[i].ToString("F4"));
                lvCalibReport.Items.Add(item);
                i++;
            }

            // Earlier plots are removed so only this report's curves remain; the solid red plot,
            // tagged with the report, draws the differences against the reference values in point
            // order.
            this.scgCalibReport.Plots.Clear();
            ScatterPlot myPlot = new ScatterPlot();
            myPlot.LineColor = Color.Red;
            myPlot.Tag = eReport;
            this.scgCalibReport.Plots.Add(myPlot);
            myPlot.PlotXY(scaleSetPoints, differences);
            // With a verdict, two dashed red plots draw each point's lower and upper limit on the
            // same X values, on either side of the solid difference curve.
            if (eCalibProc.CalibProc.DisplayVerdict)
            {
                ScatterPlot minPlot = new ScatterPlot();
                minPlot.LineColor = Color.Red;
                minPlot.LineStyle = LineStyle.Dash;
                this.scgCalibReport.Plots.Add(minPlot);
                minPlot.PlotXY(scaleSetPoints, minDifferences);
                ScatterPlot maxPlot = new ScatterPlot();
                maxPlot.LineColor = Color.Red;
                maxPlot.LineStyle = LineStyle.Dash;
                this.scgCalibReport.Plots.Add(maxPlot);
                maxPlot.PlotXY(scaleSetPoints, maxDifferences);
            }

            // The Y axis reuses the difference header with its unit, and the X axis takes the
            // reference header or the set point header to match the X values chosen in the loop.
            this.scgCalibReport.YAxes[0].Caption = sDifference;
            if (eCalibProc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE)
                this.scgCalibReport.XAxes[0].Caption = sTrueMeasure;
            else
                this.scgCalibReport.XAxes[0].Caption = sSetPoint;
        }

        /// <summary>
        /// Writes each checked report to its own tab-separated text file, asking for a file name
        /// report by report; checked procedure rows are skipped. Cancelling any save dialog ends
        /// the whole export, including reports not yet written.
        /// </summary>
        private void btExportLocalCalib_Click(object sender, System.EventArgs e)
        {
            ListView.CheckedListViewItemCollection checkedItems = this.listvLocalCalibProc.CheckedItems;

            if (checkedItems.Count == 0)
                return;

            // One dialog, starting in the folder of the document's configuration file, is reused
            // for every report, so only its title and proposed name change; its own overwrite
            // prompt is off because the loop below asks instead.
            SaveFileDialog dlg = new SaveFileDialog();
            string strTXTFiles = _resourceFile.GetString("IDS_FIELD_TEXT_FILES") + " (*.txt)";
            dlg.Filter = strTXTFiles + "|*.txt";
            dlg.OverwritePrompt = false;
            dlg.InitialDirectory = System.IO.Path.GetDirectoryName(Document.ConfigFileName);
            foreach (ListViewItem item in checkedItems)
            {
                if (item.Tag is CalibReportElem)
                {
                    CalibReportElem eReport = (CalibReportElem)item.Tag;
                    CalibProcElem eCalibProc = eReport.ECalibProcRef;
                    // Ask/set filename
                    DialogResult result;
                    // The dialog reopens until the chosen file does not exist or the user answers
                    // Yes to overwriting it; answering No shows the dialog again with the proposed
                    // name reset.
                    do
                    {
                        dlg.Title = _resourceFile.GetString("IDS_NEW_REPORT_EXPORT_FILE") + " " + eReport.GetName();
                        dlg.FileName = eReport.GetExportFilename();
                        result = dlg.ShowDialog();

                        if (result == DialogResult.Cancel)
                            return;

                        if (File.Exists(dlg.FileName) == false)
                            break;

                        result = MessageBox.Show(_resourceFile.GetString("IDS_EXPORT_FILE_ALREADY_EXIST"), DatacalApp.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    } while (result != DialogResult.Yes);

                    // The wait cursor is set on the form holding the local list panel and restored
                    // both in the catch and after it, so a failed file still ends with the saved
                    // cursor and the loop goes on to the next report.
                    Cursor saveCursor = CalibProcLocalListPanel.FindForm().Cursor;
                    CalibProcLocalListPanel.FindForm().Cursor = Cursors.WaitCursor;
                    try
                    {
                        string _HORIZONTAL_TABULATIONS = "\t";
                        string line = "";

                        // FileMode.Create truncates an existing file, which is why the overwrite
                        // question comes first; the text is written with Encoding.Default.
                        FileStream fileStream = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write);
                        StreamWriter streamWritter = new StreamWriter(fileStream, System.Text.Encoding.Default);

                        // The header block mirrors the display, one label, colon, tab and value
                        // per line, with the same fields left out when unset or empty.
                        streamWritter.WriteLine(_resourceFile.GetString("IDS_DEVICE_NAME") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.DeviceName);
                        streamWritter.WriteLine(_resourceFile.GetString("IDS_MANUFACTURER_NAME") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.DeviceManufact);
                        streamWritter.WriteLine(_resourceFile.GetString("IDS_DEVICE_SERIAL") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.DeviceSerial);

                        streamWritter.WriteLine(_resourceFile.GetString("IDS_INSTR_MODEL") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.InstrumentModel);
                        streamWritter.WriteLine(_resourceFile.GetString("IDS_INSTR_SERIAL") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.InstrumentSerial);
                        if (eReport.CalibReport.InstrumentDateAjust != DateTime.MinValue)
                            streamWritter.WriteLine(_resourceFile.GetString("IDS_INSTR_ADJUST_DATE") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.InstrumentDateAjust.ToString());
                        if (eReport.CalibReport.InstrumentDateEtal != DateTime.MinValue)
                            streamWritter.WriteLine(_resourceFile.GetString("IDS_INSTR_ETAL_DATE") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.InstrumentDateEtal.ToString());
                        if (eReport.CalibReport.InstrumentCertif.Length != 0)
                            streamWritter.WriteLine(_resourceFile.GetString("IDS_INSTR_CERTIF") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.InstrumentCertif);

                        if (eReport.CalibReport.SensorSerial.Length != 0)
                            streamWritter.WriteLine(_resourceFile.GetString("IDS_SENSOR_SERIAL") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.SensorSerial);

                        if (eReport.CalibReport.OperatorName.Length != 0)
                            streamWritter.WriteLine(_resourceFile.GetString("IDS_OPERATOR_NAME") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.OperatorName);
                        streamWritter.WriteLine(_resourceFile.GetString("IDS_COMMENT") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.Comment);
                        if (eReport.CalibReport.AdjustementStep.Length != 0)
                            streamWritter.WriteLine(_resourceFile.GetString("IDS_ADJUST_STEP") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.AdjustementStep);

                        // ExecutionDate is written through string concatenation, which gives the
                        // same text as the ToString() used on screen.
                        streamWritter.WriteLine(_resourceFile.GetString("IDS_EXEC_DATE") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.ExecutionDate);
                        if (eReport.CalibReport.Verdict.Length != 0)
                            streamWritter.WriteLine(_resourceFile.GetString("IDS_VERDICT") + ":" + _HORIZONTAL_TABULATIONS + eReport.CalibReport.Verdict);
                        // The column header line uses the same labels and order as the on-screen
                        // table, joined by tabs; here the unit follows the label without a space,
                        // and no tab follows the last column.
                        string strUnit = "";
                        line = _resourceFile.GetString("IDS_SETPOINT");
                        strUnit = eCalibProc.CalibProc.GetSetPointUnit();
                        if (strUnit.Length != 0)
                            line += "(" + strUnit + ")";
                        line += _HORIZONTAL_TABULATIONS;
                        line += _resourceFile.GetString("IDS_MEASURE");
                        strUnit = eCalibProc.CalibProc.GetMeasureUnit();
                        if (strUnit.Length != 0)
                            line += "(" + strUnit + ")";
                        line += _HORIZONTAL_TABULATIONS;
                        if (eCalibProc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE)
                        {
                            line += _resourceFile.GetString("IDS_EQUIV_INPUT");
                            strUnit = eCalibProc.CalibProc.GetMeasureEquivUnit();
                            if (strUnit.Length != 0)
                                line += "(" + strUnit + ")";
                            line += _HORIZONTAL_TABULATIONS;
                            line += _resourceFile.GetString("IDS_REFERENCE");
                            strUnit = eCalibProc.CalibProc.GetReferenceUnit();
                            if (strUnit.Length != 0)
                                line += "(" + strUnit + ")";
                            line += _HORIZONTAL_TABULATIONS;
                        }
                        else
                        {
                            line += _resourceFile.GetString("IDS_EQUIV_INPUT");
                            strUnit = eCalibProc.CalibProc.GetMeasureEquivUnit();
                            if (strUnit.Length != 0)
                                line += "(" + strUnit + ")";
                            line += _HORIZONTAL_TABULATIONS;
                        }
                        line += _resourceFile.GetString("IDS_ECART");
                        strUnit = eCalibProc.CalibProc.GetDifferenceUnit();
                        if (strUnit.Length != 0)
                            line += "(" + strUnit + ")";
                        streamWritter.WriteLine(line);

                        double difference;
                        // One line per point, in PointsList order, with the same columns as the
                        // header line: five in the absolute method, four otherwise.
                        foreach (CalibrationPoint point in eReport.CalibReport.PointsList)
                        {
                            difference = 0;
                            // The reference follows the same rule as the display: the true measure
                            // in the absolute method, otherwise the set point. As on screen, a
                            // point with no valid reading (double.MaxValue) has a zero difference
                            // and the error text in place of the failed values.
                            string strError = Resource.IDS_ERROR.ToUpper();
                            if ((point.trueMeasure == double.MaxValue) || (point.readMeasure == double.MaxValue) || (point.setPoint == double.MaxValue))
                                difference = 0;
                            else if (eCalibProc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE)
                                difference = eCalibProc.CalibProc.InScalingV1.ScalePoint(point.readMeasure) - point.trueMeasure;
                            else
                                difference = eCalibProc.CalibProc.InScalingV1.ScalePoint(point.readMeasure) - point.setPoint;
                            // Values use "F4" with the current culture, so the decimal separator
                            // follows the system settings; a set point of 2.5 is written as
                            // 2.5000.
                            line = point.setPoint.ToString("F4") + _HORIZONTAL_TABULATIONS + (point.readMeasure != double.MaxValue ? point.readMeasure.ToString("F4") : strError);
                            line += _HORIZONTAL_TABULATIONS + (point.readMeasure != double.MaxValue ? eCalibProc.CalibProc.InScalingV1.ScalePoint(point.readMeasure).ToString("F4") : strError);
                            if (eCalibProc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE)
                                line += _HORIZONTAL_TABULATIONS + (point.trueMeasure != double.MaxValue ? point.trueMeasure.ToString("F4") : strError);
                            line += _HORIZONTAL_TABULATIONS + difference.ToString("F4");
                            streamWritter.WriteLine(line);
                        }

                        streamWritter.Close();
                        fileStream.Close();
                        streamWritter.Dispose();
                        fileStream.Dispose();
                    }
                    catch (Exception ex)
                    {
                        CalibProcLocalListPanel.FindForm().Cursor = saveCursor;
                        MessageBox.Show(_resourceFile.GetString("IDS_ERR_HEADING") + ex.Message, DatacalApp.Title + " : " + _resourceFile.GetString("IDS_SAVE_EXPORT_FILE"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    CalibProcLocalListPanel.FindForm().Cursor = saveCursor;
                }
            }
        }
        /// <summary>
        /// Passes the CalibProc of each checked procedure to
        /// Document.InstrComponent.WriteCalibrationProc, in list order; checked report rows are
        /// ignored, and the wait cursor covers the whole batch.
        /// </summary>
        private void btEnvoyerLocalCalib_Click(object sender, System.EventArgs e)
        {
            ListView.CheckedListViewItemCollection checkedItems = this.listvLocalCalibProc.CheckedItems;

            if (checkedItems.Count == 0)
                return;

            Cursor wCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            foreach (ListViewItem item in checkedItems)
            {
                if (item.Tag is CalibProcElem)
                {
                    CalibProcElem eCalibProc = (CalibProcElem)item.Tag;
                    Document.InstrComponent.WriteCalibrationProc(eCalibProc.CalibProc);
                }
            }
            this.Cursor = wCursor;
        }

        /// <summary>
        /// Deletes the checked reports and procedures after one confirmation listing them all.
        /// Reports are removed first, so a procedure whose reports were all checked too ends up
        /// empty and is deleted in the same pass.
        /// </summary>
        private void btSupprLocalCalib_Click(object sender, System.EventArgs e)
        {
            ListView.CheckedListViewItemCollection checkedItems = this.listvLocalCalibProc.CheckedItems;

            string errLists = "";
            List<CalibReportElem> deleteReportList = new List<CalibReportElem>();
            List<CalibProcElem> deleteProcList = new List<CalibProcElem>();
            

            if (checkedItems.Count == 0)
                return;

            // The question gets one line per checked element: its type title followed by its name.
            string strDeleteList = _resourceFile.GetString("IDS_ASK_DELETE_CALIB_REPORT") + "\n";
            foreach (ListViewItem item in checkedItems)
            {
                if (item.Tag is CalibReportElem)
                {
                    CalibReportElem eReport = (CalibReportElem)item.Tag;
                    strDeleteList += _resourceFile.GetString("IDS_TITLE_REPORT") + " " + eReport.GetName() + "\n";
                    deleteReportList.Add(eReport);
                }
                else if(item.Tag is CalibProcElem)
                {
                    CalibProcElem eCalibProc = (CalibProcElem)item.Tag;
                    strDeleteList += _resourceFile.GetString("IDS_TITLE_PROCEDURE") + " " + eCalibProc.GetName() + "\n";
                    deleteProcList.Add( eCalibProc );
                }
            }

            // When no checked row holds a report or procedure, and below when the user declines,
            // both the tree view and the local list are redrawn before returning, as after a
            // deletion.
            if (deleteReportList.Count + deleteProcList.Count == 0)
            {
                this.DisplayTreeviewCalibrationList(true, null, null);
                this.DisplayCalibProcListPanel(listvLocalCalibProc, Document.CalibProcList, false);
                return;
            }

            // No is the default button, so pressing Enter deletes nothing.
            DialogResult result = MessageBox.Show(strDeleteList, DatacalApp.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.No)
            {
                this.DisplayTreeviewCalibrationList(true, null, null);
                this.DisplayCalibProcListPanel(listvLocalCalibProc, Document.CalibProcList, false);
                return;
            }

            //delete all reports...
            foreach (CalibReportElem eReport in deleteReportList)
            {
                // Each report is removed from its owning procedure's ReportList; a report with a
                // null ECalibProcRef is skipped.
                CalibProcElem eCalibProc = eReport.ECalibProcRef;
                if (eCalibProc != null)
                {
                    eCalibProc.ReportList.Remove(eReport);
                }
            }
            // delete all procedures without report
            foreach (CalibProcElem eCalibProc in deleteProcList)
            {
                // A procedure still holding reports is kept and named in the message shown
                // afterwards. Example: with procedure P holding R1 and R2, and P and R1 checked,
                // R1 is removed, P still has R2, so P stays and is listed.
                if (eCalibProc.ReportList.Count == 0)
                {
                    Document.CalibProcList.Remove(eCalibProc);
                }
                else
                {
                    errLists += "\n" + eCalibProc.GetName();
                }
            }

            // Both views are redrawn before the message so they already show the deletions.
            DisplayTreeviewCalibrationList(true, null, null);
            //Affiche la liste des procedures locales 
            this.DisplayCalibProcListPanel(listvLocalCalibProc, Document.CalibProcList, false);
            
            if (errLists.Length != 0)
            {
                string strErrDeleteProcList = _resourceFile.GetString("IDS_CALIB_PROCS_WITH_REPORT") + errLists;
                MessageBox.Show(strErrDeleteProcList, DatacalApp.Title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Rebuilds a list view from a procedure list: each procedure row, in bold, is followed by
        /// its reports indented one level. Every row's Tag holds its element, which the button
        /// handlers test by type to tell procedures from reports. With isInstrList true a number
        /// column comes right after the title, shifting the following values one column to the
        /// right.
        /// </summary>
        public void DisplayCalibProcListPanel(ListView lview, List<CalibProcElem> calibList, bool isInstrList)
        {
            ListViewItem item = null;
            lview.Items.Clear();
            // The first column is set back to 170 on every call, whatever width it had.
            lview.Columns[0].Width = 170;
            foreach (CalibProcElem elemCalibProc in calibList)
            {
                //Procedure d'etalonnage
                item = new ListViewItem(_resourceFile.GetString("IDS_TITLE_PROCEDURE"));
                if (isInstrList)
                    item.SubItems.Add(elemCalibProc.CalibProc.Number.ToString());
                item.SubItems.Add(elemCalibProc.GetName());
                item.SubItems.Add(elemCalibProc.CalibProc.ManufactName);
                item.Tag = elemCalibProc;
                // The bold font is derived from listvInstrCalibProc's font even when another list
                // view is being filled.
                item.Font = new Font(this.listvInstrCalibProc.Font, this.listvInstrCalibProc.Font.Style | FontStyle.Bold);
                // Image index 10 marks procedure rows and 9 report rows.
                item.ImageIndex = 10;
                lview.Items.Add(item);
                // ajouter les rapports d'etalonnages correspondant
                foreach (CalibReportElem elemReport in elemCalibProc.ReportList)
                {
                    item = new ListViewItem(_resourceFile.GetString("IDS_TITLE_REPORT"));
                    if (isInstrList == true)
                        item.SubItems.Add(elemReport.CalibReport.Number.ToString());
                    // Report rows show the device serial and execution date in the columns where
                    // procedure rows show name and manufacturer.
                    item.SubItems.Add(elemReport.CalibReport.DeviceSerial);
                    item.SubItems.Add(elemReport.CalibReport.ExecutionDate.ToString());
                    item.Tag = elemReport;
                    item.ImageIndex = 9;
                    item.IndentCount = 1;
                    lview.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Calls GetInstrCalibProcList, then shows _instrCalibProcList in the instrument list and
        /// redraws the tree view with the instrument title; the order matters because the panel
        /// shows the list as it stands after that call.
        /// </summary>
        private void btReadCalibList_Click(object sender, System.EventArgs e)
        {
            // _saveClickPosition keeps the button's Location converted by the form's
            // PointToScreen.
            _saveClickPosition = this.PointToScreen(((Button)sender).Location);

            Cursor saveCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            GetInstrCalibProcList();
            DisplayCalibProcListPanel(this.listvInstrCalibProc, this._instrCalibProcList, true);
            DisplayTreeviewCalibrationList(true, _resourceFile.GetString("IDS_INSTR_CALIB_PROC"), null);
            this.Cursor = saveCursor;
        }
    }
}
