/*
 * Tests the program's start and the browse window that its menu opens, driving the one running
 * program through Ui so that every form is read or changed on the program's own thread. Each test
 * opens a browse with Ui.Choose and reads its controls inside Ui.Run. Dispose calls Ui.Reset after
 * every test, which closes the child windows, reloads the database and logs ravi in again. That
 * way each test starts as ravi with the same data, even when a test before it logged in someone
 * else.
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
    public class StartTests : IDisposable
    {
        public void Dispose()
        {
            Ui.Reset();
        }

        /// <summary>
        /// Ui.Control throws unless exactly one control with this name exists anywhere under the
        /// form, so a misspelt button name fails the test instead of reading as hidden.
        /// </summary>
        private static bool Visible(Form browse, string button)
        {
            return Ui.Run(() => Ui.Control<CMButton>(browse, button).Visible);
        }

        [Fact]
        public void MainLogsInTheSettingsUserAndShowsAMenuOfTheSetups()
        {
            // Ui started the program with the single argument "ravi", so this checks that the
            // session holds master id 1 for that user.
            Assert.Equal(1, Ui.Run(() => SessionInformation.UserMasterId));
            string[] projects = Ui.Run(() => Ui.Main.MainMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text).ToArray());
            Assert.Equal(new[] { "Common", "Masters", "Reports", "Transactions", "Utilities" }, projects);
        }

        [Fact]
        public void ABrowseOpensFromTheMenuWithItsTitle()
        {
            Form browse = Ui.Choose("Masters", "City");
            Assert.IsType<winfBrowse>(browse);
            Assert.Equal("Browse: City", Ui.Run(() => browse.Text));
            // The caption and the title label are both matched exactly: the caption has a space
            // after the colon and the label does not.
            Assert.Equal("Browse:City", Ui.Run(() => Ui.Control<Label>(browse, "lblTitle").Text));
            Assert.Same(Ui.Main, Ui.Run(() => browse.MdiParent));
        }

        [Fact]
        public void TheUsersSavedCriteriaAreLoaded()
        {
            Form browse = Ui.Choose("Masters", "Tax");
            // The criteria come from the logged-in user, so ravi's browse opens with this filter
            // and meena's opens with an empty one.
            Assert.Equal("TM.TaxType = 'GST'", Ui.Run(() => Ui.Control<CMDataGridViewDescriptive>(browse, "dgvSearchResult").DataGridView.Criteria));
            Ui.Login("meena");
            browse = Ui.Choose("Masters", "Tax");
            Assert.Equal(string.Empty, Ui.Run(() => Ui.Control<CMDataGridViewDescriptive>(browse, "dgvSearchResult").DataGridView.Criteria));
        }

        [Fact]
        public void AuthorizeIsShownOnlyForATableWithAnAuthorizationColumn()
        {
            Assert.True(Visible(Ui.Choose("Masters", "Item"), "btnAuthorize"));
            Assert.False(Visible(Ui.Choose("Masters", "City"), "btnAuthorize"));
        }

        [Fact]
        public void TheUsersRightsHideButtonsButTheSupervisorSeesAll()
        {
            Form browse = Ui.Choose("Masters", "City");
            // Under ravi only Edit of the four buttons is visible. The expected flags line up by
            // position with the button names.
            Assert.Equal(new[] { false, true, false, false }, new[] { "btnAddNew", "btnEdit", "btnAmend", "btnDelete" }.Select(button => Visible(browse, button)));
            Ui.Login("supervisor");
            browse = Ui.Choose("Masters", "City");
            Assert.All(new[] { "btnAddNew", "btnEdit", "btnAmend", "btnDelete", "btnClose" }, button => Assert.True(Visible(browse, button)));
        }

        [Fact]
        public void CloseClosesTheBrowse()
        {
            Form browse = Ui.Choose("Masters", "Unit");
            Ui.Click(browse, "btnClose");
            Assert.True(Ui.Run(() => browse.IsDisposed));
        }

        [Fact]
        public void CtrlF4ClosesTheBrowse()
        {
            Form browse = Ui.Choose("Masters", "Unit");
            // Ui.Keys sends real key presses through xdotool, so Ctrl+F4 passes through the form's
            // own keyboard handling and is not called directly.
            Ui.Keys(Ui.Control<CMTextBox>(browse, "txtSearch"), "ctrl", "F4");
            Assert.True(Ui.Run(() => browse.IsDisposed));
        }

        [Fact]
        public void ChoosingTheSameSetupTwiceLeavesOneWindow()
        {
            Form first = Ui.Choose("Masters", "Unit");
            Form second = Ui.Choose("Masters", "Unit");
            Assert.True(Ui.Run(() => first.IsDisposed));
            // Only the second window is left. OfType skips any MDI children that are not browses,
            // and the array match requires exactly one browse.
            Assert.Equal(new[] { second }, Ui.Run(() => Ui.Main.MdiChildren.OfType<winfBrowse>().ToArray()));
        }
    }
}
