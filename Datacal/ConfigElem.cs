/*
 * Wraps one instrument configuration object of any type so it can sit in the document's
 * configuration list and be written to or read from a stream with BinaryFormatter, the read side
 * resolving types through InstrDataBinder.
 */
using System;
using AoipInstrLib;
using System.Runtime.Serialization.Formatters.Binary;

namespace Datacal
{
	// Elément de configuration d'instrument

	[Serializable]
	public class ConfigElem
	{
		object _instrConfig;
		
		#region Properties
		
		public object InstrConfig
		{
			get { return _instrConfig; }
			set { _instrConfig = value; }
		}

		#endregion
		
		#region Constructors

		public ConfigElem()
		{
			_instrConfig = new object();
		}
		
		#endregion
		
		#region Reading/Writing functions
		
		public void Serialize(DatacalFileStream fs)
		{
			BinaryFormatter binForm = new BinaryFormatter();
			binForm.Serialize(fs, _instrConfig);
		}
		
		public void Deserialize(DatacalFileStream fs)
		{
			BinaryFormatter binForm = new BinaryFormatter();
			binForm.Binder = new InstrDataBinder();
			_instrConfig = binForm.Deserialize(fs);
		}
		
		#endregion
	}
}
