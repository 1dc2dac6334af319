/*
 * Holds one open configuration document: the instrument model and its instrument component, the
 * memory burst list, the calibration procedure list and the timestamp state used when formulas
 * read burst values. SaveConfigFile and LoadConfigFile write and read the .CFG file in a fixed
 * order (text header, model, component data, burst count and bursts, procedure count and
 * procedures), so both must change together. After each save or load the document signature is
 * stored, and IsModified compares it with a fresh one to tell whether anything changed. Burst .DCB
 * files use a parallel pair of methods with their own header. A component must be allocated before
 * signatures, saves or burst lookups use it.
 */
using System;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using AoipInstrLib;

namespace Datacal
{
	public class DatacalDoc
	{
		// Control/Command/Status elements 
		
		// Modifier aussi GetSignature et le générateur d'empreinte si modif
		// Ne pas oublier de modifier AJOUTE_ELEM_INIT_DATACAL dans le source DatacalExec.c des CVI
		// si on a ajouté des éléments dans un calibration report.
		
		ResourceManager _resourceFile;
		/// <summary>
		/// Full path of the .CFG file; it is the window title, and its folder is given to the
		/// instrument as working path and used for generated burst file names.
		/// </summary>
		string			_configFileName;
		DocumentForm	_docForm;
		
		eInstrumentModel _instrModel;	// L'appareil concerné
		CInstrument	_instrComponent;	// Now it is a generic element

		/// <summary>
		/// Stays at its default until the first SaveConfigFile or LoadConfigFile stores a signature
		/// in it.
		/// </summary>
		int _lastSaveHashCode;					// Dernière empreinte lors d'un Load ou Save
		List<ConfigElem> _instrConfigList;		// La liste des configuration CCalys75 ou CCalys150
		List<MemBurstElem> _memBurstList;		// La liste des burst mémoire
		List<CalibProcElem> _calibProcList;		// La liste des procédures d'étalonnage
		DateTime _dtCalculStartDate;			// Heure de début du calcul
		/// <summary>
		/// Counted in seconds: GetCalculCurrentDateTime multiplies it by ten million to get ticks.
		/// </summary>
		double _dCalculTimeStamp;				// le "temps" de recherche des valeurs en Mémoires
	
		#region Properties
		
		public string ConfigFileName
		{
			get { return _configFileName; }
			set { _configFileName = value; }
		}

		public DocumentForm DocForm
		{
			get { return _docForm; }
			set { _docForm = value; }
		}

		public eInstrumentModel InstrModel
		{
			get { return _instrModel; }
			set { _instrModel = value; }
		}

		public CInstrument InstrComponent
		{
			get { return _instrComponent; }
			set { _instrComponent = value; }
		}

		public List<MemBurstElem> MemBurstList
		{
			get { return _memBurstList; }
			set { _memBurstList = value; }
		}

		public List<ConfigElem> InstrConfigList
		{
			get { return _instrConfigList; }
			set { _instrConfigList = value; }
		}

		public List<CalibProcElem> CalibProcList
		{
			get { return _calibProcList; }
			set { _calibProcList = value; }
		}

		// Cette propriété n'est utilisée que lorsqu'on est en scénario STEP ou COMPLETE, 
		// sinon le calcul est fait au moment de la mesure par l'appareil. 

		public double CalculTimeStamp {
			get { return _dCalculTimeStamp; }
			set { _dCalculTimeStamp = value; }
		}

		// Cette propriété n'est utilisée que lorsqu'on est en scénario STEP ou COMPLETE, 
		// sinon le calcul est fait au moment de la mesure par l'appareil. 
		
		public DateTime CalculStartDate
		{
			get { return _dtCalculStartDate; }
			set { _dtCalculStartDate = value; }
		}

		#endregion
		
		#region Constructors

