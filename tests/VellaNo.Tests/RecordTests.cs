/*
 * Tests add, edit, amend and delete on master records opened from browse windows, and the record
 * locks kept in LoginDetailsTransaction. A typical test searches a browse, makes one row current
 * with Select and clicks a browse button. Master then finds the master form that opened, and
 * SetValue writes into its one-row grid. After Save or Delete, the test checks the database or the
 * browse. Select and Master are also used by AuthorizationTests.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using VellaNo.Global;
using VellaNo.Presentation.Windows.Controls;

using Xunit;

namespace VellaNo.Tests
{
    [Collection("Program")]
    public class RecordTests : IDisposable
    {
        public void Dispose()
        {
            Ui.Reset();
        }

        /// <summary>
        /// Searches a browse and makes the row whose column holds value the current one.
        /// </summary>
        internal static winfBrowse Select(string title, string column, string value)
        {
            // Empty search text lists every record the current user may see before the row is
            // picked.
            return Select(SearchTests.Search(title, string.Empty), column, value);
        }

        internal static winfBrowse Select(winfBrowse browse, string column, string value)
        {
            Ui.Run(() =>
            {
                DataGridView grid = SearchTests.Grid(browse);
                // Single throws when zero rows, or more than one, hold the value, so each value a
                // test selects must occur once in that column. The cell set as current lies in
                // that same column.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(row => Convert.ToString(row.Cells[column].Value) == value).Cells[column];
            });
            return browse;
        }

        internal static tmpltMaster Master()
        {
            // SingleOrDefault gives null when no master form is open and throws when two are open.
            return Ui.Run(() => Ui.Main.MdiChildren.OfType<tmpltMaster>().SingleOrDefault());
        }

        private static void SetValue(tmpltMaster master, string column, object value)
        {
            // Master forms edit through row 0 of their dgvRecord grid.
            Ui.Run(() => Ui.Control<DataGridView>(master, "dgvRecord").Rows[0].Cells[column].Value = value);
        }

        private static object LockOf(string table, int recordId)
        {
            // Returns the UserMasterId of the user who holds the lock. The tests expect null when
            // no lock row exists.
            return Ui.Scalar("SELECT UserMasterId FROM LoginDetailsTransaction WHERE LockTableName = @p0 AND LockRecordId = @p1", table, recordId);
        }

        [Fact]
        public void AddNewOpensTheMasterFormAndTheSavedRecordAppearsInTheBrowse()
        {
            winfBrowse browse = SearchTests.Search("Unit", string.Empty);
            Ui.Click(browse, "btnAddNew");
            tmpltMaster master = Master();
            Assert.Equal("winfMaster", Ui.Run(() => master.Name));
            Assert.Equal(GlobalRepository.FormMode.Add, master.FormMode);
            SetValue(master, "Code", "DOZ");
            SetValue(master, "UnitName", "Dozen");
            Ui.Click(master, "btnSave");
            // A successful save closes the master form.
            Assert.True(Ui.Run(() => master.IsDisposed));
            // Activating the browse again makes it search again, so the new unit is listed.
            Ui.Run(() => browse.Activate());
            Assert.Contains("Dozen", SearchTests.Column(browse, "Unit Name"));
            // The add wrote exactly one log row for user 1 with FormId 30 and FormAction 2.
            Assert.Equal(1L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(1) FROM LoginDetailsTransaction WHERE UserMasterId = 1 AND FormId = 30 AND FormAction = 2")));
        }

        [Fact]
        public void AnAccountAddedFromABrowseBelongsToThatBrowse()
        {
            winfBrowse browse = SearchTests.Search("Customer (Debtor)", string.Empty);
            Ui.Click(browse, "btnAddNew");
            tmpltMaster master = Master();
            Assert.Equal("winfAccountMaster", Ui.Run(() => master.Name));
            SetValue(master, "AccountName", "Nair Agencies");
            Ui.Click(master, "btnSave");
            Ui.Run(() => browse.Activate());
            // The new account is listed in the Customer browse beside the one already there. So an
            // account added from a browse takes that browse's kind.
            Assert.Equal(new[] { "Gupta Stores", "Nair Agencies" }, SearchTests.Column(browse, "Account Name"));
        }

        [Fact]
        public void EditSavesTheSelectedRecordAndClosingReleasesItsLock()
        {
            winfBrowse browse = Select("Transporter", "Transporter Name", "Highway Carriers");
            Ui.Click(browse, "btnEdit");
            tmpltMaster master = Master();
            Assert.Equal(GlobalRepository.FormMode.Edit, master.FormMode);
            Assert.Equal(2m, master.UniqueMasterId);
            // Opening for edit locks record 2 for user 1.
            Assert.Equal(1, Convert.ToInt32(LockOf("TransporterMaster", 2)));
            SetValue(master, "City", "Nashik");
            Ui.Click(master, "btnSave");
            Assert.Equal("Nashik", Ui.Scalar("SELECT City FROM TransporterMaster WHERE TransporterMasterId = 2"));
            // The lock row is gone after the save.
            Assert.Null(LockOf("TransporterMaster", 2));
            // The progress bar has stepped and is back at its start.
            CMToolStripProgressBar progress = Ui.Run(() => browse.GetStatusProgressbar());
            // The bar's maximum is 4 and its value is back at 0 after the save.
            Assert.Equal(4, Ui.Run(() => progress.Maximum));
            Assert.Equal(0, Ui.Run(() => progress.Value));
        }

        [Fact]
        public void AmendSavesTheRecordWithTheNextAmendmentNumber()
        {
            winfBrowse browse = Select("Consumption", "Code", "BOM2");
            Ui.Click(browse, "btnAmend");
            tmpltMaster master = Master();
            Assert.Equal(GlobalRepository.FormMode.Amend, master.FormMode);
            Ui.Click(master, "btnSave");
            // The first amend of record 2 stores AmendNo 1.
            Assert.Equal(1, Convert.ToInt32(Ui.Scalar("SELECT AmendNo FROM ConsumptionMaster WHERE ConsumptionMasterId = 2")));
        }

        [Fact]
        public void DeleteOpensAnUnusedRecordInDeleteModeAndDeletesIt()
        {
            winfBrowse browse = Select("Assured Quality Level", "Code", "AQL25");
            Ui.Click(browse, "btnDelete");
            tmpltMaster master = Master();
            Assert.Equal(GlobalRepository.FormMode.Delete, master.FormMode);
            // In Delete mode Save is hidden, and the master form's own Delete button performs the
            // deletion.
            Assert.False(Ui.Run(() => Ui.Control<Button>(master, "btnSave").Visible));
            Ui.Click(master, "btnDelete");
            Assert.Equal(0L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(1) FROM AssuredQualityLevelMaster WHERE Code = 'AQL25'")));
        }

        [Fact]
        public void DeleteRefusesARecordStillUsedElsewhere()
        {
            // Kilogram is an item's unit, Box an item's alternate unit, supplier Sharma Traders
            // has a purchase invoice, and the table's bill of material a work order.
            Ui.Click(Select("Unit", "Unit Name", "Kilogram"), "btnDelete");
            Ui.Click(Select("Unit", "Unit Name", "Box"), "btnDelete");
            Ui.Click(Select("Supplier (Creditor)", "Account Name", "Sharma Traders"), "btnDelete");
            Ui.Click(Select("Consumption", "Code", "BOM1"), "btnDelete");
            // The four refusals each give the same message, and none of them opens a master form.
            Assert.Equal(Enumerable.Repeat("You cannot delete this Record", 4), Ui.Messages);
            Assert.Null(Master());
        }

        [Fact]
        public void PartyAccountDeletesOnlyAPartyUsedNowhere()
        {
            // Gupta Stores has an AMC opening and Sharma Traders a purchase invoice.
            Ui.Click(Select("Party Account", "Code", "C001"), "btnDelete");
            Ui.Click(Select("Party Account", "Code", "S001"), "btnDelete");
            // The messages come in click order, and the first one names the reason.
            Assert.Equal(new[] { "You cannot delete this Record because AMC Opening is there.", "You cannot delete this Record" }, Ui.Messages);
            Assert.Null(Master());
            Ui.Click(Select("Party Account", "Code", "S002"), "btnDelete");
            Ui.Click(Master(), "btnDelete");
            // Party Account records live in ReferenceMaster_7, so the deletion is checked there.
            Assert.Equal(0L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(1) FROM ReferenceMaster_7 WHERE Code = 'S002'")));
        }

        [Fact]
        public void AnEmptySearchDisablesEditAmendAndDeleteAndTheyOpenNothing()
        {
            winfBrowse browse = SearchTests.Search("Process", string.Empty);
            Assert.Equal(new[] { true, true, true }, AuthorizationTests.EditAmendDeleteEnabled(browse));
            // A search that matches nothing disables all three buttons.
            Assert.Equal(new[] { false, false, false }, AuthorizationTests.EditAmendDeleteEnabled(SearchTests.Search(browse, "no such process")));
            foreach (string button in new[] { "btnEdit", "btnAmend", "btnDelete" })
            {
                // Each button is forced back on, to check that its click still opens nothing when
                // no row is current.
                Ui.Run(() => Ui.Control<CMButton>(browse, button).Enabled = true);
                Ui.Click(browse, button);
                Assert.Null(Master());
            }
            // All three process records are still there.
            Assert.Equal(3L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(1) FROM ProcessMaster")));
        }

        /// <summary>
        /// meena holds Paint; Delete on it is refused. Returns the Item browse.
        /// </summary>
        private static winfBrowse RefuseDeleteOfAHeldRecord()
        {
            // Puts a lock for user 2 on ItemMaster record 4. The expected message below shows that
            // user's name and this row's ActionTime as day-month-year hour:minute.
            Ui.Scalar("INSERT INTO LoginDetailsTransaction (UserMasterId, FormId, FormAction, ActionTime, LockTableName, LockRecordId) VALUES (2, 13, 3, '2026-12-01 10:30:00', 'ItemMaster', 4)");
            winfBrowse browse = Select("Item", "Item Name", "Paint");
            Ui.Click(browse, "btnDelete");
            Assert.Equal(new[] { "This record is in use by meena since 01-12-2026 10:30." }, Ui.Messages);
            Assert.Null(Master());
            return browse;
        }

        [Fact]
        public void ARecordHeldByAnotherUserOpensReadOnlyForEditAndNotForDelete()
        {
            // Edit repeats the message, so two are listed, but still opens the record.
            Ui.Click(RefuseDeleteOfAHeldRecord(), "btnEdit");
            Assert.Equal(Enumerable.Repeat("This record is in use by meena since 01-12-2026 10:30.", 2), Ui.Messages);
            tmpltMaster master = Master();
            // The form opens read-only: CheckLock is set, the grid is ReadOnly and Save is hidden.
            Assert.True(master.CheckLock);
            Assert.True(Ui.Run(() => Ui.Control<DataGridView>(master, "dgvRecord").ReadOnly));
            Assert.False(Ui.Run(() => Ui.Control<Button>(master, "btnSave").Visible));
            Ui.Run(() => master.Close());
            // Closing the read-only form leaves the other user's lock in place.
            Assert.Equal(2, Convert.ToInt32(LockOf("ItemMaster", 4)));
        }

        [Fact]
        public void AfterALockRefusalDeleteOpensAFreeRecordAndDeletesIt()
        {
            // The same browse is reused, with a free row made current.
            Ui.Click(Select(RefuseDeleteOfAHeldRecord(), "Item Name", "Primer"), "btnDelete");
            tmpltMaster master = Master();
            Assert.Equal(GlobalRepository.FormMode.Delete, master.FormMode);
            Ui.Click(master, "btnDelete");
            Assert.Equal(0L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(1) FROM ItemMaster WHERE ItemName = 'Primer'")));
        }

        [Fact]
        public void AfterALockRefusalAddNewOpensAFormThatSaves()
        {
            Ui.Click(RefuseDeleteOfAHeldRecord(), "btnAddNew");
            tmpltMaster master = Master();
            SetValue(master, "ItemName", "Washer");
            Ui.Click(master, "btnSave");
            Assert.Equal(1L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(1) FROM ItemMaster WHERE ItemName = 'Washer'")));
        }

        [Fact]
        public void ALockLeftByTheUsersLastRunIsReleasedByTheBrowse()
        {
            // ravi's run was killed while he edited Chennai; his lock stands under the table name
            // that the browse gives the City form.
            Ui.Scalar("INSERT INTO LoginDetailsTransaction (UserMasterId, FormId, FormAction, ActionTime, LockTableName, LockRecordId) VALUES (1, 22, 3, NOW(), @p0, 3)", GlobalRepository.FormId.City.ToString());
            Ui.Login("ravi");
            // Login finds that open lock and sets a non-zero AbnormalLoginDetailsTransactionId.
            Assert.NotEqual(0m, Ui.Run(() => SessionInformation.AbnormalLoginDetailsTransactionId));
            Ui.Choose("Masters", "City");
            // Opening the City browse leaves no lock rows at all.
            Assert.Equal(0L, Convert.ToInt64(Ui.Scalar("SELECT COUNT(1) FROM LoginDetailsTransaction WHERE LockRecordId IS NOT NULL")));
        }
    }
}
