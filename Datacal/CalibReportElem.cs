/*
 * Holds one calibration check result record owned by a procedure element: a signature integer, a
 * back-reference to the owning procedure, and the report data. Serialize and Deserialize must stay
 * in step: each handles the signature first and then lets the report handle its own content on the
 * same stream, and neither touches the procedure reference, which the owner restores.
 */
using System;
using AoipInstrLib;
using System.Runtime.Serialization.Formatters.Binary;

namespace Datacal
{
	// Cet élément est contenu dans CalibProcElem. Il représente un enregistrement de
	// résultat de vérification étalonnage. La synchro doit être strictement uniforme
	// avec le document d'affichage des résultats : DocumentCalibReport.

	[Serializable]
	public class CalibReportElem
	{
		private Int32 _signature;	// Ne doit pas être modifié directement !

		private CalibProcElem _eCalibProcRef;	// Sera mis à jour lors d'un appel à InitProcedure.
		private CalibrationReport _calibReport;

		#region Propriétés

		public Int32 Signature
		{
			get { return _signature; }
			set { _signature = value; }
		}

		public CalibProcElem ECalibProcRef
		{
			get { return _eCalibProcRef; }
			set { _eCalibProcRef = value; }
		}

		public CalibrationReport CalibReport
		{
			get { return _calibReport; }
			set { _calibReport = value; }
		}

		#endregion

		#region Constructeurs

		public CalibReportElem()
		{
			_signature = 0;
			_eCalibProcRef = null;
			// The report is created up front so GetName, GetExportFilename and Deserialize can use
			// it without a null check.
			_calibReport = new CalibrationReport();
		}

		public CalibReportElem(CalibProcElem eProc) : this()
		{
			_eCalibProcRef = eProc;
		}

		#endregion

		#region Gestion

		public string GetName()
		{
			return _calibReport.DeviceSerial + " - " + _calibReport.ExecutionDate;
		}

		public string GetExportFilename()
		{
			string name = _calibReport.DeviceName + " - " + _calibReport.DeviceSerial + " - " + _calibReport.ExecutionDate;
			// Slashes and colons, which the execution date text may contain, are removed so the
			// result can serve as a file name; for example a/b:c becomes abc.
			return name.Replace("/", "").Replace(":", "");
		}

		#endregion

		#region Reading/Writing functions

		public void Serialize(DatacalFileStream fs)
		{
			// _eCalibProcRef est serialisé à part
			BinaryFormatter binForm = new BinaryFormatter();
			binForm.Serialize(fs, _signature);
			_calibReport.Serialize(fs);
		}

		public void Deserialize(DatacalFileStream fs)
		{
			// _eCalibProcRef est serialisé à part
			BinaryFormatter binForm = new BinaryFormatter();
			binForm.Binder = new InstrDataBinder();
			_signature = (Int32)binForm.Deserialize(fs);
			_calibReport.Deserialize(fs);
		}

		#endregion
	}
}