		/// <summary>
		/// Only builds the resource manager and empty lists; the instrument component stays unset
		/// until the other constructor or LoadConfigFile allocates one, and GetSignature and
		/// SaveConfigFile both use it.
		/// </summary>
		public DatacalDoc(string sCfgFile)
		{
			_configFileName		= sCfgFile;
			
		 	// Error messages and file header tokens are read from the embedded resource set named
		 	// here.
		 	_resourceFile = new ResourceManager("Datacal.Resource", Assembly.GetExecutingAssembly());
	
			_instrConfigList = new List<ConfigElem>();
			_memBurstList = new List<MemBurstElem>();
			_calibProcList = new List<CalibProcElem>();

			_dtCalculStartDate = new DateTime();
			_dCalculTimeStamp = 0;
		}
		
		public DatacalDoc(eInstrumentModel iModel, string sCfgFile)
			: this(sCfgFile)
		{
			// For a model with no component class nothing is reported: _instrModel keeps its
			// default and the component stays unset.
			if(AllocateInstrComponent(iModel) == 0)
			{
				// Une fois _instrModel intialisé, il ne doit pas être modifié
				// sauf par un chargement de document
				_instrModel = iModel;
			}
		}

		#endregion
		
		#region Modifications management

		// En cas de modification d'élément du document, modifier cette fonction
		// en cascade !
		// Elle est utilisée pour conserver une empreinte du document avant sauvegarde
		// puis lors de la fermeture, savoir si le document doit être sauvé ou pas.

		public int GetSignature()
		{
			// Bursts contribute their stored Signature and procedures their computed GetSignature,
			// combined by XOR, so the order of the lists does not change the result and a pair of
			// equal signatures contributes zero.
			int		elemSignatures;
			int[]	intTable;
			byte[]	byteTable;

			elemSignatures = 0;

			foreach(MemBurstElem eBurst in _memBurstList)
			{
				elemSignatures ^= eBurst.Signature;
			}

			foreach(CalibProcElem eProc in _calibProcList)
			{
				elemSignatures ^= eProc.GetSignature();
			}

			// Cette astuce permet de générer une base de calcul d'empreinte
			// indépendante du processeur

			intTable = new int[3];
			// Three ints become twelve bytes: the combined element value, the model hash and the
			// component signature, each written as four bytes by BitConverter, then run through
			// CRC32.
			byteTable = new byte[intTable.Length * 4];
			intTable[0] = elemSignatures;
			intTable[1] = _instrModel.GetHashCode();
			intTable[2] = _instrComponent.GetSignature();
			
			for(int i = 0 ; i < intTable.Length ; i++)
			{
				byte[] block = BitConverter.GetBytes(intTable[i]);
				for(int j = 0 ; j < 4 ; j++)
				{
					byteTable[(4*i) + j] = block[j];
				}
			}
			
			// The CRC is cast to Int32 to match _lastSaveHashCode; IsModified only ever tests it
			// for equality.
			return (Int32)CCrc32.BufferCRC32(byteTable);
		}
		
		public bool IsModified()
		{
			// Any difference from the value taken at the last save or load counts as a change; an
			// edit that is later undone gives the same signature again and reads as unmodified.
			if(_lastSaveHashCode != GetSignature())
				return true;
			else
				return false;
		}

		#endregion
		
		#region Documents Window

		public Form CreateDocForm(Form mainForm, FormWindowState windowsState, int width, int height)
		{
			// The form is created once and cached; later calls return the same form and ignore the
			// size and state arguments.
			if( _docForm == null )
			{
				mainForm.SuspendLayout();
				
				_docForm = new DocumentForm(this);
				// The form is 20 pixels narrower and 120 shorter than the given size, so 800 by
				// 600 gives 780 by 480.
				_docForm.Width = width - 20;
				_docForm.Height = height - 120;
				_docForm.WindowState = windowsState;
				_docForm.MdiParent = mainForm;
				_docForm.Text = _configFileName;

				// Layout is suspended during setup so the MDI parent lays out once, after the
				// child is attached.
				mainForm.ResumeLayout();
				mainForm.PerformLayout();
			}
			
			return _docForm;
		}
		
