/*
 * Provides the browse window for one master form. The constructor reads the given setup DataRow to
 * title the window, decide whether Authorize shows, load saved grid criteria, release a
 * transaction id left by an abnormal exit, and cap the search text length. The Add, Edit, Amend
 * and Delete buttons each drive a four-step status progress bar, and the last three first call
 * CheckLockExists on the selected row. OpenMasterForm then shows a new MDI child or activates the
 * open one. The checkLock and loginDetailsTransactionId fields carry CheckLockExists results into
 * OpenMasterForm, so the lock check must run first.
 */
using VellaNo.Business.Entitites;
using VellaNo.Business.Logic;
using VellaNo.SolsaVo.Managers;
using VellaNo.Global;
using VellaNo.Presentation.Windows.Resources;
using VellaNo.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


namespace VellaNo.Presentation.Windows.Controls
{
    public sealed partial class winfBrowse : tmpltBase
    {
        #region Controls
        private System.ComponentModel.IContainer components;
        private Panel panAllControls;
        private CMButton btnAddNew;
        private CMButton btnClose;
        private CMButton btnDelete;
        private CMButton btnEdit;
        private SplitContainer splitBrowse;
        private CMTextBox txtSearch;
        private SplitContainer splitSearchControls;
        private Panel panSearchControls;
        private CMDataGridViewDescriptive dgvSearchResult;
        private CMButton btnSearch;
        private CMTreeView tvwBrowseTree;
        private CMCheckBox chkExpandTree;
        private CMCheckBox chkShowTree;
        private FlowLayoutPanel flpanButtons;
        private CMButton btnAmend;
        private TableLayoutPanel tlpanTreeview;
        private TableLayoutPanel tlpanHeader;
        private Label lblTitle;
        private CMButton btnAuthorize;
        #endregion

        #region Class Level Variables
        /// <summary>
        /// Row entry checks this table's columns, not the grid's, to decide whether the
        /// AuthorizationRequired value toggles the Edit, Amend and Delete buttons.
        /// </summary>
        DataTable dtSearchResults = new DataTable();
        /// <summary>
        /// When true, every activation of the window reruns the search through btnSearch_Click, so
        /// the grid shows changes saved in a child form.
        /// </summary>
        bool bSearchResultState;
        bool blnViewAllowed = true;
        DataTable dtTree = new DataTable();
        int intLimitOfSubTree = 0;
        /// <summary>
        /// The delete handler reads this and checkOpeningExists right after CheckIdExists runs, and
        /// they decide whether the delete is refused.
        /// </summary>
        bool checkIdExists;
        bool checkOpeningExists;
        /// <summary>
        /// Set by CheckLockExists: true when another user's lock details came back. OpenMasterForm
        /// passes it to MasterManager.Get, and Delete opens the form only while it is false.
        /// </summary>
        bool checkLock;
        /// <summary>
        /// The form name given to the constructor. It is the name MasterManager.Get builds and the
        /// key used to find an already open instance in Application.OpenForms.
        /// </summary>
        string openFormName = string.Empty;
        /// <summary>
        /// Set by the Add handler from InsertorUpdateInLoginDetailsTransaction, or by
        /// CheckLockExists when the returned details are a plain number. It is then passed to
        /// OpenMasterForm.
        /// </summary>
        decimal loginDetailsTransactionId;
        #endregion

        #region Public Variable
        public DataTable dtSearchGridSchemaOrder = new DataTable();
        #endregion

        #region Constructor

