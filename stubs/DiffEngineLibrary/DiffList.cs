// Replacement for the outside DiffEngineLibrary, which no registry serves: the lists of items
// that DiffEngine compares, written from Window_Comparer's calls.
using System.Collections;
using System.IO;

namespace DiffEngineLibrary
{
    public abstract class DiffList
    {
        protected IList items;

        public int Count()
        {
            return items.Count;
        }

        public object GetByIndex(int index)
        {
            return items[index];
        }
    }

    /// <summary>A text file's lines.</summary>
    public class DiffList_TextFile : DiffList
    {
        public DiffList_TextFile(string path)
        {
            items = File.ReadAllLines(path);
        }
    }

    /// <summary>A file's bytes.</summary>
    public class DiffList_BinaryFile : DiffList
    {
        public DiffList_BinaryFile(string path)
        {
            items = File.ReadAllBytes(path);
        }
    }
}