		#endregion

		#region Reading/Writing functions

		// Fonction pour sauver un document fichier .CFG
		public int SaveConfigFile()
		{
			DatacalFileStream fs = null;
	
			int returnCode = 0;

			try
			{	
				BinaryFormatter binFormater = new BinaryFormatter();
				
				// FileMode.Create replaces any existing file of that name.
				fs = new DatacalFileStream(
										_configFileName, 
										FileMode.Create, 
										FileAccess.Write);

				// Recording current version number
				fs.FileVersion = DatacalApp.GetCurrentAppVersion();
				
				// This new header replaces the old one
				string newFileHeader = GetNewConfigFileHeader();
				// The header goes first as a serialized string; LoadConfigFile reads and checks it
				// before reading anything else.
				binFormater.Serialize(fs, newFileHeader);
				
				binFormater.Serialize(fs, _instrModel);
				// Component data follows the model because loading needs the model to pick the
				// component class before that data can be read.
				_instrComponent.Serialize(fs);
				
				// Free Burst Datas
				binFormater.Serialize(fs, _memBurstList.Count);
				foreach(MemBurstElem eBurst in _memBurstList)
				{
					// The flag is false inside the .CFG file, while .DCB burst files pass true;
					// LoadConfigFile must pass the same flag to Deserialize.
					eBurst.Serialize(fs, false);
				}
				
				// Calibration procedures
				binFormater.Serialize(fs, _calibProcList.Count);
				foreach(CalibProcElem eProc in _calibProcList)
				{
					eProc.Serialize(fs);
				}
				
				// Calcul et mémorise le code d'empreinte courant
				_lastSaveHashCode = GetSignature();
			}
			catch(Exception ex)
			{
				// Any exception from opening through writing is shown to the user and turned into
				// -1; the stream is closed afterwards either way.
				MessageBox.Show(	_resourceFile.GetString("IDS_ERR_HEADING") + ex.Message, 
									DatacalApp.Title + " : " + _resourceFile.GetString("IDS_SAVE_CONFIG_FILE"), 
									MessageBoxButtons.OK, 
									MessageBoxIcon.Warning);
				returnCode = -1;
			}
			
			if(fs != null)
			{
				fs.Close();
				fs.Dispose();
			}

			return returnCode;
		}

