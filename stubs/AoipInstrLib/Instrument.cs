// Stands in for the instrument library: the instruments. The document's side (configurations, comm settings,
// general setup) is saved in the .dcc through Serialize/Deserialize; the instrument's side is the XML file named by
// the comm settings' Port, relative to the document's folder (format: see InstrumentFile). Every call returns
// AOIP_ERR_NONE on success, else an eErrCode after telling the user why in a message box titled by SetAppTitle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;

namespace AoipInstrLib
{
	public class CInstrument
	{
		[Flags]
		protected enum Caps
		{
			Comm = 1, Setup = 2, ConfigFiles = 4, ChansIn = 8, ChansOut = 16, CalibSensors = 32, Linearities = 64,
			BurstsConfig = 128, Bursts = 256, CalibProcs = 512, CalibReports = 1024, Virtual = 2048, All = 4095
		}

		readonly Caps _caps;
		readonly eInstrumentModel _model;
		readonly string _unit;			// unité par défaut des procédures

		// Côté document
		List<InstrConfiguration> _configs = new List<InstrConfiguration>();
		CommSettings _comm = new CommSettings();
		GeneralSetup _setup = new GeneralSetup();

		string _appTitle = "", _checkIdent = "", _workingPath = "";
		bool _connected;
		string _ident = "", _name = "", _serial = "";
		InstrView _vChansIn, _vChansOut, _vSensors, _vLinearities, _vBursts, _vCalibProc;

		protected CInstrument(eInstrumentModel model, Caps caps, string unit)
		{
			_model = model;
			_caps = caps;
			_unit = unit;
		}

		#region Identity, connection

		public void SetAppTitle(string title) { _appTitle = title; }
		public void SetInstrCheckIdent(string ident) { _checkIdent = ident; }
		public void SetWorkingPath(string path) { _workingPath = path; }

		string FilePath { get { return Path.Combine(_workingPath, _comm.Port); } }

		int Fail(eErrCode code, string message)
		{
			MessageBox.Show(message, _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return (int)code;
		}

		// "CALYS 150 !1500" : l'identité contient "CALYS 150" mais pas "1500" ; "3925 3926 3120" : une liste de numéros, l'un suffit
		bool IdentMatches(string ident)
		{
			string[] parts = _checkIdent.ToUpperInvariant().Split('!');
			ident = ident.ToUpperInvariant();
			for (int i = 1; i < parts.Length; i++)
				if (ident.Contains(parts[i].Trim()))
					return false;
			string want = parts[0].Trim();
			if (ident.Contains(want))
				return true;
			string[] words = want.Split(' ');
			int n;
			foreach (string w in words)
				if (!int.TryParse(w, out n))
					return false;
			foreach (string w in words)
				if (ident.Contains(w))
					return true;
			return false;
		}

		public int CommConnect()
		{
			string error;
			lock (this)
			{
				_connected = false;
				try
				{
					XmlElement root = LoadFile();
					_ident = root.GetAttribute("Ident");
					if (root.Name != "Instrument")
						error = FilePath + " : not an instrument file.";
					else if (!IdentMatches(_ident))
						error = String.Format("The instrument \"{0}\" ({1}) is not the one expected ({2}).", _ident, FilePath, _checkIdent);
					else
					{
						_name = root.GetAttribute("Name");
						_serial = root.GetAttribute("Serial");
						_connected = true;
						return (int)eErrCode.AOIP_ERR_NONE;
					}
				}
				catch (Exception ex)
				{
					error = ex.Message;
				}
			}
			return Fail(eErrCode.AOIP_ERR_FILE, "Connection failed: " + error);
		}

		public void CommDisconnect()
		{
			_connected = false;
		}

		public bool IsConnected() { return _connected; }

		int GetIdentity(string value, ref string result)
		{
			if (!_connected)
				return (int)eErrCode.AOIP_ERR_NOT_CONNECTED;
			result = value;
			return (int)eErrCode.AOIP_ERR_NONE;
		}

		public int GetInstrIdentEx(ref string ident) { return GetIdentity(_ident, ref ident); }
		public int GetInstrRealIdent(ref string name) { return GetIdentity(_name, ref name); }
		public int GetInstrSerialNumber(ref string serial) { return GetIdentity(_serial, ref serial); }

		XmlElement LoadFile()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(FilePath);
			return doc.DocumentElement;
		}

