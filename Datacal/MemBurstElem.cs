using System;
using AoipInstrLib;
using System.Runtime.Serialization.Formatters.Binary;

namespace Datacal
{
	// Elément burst mémoire du document : l'entête est dans le .dcc,
	// les points dans le fichier .dcb (_pathName), chargés à la demande.

	[Serializable]
	public class MemBurstElem
	{
		MemoryBurst _memBurst;
		string _pathName;		// Fichier .dcb ; vide pour un burst lu dans l'appareil
		Int32 _signature;		// Empreinte du burst lu, sert à détecter les doublons
		UInt32 _numIdent;		// Identifiant utilisé par les calculs

		#region Properties

		public MemoryBurst MemBurst
		{
			get { return _memBurst; }
			set { _memBurst = value; }
		}

		public string PathName
		{
			get { return _pathName; }
			set { _pathName = value; }
		}

		public Int32 Signature
		{
			get { return _signature; }
			set { _signature = value; }
		}

		public UInt32 NumIdent
		{
			get { return _numIdent; }
			set { _numIdent = value; }
		}

		#endregion

		#region Constructors

		public MemBurstElem()
		{
			_memBurst = new MemoryBurst();
			_pathName = "";
			_signature = 0;
			_numIdent = 0;
		}

		#endregion

		#region Gestion

		public bool IsPointsLoaded()
		{
			return _memBurst.LstMemoryPoints.Count != 0;
		}

		// Un burst de l'appareil n'a pas (encore) de fichier .dcb
		public bool IsInstrumentBurst()
		{
			return _pathName.Length == 0;
		}

		#endregion

		#region Reading/Writing functions

		public void Serialize(DatacalFileStream fs, bool withPoints)
		{
			BinaryFormatter binForm = new BinaryFormatter();
			binForm.Serialize(fs, _pathName);
			binForm.Serialize(fs, _signature);
			// Avant la version 2 les bursts n'étaient pas numérotés
			if(fs.FileVersion.Major >= 2)
				binForm.Serialize(fs, _numIdent);
			_memBurst.Serialize(fs, withPoints);
		}

		public void Deserialize(DatacalFileStream fs, bool withPoints)
		{
			BinaryFormatter binForm = new BinaryFormatter();
			binForm.Binder = new InstrDataBinder();
			_pathName = (string)binForm.Deserialize(fs);
			_signature = (Int32)binForm.Deserialize(fs);
			if(fs.FileVersion.Major >= 2)
				_numIdent = (UInt32)binForm.Deserialize(fs);
			_memBurst.Deserialize(fs, withPoints);
		}

		#endregion
	}
}