		// Fonction pour charger un document fichier .CFG
		public int LoadConfigFile()
		{
			DatacalFileStream fs = null;
	
			int returnCode = 0;
			Version	fileVersion;

			try
			{
				Exception errModelExc = new Exception(_resourceFile.GetString("IDS_ERR_BAD_INSTR_MODEL"));
				Exception errFormatExc = new Exception(_resourceFile.GetString("IDS_ERR_BAD_CFG_FILE_FORMAT"));

				BinaryFormatter binFormater = new BinaryFormatter();
				binFormater.Binder = new InstrDataBinder();

				fs = new DatacalFileStream(
										_configFileName, 
										FileMode.Open, 
										FileAccess.Read);

				// Read the (string) header of the file
				string fileHeader = (string)binFormater.Deserialize(fs);
				// The version taken from the header is set on the stream so element Deserialize
				// methods and the burst renumbering below can adapt to older layouts.
				if(! IsConfigFileHeaderOk(fileHeader, out fileVersion))
				{
					throw errFormatExc;
				}

				fs.FileVersion = fileVersion;

				
				// The instrument model
				eInstrumentModel iModel = (eInstrumentModel)binFormater.Deserialize(fs);

				// A model with no component class aborts the load with the bad-model message;
				// _instrModel is only assigned once a component exists.
				if(AllocateInstrComponent(iModel) == 0)
				{
					_instrModel = iModel;

					// The instrument's configuration(s)
					_instrComponent.Deserialize(fs);
				}
				else
				{
					throw errModelExc;
				}
				
				// Free Burst Datas
				_memBurstList.Clear();
				// Counts were written as boxed ints by SaveConfigFile, so they are read back with
				// a cast to int.
				int nbBursts = (int)binFormater.Deserialize(fs);
				for(int i = 0 ; i < nbBursts ; i++)
				{
					MemBurstElem eBurst = new MemBurstElem();
					// For files whose major version is below 2, each burst read gets a fresh
					// identifier one above the highest already in the list, so three bursts become
					// 1, 2 and 3.
					eBurst.Deserialize(fs, false);

					// Sinon la numérotation n'est pas valable
					if(fs.FileVersion.Major < 2)
						eBurst.NumIdent = GetNextValidBurstIdent();

					_memBurstList.Add(eBurst);
				}
							
				// Calibration procedures
				_calibProcList.Clear();
				// Procedures are built with the model just loaded, which is why the model must be
				// assigned before this loop.
				int nbProc = (int)binFormater.Deserialize(fs);
				for(int i = 0 ; i < nbProc ; i++)
				{
					CalibProcElem eProc = new CalibProcElem(InstrModel);
					eProc.Deserialize(fs);
					_calibProcList.Add(eProc);
				}

				// Calcul et mémorise le code d'empreinte courant
				_lastSaveHashCode = GetSignature();

			}
			catch(Exception ex)
			{
				MessageBox.Show(	_resourceFile.GetString("IDS_ERR_HEADING") + ex.Message, 
									DatacalApp.Title + " : " + _resourceFile.GetString("IDS_ERR_LOAD_CONFIG_FILE"),  
									MessageBoxButtons.OK, 
									MessageBoxIcon.Warning);
				returnCode = -1;
			}
			
			if(fs != null)
			{
				fs.Close();
				fs.Dispose();
			}

			return returnCode;
		}

		#endregion
		
		#region Gestion instrument
		
		/// <summary>
		/// Returns 0 after replacing _instrComponent with a new component for the model's group, or
		/// -1 for a model not in the switch, leaving the previous component in place.
		/// </summary>
		int AllocateInstrComponent(eInstrumentModel iModel)
		{
			switch(iModel)
			{
				case eInstrumentModel.MODEL_CALYS_500 :
				case eInstrumentModel.MODEL_CALYS_150G :
					_instrComponent = new CCalys150(iModel);
					break;
					
				case eInstrumentModel.MODEL_CALYS_75 :
				case eInstrumentModel.MODEL_CALYS_75U :
				case eInstrumentModel.MODEL_CALYS_75M :
				case eInstrumentModel.MODEL_CALYS_75G :
					_instrComponent = new CCalys75(iModel);
					break;
					
				case eInstrumentModel.MODEL_TCTM_550 :
				case eInstrumentModel.MODEL_TCTM_550M :
				case eInstrumentModel.MODEL_TCTM_250 :
				case eInstrumentModel.MODEL_TCTM_250BASE :
				case eInstrumentModel.MODEL_TCTM_250ICMP :
					_instrComponent = new CTcTm66(iModel);
					break;
					
				case eInstrumentModel.MODEL_MICROCAL_20 :
					_instrComponent = new CMicrocal20();
					break;
					
				default :
					return -1;			// erreur : appareil inconnu
			}

			// informe l'instrument du titre de l'application (Datacal) ainsi que
			// de la manière de checker son identité pour vérifier qu'il est bien
			// reconnu par le logiciel qui aura besoin de lancer des événements
			// et/ou messages en retour en cas d'erreurs.
			
			_instrComponent.SetAppTitle(DatacalApp.Title);
			// Every new component gets the application title, the identity to check for its model
			// and the .CFG file's folder; the working path only follows _configFileName when a
			// component is allocated.
			_instrComponent.SetInstrCheckIdent(DatacalApp.GetInstrIdentByModel(iModel));
			_instrComponent.SetWorkingPath(Path.GetDirectoryName(_configFileName));

			return 0;
		}
		