		// Une opération sur le fichier instrument : relu à chaque fois, sauvé si save et si op trouve son élément
		delegate bool FileOp(XmlElement root);

		int Op(string what, bool save, FileOp op)
		{
			if (!_connected)
				return Fail(eErrCode.AOIP_ERR_NOT_CONNECTED, what + ": the instrument is not connected.");
			string error;
			eErrCode code = eErrCode.AOIP_ERR_NOT_FOUND;
			lock (this)
			{
				try
				{
					XmlElement root = LoadFile();
					if (op(root))
					{
						if (save)
							root.OwnerDocument.Save(FilePath);
						return (int)eErrCode.AOIP_ERR_NONE;
					}
					error = what + ": not found on the instrument.";
				}
				catch (Exception ex)
				{
					code = eErrCode.AOIP_ERR_FILE;
					error = what + ": " + ex.Message;
				}
			}
			return Fail(code, error);
		}

		// Lecture silencieuse pour les vues tenues à jour (instrument virtuel, fichiers de configuration)
		string[] Peek(Converter<XmlElement, string[]> read)
		{
			if (_connected)
				lock (this)
				{
					try { return read(LoadFile()); }
					catch (Exception) { }
				}
			return new string[0];
		}

		#endregion

		#region Document's side

		public int GetSignature()
		{
			MemoryStream ms = new MemoryStream();
			Serialize(ms);
			return CCrc32.BufferCRC32(ms.ToArray());
		}

		public void Serialize(Stream fs)
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(fs, _configs);
			bf.Serialize(fs, _comm);
			bf.Serialize(fs, _setup);
		}

