// Stands in for GFramework's SnapshotUtils (the lock-step snapshot framework, not to be had): writes an
// object's state into a snapshot buffer and reads it back into the same object. The state is written
// at the offset as [int32 length][bytes]: values and strings as BinaryWriter writes them, lists,
// arrays and dictionaries as a count and their entries, other objects field by field (fields marked
// IgnoreSnapshot and delegates are left out). The offset moves past what was written or read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace GFramework
{
    public static class SnapshotUtils
    {
        public static void CaptureToBuffer(object obj, byte[] buffer, ref int offset)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            WriteBody(bw, obj.GetType(), obj);
            bw.Flush();
            int len = (int)ms.Length;
            if (offset + 4 + len > buffer.Length)
                throw new ArgumentException("snapshot buffer too small: " + (offset + 4 + len) + " > " + buffer.Length);
            BitConverter.TryWriteBytes(new Span<byte>(buffer, offset, 4), len);
            Buffer.BlockCopy(ms.GetBuffer(), 0, buffer, offset + 4, len);
            offset += 4 + len;
        }

        public static void RestoreFromBuffer(object obj, byte[] buffer, ref int offset)
        {
            int len = BitConverter.ToInt32(buffer, offset);
            BinaryReader br = new BinaryReader(new MemoryStream(buffer, offset + 4, len));
            ReadInto(br, obj.GetType(), obj);
            offset += 4 + len;
        }

        private static List<FieldInfo> GetFields(Type type)
        {
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(IgnoreSnapshotAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType) || f.FieldType.IsPointer)
                        continue;
                    list.Add(f);
                }
            }
            return list;
        }

        private static Type[] DictionaryTypes(Type type)
        {
            foreach (Type i in type.GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                    return i.GetGenericArguments();
            return new Type[] { typeof(object), typeof(object) };
        }

        private static Type ListType(Type type)
        {
            foreach (Type i in type.GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
                    return i.GetGenericArguments()[0];
            return typeof(object);
        }

        private static void WriteValue(BinaryWriter bw, Type declared, object value)
        {
            if (!declared.IsValueType || Nullable.GetUnderlyingType(declared) != null)
            {
                bw.Write(value != null);
                if (value == null)
                    return;
                Type rt = value.GetType();
                bw.Write(rt != declared);
                if (rt != declared)
                    bw.Write(rt.AssemblyQualifiedName);
                declared = rt;
            }
            WriteBody(bw, declared, value);
        }

        private static void WriteBody(BinaryWriter bw, Type type, object value)
        {
            if (type.IsEnum) { bw.Write(Convert.ToInt64(value)); return; }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: bw.Write((bool)value); return;
                case TypeCode.Char: bw.Write((char)value); return;
                case TypeCode.SByte: bw.Write((sbyte)value); return;
                case TypeCode.Byte: bw.Write((byte)value); return;
                case TypeCode.Int16: bw.Write((short)value); return;
                case TypeCode.UInt16: bw.Write((ushort)value); return;
                case TypeCode.Int32: bw.Write((int)value); return;
                case TypeCode.UInt32: bw.Write((uint)value); return;
                case TypeCode.Int64: bw.Write((long)value); return;
                case TypeCode.UInt64: bw.Write((ulong)value); return;
                case TypeCode.Single: bw.Write((float)value); return;
                case TypeCode.Double: bw.Write((double)value); return;
                case TypeCode.Decimal: bw.Write((decimal)value); return;
                case TypeCode.DateTime: bw.Write(((DateTime)value).ToBinary()); return;
                case TypeCode.String: bw.Write((string)value); return;
            }
            if (type == typeof(Guid)) { bw.Write(((Guid)value).ToByteArray()); return; }
            if (type.IsArray)
            {
                Array arr = (Array)value;
                bw.Write(arr.Length);
                foreach (object e in arr)
                    WriteValue(bw, type.GetElementType(), e);
                return;
            }
            if (value is IDictionary dict)
            {
                Type[] kv = DictionaryTypes(type);
                bw.Write(dict.Count);
                foreach (DictionaryEntry e in dict)
                {
                    WriteValue(bw, kv[0], e.Key);
                    WriteValue(bw, kv[1], e.Value);
                }
                return;
            }
            if (value is IList list)
            {
                Type et = ListType(type);
                bw.Write(list.Count);
                foreach (object e in list)
                    WriteValue(bw, et, e);
                return;
            }
            foreach (FieldInfo f in GetFields(type))
                WriteValue(bw, f.FieldType, f.GetValue(value));
        }

        private static object ReadValue(BinaryReader br, Type declared)
        {
            if (!declared.IsValueType || Nullable.GetUnderlyingType(declared) != null)
            {
                if (!br.ReadBoolean())
                    return null;
                if (br.ReadBoolean())
                    declared = Type.GetType(br.ReadString(), true);
            }
            return ReadBody(br, declared);
        }

        private static object ReadBody(BinaryReader br, Type type)
        {
            if (type.IsEnum) return Enum.ToObject(type, br.ReadInt64());
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return br.ReadBoolean();
                case TypeCode.Char: return br.ReadChar();
                case TypeCode.SByte: return br.ReadSByte();
                case TypeCode.Byte: return br.ReadByte();
                case TypeCode.Int16: return br.ReadInt16();
                case TypeCode.UInt16: return br.ReadUInt16();
                case TypeCode.Int32: return br.ReadInt32();
                case TypeCode.UInt32: return br.ReadUInt32();
                case TypeCode.Int64: return br.ReadInt64();
                case TypeCode.UInt64: return br.ReadUInt64();
                case TypeCode.Single: return br.ReadSingle();
                case TypeCode.Double: return br.ReadDouble();
                case TypeCode.Decimal: return br.ReadDecimal();
                case TypeCode.DateTime: return DateTime.FromBinary(br.ReadInt64());
                case TypeCode.String: return br.ReadString();
            }
            if (type == typeof(Guid)) return new Guid(br.ReadBytes(16));
            if (type.IsArray)
            {
                Array arr = Array.CreateInstance(type.GetElementType(), br.ReadInt32());
                for (int i = 0; i < arr.Length; i++)
                    arr.SetValue(ReadValue(br, type.GetElementType()), i);
                return arr;
            }
            object obj = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
            ReadInto(br, type, obj);
            return obj;
        }

        private static void ReadInto(BinaryReader br, Type type, object obj)
        {
            if (obj is IDictionary dict)
            {
                Type[] kv = DictionaryTypes(type);
                dict.Clear();
                int n = br.ReadInt32();
                for (int i = 0; i < n; i++)
                {
                    object key = ReadValue(br, kv[0]);
                    dict[key] = ReadValue(br, kv[1]);
                }
                return;
            }
            if (obj is IList list && !type.IsArray)
            {
                Type et = ListType(type);
                list.Clear();
                int n = br.ReadInt32();
                for (int i = 0; i < n; i++)
                    list.Add(ReadValue(br, et));
                return;
            }
            foreach (FieldInfo f in GetFields(type))
                f.SetValue(obj, ReadValue(br, f.FieldType));
        }
    }
}