		public bool GetInstrConfigurationList()
		{
			// A null list from the component leaves _instrConfigList untouched and returns false;
			// otherwise the old list is replaced by one ConfigElem per returned object.
			List<Object> instrConfigList = _instrComponent.GetConfigurationList();
			
			if(instrConfigList != null)
			{
				_instrConfigList.Clear();

				foreach( Object instrConfig in instrConfigList)
				{
					ConfigElem configElem = new ConfigElem();
					configElem.InstrConfig = instrConfig;
					_instrConfigList.Add(configElem);
				}
				
				return true;
			}
			else
			{
				return false;
			}
		}
		
		#endregion

		#region Gestion / Sauvegarde fichiers .cfg
		
		// En-tête (normal) du fichier .CFG
		string GetNewConfigFileHeader()
		{
			// Get current version
			Version currentVersion = DatacalApp.GetCurrentAppVersion();

			// Four comma-separated tokens: editor name and product name, both upper-cased, then
			// CONFIG and the application version, which IsConfigFileHeaderOk reads back as token
			// 3.
			return _resourceFile.GetString("IDS_EDITOR_NAME").ToUpper() + "," + 
						_resourceFile.GetString("IDS_PRODUCT_NAME").ToUpper()  + ",CONFIG," + 
						currentVersion.ToString();
		}
		
		bool IsConfigFileHeaderOk(string sHeader, out Version version)
		{
			// The first three checks are substring tests, so those tokens may appear anywhere; the
			// version must be the fourth comma-separated token, and a missing or unparsable one
			// returns false with an empty Version.
			if(	!sHeader.Contains(_resourceFile.GetString("IDS_EDITOR_NAME").ToUpper()) || 
				!sHeader.Contains(_resourceFile.GetString("IDS_PRODUCT_NAME").ToUpper()) ||
				!sHeader.Contains("CONFIG"))
			{
				version = new Version();
				return false;
			}

			// Extract the version from the header
			string[] headerTokens;
			try
			{
				headerTokens = sHeader.Split(',');
				version = new Version(headerTokens[3]);
			}
			catch(Exception)
			{
				version = new Version();
				return false;
			}

			return true;
		}
		
		#endregion

		#region Gestion Memory Bursts

		public bool IsValidBurstName(string sName)
		{
			// Returns true when at least one character is not a control, separator or white-space
			// character: a tab followed by A is valid, a name of only spaces is not.
			bool validation = false;

			if(sName == null)
				return validation;
			if(sName.Length == 0)
				return validation;

			// Parcoure tout la chaîne pour voir si il y a des caractères forcés
			// On évite aussi les caractères blancs
			foreach(Char c in sName)
			{
				if(c == '\0')           // Null
					continue;
				
				if(c == '\t')           // Tab
					continue;
				
				if(c == '\n')           // \n
					continue;
				
				if(c == '\r')           // \r
					continue;

				if(Char.IsControl(c))	// Contrôle
					continue;
				
				if(Char.IsSeparator(c))	// Séparation
					continue;

				if(Char.IsWhiteSpace(c))	// Blanc
					continue;
				
				// Arrivé ici : nom valide
				validation = true;
			}
			
			return validation;
		}

		public MemBurstElem FindMemBurstElem(MemoryBurst burst)
		{
			foreach(MemBurstElem eBurst in _memBurstList)
			{
				// Returns the first element whose MemBurst compares equal with ==, or null when
				// none does.
				if(eBurst.MemBurst == burst)
					return eBurst;
			}
			
			return null;
		}
		
		public UInt32 GetNextValidBurstIdent()
		{
			// Returns one more than the highest identifier in the list: an empty list gives 1, and
			// identifiers 1, 4 and 2 give 5, so gaps are never reused.
			UInt32 maxId = 0;

			foreach(MemBurstElem eBurst in _memBurstList)
			{
				if(eBurst.NumIdent > maxId)
					maxId = eBurst.NumIdent;
			}
			
			return ++maxId;
		}