		public void Deserialize(Stream fs)
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new OwnTypesBinder();
			_configs = (List<InstrConfiguration>)bf.Deserialize(fs);
			_comm = (CommSettings)bf.Deserialize(fs);
			_setup = (GeneralSetup)bf.Deserialize(fs);
		}

		// Une PropertyGrid refuse d'elle-même une saisie invalide : aucune erreur ne reste en attente
		public bool GetParamValidationError() { return false; }

		public List<Object> GetConfigurationList() { return new List<Object>(_configs.ToArray()); }

		public void CreateNewConfiguration(string name)
		{
			InstrConfiguration config = new InstrConfiguration();
			config.Name = name;
			_configs.Add(config);
		}

		public string GetConfigurationName(object config) { return ((InstrConfiguration)config).Name; }
		public void SetConfigurationName(object config, string name) { ((InstrConfiguration)config).Name = name; }
		public void SuppressConfiguration(object config) { _configs.Remove((InstrConfiguration)config); }

		#endregion

		#region Capabilities

		bool Has(Caps c) { return (_caps & c) != 0; }

		public bool HasCommConfig() { return Has(Caps.Comm); }
		public bool HasGeneralSetup() { return Has(Caps.Setup); }
		public bool HasConfigFiles() { return Has(Caps.ConfigFiles); }
		public bool HasChansInConfig() { return Has(Caps.ChansIn); }
		public bool HasChansInConfigReading() { return Has(Caps.ChansIn); }
		public bool HasChansInConfigWriting() { return Has(Caps.ChansIn); }
		public bool HasChansOutConfig() { return Has(Caps.ChansOut); }
		public bool HasChansOutConfigReading() { return Has(Caps.ChansOut); }
		public bool HasChansOutConfigWriting() { return Has(Caps.ChansOut); }
		public bool HasCalibSensors() { return Has(Caps.CalibSensors); }
		public bool HasLinearitiesConfig() { return Has(Caps.Linearities); }
		public bool HasMemoryBurstsConfig() { return Has(Caps.BurstsConfig); }
		public bool HasMemoryBursts() { return Has(Caps.Bursts); }
		public bool HasCalibrationProcs() { return Has(Caps.CalibProcs); }
		public bool HasCalibrationReports() { return Has(Caps.CalibReports); }
		public bool HasVirtualInstrument() { return Has(Caps.Virtual); }
		public bool HasGlobalConfigReading() { return Has(Caps.ChansIn | Caps.ChansOut | Caps.CalibSensors); }
		public bool HasGlobalConfigWriting() { return Has(Caps.ChansIn | Caps.ChansOut | Caps.CalibSensors); }

		#endregion

		#region Views

		static T Place<T>(T view, Control panel, int x, int y) where T : Control
		{
			view.Location = new System.Drawing.Point(x, y);
			panel.Controls.Add(view);
			return view;
		}

		static InstrView Grid(Control panel, int x, int y, object edited)
		{
			InstrView view = Place(new InstrView(), panel, x, y);
			view.Bind(edited);
			return view;
		}

		public UserControl EditCommConfig(Control panel, int x, int y) { return Grid(panel, x, y, _comm); }

		public UserControl EditGeneralSetup(Control panel, int x, int y)
		{
			Calys150SetupCtrl view = Place(new Calys150SetupCtrl(), panel, x, y);
			view.Bind(_setup);
			return view;
		}

		// Les configurations que tient l'instrument
		public UserControl EditConfigFiles(Control panel, int x, int y)
		{
			return Place(new InstrLiveView(8.25f, delegate
			{
				return Peek(delegate(XmlElement root)
				{
					ArrayList names = new ArrayList();
					foreach (XmlElement e in root.SelectNodes("Configuration"))
						names.Add(e.GetAttribute("Name"));
					return (string[])names.ToArray(typeof(string));
				});
			}), panel, x, y);
		}

		// La lecture affichée par l'instrument
		public UserControl DisplayVirtualInstrument(Control panel, int x, int y)
		{
			return Place(new InstrLiveView(20f, delegate
			{
				return Peek(delegate(XmlElement root)
				{
					XmlElement r = root["Reading"];
					if (r == null)
						return new string[0];
					string[] values = new string[r.Attributes.Count];
					for (int i = 0; i < values.Length; i++)
						values[i] = r.Attributes[i].Value;
					return new string[] { String.Join("  ", values) };
				});
			}), panel, x, y);
		}

		public UserControl CreateViewChansInConfig(Control panel, int x, int y) { return _vChansIn = Grid(panel, x, y, null); }
		public UserControl CreateViewChansOutConfig(Control panel, int x, int y) { return _vChansOut = Grid(panel, x, y, null); }
		public UserControl CreateViewCalibSensors(Control panel, int x, int y) { return _vSensors = Grid(panel, x, y, null); }
		public UserControl CreateViewLinearities(Control panel, int x, int y) { return _vLinearities = Grid(panel, x, y, null); }
		public UserControl CreateViewMemoryBursts(Control panel, int x, int y) { return _vBursts = Grid(panel, x, y, null); }
		public UserControl CreateViewCalibrationProc(Control panel, int x, int y) { return _vCalibProc = Grid(panel, x, y, null); }

		public void EditChansInConfig(object config) { _vChansIn.Bind(((InstrConfiguration)config).ChansIn); }
		public void EditChansOutConfig(object config) { _vChansOut.Bind(((InstrConfiguration)config).ChansOut); }
		public void EditCalibSensors(object config) { _vSensors.Bind(((InstrConfiguration)config).CalibSensors); }
		public void EditLinearities(object config) { _vLinearities.Bind(((InstrConfiguration)config).Linearities); }
		public void EditMemoryBursts(object config) { _vBursts.Bind(((InstrConfiguration)config).MemoryBursts); }
		public void EditCalibrationProc(CalibrationProc proc) { _vCalibProc.Bind(proc); }

		#endregion

		#region Setup and configurations on the instrument

		public int ReadSetup()
		{
			return Op("Read setup", false, delegate(XmlElement root)
			{
				if (root["Setup"] == null)
					return false;
				InstrumentFile.Get(root["Setup"], _setup);
				return true;
			});
		}

		public int SendSetup()
		{
			return Op("Send setup", true, delegate(XmlElement root)
			{
				InstrumentFile.Put(InstrumentFile.Reset(root, "Setup"), _setup);
				return true;
			});
		}

		int ReadSection(object config, string section, object settings)
		{
			string name = ((InstrConfiguration)config).Name;
			return Op("Read " + section + " of " + name, false, delegate(XmlElement root)
			{
				XmlElement e = InstrumentFile.Find(root, "Configuration", "Name", name);
				if (e == null || e[section] == null)
					return false;
				InstrumentFile.Get(e[section], settings);
				return true;
			});
		}

		int WriteSection(object config, string section, object settings)
		{
			string name = ((InstrConfiguration)config).Name;
			return Op("Write " + section + " of " + name, true, delegate(XmlElement root)
			{
				XmlElement e = InstrumentFile.Find(root, "Configuration", "Name", name);
				if (e == null)
				{
					e = InstrumentFile.Add(root, "Configuration");
					e.SetAttribute("Name", name);
				}
				InstrumentFile.Put(InstrumentFile.Reset(e, section), settings);
				return true;
			});
		}

		public int ReadChansInConfig(object c) { return ReadSection(c, "ChansIn", ((InstrConfiguration)c).ChansIn); }
		public int WriteChansInConfig(object c) { return WriteSection(c, "ChansIn", ((InstrConfiguration)c).ChansIn); }
		public int ReadChansOutConfig(object c) { return ReadSection(c, "ChansOut", ((InstrConfiguration)c).ChansOut); }
		public int WriteChansOutConfig(object c) { return WriteSection(c, "ChansOut", ((InstrConfiguration)c).ChansOut); }
		public int ReadCalibSensors(object c) { return ReadSection(c, "CalibSensors", ((InstrConfiguration)c).CalibSensors); }
		public int WriteCalibSensors(object c) { return WriteSection(c, "CalibSensors", ((InstrConfiguration)c).CalibSensors); }
		public int ReadLinearity(object c) { return ReadSection(c, "Linearities", ((InstrConfiguration)c).Linearities); }
		public int WriteLinearity(object c) { return WriteSection(c, "Linearities", ((InstrConfiguration)c).Linearities); }
		public int ReadMemoryBurstsParam(object c) { return ReadSection(c, "MemoryBursts", ((InstrConfiguration)c).MemoryBursts); }
		public int WriteMemoryBurstsParam(object c) { return WriteSection(c, "MemoryBursts", ((InstrConfiguration)c).MemoryBursts); }

		#endregion

		#region Memory bursts

		public int ReadMemoryBurstsList(List<MemoryBurst> list)
		{
			return Op("Read bursts list", false, delegate(XmlElement root)
			{
				list.Clear();
				foreach (XmlElement e in root.SelectNodes("MemoryBurst"))
				{
					MemoryBurst burst = new MemoryBurst();
					GetBurst(e, burst);
					list.Add(burst);
				}
				return true;
			});
		}

		XmlElement FindBurst(XmlElement root, int number, string name)
		{
			foreach (XmlElement e in root.SelectNodes("MemoryBurst"))
				if (InstrumentFile.Number(e) == number && e.GetAttribute("Name") == name)
					return e;
			return null;
		}

		void GetBurst(XmlElement e, MemoryBurst burst)
		{
			InstrumentFile.Get(e, burst);
			burst.PointsQty = burst.LstMemoryPoints.Count;
		}

		public int ReadMemoryBurstPoints(int number, MemoryBurst burst)
		{
			return Op("Read burst " + burst.Name, false, delegate(XmlElement root)
			{
				XmlElement e = FindBurst(root, number, burst.Name);
				if (e != null)
					GetBurst(e, burst);
				return e != null;
			});
		}

		// Efface toutes les salves de ce numéro ; celles au-dessus descendent d'un numéro
		public int DeleteMemoryBurst(int number, string name)
		{
			return Op("Delete burst " + name, true, delegate(XmlElement root)
			{
				if (FindBurst(root, number, name) == null)
					return false;
				ArrayList removed = new ArrayList();
				foreach (XmlElement e in root.SelectNodes("MemoryBurst"))
					if (InstrumentFile.Number(e) == number)
						removed.Add(e);
				InstrumentFile.RemoveAndRenumber(root.SelectNodes("MemoryBurst"), removed, number);
				return true;
			});
		}

		#endregion

		#region Calibration procedures and reports

		public int GetProcEtalNameMaxLength() { return 15; }

		public int ReadCalibrationProcsList(List<CalibrationProc> list)
		{
			return Op("Read procedures list", false, delegate(XmlElement root)
			{
				list.Clear();
				foreach (XmlElement e in root.SelectNodes("CalibrationProc"))
				{
					CalibrationProc proc = new CalibrationProc(_model);
					GetProc(e, proc);
					list.Add(proc);
				}
				return true;
			});
		}

		void GetProc(XmlElement e, CalibrationProc proc)
		{
			InstrumentFile.Get(e, proc);
			proc.ReportsQty = e.SelectNodes("CalibrationReport").Count;
		}

		public int ReadCalibrationProc(int number, CalibrationProc proc)
		{
			return Op("Read procedure " + number, false, delegate(XmlElement root)
			{
				XmlElement e = InstrumentFile.Find(root, "CalibrationProc", "Number", number.ToString());
				if (e != null)
					GetProc(e, proc);
				return e != null;
			});
		}

		public int ReadCalibrationReportsList(int procNumber, List<CalibrationReport> list)
		{
			return Op("Read reports of procedure " + procNumber, false, delegate(XmlElement root)
			{
				XmlElement e = InstrumentFile.Find(root, "CalibrationProc", "Number", procNumber.ToString());
				if (e == null)
					return false;
				list.Clear();
				foreach (XmlElement r in e.SelectNodes("CalibrationReport"))
				{
					CalibrationReport report = new CalibrationReport();
					InstrumentFile.Get(r, report);
					list.Add(report);
				}
				return true;
			});
		}

		// Une procédure du même nom est remplacée (elle garde son numéro et ses rapports), sinon ajoutée à la fin
		public int WriteCalibrationProc(CalibrationProc proc)
		{
			return Op("Send procedure " + proc.DeviceName, true, delegate(XmlElement root)
			{
				XmlNodeList procs = root.SelectNodes("CalibrationProc");
				XmlElement e = InstrumentFile.Find(root, "CalibrationProc", "DeviceName", proc.DeviceName);
				string number = e != null ? e.GetAttribute("Number") : (procs.Count + 1).ToString();
				ArrayList reports = new ArrayList();
				if (e == null)
					e = InstrumentFile.Add(root, "CalibrationProc");
				foreach (XmlElement r in e.SelectNodes("CalibrationReport"))
					reports.Add(r);
				e.RemoveAll();
				InstrumentFile.Put(e, proc);
				e.SetAttribute("Number", number);
				e.RemoveAttribute("ReportsQty");
				foreach (XmlElement r in reports)
					e.AppendChild(r);
				return true;
			});
		}

		public int DeleteCalibrationProc(int number, string instrumentFilePath)
		{
			return Op("Delete procedure " + number, true, delegate(XmlElement root)
			{
				XmlElement e = InstrumentFile.Find(root, "CalibrationProc", "Number", number.ToString());
				if (e == null)
					return false;
				InstrumentFile.RemoveAndRenumber(root.SelectNodes("CalibrationProc"), new ArrayList(new object[] { e }), number);
				return true;
			});
		}

		public int DeleteCalibrationReport(int procNumber, int reportNumber, string instrumentFilePath)
		{
			return Op("Delete report " + reportNumber, true, delegate(XmlElement root)
			{
				XmlElement e = InstrumentFile.Find(root, "CalibrationProc", "Number", procNumber.ToString());
				XmlElement r = e == null ? null : InstrumentFile.Find(e, "CalibrationReport", "Number", reportNumber.ToString());
				if (r == null)
					return false;
				InstrumentFile.RemoveAndRenumber(root.SelectNodes("CalibrationProc/CalibrationReport"), new ArrayList(new object[] { r }), reportNumber);
				return true;
			});
		}

		public void InitDefaultCalibrationProc(CalibrationProc proc)
		{
			proc.CalibrationMethod = eCalibratMethod.METHOD_SETPOINT;
			proc.MeasureUnit = proc.Unit = _unit;
			proc.DisplayVerdict = true;
			proc.TolerancePercent = 0.1;
			proc.ToleranceConstant = 0;
		}

		#endregion
	}

	// Calys 150 et 100 : tout
	public class CCalys150 : CInstrument
	{
		public CCalys150(eInstrumentModel model) : base(model, Caps.All, "V") { }
	}

	// Calys 75, 1000, 1200, 1500 : sans fichiers de configuration, capteurs étalons ni linéarités
	public class CCalys75 : CInstrument
	{
		public CCalys75(eInstrumentModel model)
			: base(model, Caps.All & ~(Caps.ConfigFiles | Caps.CalibSensors | Caps.Linearities), "V") { }
	}

	// TC / TM : sans fichiers de configuration ni salves mémoire
	public class CTcTm66 : CInstrument
	{
		public CTcTm66(eInstrumentModel model)
			: base(model, Caps.All & ~(Caps.ConfigFiles | Caps.BurstsConfig | Caps.Bursts), "°C") { }
	}

	// Microcal 20 : voies, réglages et instrument virtuel
	public class CMicrocal20 : CInstrument
	{
		public CMicrocal20()
			: base(eInstrumentModel.MODEL_MICROCAL_20, Caps.Comm | Caps.Setup | Caps.ChansIn | Caps.ChansOut | Caps.Virtual, "mA") { }
	}
}