        /// <summary>
        /// The title feeds both the caption and the header label. currentSetupRow must hold
        /// MasterTable and FormId, and any failure here is rethrown to the caller.
        /// </summary>
        public winfBrowse(string title, string formName, DataRow currentSetupRow)
        {
            try
            {
                InitializeComponent();
                this.Text = "Browse: " + title;
                // Appends to the label's designer text instead of replacing it, so any fixed
                // prefix there stays in front of the title.
                lblTitle.Text += title;
                openFormName = formName;
                SetupRow = currentSetupRow;

                this.btnAuthorize.BackColor = GlobalRepository.GetColor(GlobalRepository.ControlColor.BrowseBorder);
                this.btnAuthorize.ForeColor = GlobalRepository.GetColor(GlobalRepository.ControlColor.SearchGridBor);

                string masterTableName = Convert.ToString(SetupRow["MasterTable"]);
                // Keeps the text before the first "UDF", so "CustomerUDF" gives "Customer". A name
                // with no "UDF" makes IndexOf return -1, Substring throw, and the catch below
                // rethrow.
                masterTableName = masterTableName.Substring(0, masterTableName.IndexOf("UDF"));
                if (this.AuthorizationRequiredCheck(masterTableName))
                {
                    this.btnAuthorize.Visible = true;
                }
                else
                {
                    this.btnAuthorize.Visible = false;
                }

                // Enum.Parse accepts the numeric FormId text, and ToString then yields the member
                // name. A row whose FormId is AccountMaster gives the key "AccountMasterBrowse",
                // and a number with no matching member stays as digits.
                string criteriaFormName = ((GlobalRepository.FormId)Enum.Parse(typeof(GlobalRepository.FormId), currentSetupRow["FormId"].ToString())).ToString() + "Browse";

                // Get the user-customized FormwiseGridCriteria.
                FormwiseGridCriteria formwiseGridCriteria = BLLFormwiseGridCriteria.GetObject(Convert.ToInt16(currentSetupRow["FormId"]), criteriaFormName);
                // An id above zero means saved criteria exist for this form and key. Otherwise the
                // grid keeps its default criteria.
                if (formwiseGridCriteria.FormwiseGridCriteriaId > 0)
                {
                    dgvSearchResult.DataGridView.Criteria = formwiseGridCriteria.Criteria;
                }

                // Close of unsucessful exit.
                if (SessionInformation.AbnormalLoginDetailsTransactionId > 0)
                {
                    // Drops the last three characters, so "CustomerUDF" again gives "Customer".
                    // This agrees with the cut in the lines above only when "UDF" appears once, at
                    // the end.
                    string tableName = currentSetupRow["MasterTable"].ToString();
                    // Releases the transaction id left by an abnormal exit, so records it held are
                    // not reported as locked when this browse opens.
                    BLLGlobalFunction.ClearLoginDetailsTransactionId(tableName.Substring(0, tableName.Length - 3), SessionInformation.AbnormalLoginDetailsTransactionId, null, 0);
                }

                // The account, demographic and group forms allow 100 search characters, the two
                // item group forms allow 150, and every other form keeps the designer's MaxLength.
                if (Convert.ToInt16(currentSetupRow["FormId"]) == Convert.ToInt16(GlobalRepository.FormId.AccountMaster) ||
                   Convert.ToInt16(currentSetupRow["FormId"]) == Convert.ToInt16(GlobalRepository.FormId.AccountGroup) ||
                   Convert.ToInt16(currentSetupRow["FormId"]) == Convert.ToInt16(GlobalRepository.FormId.AccountGroup_Sub1) ||
                   Convert.ToInt16(currentSetupRow["FormId"]) == Convert.ToInt16(GlobalRepository.FormId.DemographicMaster) ||
                   Convert.ToInt16(currentSetupRow["FormId"]) == Convert.ToInt16(GlobalRepository.FormId.GroupMaster) ||
                   Convert.ToInt16(currentSetupRow["FormId"]) == Convert.ToInt16(GlobalRepository.FormId.GroupDefinition_Sub1))
                {
                    txtSearch.MaxLength = 100;
                }
                else if (Convert.ToInt16(currentSetupRow["FormId"]) == Convert.ToInt16(GlobalRepository.FormId.ItemGroupDefinition)||
                   Convert.ToInt16(currentSetupRow["FormId"]) == Convert.ToInt16(GlobalRepository.FormId.SubItemGroupDefinition))
                {
                    txtSearch.MaxLength = 150;
                }
            }
            catch
            {
                // The bare throw keeps the original stack trace, so construction errors reach
                // whoever creates the window instead of being logged here.
                throw;
            }
        }

        #endregion

        #region Events