		public MemBurstElem GetMemoryBurstElemByIdent(UInt32 uid)
		{
			foreach(MemBurstElem eBurst in _memBurstList)
			{
				if(eBurst.NumIdent == uid)
					return eBurst;
			}
			
			return null;
		}

		public MemoryBurst GetMemoryBurstByIdent(UInt32 uid)
		{
			foreach(MemBurstElem eMemBurst in _memBurstList)
			{
				if(eMemBurst.NumIdent == uid)
					return eMemBurst.MemBurst;
			}
			
			return null;
		}

		public bool GetMemoryBurstIdByName(string name, ref UInt32 id)
		{
			if(name == null) return false;

			// Exact, case-sensitive name match; the first burst with that name wins, and id is
			// left unchanged when none matches.
			foreach(MemBurstElem eBurst in _memBurstList)
			{
				if(eBurst.MemBurst.Name == name)
				{
					id = eBurst.NumIdent;
					return true;
				}
			}
						
			return false;
		}

		public MemBurstElem GetMemoryBurstElemByName(string name)
		{
			if(name == null) return null;

			foreach(MemBurstElem eBurst in _memBurstList)
			{
				if(eBurst.MemBurst.Name == name)
					return eBurst;
			}
						
			return null;
		}

		public MemoryBurst GetMemoryBurstByName(string name)
		{
			if(name == null) return null;

			foreach(MemBurstElem eBurst in _memBurstList)
			{
				if(eBurst.MemBurst.Name == name)
					return eBurst.MemBurst;
			}
			
			return null;
		}

		/// <summary>
		/// Finds the burst by identifier, loads its points from its .DCB file on first use without
		/// a message box, then reads the value at _dCalculTimeStamp; when lookup or loading fails,
		/// nErr says which and 0.0 is returned.
		/// </summary>
		public double GetMemoryBurstValueForCalcul(UInt32 id, ref eCalculErreur nErr)
		{
			MemBurstElem eBurst = GetMemoryBurstElemByIdent(id);
			if(eBurst == null)
			{
				nErr = eCalculErreur.IDS_VCALC_ERR_NOTABURSTNAME;
				return 0.0;
			}
			
			if( ! eBurst.IsPointsLoaded() )
			{
				if(LoadMemoryBurstFile(eBurst.MemBurst, eBurst.PathName, false) != 0)
				{
					nErr = eCalculErreur.IDS_VCALC_ERR_LOADBURSTNAME;
					return 0.0;
				}
			}
			
			int electronicError = 0;
			double dVal = eBurst.MemBurst.GetValueByTimeStamp(ref electronicError, _dCalculTimeStamp);
			// Once a value is read, nErr is always overwritten with the mapped measurement error.
			nErr = CCalcul.ConvertMeasErreur(electronicError);

			return dVal;
		}

		// Voir si l'élément de document est copié en local ou si l'on fait uniquement
		// référence à un burst externe. Renvoit true si l'objet est copié en local.

		public bool IsLocalMemBurstElem(MemBurstElem eMemBurst)
		{
			// An identity test against the list, so a separate element that is not in the list
			// counts as external even if its contents match.
			foreach(MemBurstElem eBurst in _memBurstList)
			{
				if(eBurst == eMemBurst)
					return true;
			}
			
			return false;
		}

		// Génère un nom de fichier .DCB pour un burst, à partir de son nom
		
