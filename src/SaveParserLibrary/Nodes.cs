using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using EsfLibrary;

namespace SaveParserLibrary
{
    public static class Nodes
    {
        /// <summary>
        /// Appends one line for each node of node's subtree in file order: a record writes its
        /// path and name, a value its path, type code and text. Records named in skipNodes are
        /// left out with everything under them.
        /// </summary>
        public static List<String> parseNodes(EsfNode node, List<String> lines, String path, List<String> skipNodes)
        {
            ParentNode record = node as ParentNode;
            if (record == null)
            {
                lines.Add(path + node.TypeCode + ": " + node.ToString());
            }
            else if (skipNodes == null || !skipNodes.Contains(record.Name))
            {
                lines.Add(path + record.Name);
                foreach (EsfNode child in record.Value)
                {
                    parseNodes(child, lines, path + record.Name + "|", skipNodes);
                }
            }
            return lines;
        }

        /// <summary>
        /// The records of node's subtree, node included, in file order, holding a value whose text
        /// contains text; with wholeWord only where no letter, digit or underscore touches it.
        /// </summary>
        public static List<EsfNode> findNodes(ParentNode node, String text, bool wholeWord)
        {
            String pattern = Regex.Escape(text);
            if (wholeWord)
            {
                pattern = @"(?<!\w)" + pattern + @"(?!\w)";
            }
            List<EsfNode> found = new List<EsfNode>();
            findNodes(node, new Regex(pattern), found);
            return found;
        }

        private static void findNodes(ParentNode node, Regex pattern, List<EsfNode> found)
        {
            if (node.Value.Exists(e => !(e is ParentNode) && pattern.IsMatch(e.ToString())))
            {
                found.Add(node);
            }
            foreach (ParentNode child in node.Children)
            {
                findNodes(child, pattern, found);
            }
        }
    }
}