        private void winfBrowse_Load(object sender, EventArgs e)
        {
            try
            {
                // Collapsed by default. The second search panel is shown only for the four form
                // ids tested next.
                splitSearchControls.Panel2Collapsed = true;
                if ((GlobalRepository.FormId)FormId == GlobalRepository.FormId.AccountLedgerBook
                        || (GlobalRepository.FormId)FormId == GlobalRepository.FormId.GroupDefinition
                        || (GlobalRepository.FormId)FormId == GlobalRepository.FormId.ItemLedgerBook
                        || (GlobalRepository.FormId)FormId == GlobalRepository.FormId.SubItemGroupDefinition)
                {
                    splitSearchControls.Panel2Collapsed = false;
                }

                // Sets the base template's button states for browse mode before the grid styling
                // is applied.
                ChangeButtonsState(PresentationRepository.ButtonProperties.Browse, true, true, true, true, true);

                dgvSearchResult.DataGridView.AllowMunimStyleReadOnly = false;
                dgvSearchResult.DataGridView.AllowUserToOrderColumns = true;
                // The grid is only for choosing a record. Changes go through the master form
                // opened by the buttons or by a double click.
                dgvSearchResult.DataGridView.ReadOnly = true;

                dgvSearchResult.DataGridView.ColumnHeadersDefaultCellStyle.BackColor = GlobalRepository.GetColor(GlobalRepository.ControlColor.BrowseGroupHead);
                dgvSearchResult.DataGridView.ColumnHeadersDefaultCellStyle.ForeColor = GlobalRepository.GetColor(GlobalRepository.ControlColor.BrowseGroupBor);
                // Built here and attached as the alternating row style further down, so every
                // second row takes the search grid head colour over the white default.
                DataGridViewCellStyle alternatingRowcolor = new DataGridViewCellStyle();
                alternatingRowcolor.BackColor = GlobalRepository.GetColor(GlobalRepository.ControlColor.SearchGridHead);
                dgvSearchResult.DataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
                dgvSearchResult.DataGridView.ColumnHeadersDefaultCellStyle.BackColor = GlobalRepository.GetColor(GlobalRepository.ControlColor.BrowseGroupHead);
                dgvSearchResult.DataGridView.ColumnHeadersDefaultCellStyle.ForeColor = GlobalRepository.GetColor(GlobalRepository.ControlColor.BrowseGroupBor);


                dgvSearchResult.DataGridView.DefaultCellStyle.BackColor = Color.White;
                dgvSearchResult.DataGridView.AlternatingRowsDefaultCellStyle = alternatingRowcolor;
                dgvSearchResult.DataGridView.ForeColor = Color.FromArgb(41, 45, 50);
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Add needs no selected row. It records an insert-from-browse transaction and opens the
        /// master form in Add mode with record id 0.
        /// </summary>
        private void btnAddNew_Click(object sender, EventArgs e)
        {
            try
            {
                CMToolStripProgressBar sbManager = GetStatusProgressbar();
                // Four steps in total. The step called with true is made both at the end and in
                // the catch, so success and failure end the progress sequence the same way.
                sbManager.MaximumValue = 4;

                // The returned id goes into the field, and the next call hands it to the new
                // master form.
                loginDetailsTransactionId = BLLGlobalFunction.InsertorUpdateInLoginDetailsTransaction(FormId, LoginDetailsTransactionId, GlobalRepository.FormAction.InsertFromBrowse);
                ProcessStep(sbManager, false);

                OpenMasterForm(GlobalRepository.FormMode.Add, 0, FormId, loginDetailsTransactionId);
                ProcessStep(sbManager, false);
                ProcessStep(sbManager, true);
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
                CMToolStripProgressBar sbManager = GetStatusProgressbar();
                ProcessStep(sbManager, true);
            }
        }

        /// <summary>
        /// Opens the selected record in Edit mode after an optional per-user authorization check
        /// and a lock check.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {

                // If the grid has rows but none is current, focusing the grid can make one
                // current. If none is current even then, the handler returns without doing
                // anything.
                if (dgvSearchResult.DataGridView.Rows.Count > 0)
                {
                    //if current is null then error otherwise continue
                    if (dgvSearchResult.DataGridView.CurrentRow == null)
                    {
                        dgvSearchResult.DataGridView.Focus();
                        if (dgvSearchResult.DataGridView.CurrentRow == null)
                        { return; }
                    }
                }

                CMToolStripProgressBar sbManager = GetStatusProgressbar();
                sbManager.MaximumValue = 4;

                // Values above 2 need a per-user check against the master table. A row holding 10,
                // for example, is checked, while 0 to 2 go straight to the lock check. Row entry
                // already disables Edit for 10 and 20.
                if (Convert.ToByte(dgvSearchResult.DataGridView.CurrentRow.Cells["AuthorizationRequired"].Value) > 2)
                {
                    string masterTableName = Convert.ToString(SetupRow["MasterTable"]);
                    masterTableName = masterTableName.Substring(0, masterTableName.IndexOf("UDF"));
                    bool userAuthorized = BLLGlobalFunction.CheckAuthorizedAccountMasterId(Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["uniqueMasterId"].Value), SessionInformation.UserMasterId, masterTableName);
                    ProcessStep(sbManager, false);
                    if (!userAuthorized)
                    {
                        // The message resource holds a <P1> placeholder, which becomes "edit"
                        // here.
                        ShowMessage(ResourceAccessor.GetString("UnAuthorizedUser").Replace("<P1>", "edit"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, false);
                    }
                    else
                    {
                        // Must run before OpenMasterForm, because it sets checkLock and may
                        // replace loginDetailsTransactionId, and the call below reads both.
                        CheckLockExists(GlobalRepository.FormMode.Edit, Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["uniqueMasterId"].Value));

                        OpenMasterForm(GlobalRepository.FormMode.Edit, Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["UniqueMasterId"].Value), FormId, loginDetailsTransactionId);
                    }
                }
                else
                {
                    CheckLockExists(GlobalRepository.FormMode.Edit, Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["uniqueMasterId"].Value));
                    ProcessStep(sbManager, false);
                    OpenMasterForm(GlobalRepository.FormMode.Edit, Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["UniqueMasterId"].Value), FormId, loginDetailsTransactionId);
                }
                ProcessStep(sbManager, false);
                ProcessStep(sbManager, true);
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
                CMToolStripProgressBar sbManager = GetStatusProgressbar();
                ProcessStep(sbManager, true);
            }
        }

        /// <summary>
        /// Refuses the delete when related data is reported. Otherwise it opens the master form in
        /// Delete mode, but only if no other user holds a lock.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSearchResult.DataGridView.Rows.Count > 0)
                {
                    //if current is null then error otherwise continue
                    if (dgvSearchResult.DataGridView.CurrentRow == null)
                    {
                        dgvSearchResult.DataGridView.Focus();
                        if (dgvSearchResult.DataGridView.CurrentRow == null)
                        { return; }
                    }
                }

                CMToolStripProgressBar sbManager = GetStatusProgressbar();
                sbManager.MaximumValue = 4;

                CheckIdExists();
                ProcessStep(sbManager, false);
                // The opening case is tested first, so its message wins even when checkIdExists is
                // also true.
                if (checkOpeningExists)
                {
                    ShowMessage(ResourceAccessor.GetString("DeleteCancellation").Replace("<P1>", "Record because AMC Opening is there."), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false);
                }
                else if (checkIdExists)
                {
                    ShowMessage(ResourceAccessor.GetString("DeleteCancellation").Replace("<P1>", "Record"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false);
                }
                else
                {
                    if (!checkIdExists)
                    {

                        CheckLockExists(GlobalRepository.FormMode.Delete, Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["uniqueMasterId"].Value));
                        // Unlike Edit and Amend, Delete does not open the form at all when the
                        // lock check found another user's lock.
                        if (!checkLock)
                        {
                            OpenMasterForm(GlobalRepository.FormMode.Delete, Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["uniqueMasterId"].Value), FormId, loginDetailsTransactionId);
                        }
                    }
                }

                ProcessStep(sbManager, false);
                ProcessStep(sbManager, true);
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
                CMToolStripProgressBar sbManager = GetStatusProgressbar();
                ProcessStep(sbManager, true);
            }
        }

        /// <summary>
        /// Same flow as Edit without the authorization check: current-row recovery, lock check,
        /// then the master form in Amend mode.
        /// </summary>
        private void btnAmend_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSearchResult.DataGridView.Rows.Count > 0)
                {
                    //if current is null then error otherwise continue
                    if (dgvSearchResult.DataGridView.CurrentRow == null)
                    {
                        dgvSearchResult.DataGridView.Focus();
                        if (dgvSearchResult.DataGridView.CurrentRow == null)
                        { return; }
                    }
                }

                CMToolStripProgressBar sbManager = GetStatusProgressbar();
                sbManager.MaximumValue = 4;

                CheckLockExists(GlobalRepository.FormMode.Amend, Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["uniqueMasterId"].Value));

                ProcessStep(sbManager, false);
                OpenMasterForm(GlobalRepository.FormMode.Amend, Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["uniqueMasterId"].Value), FormId, loginDetailsTransactionId);
                ProcessStep(sbManager, false);
                ProcessStep(sbManager, true);
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
                CMToolStripProgressBar sbManager = GetStatusProgressbar();
                ProcessStep(sbManager, true);
            }
        }


        /// <summary>
        /// The parameter loginDetailsTransactionId hides the field of the same name, so the form
        /// receives the value the caller passed. Errors are logged, not rethrown.
        /// </summary>
        private void OpenMasterForm(GlobalRepository.FormMode formMode, decimal uniqueMasterId, short formId, decimal loginDetailsTransactionId)
        {
            try
            {
                // When MasterManager reports no instance for this form id, a new master form is
                // built and parented to the MDI window "mdipVellaNo". Otherwise the open one is
                // reused.
                if (MasterManager.Exists(formId) == false)
                {
                    tmpltMaster objForm = MasterManager.Get(openFormName, formMode, uniqueMasterId, formId, this.SetupRow, this.checkLock, loginDetailsTransactionId);
                    objForm.MdiParent = Application.OpenForms["mdipVellaNo"];
                    objForm.Show();
                }
                else
                {
                    Form existingForm = Application.OpenForms[openFormName];
                    if (existingForm != null)
                    {
                        // Get the exact form instance from the Application.OpenForms if more than one same form instance is there.
                        if (Application.OpenForms[openFormName].ToString().Contains("winfAccountMaster") && formId != Convert.ToInt16(((tmpltBase)existingForm).BaseFormId))
                        {
                            existingForm = Application.OpenForms.OfType<tmpltBase>().FirstOrDefault(F => F.BaseFormId == formId);
                        }
                        existingForm.Activate();
                    }
                    else
                    {
                        // The manager reported an instance, but none is open under this name, so a
                        // new form is built exactly as above.
                        tmpltMaster objForm = MasterManager.Get(openFormName, formMode, uniqueMasterId, formId, this.SetupRow, this.checkLock, loginDetailsTransactionId);
                        objForm.MdiParent = Application.OpenForms["mdipVellaNo"];
                        objForm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Closes this window. If only one form is then open, the dashboard control on the MDI
        /// parent is brought to the front when it exists.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
                if (Application.OpenForms.Count == 1)
                {
                    if (Application.OpenForms["mdipVellaNo"].Controls["crviewerDashBoard"] != null)
                    {
                        Application.OpenForms["mdipVellaNo"].Controls["crviewerDashBoard"].BringToFront();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Docks the window to fill the MDI client each time it is activated, and refreshes the
        /// results when bSearchResultState is set.
        /// </summary>
        private void winfBrowse_Activated(object sender, EventArgs e)
        {
            try
            {
                this.Dock = DockStyle.Fill;
                if (bSearchResultState)
                {
                    btnSearch_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Pressing Enter in the search box runs the same grid fill as the Search button.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    FillSearchGrid();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        private void dgvSearchResult_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Header cells report index -1, so double clicks on column or row headers do not
                // open a record.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    ShowInViewMode();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Pressing Enter on the grid opens the current row in view mode, like a double click on a
        /// cell.
        /// </summary>
        private void dgvSearchResult_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    ShowInViewMode();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                FillSearchGrid();
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        private void chkExpandTree_CheckedChanged(object sender, EventArgs e)
        {
            if (chkExpandTree.Checked == true)
            {
                tvwBrowseTree.ExpandAll();
            }
            else
            {
                tvwBrowseTree.CollapseAll();
            }
        }

        /// <summary>
        /// Loads or clears the tree, then applies the Expand check box so a freshly loaded tree
        /// matches its state.
        /// </summary>
        private void chkShowTree_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowTree.Checked == true)
            {
                LoadTree();
            }
            else
            {
                tvwBrowseTree.Nodes.Clear();
            }

            if (chkExpandTree.Checked == true)
            {
                tvwBrowseTree.ExpandAll();
            }
            else
            {
                tvwBrowseTree.CollapseAll();
            }
        }

        /// <summary>
        /// Runs on every row change. It reloads the consumption tree for the entered row before it
        /// updates the buttons.
        /// </summary>
        private void dgvSearchResult_DataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //Load the List of the Items and the Sub Item as a Tree
                LoadConsumptionTree(e.RowIndex);
                //To make the Edit, Amend and Delete Buttons enabled or disabled depending on the Authorization Required Value.
                if (dtSearchResults.Columns.Contains("AuthorizationRequired"))
                {
                    // Reads the value from the grid cell for the entered row. The table is
                    // consulted only to see whether the column exists.
                    byte AuthReq = Convert.ToByte(dgvSearchResult.DataGridView["AuthorizationRequired", e.RowIndex].Value);
                    // Values 10 and 20 disable Edit, Amend and Delete, and every other value
                    // enables all three again, so moving rows never leaves them stuck.
                    if (AuthReq == 10 || AuthReq == 20)
                    {
                        btnEdit.Enabled = false; btnAmend.Enabled = false; btnDelete.Enabled = false;
                    }
                    else { btnEdit.Enabled = true; btnAmend.Enabled = true; btnDelete.Enabled = true; }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void winfBrowse_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+F4 closes this browse window, the usual shortcut for closing an MDI child.
                if (e.Control && e.KeyCode == Keys.F4)
                {
                    this.Close();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens the authorization dialog for the selected row's CategoryMasterId and refreshes the
        /// grid afterwards.
        /// </summary>
        private void btnAuthorize_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSearchResult.DataGridView.Rows.Count > 0)
                {
                    //if current is null then error otherwise continue
                    if (dgvSearchResult.DataGridView.CurrentRow == null)
                    {
                        dgvSearchResult.DataGridView.Focus();
                        if (dgvSearchResult.DataGridView.CurrentRow == null)
                        { return; }
                    }
                }

                if (dgvSearchResult.DataGridView.Rows.Count > 0)
                {
                    winfAuthorization objAuthorization = new winfAuthorization(FormId, Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["CategoryMasterId"].Value), SetupRow, false, false);
                    // When the dialog finds nothing to authorize, it is disposed and the grid is
                    // left unrefreshed.
                    if (!objAuthorization.IsDataExists)
                    {
                        objAuthorization.Dispose();
                        return;
                    }
                    // Shown modally with the MDI parent as owner. The dialog is disposed after it
                    // closes and the grid is refilled, so authorized rows show their new state.
                    objAuthorization.ShowDialog(this.MdiParent);
                    objAuthorization.Dispose();
                    FillSearchGrid();
                }
                else
                {
                    // Reached only when the grid is empty. The error marker on the grid takes the
                    // place of a message box.
                    dgvSearchResult.DataGridView.SetError("Select detail from the list.");
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }

        }

        #endregion

        #region Methods
        /// <summary>
        /// Does nothing when MasterManager reports an instance for FormId, so checkLock and
        /// loginDetailsTransactionId then keep their earlier values. Errors are logged, not
        /// rethrown.
        /// </summary>
        private void CheckLockExists(GlobalRepository.FormMode formMode, decimal uniqueMasterId)
        {
            try
            {
                if (MasterManager.Exists(FormId) == false)
                {
                    string loginDetails = string.Empty;
                    short originalFormId = 0;
                    // Reads this form's BaseFormId from the Setup table, using the current FormId
                    // as the filter.
                    object baseFormId = BLLGlobalFunction.GetFieldValue("BaseFormId", "Setup", "FormId = " + FormId.ToString(), false);
                    // Forms whose Setup row has BaseFormId DepartmentMaster are checked under the
                    // base form id. The original id is kept in originalFormId so the
                    // DepartmentMaster branch can put it back. Only that branch restores FormId. In
                    // every other branch FormId stays set to the base id after this method returns.
                    if (Convert.ToInt16(baseFormId) == Convert.ToInt16(GlobalRepository.FormId.DepartmentMaster))
                    {
                        originalFormId = FormId;
                        FormId = Convert.ToInt16(baseFormId);
                    }

                    // Picks the table name under which the lock is checked. The account and group
                    // forms share "AccountMaster", GodownMaster has its own, and
                    // DepartmentMaster-based forms use "ReferenceMaster_" plus the restored id (an
                    // original id of 37 gives "ReferenceMaster_37"). Any other form uses its enum
                    // member name.
                    switch ((GlobalRepository.FormId)FormId)
                    {
                        case GlobalRepository.FormId.AccountMaster:
                        case GlobalRepository.FormId.AccountGroup:
                        case GlobalRepository.FormId.AccountGroup_Sub1:
                        case GlobalRepository.FormId.DemographicMaster:
                        case GlobalRepository.FormId.GroupDefinition_Sub1:
                        case GlobalRepository.FormId.GroupMaster:
                            loginDetails = BLLGlobalFunction.CheckUpdateLoginDetailsTransactionId("AccountMaster", uniqueMasterId.ToString(), LoginDetailsTransactionId, 1, FormId, true);
                            break;
                        case GlobalRepository.FormId.GodownMaster:
                            loginDetails = BLLGlobalFunction.CheckUpdateLoginDetailsTransactionId("GodownMaster", uniqueMasterId.ToString(), LoginDetailsTransactionId, 1, FormId, true);
                            break;
                        case GlobalRepository.FormId.DepartmentMaster:
                            FormId = originalFormId;
                            loginDetails = BLLGlobalFunction.CheckUpdateLoginDetailsTransactionId("ReferenceMaster_" + FormId.ToString(), uniqueMasterId.ToString(), LoginDetailsTransactionId, 1, FormId, true);
                            break;
                        default:
                            loginDetails = BLLGlobalFunction.CheckUpdateLoginDetailsTransactionId(((GlobalRepository.FormId)FormId).ToString(), uniqueMasterId.ToString(), LoginDetailsTransactionId, 1, FormId, true);
                            break;
                    }

                    // Edit, Amend and Delete read the result the same way. An empty result means
                    // no lock. Text containing ";" is another user's lock, kept in OtherUserLock
                    // and shown. Anything else is this session's transaction id. Other modes leave
                    // checkLock unchanged.
                    if (formMode == GlobalRepository.FormMode.Edit || formMode == GlobalRepository.FormMode.Amend)
                    {
                        if (string.IsNullOrEmpty(loginDetails))
                        {
                            checkLock = false;
                        }
                        else if (!string.IsNullOrEmpty(loginDetails))
                        {
                            if (loginDetails.Contains(";"))
                            {
                                OtherUserLock = loginDetails;
                                checkLock = true;
                                ShowLoginDetailsTransactionIdMessage();
                            }
                            else
                            {
                                checkLock = false;
                                // If the text is not a number, Convert throws after checkLock has
                                // already been set to false, and the catch logs the error while
                                // loginDetailsTransactionId keeps its old value.
                                loginDetailsTransactionId = Convert.ToDecimal(loginDetails);
                            }
                        }
                    }
                    else if (formMode == GlobalRepository.FormMode.Delete)
                    {
                        if (string.IsNullOrEmpty(loginDetails))
                        {
                            checkLock = false;
                        }
                        else if (!string.IsNullOrEmpty(loginDetails))
                        {
                            if (loginDetails.Contains(";"))
                            {
                                OtherUserLock = loginDetails;
                                ShowLoginDetailsTransactionIdMessage();
                                checkLock = true;
                            }
                            else
                            {
                                checkLock = false;
                                loginDetailsTransactionId = Convert.ToDecimal(loginDetails);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }

        }
        #endregion
    }
}
