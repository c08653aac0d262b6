/*
 * Builds the list of waiting records in its constructor, so a caller can read IsDataExists and
 * skip showing an empty window. The buttons then write 10 or 20 into AuthorizationRequired for
 * each selected row and close the dialog with OK.
 */
#region Using Directives

using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using VellaNo.Business.Logic;
using VellaNo.Global;

#endregion

#region VellaNo.Presentation.Windows.Controls
namespace VellaNo.Presentation.Windows.Controls
{
    /// <summary>
    /// Lists the records of a category that wait for authorization in the Setup row's master
    /// table, when the user is one of the category's authorizers, and authorizes (10) or
    /// rejects (20) the chosen ones.
    /// </summary>
    public class winfAuthorization : tmpltBase
    {
        private const byte Authorized = 10;
        private const byte Rejected = 20;

        private readonly DataGridView dgvRecords = new DataGridView { Name = "dgvRecords", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private readonly FlowLayoutPanel flpanButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button btnAuthorize = new Button { Name = "btnAuthorize", Text = "&Authorize" };
        private readonly Button btnReject = new Button { Name = "btnReject", Text = "&Reject" };
        /// <summary>
        /// As a Cancel button, Close ends a modal dialog with Cancel without needing a handler.
        /// </summary>
        private readonly Button btnClose = new Button { Name = "btnClose", Text = "&Close", DialogResult = DialogResult.Cancel };

        public winfAuthorization(short formId, decimal categoryMasterId, DataRow currentSetupRow, bool flag, bool flag2)
        {
            FormId = formId;
            // Must come before the query below, because TableName reads the Setup row's
            // MasterTable.
            SetupRow = currentSetupRow;
            Text = "Authorize: " + currentSetupRow["Title"];
            Size = new System.Drawing.Size(640, 320);
            StartPosition = FormStartPosition.CenterParent;
            flpanButtons.Controls.AddRange(new Control[] { btnClose, btnReject, btnAuthorize });
            Controls.Add(dgvRecords);
            Controls.Add(flpanButtons);
            btnAuthorize.Click += (sender, e) => SetAuthorization(Authorized);
            btnReject.Click += (sender, e) => SetAuthorization(Rejected);

            // @p0 is used twice, for the records and for the authorizer check. When the user is
            // not listed for the category, the EXISTS fails for every row and the list is empty. A
            // row with AuthorizationRequired 5 is listed; one with 10 or 20 is not.
            dgvRecords.DataSource = BLLGlobalFunction.ExecuteQuery("SELECT * FROM `" + TableName + "` WHERE CategoryMasterId = @p0 AND AuthorizationRequired > 2 AND AuthorizationRequired NOT IN (10, 20)"
                + " AND EXISTS (SELECT 1 FROM CategoryAuthorizationDetails WHERE CategoryMasterId = @p0 AND UserMasterId = @p1)"
                , GlobalRepository.Execute.DataTable, new object[] { categoryMasterId, SessionInformation.UserMasterId });
            // Set once here; it does not change when records are later authorized or rejected.
            IsDataExists = ((DataTable)dgvRecords.DataSource).Rows.Count > 0;
        }

        /// <summary>
        /// True when there are records for this user to authorize.
        /// </summary>
        public bool IsDataExists { get; private set; }

        private void SetAuthorization(byte authorizationRequired)
        {
            try
            {
                // Only selected rows are updated, and full-row selection means clicking any cell
                // selects its row. With nothing selected, no update runs but the result is still
                // OK.
                foreach (DataGridViewRow row in dgvRecords.SelectedRows)
                {
                    // The key comes from the row's table-name-plus-Id column, e.g. CustomerId for
                    // Customer.
                    BLLGlobalFunction.ExecuteQuery("UPDATE `" + TableName + "` SET AuthorizationRequired = @p0 WHERE `" + TableName + "Id` = @p1"
                        , GlobalRepository.Execute.ExecuteNonQuery, new object[] { authorizationRequired, row.Cells[TableName + "Id"].Value });
                }
                // Setting DialogResult closes a modal window. After an error it is not set, so the
                // window stays open with the error logged.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }
    }
}
#endregion
