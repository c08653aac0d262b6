/*
 * Tests authorization on the Item browse. The Authorize dialog lists waiting records, and
 * authorizing or rejecting one changes its AuthorizationRequired value. Rows already decided
 * disable Edit, Amend and Delete. Each dialog test sets Ui.DialogAction before clicking Authorize,
 * then checks the database and the button states.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using VellaNo.Presentation.Windows.Controls;

using Xunit;

namespace VellaNo.Tests
{
    /// <summary>
    /// Every test class that carries this collection name joins one xUnit collection, so their
    /// tests never run in parallel with each other.
    /// </summary>
    [Collection("Program")]
    public class AuthorizationTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so Ui.Reset runs
        /// after every test in this class.
        /// </summary>
        public void Dispose()
        {
            Ui.Reset();
        }

        /// <summary>
        /// Returns the Enabled flags in the order Edit, Amend, Delete, read through Ui.Run.
        /// RecordTests uses it too.
        /// </summary>
        internal static bool[] EditAmendDeleteEnabled(Form browse)
        {
            return Ui.Run(() => new[] { "btnEdit", "btnAmend", "btnDelete" }.Select(button => Ui.Control<CMButton>(browse, button).Enabled).ToArray());
        }

        [Fact]
        public void AuthorizingAWaitingRecordChangesItAndLocksItsRow()
        {
            winfBrowse browse = RecordTests.Select("Item", "Item Name", "Paint");
            string[] listed = null;
            // The handler is set before the click. It records the names the dialog lists, selects
            // the first row and clicks the dialog's own Authorize button.
            Ui.DialogAction = dialog =>
            {
                DataGridView records = Ui.Control<DataGridView>(dialog, "dgvRecords");
                listed = records.Rows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["ItemName"].Value)).ToArray();
                records.Rows[0].Selected = true;
                Ui.Control<Button>(dialog, "btnAuthorize").PerformClick();
            };
            Ui.Click(browse, "btnAuthorize");
            // Both waiting records are listed, in this order, so the first row selected above is
            // Paint.
            Assert.Equal(new[] { "Paint", "Primer" }, listed);
            // After authorizing, the stored value must equal 10.
            Assert.Equal(10, Convert.ToInt32(Ui.Scalar("SELECT AuthorizationRequired FROM ItemMaster WHERE ItemName = 'Paint'")));
            Ui.Run(() =>
            {
                DataGridView grid = SearchTests.Grid(browse);
                // Paint is made the current row again, so the button states are read for the
                // record that was just authorized.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(row => Convert.ToString(row.Cells["Item Name"].Value) == "Paint").Cells["Code"];
            });
            // All three buttons are disabled for the authorized record.
            Assert.Equal(new[] { false, false, false }, EditAmendDeleteEnabled(browse));
        }

        [Fact]
        public void RejectingAWaitingRecordMarksItRejected()
        {
            // Prepares Steel Pipe so that the dialog lists it. The handler below uses Single, so
            // the name must appear exactly once in the dialog.
            Ui.Scalar("UPDATE ItemMaster SET AuthorizationRequired = 3 WHERE ItemName = 'Steel Pipe'");
            winfBrowse browse = RecordTests.Select("Item", "Item Name", "Steel Pipe");
            Ui.DialogAction = dialog =>
            {
                DataGridView records = Ui.Control<DataGridView>(dialog, "dgvRecords");
                records.Rows.Cast<DataGridViewRow>().Single(row => Convert.ToString(row.Cells["ItemName"].Value) == "Steel Pipe").Selected = true;
                Ui.Control<Button>(dialog, "btnReject").PerformClick();
            };
            Ui.Click(browse, "btnAuthorize");
            // Rejection stores 20, where authorization in the first test stored 10.
            Assert.Equal(20, Convert.ToInt32(Ui.Scalar("SELECT AuthorizationRequired FROM ItemMaster WHERE ItemName = 'Steel Pipe'")));
        }

        [Fact]
        public void AuthorizedAndRejectedRowsCannotBeEditedAmendedOrDeleted()
        {
            // Bolt and Nut disable all three buttons, while Table enables them.
            Assert.Equal(new[] { false, false, false }, EditAmendDeleteEnabled(RecordTests.Select("Item", "Item Name", "Bolt")));
            Assert.Equal(new[] { false, false, false }, EditAmendDeleteEnabled(RecordTests.Select("Item", "Item Name", "Nut")));
            winfBrowse browse = RecordTests.Select("Item", "Item Name", "Table");
            Assert.Equal(new[] { true, true, true }, EditAmendDeleteEnabled(browse));
            // A search that lists only an authorized row leaves them disabled.
            Assert.Equal(new[] { false, false, false }, EditAmendDeleteEnabled(SearchTests.Search(browse, "Bolt")));
        }

        [Fact]
        public void WithNothingToAuthorizeTheDialogDoesNotOpen()
        {
            // meena authorizes no category.
            Ui.Login("meena");
            // Fails the test if the Authorize dialog opens at all.
            Ui.DialogAction = dialog => Assert.True(false, "The dialog opened.");
            Ui.Click(RecordTests.Select("Item", "Item Name", "Primer"), "btnAuthorize");
            Assert.NotNull(Ui.DialogAction);
        }

        [Fact]
        public void EditOnAWaitingRecordNeedsAnAuthorizer()
        {
            Ui.Login("meena");
            Ui.Click(RecordTests.Select("Item", "Item Name", "Primer"), "btnEdit");
            // With no authorizer, Edit gives only this message and opens no master form.
            Assert.Equal(new[] { "You are not authorized to edit this record." }, Ui.Messages);
            Assert.Null(RecordTests.Master());
            // After logging in as the other user, the same Edit opens the record with
            // UniqueMasterId 11.
            Ui.Login("ravi");
            Ui.Click(RecordTests.Select("Item", "Item Name", "Primer"), "btnEdit");
            Assert.Equal(11m, RecordTests.Master().UniqueMasterId);
        }
    }
}
