using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using AoipInstrLib;

namespace Datacal
{
	// Fichier .dcc / .dcb : porte la version du programme qui l'a écrit,
	// pour que chaque Deserialize sache quel format lire.

	public class DatacalFileStream : FileStream
	{
		Version _fileVersion;

		public Version FileVersion
		{
			get { return _fileVersion; }
			set { _fileVersion = value; }
		}

		public DatacalFileStream(string path, FileMode mode, FileAccess access)
			: base(path, mode, access)
		{
			_fileVersion = new Version();
		}
	}

	// Relecture d'un .dcc / .dcb : en plus des valeurs simples (nombres, textes), le fichier ne
	// contient que des objets de la bibliothèque instrument et des listes de ces objets ; tout
	// autre type est refusé avant d'être créé.

	public class InstrDataBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type type = Type.GetType(typeName + ", " + assemblyName);
			Type item = (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) ? type.GetGenericArguments()[0] : type;
			if(item == null || !(item.IsPrimitive || item.Assembly == typeof(MemoryBurst).Assembly))
				throw new SerializationException(typeName);
			return type;
		}
	}
}
