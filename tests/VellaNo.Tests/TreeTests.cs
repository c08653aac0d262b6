/*
 * Checks the tree panel of browses opened with SearchTests.Search by comparing it with a one-line
 * text made by Shape. In that text each node is followed by its children in brackets, so
 * "Production [Machining [CNC Cell]]" means CNC Cell sits under Machining, which sits under
 * Production. The tests also switch the expand and show checkboxes and move the grid's current
 * row, then read the tree again. Dispose resets the program and database after each test.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using VellaNo.Presentation.Windows.Controls;

using Xunit;

namespace VellaNo.Tests
{
    [Collection("Program")]
    public class TreeTests : IDisposable
    {
        public void Dispose()
        {
            Ui.Reset();
        }

        /// <summary>
        /// The tree's nodes as text: each node, then its children in brackets.
        /// </summary>
        private static string Shape(TreeNodeCollection nodes)
        {
            // The method recurses once per level and joins siblings with ", ". A node without
            // children gets no brackets. An empty collection gives an empty string, which the
            // ShowTree test relies on when the tree is hidden.
            return string.Join(", ", nodes.Cast<TreeNode>().Select(node => node.Text + (node.Nodes.Count > 0 ? " [" + Shape(node.Nodes) + "]" : string.Empty)));
        }

        private static string Tree(Form browse)
        {
            return Ui.Run(() => Shape(Ui.Control<CMTreeView>(browse, "tvwBrowseTree").Nodes));
        }

        [Fact]
        public void TheCostGroupBrowseShowsItsGroupsAsATree()
        {
            Assert.Equal("Administration, Production [Machining [CNC Cell]]", Tree(SearchTests.Search("Cost Group", string.Empty)));
        }

        [Fact]
        public void TheItemGroupBrowseShowsItsGroupsAsATree()
        {
            Assert.Equal("Consumables, Finished Goods, Raw Material [Metals [Steel]]", Tree(SearchTests.Search("Item Group", string.Empty)));
        }

        [Fact]
        public void TheAccountGroupBrowseShowsItsGroupsUnderTheBalanceSheetNodes()
        {
            Assert.Equal("Balance Sheet [Asset [Current Assets [Bank Accounts [Savings Banks], Sundry Debtors]], Liability [Employees Payable, Sundry Creditors]], "
                + "Profit & Loss [Income [Other Income], Expenditure [Direct Expenses]], Trading [Purchase [Purchase Accounts], Sales [Sales Accounts]]"
                , Tree(SearchTests.Search("Account Group", string.Empty)));
        }

        [Fact]
        public void ExpandTreeExpandsAndCollapsesTheTree()
        {
            winfBrowse browse = SearchTests.Search("Cost Group", string.Empty);
            CMCheckBox expand = Ui.Control<CMCheckBox>(browse, "chkExpandTree");
            CMTreeView tree = Ui.Control<CMTreeView>(browse, "tvwBrowseTree");
            Ui.Run(() => expand.Checked = true);
            // The indexer looks a node up by its key (Name), not by its text. The test expects the
            // top-level node with key "1" to be Production.
            TreeNode production = Ui.Run(() => tree.Nodes["1"]);
            // Both Production and its child Machining must be open, so checking the box expands
            // every level, not just the roots.
            Assert.True(Ui.Run(() => production.IsExpanded && production.Nodes[0].IsExpanded));
            Ui.Run(() => expand.Checked = false);
            // Only the root is checked after unchecking, because a collapsed root hides its
            // children either way.
            Assert.False(Ui.Run(() => production.IsExpanded));
        }

        [Fact]
        public void ShowTreeEmptiesAndReloadsTheTree()
        {
            winfBrowse browse = SearchTests.Search("Item Group", string.Empty);
            CMCheckBox show = Ui.Control<CMCheckBox>(browse, "chkShowTree");
            Ui.Run(() => show.Checked = false);
            Assert.Equal(string.Empty, Tree(browse));
            Ui.Run(() => show.Checked = true);
            Assert.Equal("Consumables, Finished Goods, Raw Material [Metals [Steel]]", Tree(browse));
        }

        [Fact]
        public void TheConsumptionBrowseShowsTheSelectedConsumptionsItems()
        {
            winfBrowse browse = SearchTests.Search("Consumption", string.Empty);
            Assert.Equal("Table Top, Leg Assembly [Steel Pipe, Rubber Foot]", Tree(browse));
            // Moving the current cell to the second row's Code column reloads the tree with that
            // consumption's items, replacing those of the first row.
            Ui.Run(() => SearchTests.Grid(browse).CurrentCell = SearchTests.Grid(browse).Rows[1].Cells["Code"]);
            Assert.Equal("Steel Sheet, Steel Pipe", Tree(browse));
        }
    }
}
