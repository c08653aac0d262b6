/*
 * Tests searching in the browse windows. It checks each form's caption count, narrowing by typed
 * text, the Enter key and searching again when a browse is activated. It also covers records
 * restricted per user, saved search criteria, saved column layout and a setup that has no search.
 * The helpers Search, Grid, Caption and Column are shared with the other test classes. Most reads
 * go through Ui.Run, and Grid expects its caller to do that.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using VellaNo.Business.Logic;
using VellaNo.Global;
using VellaNo.Presentation.Windows.Controls;

using Xunit;

namespace VellaNo.Tests
{
    [Collection("Program")]
    public class SearchTests : IDisposable
    {
        public void Dispose()
        {
            Ui.Reset();
        }

        /// <summary>
        /// Opens a browse from the menu, types text in its search box and clicks Search;
        /// returns the browse.
        /// </summary>
        internal static winfBrowse Search(string title, string text)
        {
            // The cast throws if the Masters row opens something other than a winfBrowse.
            return Search((winfBrowse)Ui.Choose("Masters", title), text);
        }

        /// <summary>
        /// Searches an open browse anew.
        /// </summary>
        internal static winfBrowse Search(winfBrowse browse, string text)
        {
            // The text is set before the click, so the search uses what is in the box.
            Ui.Run(() => Ui.Control<CMTextBox>(browse, "txtSearch").Text = text);
            Ui.Click(browse, "btnSearch");
            return browse;
        }

        internal static DataGridView Grid(Form browse)
        {
            // The result grid is wrapped in a CMDataGridViewDescriptive control; this returns the
            // inner DataGridView.
            return Ui.Control<CMDataGridViewDescriptive>(browse, "dgvSearchResult").DataGridView;
        }

        internal static string Caption(Form browse)
        {
            return Ui.Run(() => Ui.Control<CMDataGridViewDescriptive>(browse, "dgvSearchResult").GridTitleText);
        }

        internal static string[] Column(Form browse, string column)
        {
            // Convert.ToString turns a null or DBNull cell into an empty string, so blank cells
            // compare as "".
            return Ui.Run(() => Grid(browse).Rows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells[column].Value)).ToArray());
        }

        [Fact]
        public void EveryBrowseFormListsItsRecords()
        {
            // Expected captions keyed by menu title. Each one is the exact text its form writes,
            // with spacing and spelling as the form gives them.
            Dictionary<string, string> expected = new Dictionary<string, string>
            {
                { "General Account", "Number of General Accounts found: 2" },
                { "Supplier (Creditor)", "Number of Supplier    (Creditor) found: 2" },
                { "Customer (Debtor)", "Number of Customer  (Debtor) found: 1" },
                { "Employee Account", "Number of Employee Master found: 1" },
                { "Competitor", "Number of Compititor Found: 1" },
                { "Prospect", "Number of Prospect Found: 1" },
                { "Party Account", "Number of Reference Master(s) found: 3" },
                { "Day Book", "Number of Day Book found: 3" },
                { "Account Group", "Number of General Ledger Group/Sub-group found: 10" },
                { "Fixed Asset", "Number of Fixed Asset found: 3" },
                { "Item", "Number of Item(s) found: 11" },
                { "Item Group", "Number of Item Group/Sub-group found: 5" },
                { "Consumption", "Number of Consumption(s) found: 2" },
                { "Equipment", "Number of equipments found: 3" },
                { "Tax", "Number of Transaction(s) found: 2" },
                { "Branch", "Number of Branch found: 2" },
                { "Transporter", "Number of Transporter(s) found: 2" },
                { "User", "Number of User Master(s) found: 5" },
                { "Cost Group", "Number of Cost Group/Sub-group found: 4" },
                { "City", "Number of City Master(s) found: 4" },
                { "Division", "Number of Division Master(s) found: 2" },
                { "Company", "Number of Company Master(s) found: 2" },
                { "Godown", "Number of Godown found: 3" },
                { "Process", "Number of Process found: 3" },
                { "Category", "Number of Categories found: 2" },
                { "Payment Term", "Number of Payment term found: 2" },
                { "Assured Quality Level", "Number of Quality Standard found: 2" },
                { "Unit", "Number of Unit Master found: 4" },
                { "Department", "Number of Department Master(s) found: 3" },
                { "Colour", "Number of Reference Master(s) found: 3" },
            };
            foreach (KeyValuePair<string, string> form in expected)
            {
                winfBrowse browse = Search(form.Key, string.Empty);
                Assert.Equal(form.Value, Caption(browse));
                // No browse may show a message while it lists its records.
                Assert.Empty(Ui.Messages);
            }
        }
        [Fact]
        public void TypedTextNarrowsTheListAndIdColumnsAreHidden()
        {
            winfBrowse browse = Search("City", "pu");
            // Lowercase "pu" matches only Pune, so matching ignores case.
            Assert.Equal("Number of City Master(s) found: 1", Caption(browse));
            Assert.Equal(new[] { "Pune" }, Column(browse, "City Name"));
            // The id column is hidden, and State keeps its own name as header.
            Assert.False(Ui.Run(() => Grid(browse).Columns["UniqueMasterId"].Visible));
            Assert.Equal("State", Ui.Run(() => Grid(browse).Columns["State"].HeaderText));
            // The Account Group browse shows its own id column.
            Assert.True(Ui.Run(() => Grid(Search("Account Group", string.Empty)).Columns["AccountGroupMasterId"].Visible));
        }

        [Fact]
        public void EnterInTheSearchBoxSearches()
        {
            winfBrowse browse = (winfBrowse)Ui.Choose("Masters", "Unit");
            CMTextBox search = Ui.Control<CMTextBox>(browse, "txtSearch");
            Ui.Run(() => search.Text = "box");
            // The Return key in the box searches just as the button does.
            Ui.Keys(search, "Return");
            Assert.Equal(new[] { "Box" }, Column(browse, "Unit Name"));
        }

        [Fact]
        public void ActivatingTheWindowAgainSearchesAgain()
        {
            winfBrowse browse = Search("Division", string.Empty);
            Form other = Ui.Choose("Masters", "Unit");
            // The row is added after the first search, so only a new search counts it.
            Ui.Scalar("INSERT INTO DivisionMaster (Code, DivisionName, Region) VALUES ('ND', 'Northern Division', 'North')");
            Ui.Run(() => browse.Activate());
            // Activating the browse again counts the added row: 3 instead of 2.
            Assert.Equal("Number of Division Master(s) found: 3", Caption(browse));
        }

        [Fact]
        public void RestrictedUsersDoNotSeeTheRecordsRestrictedToThem()
        {
            Ui.Login("meena");
            // The restricted user sees these three cities, in this order.
            Assert.Equal(new[] { "Mumbai", "Chennai", "Kochi" }, Column(Search("City", string.Empty), "City Name"));
            // arun counts what is not listed for him as restricted.
            Ui.Login("arun");
            // This user sees one city and no units at all.
            Assert.Equal(new[] { "Chennai" }, Column(Search("City", string.Empty), "City Name"));
            Assert.Equal("Number of Unit Master found: 0", Caption(Search("Unit", string.Empty)));
        }

        [Fact]
        public void TheRestrictionTextOfEveryFormRunsInBothModes()
        {
            // Every Masters item except Party Group, which has no search.
            string[] titles = Ui.Run(() => ((ToolStripMenuItem)Ui.Main.MainMenuStrip.Items["Masters"]).DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).Where(title => title != "Party Group").ToArray());
            foreach (string user in new[] { "meena", "arun" })
            {
                Ui.Login(user);
                foreach (string title in titles)
                {
                    // Only the caption's start is checked, because the counts differ per user.
                    Assert.StartsWith("Number of ", Caption(Search(title, string.Empty)));
                    Assert.Empty(Ui.Messages);
                }
            }
        }

        [Fact]
        public void TheUsersSavedCriteriaNarrowTheList()
        {
            // The user's saved criteria leave only the two GST rows.
            Assert.Equal(new[] { "GST", "GST" }, Column(Search("Tax", string.Empty), "Tax Type"));
        }

        [Fact]
        public void TheSavedColumnLayoutIsApplied()
        {
            // A saved layout for FormId 13, grid ItemMasterBrowse: Code at display index 99 with
            // width 80.
            Ui.Scalar("INSERT INTO GridColumnDisplayOrder (FormId, GridName, ColumnName, DisplayIndex, GridWidth) VALUES (13, 'ItemMasterBrowse', 'Code', 99, 80)");
            winfBrowse browse = Search("Item", string.Empty);
            DataGridViewColumn unit = Ui.Run(() => Grid(browse).Columns["Unit"]);
            // Unit then sits at display index 1 with width 120.
            Assert.Equal(1, Ui.Run(() => unit.DisplayIndex));
            Assert.Equal(120, Ui.Run(() => unit.Width));
            // A saved place past the last column is taken as the last place, not an error.
            Assert.Equal(80, Ui.Run(() => Grid(browse).Columns["Code"].Width));
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void ASetupWithNoSearchSaysItIsNotImplemented()
        {
            Search("Party Group", string.Empty);
            // The message ends with the id of the setup that has no search.
            Assert.Contains("This SetupID is not implemented 8", Ui.Messages);
        }
    }
}
