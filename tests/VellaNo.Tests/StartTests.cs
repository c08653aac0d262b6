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

        [Fact]
        public void MainLogsInTheSettingsUserAndShowsAMenuOfTheSetups()
        {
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
            Assert.Same(Ui.Main, Ui.Run(() => browse.MdiParent));
        }

        [Fact]
        public void CtrlF4ClosesTheBrowse()
        {
            Form browse = Ui.Choose("Masters", "Unit");
            Ui.Keys(Ui.Control<CMTextBox>(browse, "txtSearch"), "ctrl", "F4");
            Assert.True(Ui.Run(() => browse.IsDisposed));
        }
    }
}
