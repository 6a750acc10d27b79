// Replacement for the outside EsfLibrary savegame codec, which no registry serves: the node
// classes that SaveViewer, Window_Scanner and SaveParserLibrary use, written from their calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EsfLibrary
{
    /// <summary>Type codes of the ABCE format; RECORD_BLOCK_ENTRY has no code in the file.</summary>
    public enum EsfType : byte
    {
        BOOL = 0x01, INT8, INT16, INT32, INT64, UINT8, UINT16, UINT32, UINT64,
        SINGLE, DOUBLE, COORD2D, COORD3D, UTF16, ASCII, ANGLE,
        BOOL_ARRAY = 0x41, INT8_ARRAY, INT16_ARRAY, INT32_ARRAY, INT64_ARRAY, UINT8_ARRAY, UINT16_ARRAY, UINT32_ARRAY, UINT64_ARRAY,
        SINGLE_ARRAY, DOUBLE_ARRAY, COORD2D_ARRAY, COORD3D_ARRAY, UTF16_ARRAY, ASCII_ARRAY, ANGLE_ARRAY,
        RECORD = 0x80, RECORD_BLOCK, RECORD_BLOCK_ENTRY
    }

    public abstract class EsfNode
    {
        public EsfType TypeCode { get; internal set; }
        public ParentNode Parent { get; internal set; }
    }

    public class EsfValueNode<T> : EsfNode
    {
        public T Value { get; internal set; }

        /// <summary>The value's text; arrays and coordinates list their items space-separated.</summary>
        public override string ToString()
        {
            return text(Value);
        }

        private static string text(object value)
        {
            IEnumerable items = value as IEnumerable;
            if (items == null || value is string)
            {
                return value.ToString();
            }
            return string.Join(" ", items.Cast<object>().Select(text));
        }
    }

    public class ParentNode : EsfValueNode<List<EsfNode>>
    {
        public string Name { get; internal set; }

        /// <summary>The child records, in file order.</summary>
        public List<ParentNode> Children
        {
            get { return Value.OfType<ParentNode>().ToList(); }
        }

        /// <summary>The first child record of that name; throws for an unknown name.</summary>
        public ParentNode this[string name]
        {
            get { return Children.First(child => child.Name == name); }
        }

        public override string ToString()
        {
            return TypeCode + " " + Name;
        }
    }

    public class RecordNode : ParentNode
    {
        public override string ToString()
        {
            return Name;
        }
    }

    public class RecordArrayNode : ParentNode
    {
    }

    public class RecordEntryNode : ParentNode
    {
    }

    public static class NodePathCreator
    {
        /// <summary>The record names from the root down to node, each followed by separator.</summary>
        public static string CreatePath(EsfNode node, string separator)
        {
            string path = "";
            for (EsfNode n = node; n != null; n = n.Parent)
            {
                ParentNode record = n as ParentNode;
                if (record != null)
                {
                    path = record.Name + separator + path;
                }
            }
            return path;
        }
    }
}
