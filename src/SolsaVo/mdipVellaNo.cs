/*
 * Builds the MDI main window and turns the Setup table into its menus: the constructor reads every
 * Setup row once, makes one top-level menu per ProjectName and adds one item per row. Clicking an
 * item calls Open with that row. Open chooses a manager by ProjectName, gives an empty caption the
 * row's Title, and shows the window as a child of this form. Transaction windows also receive
 * ReloadTransaction as a callback. That callback queues a second Open of the same row through
 * BeginInvoke, passing the transaction's log id and refreshForm as true.
 */
#region Using Directives

using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using VellaNo.Business.Logic;
using VellaNo.Global;
using VellaNo.Presentation.Windows.Controls;
using VellaNo.SolsaVo.Managers;

#endregion

#region VellaNo.SolsaVo
namespace VellaNo.SolsaVo
{
    /// <summary>
    /// The main window: a menu of the Setup rows, one menu per project, whose items open their
    /// windows through the manager of the row's ProjectName.
    /// </summary>
    public class mdipVellaNo : Form
    {
        /// <summary>
        /// Also set as MainMenuStrip. Its top-level items are looked up by Name, so each project
        /// menu's Name must equal its project name.
        /// </summary>
        private readonly MenuStrip mnuSetup = new MenuStrip { Name = "mnuSetup" };
        private readonly StatusStrip sstrpVellaNoState = new StatusStrip { Name = "sstrpVellaNoState" };

        public mdipVellaNo()
        {
            Name = "mdipVellaNo";
            Text = "VellaNo";
            IsMdiContainer = true;
            Size = new System.Drawing.Size(1200, 820);
            WindowState = FormWindowState.Maximized;
            MainMenuStrip = mnuSetup;
            sstrpVellaNoState.Items.Add(new CMToolStripProgressBar { Name = "tstrppbarProgress" });
            Controls.Add(mnuSetup);
            Controls.Add(sstrpVellaNoState);

            // Sorting by ProjectName then Title puts project menus in name order and the items
            // under each one in title order.
            DataTable setups = (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT * FROM Setup ORDER BY ProjectName, Title", GlobalRepository.Execute.DataTable, null);
            foreach (DataRow setup in setups.Rows)
            {
                string projectName = Convert.ToString(setup["ProjectName"]);
                // Items[name] returns null when no item has that Name, so only a project's first
                // row adds its menu. The Name is set on the next line so later rows find that
                // menu. For example, rows Masters/City and Masters/Unit give one Masters menu with
                // two items.
                ToolStripMenuItem projectMenu = (ToolStripMenuItem)mnuSetup.Items[projectName] ?? (ToolStripMenuItem)mnuSetup.Items.Add(projectName);
                projectMenu.Name = projectName;
                // Each handler keeps the row of its own iteration, so every item opens its own
                // Setup row.
                DataRow row = setup;
                // Menu clicks always pass log id 0 and refreshForm false; only ReloadTransaction
                // passes other values.
                projectMenu.DropDownItems.Add(Convert.ToString(setup["Title"]), null, (sender, e) => Open(row, 0, false));
            }
        }

        /// <summary>
        /// Opens the window of a Setup row through the manager that serves its ProjectName, as
        /// an MDI child.
        /// </summary>
        public void Open(DataRow setup, decimal loginDetailsTransactionId, bool refreshForm)
        {
            try
            {
                // A FormId outside the Int16 range, or a missing column, throws here and ends in
                // the catch below.
                short formId = Convert.ToInt16(setup["FormId"]);
                string formName = Convert.ToString(setup["FormName"]);
                Form window;
                // Any ProjectName other than the four named cases is handled as a transaction
                // project and passed on to TransactionManager.
                switch (Convert.ToString(setup["ProjectName"]))
                {
                    case "Masters":
                        window = BrowseManager.Get(formId, Convert.ToString(setup["Title"]), formName, setup);
                        break;
                    case "Utilities":
                        window = UtilitiesManager.Get(formName, GlobalRepository.FormMode.New, formId);
                        break;
                    case "Common":
                        window = new CommonManager().Get(GlobalRepository.FormMode.New, 0, formId);
                        break;
                    case "Reports":
                        window = new ReportsManager().Get(GlobalRepository.FormMode.New, 0, formId);
                        break;
                    default:
                        window = TransactionManager.Get(Convert.ToString(setup["ProjectName"]), formName, GlobalRepository.FormMode.New, loginDetailsTransactionId, formId, setup, ReloadTransaction, refreshForm);
                        break;
                }
                // When a manager returns null, nothing is shown and no error is raised.
                if (window != null)
                {
                    // A caption set by the manager is kept; only an empty one is replaced with the
                    // row's Title.
                    if (window.Text.Length == 0)
                    {
                        window.Text = Convert.ToString(setup["Title"]);
                    }
                    window.MdiParent = this;
                    window.Show();
                }
            }
            catch (Exception ex)
            {
                // Every failure inside Open is logged with this form as owner and is not rethrown,
                // so the menu click returns normally.
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Opens a fresh window of the transaction that asked for one, once its click is over.
        /// </summary>
        private void ReloadTransaction(object sender, EventArgs e)
        {
            // The sender must be a tmpltTransaction, or the cast throws.
            tmpltTransaction transaction = (tmpltTransaction)sender;
            // BeginInvoke queues Open on this window's message loop, so it runs only after the
            // current click handler has returned and not inside it.
            BeginInvoke(new Action(() => Open(transaction.SetupRow, transaction.LoginDetailsTransactionId, true)));
        }
    }
}
#endregion
