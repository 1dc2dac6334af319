/*
 * Shows a calibration report or a memory-burst report in a ReportViewer docked on this form. A
 * caller runs one Print method before the form is shown, and the report renders when the Shown
 * event refreshes the viewer. Each Print method picks an embedded RDLC layout and builds the
 * header as two newline-separated strings: one holds labels and the other holds values, kept line
 * for line in step. It then sets named report parameters and turns the points into BindListReport
 * rows, bound through bdSourceList as the data source "Datacal_BindListReport". The Y-axis bounds
 * from SetGraphYAxeScale affect only the calibration report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using Datacal.Properties;
using Microsoft.Reporting.WinForms;
using AoipInstrLib;

namespace Datacal
{
    public partial class PrintForm : Form
    {
        /// <summary>
        /// Supplies the localized labels for the report text, read from the "Datacal.Resource"
        /// resources of the running assembly.
        /// </summary>
        private ResourceManager _resourceFile;
        /// <summary>
        /// Created by the designer inside the components container, so it is disposed with the
        /// form. At design time its DataSource is the BindListReport type, and each Print method
        /// replaces it with a list of rows.
        /// </summary>
        private BindingSource bdSourceList;
        /// <summary>
        /// Both bounds start at 0 and are read only by PrintCalib, which copies them into the last
        /// row of the calibration data.
        /// </summary>
        private double _yAxeMaximum;
        private double _yAxeMinimum;

        /// <summary>
        /// Gives callers the viewer's LocalReport, for example to adjust or export the report after
        /// a Print method has filled it.
        /// </summary>
        public LocalReport Report {
            get {return this.reportView.LocalReport;}
        }

        /// <summary>
        /// Only stores the bounds, so it must be called before PrintPVCalib to take effect; rows
        /// that were already built keep the old values.
        /// </summary>
        public void SetGraphYAxeScale(double min, double max) {
            _yAxeMinimum = min;
            _yAxeMaximum = max;
        }

        public PrintForm(){
            InitializeComponent();
            // Set after InitializeComponent, because the designer code only assigns help keywords
            // and navigators and the file they refer to comes from the application.
            this.onLineHelpProvider.HelpNamespace = DatacalApp.HelpFile;
            _resourceFile = new ResourceManager("Datacal.Resource", Assembly.GetExecutingAssembly());
            _yAxeMaximum = 0;
            _yAxeMinimum = 0;
        }

        private void PrintForm_Load(object sender, EventArgs e){
            // The caption reads as the application title, then " : ", then the localized
            // print-preview title.
            this.Text = DatacalApp.Title + " : " + Datacal.DatacalApp.ResourceFile.GetString("IDS_TITLE_PRINTING_PREVIEW");
        }

        private void PrintForm_Shown(object sender, EventArgs e)
        {
            // Renders whatever parameters and data source were set up before the form was shown; a
            // Print method called after this point is not displayed until the viewer is refreshed
            // again.
            this.reportView.RefreshReport();
        }

        /// <summary>
        /// The calibration procedure referenced by the report decides the layout. The absolute
        /// method uses five columns and plots the deviation against the reference value; any other
        /// method uses four columns and plots it against the setpoint.
        /// </summary>
        public void PrintPVCalib(CalibReportElem eReport) {
            CalibProcElem proc = eReport.ECalibProcRef;
            
            // Must match the manifest name of the RDLC file embedded in the assembly, or the
            // viewer cannot find the layout.
            this.reportView.LocalReport.ReportEmbeddedResource = "Datacal.Rapports.PVCalibReport.rdlc";
            // Needed so the report can load the logo from the "file:" path passed in LogoPath.
            this.reportView.LocalReport.EnableExternalImages = true;

            ReportParameter paramTitle = new ReportParameter("ReportTitle", this._resourceFile.GetString("IDS_CALIB_REPORT"));

            // Every optional label added below has a value added under the same condition in
            // strHeaderBodyRight, so line n on the left matches line n on the right. Dates equal
            // to DateTime.MinValue count as unset, and empty strings are skipped. The comment and
            // execution-date lines are always present, even when empty.
            string strHeaderBodyLeft = _resourceFile.GetString("IDS_DEVICE_NAME") + " :\r\n" + _resourceFile.GetString("IDS_MANUFACTURER_NAME") + " :\r\n" +
                _resourceFile.GetString("IDS_DEVICE_SERIAL") + " :\r\n" + _resourceFile.GetString("IDS_INSTR_MODEL") + " :\r\n" + _resourceFile.GetString("IDS_INSTR_SERIAL") + " :\r\n";
            if(eReport.CalibReport.InstrumentDateAjust != DateTime.MinValue)
                strHeaderBodyLeft += this._resourceFile.GetString("IDS_INSTR_ADJUST_DATE") + " :\r\n";
            if(eReport.CalibReport.InstrumentDateEtal != DateTime.MinValue)
                strHeaderBodyLeft += this._resourceFile.GetString("IDS_INSTR_ETAL_DATE") + " :\r\n";
            if(eReport.CalibReport.InstrumentCertif.Length != 0)
                strHeaderBodyLeft += this._resourceFile.GetString("IDS_INSTR_CERTIF") + " :\r\n";
            if(eReport.CalibReport.SensorSerial.Length != 0)
                strHeaderBodyLeft += this._resourceFile.GetString("IDS_SENSOR_SERIAL") + " :\r\n";
            if(eReport.CalibReport.OperatorName.Length != 0)
                strHeaderBodyLeft += this._resourceFile.GetString("IDS_OPERATOR_NAME") + " :\r\n";
            strHeaderBodyLeft += this._resourceFile.GetString("IDS_COMMENT") + " :\r\n";
            if(eReport.CalibReport.AdjustementStep.Length != 0)
                strHeaderBodyLeft += this._resourceFile.GetString("IDS_ADJUST_STEP") + " :\r\n";
            strHeaderBodyLeft += this._resourceFile.GetString("IDS_EXEC_DATE") + " :\r\n";
            // The last line has no trailing newline, so the two columns end at the same height.
            if(eReport.CalibReport.Verdict.Length != 0)
                strHeaderBodyLeft += this._resourceFile.GetString("IDS_VERDICT") + " :";
            
            ReportParameter paramBodyLeft = new ReportParameter("BodyLeftText", strHeaderBodyLeft);

            // Values in the same order and under the same conditions as the labels above. Any
            // change to one string must be mirrored in the other.
            string strHeaderBodyRight = eReport.CalibReport.DeviceName + "\r\n" + eReport.CalibReport.DeviceManufact + "\r\n" + eReport.CalibReport.DeviceSerial + "\r\n" +
                 eReport.CalibReport.InstrumentModel + "\r\n" + eReport.CalibReport.InstrumentSerial + "\r\n";
            // DateTime values are concatenated with their default ToString, so their format
            // follows the current culture.
            if(eReport.CalibReport.InstrumentDateAjust != DateTime.MinValue)
                strHeaderBodyRight += eReport.CalibReport.InstrumentDateAjust + "\r\n";
            if(eReport.CalibReport.InstrumentDateEtal != DateTime.MinValue)
                strHeaderBodyRight += eReport.CalibReport.InstrumentDateEtal + "\r\n";
            if(eReport.CalibReport.InstrumentCertif.Length != 0)
                strHeaderBodyRight += eReport.CalibReport.InstrumentCertif + "\r\n";
            if(eReport.CalibReport.SensorSerial.Length != 0)
                strHeaderBodyRight += eReport.CalibReport.SensorSerial + "\r\n";
            if(eReport.CalibReport.OperatorName.Length != 0)
                strHeaderBodyRight += eReport.CalibReport.OperatorName + "\r\n";
            strHeaderBodyRight += eReport.CalibReport.Comment + "\r\n"; 
            if(eReport.CalibReport.AdjustementStep.Length != 0)
                strHeaderBodyRight += eReport.CalibReport.AdjustementStep + "\r\n";
            strHeaderBodyRight += eReport.CalibReport.ExecutionDate + "\r\n"; 
            if(eReport.CalibReport.Verdict.Length != 0)
                strHeaderBodyRight += eReport.CalibReport.Verdict;
            
            ReportParameter paramBodyRight = new ReportParameter("BodyRightText", strHeaderBodyRight);

            ReportParameter paramTableTitle = new ReportParameter("TableTitle", this._resourceFile.GetString("IDS_TITLE_MEAS_TABLE"));
            
            string strCol1Label = "";
            string strCol2Label = "";
            string strCol3Label = "";
            string strCol4Label = "";
            string strCol5Label = "";
            string strUnit = "";

            // Each header is the localized label, with " (unit)" appended only when the procedure
            // returns a non-empty unit; for example, a label "Measure" with unit "mV" gives
            // "Measure (mV)".
            strCol1Label = this._resourceFile.GetString("IDS_SETPOINT");
            strUnit = proc.CalibProc.GetSetPointUnit();
            if(strUnit.Length != 0)
                strCol1Label = strCol1Label + " (" + strUnit + ")";

            strCol2Label = this._resourceFile.GetString("IDS_MEASURE");
            strUnit = proc.CalibProc.GetMeasureUnit();
            if(strUnit.Length != 0)
                strCol2Label = strCol2Label + " (" + strUnit + ")";

            // Only the absolute method gets a reference column. In both branches column 3 shows
            // the scaled equivalent input.
            if(proc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE) {
                strCol3Label = this._resourceFile.GetString("IDS_EQUIV_INPUT");
                strUnit = proc.CalibProc.GetMeasureEquivUnit();
                if(strUnit.Length != 0)
                    strCol3Label = strCol3Label + " (" + strUnit + ")";

                strCol4Label = this._resourceFile.GetString("IDS_REFERENCE");
                strUnit = proc.CalibProc.GetReferenceUnit();
                if(strUnit.Length != 0)
                    strCol4Label = strCol4Label + " (" + strUnit + ")";
            }
            else {
                strCol3Label = this._resourceFile.GetString("IDS_EQUIV_INPUT");
                strUnit = proc.CalibProc.GetMeasureEquivUnit();
                if(strUnit.Length != 0)
                    strCol3Label = strCol3Label + " (" + strUnit + ")";
            }

            strCol5Label = this._resourceFile.GetString("IDS_ECART");
            strUnit = proc.CalibProc.GetDifferenceUnit();
            if(strUnit.Length != 0)
                strCol5Label = strCol5Label + " (" + strUnit + ")";

            ReportParameter paramCol1 = new ReportParameter("Column1Header", strCol1Label);
            ReportParameter paramCol2 = new ReportParameter("Column2Header", strCol2Label);
            ReportParameter paramCol3 = new ReportParameter("Column3Header", strCol3Label);

            ReportParameter paramCol4;
            ReportParameter paramCol5;
            // For the non-absolute method, the deviation header moves into column 4 and column 5
            // gets an empty header, matching the row values filled in below.
            if (proc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE) { 
                paramCol4 = new ReportParameter("Column4Header", strCol4Label);
                paramCol5 = new ReportParameter("Column5Header", strCol5Label);
            }
            else {
                paramCol4 = new ReportParameter("Column4Header", strCol5Label);
                paramCol5 = new ReportParameter("Column5Header", "");
            }

            ReportParameter paramGraphTitle = new ReportParameter("GraphTitle", this._resourceFile.GetString("IDS_TITLE_MEAS_GRAPH"));
            ReportParameter paramAxeYTitle = new ReportParameter("AxeYTitle", strCol5Label);

            string strPath;
            // The X-axis title follows GraphData1: the reference value (trueMeasure) for the
            // absolute method, otherwise the setpoint.
            if (proc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE)
                strPath = strCol4Label;
            else
                strPath = strCol1Label;
            ReportParameter paramAxeXTitle = new ReportParameter("AxeXTitle", strPath);

            strPath = "";
            // The "file:" prefix makes the configured path usable as an external image reference.
            // If no path is set, the parameter is an empty string.
            if(Settings.Default.PrintLogoPath.Length != 0)
                strPath = "file:" + Settings.Default.PrintLogoPath;
            
            ReportParameter paramLogoPath = new ReportParameter("LogoPath", strPath);

            // Every name here must exist as a parameter in the RDLC, or SetParameters fails.
            ReportParameter[] paramList = new ReportParameter[13] { paramTitle, paramBodyLeft, paramBodyRight, paramTableTitle, paramCol1, 
                paramCol2, paramCol3, paramCol4, paramCol5, paramGraphTitle, paramAxeYTitle, paramAxeXTitle, paramLogoPath};
            this.reportView.LocalReport.SetParameters(paramList);

            List<BindListReport> lstReportValues = new List<BindListReport>();
            bool flgError = false;

            int i = 0;
            // Used only to recognise the last row, which carries the graph bounds.
            int iLength = eReport.CalibReport.PointsList.Count;
            foreach(CalibrationPoint cptEl in eReport.CalibReport.PointsList)
            {
                double setPointDbl = 0;
                double ecartDbl = 0;
                BindListReport srcRow = new BindListReport();
                // double.MaxValue marks a failed reading. If any of the three values has failed,
                // the graph point is forced to (0, 0), although the table still shows each valid
                // value.
                flgError = (cptEl.trueMeasure == double.MaxValue || cptEl.readMeasure == double.MaxValue || cptEl.setPoint == double.MaxValue);

                if(proc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE)
                    setPointDbl = cptEl.trueMeasure;
                else
                    setPointDbl = cptEl.setPoint;

                if (!flgError) {
                    // The deviation is the scaled reading minus the X value. For example, if
                    // ScalePoint maps the reading to 100.2 and the X value is 100.0, the deviation
                    // is about 0.2.
                    ecartDbl = proc.CalibProc.InScalingV1.ScalePoint(cptEl.readMeasure) - setPointDbl;
                }
                else {
                    ecartDbl = 0;
                    setPointDbl = 0;
                }
                srcRow.GraphData1 = setPointDbl;
                srcRow.GraphData2 = ecartDbl;

                // With a verdict shown, GraphData3 and GraphData4 hold the upper and lower
                // tolerance at this X value and point index. Without one, both equal the
                // deviation, so the limit series sit on the deviation curve.
                if(proc.CalibProc.DisplayVerdict == true) {
                    srcRow.GraphData3 = proc.CalibProc.GetPointErrorMax(setPointDbl, i);
                    srcRow.GraphData4 = proc.CalibProc.GetPointErrorMin(setPointDbl, i);
                }
                else {
                    srcRow.GraphData3 = ecartDbl;
                    srcRow.GraphData4 = ecartDbl;
                }

                // Only the last row gets GraphMin and GraphMax. Other rows keep whatever
                // BindListReport sets them to.
                if(i == iLength-1) {
                    srcRow.GraphMin = _yAxeMinimum;
                    srcRow.GraphMax = _yAxeMaximum;
                }

                // Table values use four decimals in the current culture, so 12.5 prints as
                // "12.5000"; a failed value prints the localized error text in upper case.
                if (cptEl.setPoint != double.MaxValue)
                    srcRow.Column1 = cptEl.setPoint.ToString("F4");
                else
                    srcRow.Column1 = Datacal.Resource.IDS_ERROR.ToUpper();
                
                // Column 3 shows the same scaled reading that the deviation is computed from.
                if (cptEl.readMeasure != double.MaxValue) {
                    srcRow.Column2 = cptEl.readMeasure.ToString("F4");
                    srcRow.Column3 = proc.CalibProc.InScalingV1.ScalePoint(cptEl.readMeasure).ToString("F4");
                }
                else {
                    srcRow.Column2 = Datacal.Resource.IDS_ERROR.ToUpper();
                    srcRow.Column3 = Datacal.Resource.IDS_ERROR.ToUpper();
                }
                
                // A failed point still gets "0.0000" as its deviation text, because ecartDbl was
                // reset to 0 above.
                if(proc.CalibProc.CalibrationMethod == eCalibratMethod.METHOD_ABSOLUTE) {
                    if (cptEl.trueMeasure != double.MaxValue)
                        srcRow.Column4 = cptEl.trueMeasure.ToString("F4");
                    else
                        srcRow.Column4 = Datacal.Resource.IDS_ERROR.ToUpper();

                    srcRow.Column5 = ecartDbl.ToString("F4");
                }
                else {
                    srcRow.Column4 = ecartDbl.ToString("F4");
                    srcRow.Column5 = "";
                }
                lstReportValues.Add(srcRow);
                i++;
            }
            
            // Rows are bound through bdSourceList; the data source name must match the dataset
            // name defined in the RDLC layout.
            this.bdSourceList.DataSource = lstReportValues;
            ReportDataSource cData = new ReportDataSource();
            cData.Name = "Datacal_BindListReport";
            cData.Value = this.bdSourceList;
            this.reportView.LocalReport.DataSources.Add(cData);         
        }

        /// <summary>
        /// Same steps as PrintPVCalib with the memory layout. There is no verdict, no Y-axis
        /// bounds, and only two table columns.
        /// </summary>
        public void PrintMemoryBurst(MemBurstElem eBurst) {
            this.reportView.LocalReport.ReportEmbeddedResource = "Datacal.Rapports.MemoryReport.rdlc";
            this.reportView.LocalReport.EnableExternalImages = true;

            ReportParameter paramTitle = new ReportParameter("ReportTitle", this._resourceFile.GetString("IDS_MEMORY_BURST_REPORT"));

            // Nine fixed label lines come first. The calculus type adds one formula line; any
            // other type adds three lines: channel, model and serial. The value string below
            // follows the same split.
            string strHeaderBodyLeft = _resourceFile.GetString("IDS_BURST_NAME") + " :\r\n" + _resourceFile.GetString("IDS_POINTS_QUANTITY") + " :\r\n" +
                _resourceFile.GetString("IDS_FIRST_POINT_DATE") + " :\r\n" + _resourceFile.GetString("IDS_LAST_POINT_DATE") + " :\r\n" + _resourceFile.GetString("IDS_MEAS_FUNCTION") + " :\r\n" +
                _resourceFile.GetString("IDS_UNIT_DATE") +" :\r\n" + _resourceFile.GetString("IDS_TYPE_ENREG") + " :\r\n" + _resourceFile.GetString("IDS_SCALING") + 
                " :\r\n" + _resourceFile.GetString("IDS_TAR") + " :\r\n";
            if(eBurst.MemBurst.TypeEnreg == eMemoryTypeEnreg.AOIP_MEMORY_CALCULUS) 
                strHeaderBodyLeft += this._resourceFile.GetString("IDS_CALCUL_FORMULA") + " :\r\n";
            else {
                strHeaderBodyLeft += _resourceFile.GetString("IDS_CHAN_NUMBER") + " :\r\n" + _resourceFile.GetString("IDS_INSTR_MODEL") + 
                " :\r\n" + _resourceFile.GetString("IDS_SERIAL_NUMBER") + " :\r\n";
            }

            ReportParameter paramBodyLeft = new ReportParameter("BodyLeftText", strHeaderBodyLeft);

            string strHeaderBodyRight = eBurst.MemBurst.Name + "\r\n" + eBurst.MemBurst.PointsQty.ToString() + "\r\n" + eBurst.MemBurst.DateFirstPoint.ToString() + "\r\n" +
                 eBurst.MemBurst.DateLastPoint.ToString() + "\r\n" + eBurst.MemBurst.MeasureFct + "\r\n" + eBurst.MemBurst.Unit + "\r\n";
            // Any type other than the programmed and free types, including the calculus type, gets
            // the calculus wording.
            if(eBurst.MemBurst.TypeEnreg == eMemoryTypeEnreg.AOIP_MEMORY_TYPE_PROG) 
                strHeaderBodyRight += this._resourceFile.GetString("IDS_ENREG_PROG") + "\r\n";
            else if(eBurst.MemBurst.TypeEnreg == eMemoryTypeEnreg.AOIP_MEMORY_TYPE_FREE) 
                strHeaderBodyRight += this._resourceFile.GetString("IDS_ENREG_FREE") + "\r\n";
            else
                strHeaderBodyRight += this._resourceFile.GetString("IDS_ENREG_CALCUL") + "\r\n";

            // Scaling and tare are both shown as the localized active or inactive word.
            if(eBurst.MemBurst.ScalingOn == true) 
                strHeaderBodyRight += this._resourceFile.GetString("IDS_ACTIVE") + "\r\n";
            else
                strHeaderBodyRight += this._resourceFile.GetString("IDS_INACTIVE") + "\r\n";

            if(eBurst.MemBurst.TareOn == true) 
                strHeaderBodyRight += this._resourceFile.GetString("IDS_ACTIVE") + "\r\n";
            else
                strHeaderBodyRight += this._resourceFile.GetString("IDS_INACTIVE") + "\r\n";

            if(eBurst.MemBurst.TypeEnreg == eMemoryTypeEnreg.AOIP_MEMORY_CALCULUS) 
                strHeaderBodyRight += eBurst.MemBurst.Calcul + "\r\n";
            else {
                // No trailing newline after the last value, as in the calibration header.
                strHeaderBodyRight += eBurst.MemBurst.ChanNumber + "\r\n" + eBurst.MemBurst.InstrumentModel + "\r\n" + eBurst.MemBurst.InstrumentSerial;
            }
            ReportParameter paramBodyRight = new ReportParameter("BodyRightText", strHeaderBodyRight);

            ReportParameter paramTableTitle = new ReportParameter("TableTitle", this._resourceFile.GetString("IDS_TITLE_MEAS_TABLE"));
            // The measure column header and the Y-axis title are both the burst name, plus "
            // (unit)" when the unit is not empty.
            string strTableColumn2 = eBurst.MemBurst.Name;
            if (eBurst.MemBurst.Unit.Length != 0)
                strTableColumn2 = strTableColumn2 + " (" + eBurst.MemBurst.Unit + ")";
            ReportParameter paramCol1 = new ReportParameter("Column1Header", this._resourceFile.GetString("IDS_TIME_FIELD"));
            ReportParameter paramCol2 = new ReportParameter("Column2Header", strTableColumn2);

            ReportParameter paramGraphTitle = new ReportParameter("GraphTitle", this._resourceFile.GetString("IDS_TITLE_BURST_GRAPH"));
            ReportParameter paramAxeYTitle = new ReportParameter("AxeYTitle", strTableColumn2);
            ReportParameter paramAxeXTitle = new ReportParameter("AxeXTitle", this._resourceFile.GetString("IDS_TIME_FIELD"));
            string strPath = "";
            if(Settings.Default.PrintLogoPath.Length != 0)
                strPath = "file:" + Settings.Default.PrintLogoPath;
            
            ReportParameter paramLogoPath = new ReportParameter("LogoPath", strPath);

            // Only ten parameters are set, with no headers for columns 3 to 5, so the memory
            // layout must not require them.
            ReportParameter[] paramList = new ReportParameter[10] { paramTitle, paramBodyLeft, paramBodyRight, paramTableTitle, paramCol1, 
                paramCol2, paramGraphTitle, paramAxeYTitle, paramAxeXTitle, paramLogoPath};
            this.reportView.LocalReport.SetParameters(paramList);

            List<BindListReport> lstMemoryValues = new List<BindListReport>();
          
            foreach(MemoryPoint cptEl in eBurst.MemBurst.LstMemoryPoints)
            {
                BindListReport srcRow = new BindListReport();
                // The same timeStamp is shown as text in the table and used as the numeric X value
                // of the graph.
                srcRow.Column1 = cptEl.timeStamp.ToString();
                srcRow.Column2 = cptEl.GetMeasureText();
                srcRow.GraphData1 = cptEl.timeStamp;
                srcRow.GraphData2 = cptEl.measure;
                lstMemoryValues.Add(srcRow);
            }
            this.bdSourceList.DataSource = lstMemoryValues;
            ReportDataSource cData = new ReportDataSource();
            cData.Name = "Datacal_BindListReport";
            cData.Value = this.bdSourceList;
            this.reportView.LocalReport.DataSources.Add(cData);
        }

        private void bdSourceList_CurrentChanged(object sender, EventArgs e) {

        }
    }
}
