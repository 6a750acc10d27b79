// Replacement for the outside EsfLibrary savegame codec, which no registry serves: reads an ABCE
// savegame into the node classes of EsfNodes.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EsfLibrary
{
    public class EsfFile
    {
        public EsfNode RootNode { get; internal set; }
    }

    public static class EsfCodecUtil
    {
        private const uint Magic = 0xABCE;

        // The .NET type of each value code 0x01..0x10, by code.
        private static readonly Type[] valueTypes =
        {
            null, typeof(bool), typeof(sbyte), typeof(short), typeof(int), typeof(long), typeof(byte), typeof(ushort),
            typeof(uint), typeof(ulong), typeof(float), typeof(double), typeof(float[]), typeof(float[]),
            typeof(string), typeof(string), typeof(ushort)
        };

        public static EsfFile LoadEsfFile(string path)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                uint magic = reader.ReadUInt32();
                if (magic != Magic)
                {
                    throw new InvalidDataException(string.Format("Unsupported ESF magic 0x{0:X} at offset 0.", magic));
                }
                reader.ReadUInt32();  // unknown
                reader.ReadUInt32();  // save time
                reader.BaseStream.Position = reader.ReadUInt32();

                List<string> nodeNames = new List<string>();
                for (int count = reader.ReadInt16(); count > 0; count--)
                {
                    nodeNames.Add(Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadUInt16())));
                }

                reader.BaseStream.Position = 16;
                return new EsfFile { RootNode = readNode(reader, nodeNames, null) };
            }
        }

        private static EsfNode readNode(BinaryReader reader, List<string> nodeNames, ParentNode parent)
        {
            long offset = reader.BaseStream.Position;
            byte code = reader.ReadByte();
            EsfNode node;
            if (code >= 0x01 && code <= 0x10)
            {
                node = createValueNode((EsfType)code, valueTypes[code], readValue(reader, (EsfType)code));
            }
            else if (code >= 0x41 && code <= 0x50)
            {
                EsfType elementType = (EsfType)(code - 0x40);
                uint end = reader.ReadUInt32();
                List<object> items = new List<object>();
                while (reader.BaseStream.Position < end)
                {
                    items.Add(readValue(reader, elementType));
                }
                Array array = Array.CreateInstance(valueTypes[(int)elementType], items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }
                node = createValueNode((EsfType)code, array.GetType(), array);
            }
            else if (code == (byte)EsfType.RECORD)
            {
                string name = nodeNames[reader.ReadUInt16()];
                reader.ReadByte();  // version
                node = readRecord(reader, nodeNames, new RecordNode { TypeCode = EsfType.RECORD, Name = name }, reader.ReadUInt32());
            }
            else if (code == (byte)EsfType.RECORD_BLOCK)
            {
                string name = nodeNames[reader.ReadUInt16()];
                reader.ReadByte();  // version
                reader.ReadUInt32();  // end offset: the entries' own end offsets bound them
                RecordArrayNode block = new RecordArrayNode { TypeCode = EsfType.RECORD_BLOCK, Name = name, Value = new List<EsfNode>() };
                uint entryCount = reader.ReadUInt32();
                for (int i = 0; i < entryCount; i++)
                {
                    RecordEntryNode entry = new RecordEntryNode { TypeCode = EsfType.RECORD_BLOCK_ENTRY, Name = name + " - " + i, Parent = block };
                    block.Value.Add(readRecord(reader, nodeNames, entry, reader.ReadUInt32()));
                }
                node = block;
            }
            else
            {
                throw new InvalidDataException(string.Format("Unknown ESF type code 0x{0:X2} at offset {1}.", code, offset));
            }
            node.Parent = parent;
            return node;
        }

        private static ParentNode readRecord(BinaryReader reader, List<string> nodeNames, ParentNode record, uint end)
        {
            record.Value = new List<EsfNode>();
            while (reader.BaseStream.Position < end)
            {
                record.Value.Add(readNode(reader, nodeNames, record));
            }
            return record;
        }

        private static EsfNode createValueNode(EsfType code, Type valueType, object value)
        {
            EsfNode node = (EsfNode)Activator.CreateInstance(typeof(EsfValueNode<>).MakeGenericType(valueType));
            node.TypeCode = code;
            node.GetType().GetProperty("Value").SetValue(node, value);
            return node;
        }

        private static object readValue(BinaryReader reader, EsfType type)
        {
            switch (type)
            {
                case EsfType.BOOL: return reader.ReadBoolean();
                case EsfType.INT8: return reader.ReadSByte();
                case EsfType.INT16: return reader.ReadInt16();
                case EsfType.INT32: return reader.ReadInt32();
                case EsfType.INT64: return reader.ReadInt64();
                case EsfType.UINT8: return reader.ReadByte();
                case EsfType.UINT16: return reader.ReadUInt16();
                case EsfType.UINT32: return reader.ReadUInt32();
                case EsfType.UINT64: return reader.ReadUInt64();
                case EsfType.SINGLE: return reader.ReadSingle();
                case EsfType.DOUBLE: return reader.ReadDouble();
                case EsfType.COORD2D: return new[] { reader.ReadSingle(), reader.ReadSingle() };
                case EsfType.COORD3D: return new[] { reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle() };
                case EsfType.UTF16: return Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadUInt16() * 2));
                case EsfType.ASCII: return Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadUInt16()));
                default: return reader.ReadUInt16();  // ANGLE
            }
        }
    }
}
