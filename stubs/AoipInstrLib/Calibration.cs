// Stands in for the instrument library (data classes): calibration procedures, their reports and points.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace AoipInstrLib
{
    // Mise à l'échelle de l'entrée : droite passant par (In1, Out1) et (In2, Out2).
    [Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
    public class CInScaling
    {
        public double In1 { get; set; }
        public double Out1 { get; set; }
        public double In2 { get; set; } = 1.0;
        public double Out2 { get; set; } = 1.0;

        public double ScalePoint(double value)
        {
            return Out1 + (value - In1) * (Out2 - Out1) / (In2 - In1);
        }

        public override string ToString() { return In1 + " -> " + Out1 + " ; " + In2 + " -> " + Out2; }
    }

    [Serializable]
    public class CalibrationProc
    {
        public CalibrationProc(eInstrumentModel model) { Model = model; }

        public eInstrumentModel Model { get; private set; }
        public int Number { get; set; }
        public string DeviceName { get; set; } = "";
        public string ManufactName { get; set; } = "";
        [Browsable(false)] public string InstrumentFilePath { get; set; } = "";
        [Browsable(false)] public int ReportsQty { get; set; }
        public eCalibratMethod CalibrationMethod { get; set; }
        public string MeasureUnit { get; set; } = "";   // unité lue par l'instrument
        public string Unit { get; set; } = "";          // unité de la consigne, de la référence et de l'entrée mise à l'échelle
        public CInScaling InScalingV1 { get; set; } = new CInScaling();
        public bool DisplayVerdict { get; set; }
        public double TolerancePercent { get; set; }    // tolérance : % du point + constante
        public double ToleranceConstant { get; set; }

        public string GetSetPointUnit() { return Unit; }
        public string GetMeasureUnit() { return MeasureUnit; }
        public string GetMeasureEquivUnit() { return Unit; }
        public string GetReferenceUnit() { return Unit; }
        public string GetDifferenceUnit() { return Unit; }

        public double GetPointErrorMax(double point, int index)
        {
            return Math.Abs(point) * TolerancePercent / 100.0 + ToleranceConstant;
        }

        public double GetPointErrorMin(double point, int index)
        {
            return -GetPointErrorMax(point, index);
        }

        public object Clone() { return DataIO.Clone(this); }
        public int GetSignature() { return DataIO.Signature(this); }
        public void Serialize(Stream fs) { DataIO.Write(fs, this); }
        public void Deserialize(Stream fs) { DataIO.ReadInto(fs, this); }

        // Mêmes caractéristiques ; le nombre de rapports n'en fait pas partie.
        public override bool Equals(object obj)
        {
            CalibrationProc proc = obj as CalibrationProc;
            return proc != null && Key(proc) == Key(this);
        }

        public override int GetHashCode() { return Key(this).GetHashCode(); }

        private static string Key(CalibrationProc proc)
        {
            CalibrationProc copy = (CalibrationProc)proc.Clone();
            copy.ReportsQty = 0;
            return Convert.ToBase64String(DataIO.ToBytes(copy));
        }
    }

    [Serializable]
    public class CalibrationPoint
    {
        public double setPoint;
        public double readMeasure;      // double.MaxValue : lecture en échec
        public double trueMeasure;      // mesure de référence (METHOD_ABSOLUTE)

        public CalibrationPoint(double setPoint, double readMeasure, double trueMeasure)
        {
            this.setPoint = setPoint;
            this.readMeasure = readMeasure;
            this.trueMeasure = trueMeasure;
        }
    }

    [Serializable]
    public class CalibrationReport
    {
        public int Number;
        public string InstrumentFilePath = "";
        public string DeviceName = "";
        public string DeviceSerial = "";
        public string DeviceManufact = "";
        public DateTime ExecutionDate;
        public string OperatorName = "";
        public string Comment = "";
        public string Verdict = "";
        public string SensorSerial = "";
        public string InstrumentModel = "";
        public string InstrumentSerial = "";
        public string InstrumentCertif = "";
        public DateTime InstrumentDateEtal = DateTime.MinValue;     // MinValue : non renseignée
        public DateTime InstrumentDateAjust = DateTime.MinValue;
        public string AdjustementStep = "";
        public List<CalibrationPoint> PointsList = new List<CalibrationPoint>();

        public object Clone() { return DataIO.Clone(this); }
        public int GetSignature() { return DataIO.Signature(this); }
        public void Serialize(Stream fs) { DataIO.Write(fs, this); }
        public void Deserialize(Stream fs) { DataIO.ReadInto(fs, this); }
    }
}
