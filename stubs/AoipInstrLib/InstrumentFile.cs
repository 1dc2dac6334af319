// Stands in for the instruments themselves: an instrument's memory is a plain XML file, read and written here.
//
// <Instrument Ident="CALYS 150 V2.10" Name="Calys 150" Serial="123456">   identity (checked at connection), commercial name, serial
//   <Reading Function="Voltage" Value="1.23456" Unit="V"/>              what the virtual instrument shows (attributes in order)
//   <Setup .../>                                                         GeneralSetup
//   <Configuration Name="...">                                           a configuration held by the instrument, with one child per
//     <ChansIn .../> <ChansOut .../> <CalibSensors .../> <MemoryBursts .../> <Linearities .../>     panel (the *Settings classes)
//   </Configuration>
//   <MemoryBurst Number="1" Name="..." ...>                              a burst; several may share a Number (one per channel);
//     <MemoryPoint measure="..." timeStamp="..." erreur="0"/>            deleting a Number renumbers those above it
//   </MemoryBurst>
//   <CalibrationProc Number="1" DeviceName="..." ...>                    a procedure (numbered from 1) with its reports; report
//     <CalibrationReport Number="1" ...> <CalibrationPoint .../> </CalibrationReport>    Numbers are unique in the whole file
//   </CalibrationProc>
// </Instrument>
// An element's attributes are the public fields and settable properties of the class of the same name (text, numbers with
// '.', enum names, true/false, dates as yyyy-MM-ddTHH:mm:ss); a list member is a series of child elements named after its
// item class; an object member of this library is a child element named after the member. A missing attribute keeps
// the object's own value.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace AoipInstrLib
{
	internal static class InstrumentFile
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		static bool IsSimple(Type t)
		{
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal);
		}

		// Champs publics et propriétés publiques lisibles (sans index) ; le type et la possibilité d'écrire
		static MemberInfo[] Members(Type t, out Type[] types, out bool[] writable)
		{
			ArrayList list = new ArrayList();
			foreach (MemberInfo m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				PropertyInfo p = m as PropertyInfo;
				if ((m is FieldInfo && !((FieldInfo)m).IsInitOnly) || (p != null && p.CanRead && p.GetIndexParameters().Length == 0))
					list.Add(m);
			}
			MemberInfo[] members = (MemberInfo[])list.ToArray(typeof(MemberInfo));
			types = new Type[members.Length];
			writable = new bool[members.Length];
			for (int i = 0; i < members.Length; i++)
			{
				PropertyInfo p = members[i] as PropertyInfo;
				types[i] = p != null ? p.PropertyType : ((FieldInfo)members[i]).FieldType;
				writable[i] = p == null || p.GetSetMethod() != null;
			}
			return members;
		}

		static object GetValue(MemberInfo m, object o)
		{
			return m is PropertyInfo ? ((PropertyInfo)m).GetValue(o, null) : ((FieldInfo)m).GetValue(o);
		}

		static void SetValue(MemberInfo m, object o, object v)
		{
			if (m is PropertyInfo) ((PropertyInfo)m).SetValue(o, v, null); else ((FieldInfo)m).SetValue(o, v);
		}

		static bool IsOwnObject(Type t)
		{
			return t.Assembly == typeof(InstrumentFile).Assembly && !IsSimple(t);
		}

		static string Format(object v)
		{
			if (v is DateTime)
				return ((DateTime)v).ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFF", Inv);
			if (v is double)
				return ((double)v).ToString("R", Inv);
			return v is bool ? XmlConvert.ToString((bool)v) : Convert.ToString(v, Inv);
		}

		public static void Put(XmlElement e, object o)
		{
			Type[] types; bool[] writable;
			MemberInfo[] members = Members(o.GetType(), out types, out writable);
			for (int i = 0; i < members.Length; i++)
			{
				object v = GetValue(members[i], o);
				if (v == null)
					continue;
				if (IsSimple(types[i]) && writable[i])
					e.SetAttribute(members[i].Name, Format(v));
				else if (v is IList && types[i].IsGenericType)
					foreach (object item in (IList)v)
						Put(Add(e, item.GetType().Name), item);
				else if (IsOwnObject(types[i]))
					Put(Add(e, members[i].Name), v);
			}
		}

		public static void Get(XmlElement e, object o)
		{
			Type[] types; bool[] writable;
			MemberInfo[] members = Members(o.GetType(), out types, out writable);
			for (int i = 0; i < members.Length; i++)
			{
				Type t = types[i];
				string name = members[i].Name;
				if (IsSimple(t))
				{
					if (writable[i] && e.HasAttribute(name))
					{
						string s = e.GetAttribute(name);
						SetValue(members[i], o, t.IsEnum ? Enum.Parse(t, s) : t == typeof(DateTime) ? DateTime.Parse(s, Inv) : Convert.ChangeType(s, t, Inv));
					}
				}
				else if (typeof(IList).IsAssignableFrom(t) && t.IsGenericType)
				{
					Type itemType = t.GetGenericArguments()[0];
					IList list = (IList)GetValue(members[i], o);
					if (list == null)
					{
						if (!writable[i])
							continue;
						list = (IList)Activator.CreateInstance(t);
						SetValue(members[i], o, list);
					}
					list.Clear();
					foreach (XmlElement c in e.SelectNodes(itemType.Name))
					{
						object item = New(itemType);
						Get(c, item);
						list.Add(item);
					}
				}
				else if (IsOwnObject(t) && e[name] != null)
				{
					object v = GetValue(members[i], o) ?? New(t);
					Get(e[name], v);
					if (writable[i])
						SetValue(members[i], o, v);
				}
			}
		}

		static object New(Type t)
		{
			return t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : FormatterServices.GetUninitializedObject(t);
		}

		public static XmlElement Add(XmlElement parent, string name)
		{
			return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
		}

		// L'élément de ce nom, vidé (ou ajouté)
		public static XmlElement Reset(XmlElement parent, string name)
		{
			XmlElement e = parent[name];
			if (e == null)
				return Add(parent, name);
			e.RemoveAll();
			return e;
		}

		public static XmlElement Find(XmlElement parent, string name, string attr, string value)
		{
			foreach (XmlElement e in parent.SelectNodes(name))
				if (e.GetAttribute(attr) == value)
					return e;
			return null;
		}

		public static int Number(XmlElement e)
		{
			return int.Parse(e.GetAttribute("Number"), Inv);
		}

		// Retire les éléments donnés et décale d'un cran les numéros au-dessus de number
		public static void RemoveAndRenumber(XmlNodeList all, ArrayList removed, int number)
		{
			foreach (XmlElement e in removed)
				e.ParentNode.RemoveChild(e);
			foreach (XmlElement e in all)
				if (!removed.Contains(e) && Number(e) > number)
					e.SetAttribute("Number", (Number(e) - 1).ToString(Inv));
		}
	}
}
