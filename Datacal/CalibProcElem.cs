/*
 * Holds one calibration procedure, its reports and a stored procedure signature, and writes or
 * reads them on a DatacalFileStream. Serialize writes the signature, the procedure, the report
 * count and then each report, and Deserialize must read them back in that same order. GetSignature
 * folds the procedure's signature and every report Signature into one CRC32, so a change to either
 * changes the result.
 */
using System;
using System.Collections.Generic;
using AoipInstrLib;
using System.Runtime.Serialization.Formatters.Binary;

namespace Datacal
{
	// Elément procédure d'étalonnage du document, avec ses rapports de vérification.
	// Chaque CalibReportElem de _reportList pointe sur cet élément (ECalibProcRef).

	[Serializable]
	public class CalibProcElem
	{
		CalibrationProc _calibProc;
		Int32 _procSignature;			// Empreinte de la procédure à la lecture / validation
		List<CalibReportElem> _reportList;

		#region Properties

		public CalibrationProc CalibProc
		{
			get { return _calibProc; }
			set { _calibProc = value; }
		}

		public Int32 ProcSignature
		{
			get { return _procSignature; }
			set { _procSignature = value; }
		}

		public List<CalibReportElem> ReportList
		{
			get { return _reportList; }
		}

		#endregion

		#region Constructors

		public CalibProcElem(eInstrumentModel model)
		{
			_calibProc = new CalibrationProc(model);
			// Stays 0 until a caller stores a procedure signature; GetSignature does not update
			// it.
			_procSignature = 0;
			_reportList = new List<CalibReportElem>();
		}

		#endregion

		#region Gestion

		public string GetName()
		{
			return _calibProc.DeviceName;
		}

		public void SetName(string name)
		{
			_calibProc.DeviceName = name;
		}

		// Empreinte du contenu courant (procédure et rapports), pour DatacalDoc.IsModified
		public int GetSignature()
		{
			// The procedure's bytes come first, then each report's bytes in list order, so
			// reordering reports alone changes the CRC.
			List<byte> byteTable = new List<byte>(BitConverter.GetBytes(_calibProc.GetSignature()));
			foreach(CalibReportElem eReport in _reportList)
				byteTable.AddRange(BitConverter.GetBytes(eReport.Signature));

			return (Int32)CCrc32.BufferCRC32(byteTable.ToArray());
		}

		public void RemoveReport(int number)
		{
			// Every report with that Number is removed; if none matches, the list is unchanged.
			_reportList.RemoveAll(delegate(CalibReportElem eReport) { return eReport.CalibReport.Number == number; });
		}

		#endregion

		#region Reading/Writing functions

		public void Serialize(DatacalFileStream fs)
		{
			BinaryFormatter binForm = new BinaryFormatter();
			binForm.Serialize(fs, _procSignature);
			_calibProc.Serialize(fs);
			binForm.Serialize(fs, _reportList.Count);
			foreach(CalibReportElem eReport in _reportList)
				eReport.Serialize(fs);
		}

		public void Deserialize(DatacalFileStream fs)
		{
			BinaryFormatter binForm = new BinaryFormatter();
			// The binder refuses any type other than primitives, instrument-library types and
			// lists of them.
			binForm.Binder = new InstrDataBinder();
			_procSignature = (Int32)binForm.Deserialize(fs);
			_calibProc.Deserialize(fs);
			// Reports already held are dropped first, so reading replaces the list rather than
			// appending to it.
			_reportList.Clear();
			int nbReports = (int)binForm.Deserialize(fs);
			for(int i = 0 ; i < nbReports ; i++)
			{
				// Le lien vers la procédure n'est pas sérialisé : on le refait ici
				CalibReportElem eReport = new CalibReportElem(this);
				eReport.Deserialize(fs);
				_reportList.Add(eReport);
			}
		}

		#endregion
	}
}
