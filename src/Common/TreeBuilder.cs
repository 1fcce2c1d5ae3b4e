/*
 * Converts the Options items into expanded tree nodes, and collects the settings panel of every
 * item, children included, into one list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tool.Models;

namespace Tool.Common
{
    /// <summary>Turns the Options items into tree nodes and the list of their pages.</summary>
    internal static class TreeBuilder
    {
        internal static void Generate(List<TreeItem> items, out TreeNode[] nodes, out List<ISettingsPanel> pages)
        {
            var found = new List<ISettingsPanel>();
            nodes = items.Select(p => Node(p, found)).ToArray();
            pages = found;
        }

        private static TreeNode Node(TreeItem item, List<ISettingsPanel> pages)
        {
            // Panels are collected parent first and depth first, each only once even when several
            // items share one.
            if (!pages.Contains(item.Uc)) pages.Add(item.Uc);
            var node = new TreeNode(item.Text) { Name = item.Name };
            // A null child list makes the node a leaf.
            foreach (var child in item.Childs ?? new List<TreeItem>())
            {
                node.Nodes.Add(Node(child, pages));
            }
            node.Expand();
            return node;
        }
    }
}