		public string GenerateBurstFileName(string burstName)
		{
			// Nettoage du nom de fichier

			string cleanBurstName = burstName;
			// Each invalid file-name character is replaced by an underscore, one per pass, so a?b
			// becomes a_b.
			char[] badChars = Path.GetInvalidFileNameChars();

			int i;
			for(i = 0 ; i < cleanBurstName.Length ; i++)
			{
				int j = cleanBurstName.IndexOfAny(badChars);
				if(j < 0)
					break;
				
				cleanBurstName = cleanBurstName.Remove(j, 1);
				cleanBurstName = cleanBurstName.Insert(j, "_");
			}

			// Donne au fichier le nom du burst
			string path = Path.GetDirectoryName(_configFileName);
			
			// Attention : _configFileName comprend déjà une extension .cfg
			string fileNameBase = path + "\\" + Path.GetFileNameWithoutExtension(_configFileName) + "-" + cleanBurstName;
			// The name is the .CFG file's folder and base name, a dash and the cleaned burst name:
			// plant.cfg with burst T1 gives plant-T1.dcb in the same folder.
			string fileNameExt = fileNameBase + ".dcb";

			if( File.Exists(fileNameExt) )
			{
				// Le fichier existe déjà, on rajoute un numéro à la suite
				int fileNumber = 1;
				// If that name is taken, a counter suffix is tried from 1 upward until a free name
				// is found: plant-T1-1.dcb, then plant-T1-2.dcb.
				do
				{
					fileNameExt = fileNameBase + String.Format("-{0}", fileNumber) + ".dcb";
					fileNumber++;
				}
				while( File.Exists(fileNameExt) );
			}
		
			return fileNameExt;
		}

		// En-tête (normal) du fichier .DCB
		string GetNewBurstFileHeader()
		{
			// Get current version
			Version currentVersion = DatacalApp.GetCurrentAppVersion();

			// Same layout as the .CFG header, with BURST as the third token.
			return _resourceFile.GetString("IDS_EDITOR_NAME").ToUpper() + "," + 
						_resourceFile.GetString("IDS_PRODUCT_NAME").ToUpper()  + ",BURST," + 
						currentVersion.ToString();
		}
		
