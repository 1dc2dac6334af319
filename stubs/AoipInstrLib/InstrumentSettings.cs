// Stands in for the instrument library: the document's side of an instrument (plain settings shown in
// PropertyGrid views, saved in the .dcc; the instrument file keeps them as attributes, see InstrumentFile).
using System;

namespace AoipInstrLib
{
	[Serializable]
	public class CommSettings
	{
		public string Port { get; set; }		// le fichier instrument, relatif au dossier du document
		public CommSettings() { Port = "Instrument.xml"; }
	}

	[Serializable]
	public class GeneralSetup
	{
		public string Language { get; set; }
		public int AutoOffMinutes { get; set; }
		public bool Beep { get; set; }
		public GeneralSetup() { Language = "English"; AutoOffMinutes = 30; Beep = true; }
	}

	[Serializable]
	public class ChansInSettings
	{
		public string Function { get; set; }
		public string Range { get; set; }
		public int FilterSeconds { get; set; }
		public ChansInSettings() { Function = "Voltage"; Range = "Auto"; }
	}

	[Serializable]
	public class ChansOutSettings
	{
		public string Function { get; set; }
		public double Value { get; set; }
		public string Unit { get; set; }
		public ChansOutSettings() { Function = "Voltage"; Unit = "V"; }
	}

	[Serializable]
	public class CalibSensorsSettings
	{
		public string SensorName { get; set; }
		public string SerialNumber { get; set; }
		public string Type { get; set; }
		public CalibSensorsSettings() { SensorName = SerialNumber = ""; Type = "Pt100"; }
	}

	[Serializable]
	public class MemoryBurstsSettings
	{
		public string Name { get; set; }
		public int PointsQty { get; set; }
		public double PeriodSeconds { get; set; }
		public MemoryBurstsSettings() { Name = "BURST"; PointsQty = 100; PeriodSeconds = 1; }
	}

	[Serializable]
	public class LinearitiesSettings
	{
		public string Name { get; set; }
		public string Table { get; set; }		// couples "x=y" séparés par ';'
		public LinearitiesSettings() { Name = "LIN"; Table = "0=0;100=100"; }
	}

	// Une configuration : un nom et un réglage par panneau
	[Serializable]
	public class InstrConfiguration
	{
		public string Name;
		public ChansInSettings ChansIn = new ChansInSettings();
		public ChansOutSettings ChansOut = new ChansOutSettings();
		public CalibSensorsSettings CalibSensors = new CalibSensorsSettings();
		public MemoryBurstsSettings MemoryBursts = new MemoryBurstsSettings();
		public LinearitiesSettings Linearities = new LinearitiesSettings();
	}
}
