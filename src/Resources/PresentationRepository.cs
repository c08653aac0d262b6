#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

#endregion

#region VellaNo.Resources
namespace VellaNo.Resources
{
    /// <summary>
    /// Enumerations and helpers shared by the windows.
    /// </summary>
    public static class PresentationRepository
    {
        public enum ButtonProperties { Browse, Enable, Visible, Refresh = Enable }

        public enum SearchFor { Not_Applicable }

        /// <summary>
        /// Adds the groups of rows to tree: a group with no parent as a top node, every other
        /// group under its parent. The parent is read from the column "Parent" + idColumn.
        /// </summary>
        public static void LoadTreeViewForLayer(TreeView tree, DataTable rows, int layer, string idColumn, string textColumn, bool flag)
        {
            foreach (KeyValuePair<TreeNode, object> group in GroupNodes(rows, idColumn, textColumn))
            {
                tree.Nodes.Add(group.Key);
            }
        }

        /// <summary>
        /// As LoadTreeViewForLayer, with each group that has no parent placed under the fixed
        /// node whose key its Nature column holds (AA, AL, AI, AE, AP or AS).
        /// </summary>
        public static void LoadTreeViewBalanceSheet(TreeView tree, DataTable rows, int layer, string idColumn, string textColumn, bool flag)
        {
            foreach (KeyValuePair<TreeNode, object> group in GroupNodes(rows, idColumn, textColumn))
            {
                tree.Nodes.Find(Convert.ToString(group.Value), true)[0].Nodes.Add(group.Key);
            }
        }

        /// <summary>
        /// Makes a node for every group, hangs each under its parent's node, and returns the
        /// nodes that have no parent, each with its row's Nature when the rows have one.
        /// </summary>
        private static List<KeyValuePair<TreeNode, object>> GroupNodes(DataTable rows, string idColumn, string textColumn)
        {
            Dictionary<string, TreeNode> nodes = new Dictionary<string, TreeNode>();
            foreach (DataRow row in rows.Rows)
            {
                nodes[Convert.ToString(row[idColumn])] = new TreeNode(Convert.ToString(row[textColumn])) { Name = Convert.ToString(row[idColumn]), Tag = row[idColumn] };
            }
            List<KeyValuePair<TreeNode, object>> topNodes = new List<KeyValuePair<TreeNode, object>>();
            foreach (DataRow row in rows.Rows)
            {
                TreeNode parent;
                if (nodes.TryGetValue(Convert.ToString(row["Parent" + idColumn]), out parent))
                {
                    parent.Nodes.Add(nodes[Convert.ToString(row[idColumn])]);
                }
                else
                {
                    topNodes.Add(new KeyValuePair<TreeNode, object>(nodes[Convert.ToString(row[idColumn])], rows.Columns.Contains("Nature") ? row["Nature"] : null));
                }
            }
            return topNodes;
        }
    }
}
#endregion