		bool IsBurstFileHeaderOk(string sHeader, out Version version)
		{
			if(	!sHeader.Contains(_resourceFile.GetString("IDS_EDITOR_NAME").ToUpper()) || 
				!sHeader.Contains(_resourceFile.GetString("IDS_PRODUCT_NAME").ToUpper()) ||
				!sHeader.Contains("BURST"))
			{
				version = new Version();
				return false;
			}

			// Extract the version from the header
			string[] headerTokens;
			try
			{
				headerTokens = sHeader.Split(',');
				version = new Version(headerTokens[3]);
			}
			catch(Exception)
			{
				version = new Version();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Writes the burst header, then the burst with its flag set to true; returns 0, or -1
		/// after a message box.
		/// </summary>
		public int SaveMemoryBurstFile(MemoryBurst burst, string filename)
		{
			int nErr = 0;

			try
			{	
				BinaryFormatter binFormater = new BinaryFormatter();
				
				DatacalFileStream dcbfile = new DatacalFileStream(
																	filename,
																	FileMode.Create,
																	FileAccess.Write);

				// Recording current version number
				dcbfile.FileVersion = DatacalApp.GetCurrentAppVersion();
				
				// This new header replaces the old one
				string newFileHeader = GetNewBurstFileHeader();
				binFormater.Serialize(dcbfile, newFileHeader);
				
				burst.Serialize(dcbfile, true);

				dcbfile.Close();
				dcbfile.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show(	_resourceFile.GetString("IDS_ERR_HEADING") + ex.Message, 
									DatacalApp.Title + " : " + _resourceFile.GetString("IDS_SAVE_CONFIG_FILE"), 
									MessageBoxButtons.OK, 
									MessageBoxIcon.Warning);
				nErr = -1;
			}

			return nErr;
		}

		/// <summary>
		/// Returns 0 when the header matches and the burst deserializes, -1 otherwise; the message
		/// box only appears when bWithErrorMessage is set, which GetMemoryBurstValueForCalcul
		/// leaves off.
		/// </summary>
		public int LoadMemoryBurstFile(MemoryBurst burst, string filename, bool bWithErrorMessage)
		{
			DatacalFileStream dcbfile = null;

			try
			{
				Exception errFormatExc = new Exception(_resourceFile.GetString("IDS_ERR_BAD_BURST_FILE_FORMAT"));
			
				BinaryFormatter binFormater = new BinaryFormatter();
				binFormater.Binder = new InstrDataBinder();

				dcbfile = new DatacalFileStream(
												filename,
												FileMode.Open,
												FileAccess.Read);

				// Read the (string) header of the file
				string fileHeader = (string)binFormater.Deserialize(dcbfile);

				Version fileVersion;
				if(! IsBurstFileHeaderOk(fileHeader, out fileVersion))
				{
					throw errFormatExc;
				}

				// The header's version is set on the stream before the burst reads itself.
				dcbfile.FileVersion = fileVersion;

				burst.Deserialize(dcbfile, true);
			}
			catch(Exception ex)
			{
				if(bWithErrorMessage)
				{
					MessageBox.Show(	_resourceFile.GetString("IDS_ERR_HEADING") + ex.Message, 
										DatacalApp.Title + " : " + _resourceFile.GetString("IDS_ERR_LOAD_CONFIG_FILE"), 
										MessageBoxButtons.OK, 
										MessageBoxIcon.Warning);
				}

				return -1;
			}
			finally
			{
				// The finally block closes the file on both the success and the error path.
				if(dcbfile != null)
				{
					dcbfile.Close();
					dcbfile.Dispose();
				}
			}

			return 0;
		}
		#endregion

		#region Gestion Procédures

		/// <summary>
		/// Compares the contained CalibProc objects with Equals rather than the elements
		/// themselves, so a distinct element holding an equal procedure is found.
		/// </summary>
		public CalibProcElem FindCalibProcElem(CalibProcElem eProcToFind)
		{
			foreach(CalibProcElem eProc in _calibProcList)
			{
				if(eProcToFind.CalibProc.Equals(eProc.CalibProc))
					return eProc;
			}
			
			return null;
		}
		
		public bool ExistProcNameElem(string name)
		{
			foreach(CalibProcElem eProc in _calibProcList)
			{
				// Case-sensitive comparison of the procedure's DeviceName with the given name.
				if(eProc.CalibProc.DeviceName == name)
					return true;
			}
			
			return false;
		}

		// Voir si l'élément de document est copié en local ou si l'on fait uniquement
		// référence à un document extérieur. Renvoit true si l'objet est copié en local.
		public bool IsLocalCalibProcElem(CalibProcElem eCalibProc)
		{
			foreach(CalibProcElem eProc in _calibProcList)
			{
				if(eProc == eCalibProc)
					return true;
			}
			
			return false;
		}

		// Voir si l'élément de document est copié en local ou si l'on fait uniquement
		// référence à un report extérieur. Renvoit true si l'objet est copié en local.
		public bool IsLocalCalibReportElem(CalibReportElem eReportProc)
		{
			// Searches every report list of every procedure for this exact instance.
			foreach(CalibProcElem eProc in _calibProcList)
			{
				foreach(CalibReportElem eReport in eProc.ReportList)
				{
					if(eReport == eReportProc)
						return true;
				}
			}
			
			return false;
		}

		#endregion
		
		#region Miscellaneous functions
		
		// La date de calcul peut être pilotée de l'intérieur du programme Datacal
		// Cas des scénarios type STEP ou COMPLETE.
		// Uniquement quand le choix manuel est demandé par l'utilisateur
		
		public double GetCalculCurrentTimeStamp()
		{
			return _dCalculTimeStamp;
		}
		
		// Idem
		// Renvoi l'heure de calcul en admettant que le temps de calcul commence le	_dtCalculStartDate
		
		public DateTime GetCalculCurrentDateTime()
		{
			// Seconds times ten million gives 100-nanosecond ticks: 90.5 becomes 905,000,000
			// ticks, so the result is the start date plus 1 minute 30.5 seconds; the cast drops
			// any fraction of a tick.
			TimeSpan timeSpan = new TimeSpan((long)(_dCalculTimeStamp * 10000000.0));
			return (_dtCalculStartDate + timeSpan);
		}
		#endregion
	}
}
