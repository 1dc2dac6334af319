// Stands in for the instrument library (data classes): a memory burst and its points.
using System;
using System.Collections.Generic;
using System.IO;

namespace AoipInstrLib
{
    [Serializable]
    public class MemoryPoint
    {
        public double measure;
        public double timeStamp;    // secondes depuis le premier point
        public int erreur;          // 0 aucune, 1 dépassement +, 2 dépassement -, 3 lecture impossible

        public MemoryPoint() { }

        public MemoryPoint(double measure, double timeStamp, int erreur)
        {
            this.measure = measure;
            this.timeStamp = timeStamp;
            this.erreur = erreur;
        }

        public string GetMeasureText()
        {
            switch (erreur)
            {
                case 0: return measure.ToString();
                case 1: return "+OVL";
                case 2: return "-OVL";
                default: return "ERR";
            }
        }
    }

    [Serializable]
    public class MemoryBurst
    {
        public string Name = "";
        public int Number;
        public string Unit = "";
        public int PointsQty;
        public DateTime DateFirstPoint;
        public DateTime DateLastPoint;
        public string MeasureFct = "";
        public int ChanNumber;
        public eMemoryTypeEnreg TypeEnreg;
        public int DecimalAffQty;
        public bool ScalingOn;
        public bool TareOn;
        public string Calcul = "";          // formule d'une mesure calculée
        public string InstrumentModel = "";
        public string InstrumentSerial = "";
        public List<MemoryPoint> LstMemoryPoints = new List<MemoryPoint>();

        public object Clone() { return DataIO.Clone(this); }

        // Sur une liste neuve : la capacité et le compteur de modifications de la liste ne comptent pas
        public int GetSignature()
        {
            MemoryBurst b = (MemoryBurst)MemberwiseClone();
            b.LstMemoryPoints = new List<MemoryPoint>(LstMemoryPoints);
            return DataIO.Signature(b);
        }

        // Sans les points, seul l'en-tête est écrit ; relu sans les points, l'en-tête remplace celui-ci et les points restent.
        // Relu avec les points (le .dcb) dans un burst qui a déjà son en-tête (celui du document, qui a pu être renommé), seuls les points sont repris.
        public void Serialize(Stream fs, bool withPoints)
        {
            List<MemoryPoint> points = LstMemoryPoints;
            if (!withPoints)
                LstMemoryPoints = new List<MemoryPoint>();
            try { DataIO.Write(fs, this); }
            finally { LstMemoryPoints = points; }
        }

        public void Deserialize(Stream fs, bool withPoints)
        {
            if (withPoints && Name.Length != 0)
            {
                MemoryBurst read = new MemoryBurst();
                DataIO.ReadInto(fs, read);
                LstMemoryPoints = read.LstMemoryPoints;
                return;
            }
            List<MemoryPoint> points = LstMemoryPoints;
            DataIO.ReadInto(fs, this);
            if (!withPoints)
                LstMemoryPoints = points;
        }

        public bool GetMemoryPoint(int index, ref MemoryPoint point)
        {
            if (index < 0 || index >= LstMemoryPoints.Count)
                return false;
            point = LstMemoryPoints[index];
            return true;
        }

        // -1 au-delà du dernier point
        public double GetTimeStampByIndice(int index)
        {
            return (index >= 0 && index < LstMemoryPoints.Count) ? LstMemoryPoints[index].timeStamp : -1.0;
        }

        // Dernier point enregistré à l'instant timeStamp ou avant
        public bool GetLastMemoryPointPosition(double timeStamp, ref int index)
        {
            for (int i = LstMemoryPoints.Count - 1; i >= 0; i--)
            {
                if (LstMemoryPoints[i].timeStamp <= timeStamp)
                {
                    index = i;
                    return true;
                }
            }
            return false;
        }

        public bool GetPrevMemoryPointPosition(ref int index)
        {
            if (index <= 0 || index > LstMemoryPoints.Count)
                return false;
            index--;
            return true;
        }

        public double GetLastValue(ref int index)
        {
            index = LstMemoryPoints.Count - 1;
            return index < 0 ? 0.0 : LstMemoryPoints[index].measure;
        }

        // Valeur tenue à l'instant timeStamp (dernier point à cet instant ou avant) ; avant le premier point : lecture impossible.
        public double GetValueByTimeStamp(ref int erreur, double timeStamp)
        {
            int index = 0;
            if (!GetLastMemoryPointPosition(timeStamp, ref index))
            {
                erreur = 3;
                return 0.0;
            }
            erreur = LstMemoryPoints[index].erreur;
            return LstMemoryPoints[index].measure;
        }
    }
}
