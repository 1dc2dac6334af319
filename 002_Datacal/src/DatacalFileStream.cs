using System;
using System.IO;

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
}
