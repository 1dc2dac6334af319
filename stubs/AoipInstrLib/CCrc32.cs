// Stands in for the instrument library (data classes): CRC32 of a buffer (SharpZipLib's Crc32),
// and the binary copy that gives the data classes their Clone, GetSignature and Serialize.
#pragma warning disable 618 // Debian marks the package obsolete
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib.Checksums;

namespace AoipInstrLib
{
    public static class CCrc32
    {
        public static int BufferCRC32(byte[] buffer)
        {
            Crc32 crc = new Crc32();
            crc.Update(buffer);
            return (int)crc.Value;
        }
    }

    internal static class DataIO
    {
        internal static byte[] ToBytes(object o)
        {
            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, o);
            return ms.ToArray();
        }

        internal static object Clone(object o)
        {
            return new BinaryFormatter().Deserialize(new MemoryStream(ToBytes(o)));
        }

        internal static int Signature(object o)
        {
            return CCrc32.BufferCRC32(ToBytes(o));
        }

        internal static void Write(Stream fs, object o)
        {
            new BinaryFormatter().Serialize(fs, o);
        }

        // Relit un objet du flux et recopie ses champs dans dst (l'objet de l'appelant reste le même).
        internal static void ReadInto(Stream fs, object dst)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new OwnTypesBinder();
            object src = bf.Deserialize(fs);
            foreach (FieldInfo f in dst.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(dst, f.GetValue(src));
        }
    }

    // Relecture depuis un fichier : seules les valeurs simples et les classes de cette bibliothèque (et leurs listes) sont créées.
    internal sealed class OwnTypesBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            Type item = (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) ? type.GetGenericArguments()[0] : type;
            if (item == null || !(item.IsPrimitive || item.Assembly == typeof(OwnTypesBinder).Assembly))
                throw new SerializationException(typeName);
            return type;
        }
    }
}
