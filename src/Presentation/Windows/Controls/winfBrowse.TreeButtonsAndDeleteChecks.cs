/*
 * Builds the side tree for the form type this browse control serves, opens a chosen master form
 * inside the MDI parent, sets the action buttons from flags and the user's form restrictions, and
 * checks whether the selected grid record is still referenced before it is deleted. LoadTree picks
 * the tree source by FormId and, for Consumption, hands a grid row index to LoadConsumptionTree.
 * ChangeButtonsState writes blnViewAllowed, and CheckIdExists writes checkIdExists and
 * checkOpeningExists, so callers read those fields only after the call returns. Most methods read
 * the current row of dgvSearchResult, so the grid must already hold the record in question. Errors
 * go to ErrorHandler.LogError, except in LoadConsumptionTree and GetStatusProgressbar, which pass
 * exceptions to the caller, and LoadTree, which has no handler.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using VellaNo.Business.Logic;

using VellaNo.Global;
using VellaNo.Resources;
using static VellaNo.Global.GlobalRepository;

namespace VellaNo.Presentation.Windows.Controls
{
    public sealed partial class winfBrowse : tmpltBase
    {
        #region Tree

        /// <summary>
        /// Fills the tree with the consumption breakdown of the grid row at index, using that row's
        /// ParentItemMasterId, UniqueMasterId and AmendNo. The guard below tests that the grid has
        /// a current row, but the values are read from the row at index, which LoadTree passes as
        /// the current row index or 0.
        /// </summary>
        private void LoadConsumptionTree(int index)
        {
            try
            {
                // The form and checkbox test is repeated here, so a direct call from outside
                // LoadTree still loads nothing for other forms or while Show Tree is cleared.
                if ((FormId)FormId == GlobalRepository.FormId.Consumption && chkShowTree.Checked)
                {
                    DataTable dt = new DataTable();
                    // With no current row, for example on an empty grid, no query runs and the
                    // tree keeps whatever it held; only the expand or collapse step below still
                    // applies.
                    if (dgvSearchResult.DataGridView.CurrentRow != null)
                    {
                        // The three cell values are converted to decimal, decimal and Int16 before
                        // the call; a DBNull cell makes Convert throw, and the catch below passes
                        // that on. The remaining arguments are fixed values passed as they stand.
                        dt.Load(BLLWorkOrder.WorkOrderConsumptionDetailsGet(Convert.ToDecimal(dgvSearchResult.DataGridView["ParentItemMasterId", index].Value), Convert.ToDecimal(dgvSearchResult.DataGridView["UniqueMasterId", index].Value), decimal.Zero, 100, 17, 'U', Convert.ToInt16(dgvSearchResult.DataGridView["AmendNo", index].Value), 0).CreateDataReader());

                        // Clearing comes after the data is fetched, so on a direct call a failed
                        // query leaves the previous tree in place.
                        tvwBrowseTree.Nodes.Clear();
                        // These three column names tell LoadParentTree which columns link a child
                        // to its parent and which column gives the node text; they are set before
                        // the load so it reads these columns from dt.
                        tvwBrowseTree.ParentCode = "ParentCode";
                        tvwBrowseTree.ChildCode = "ChildCode";
                        tvwBrowseTree.ChildName = "ItemName";
                        tvwBrowseTree.LoadParentTree(dt, false);
                    }

                    // Expand or collapse runs even when nothing was loaded, so the checkbox state
                    // is applied to whatever the tree currently holds.
                    if (chkExpandTree.Checked)
                    {
                        tvwBrowseTree.ExpandAll();
                    }
                    else
                    {
                        tvwBrowseTree.CollapseAll();
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions reach the caller unchanged with their stack trace; nothing is logged
                // here, so LoadTree's caller receives them.
                throw;
            }
        }


        /// <summary>
        /// Rebuilds the side tree for the current form. The tree is cleared first, so it ends empty
        /// when the tree panel is collapsed, Show Tree is unticked, or the form has no case below.
        /// </summary>
        private void LoadTree()
        {
            tvwBrowseTree.Nodes.Clear();

            if (!splitSearchControls.Panel2Collapsed && chkShowTree.Checked)
            {
                // Only CostGroupMaster, ItemGroupMaster, Consumption and AccountGroupMaster get a
                // tree. The two group-master cases load the group table into dtTree and pass its
                // id and name columns to LoadTreeViewForLayer; the Consumption case does not touch
                // dtTree.
                switch ((FormId)FormId)
                {
                    case GlobalRepository.FormId.CostGroupMaster:
                        dtTree = BLLCostGroupMaster.Get(false);
                        // A null or empty result skips the loader, so the tree stays empty.
                        if (dtTree != null && dtTree.Rows.Count > 0)
                        {
                            PresentationRepository.LoadTreeViewForLayer(tvwBrowseTree, dtTree, 1, "CostGroupMasterId", "CostGroupName", true);
                        }
                        break;

                    case GlobalRepository.FormId.ItemGroupMaster:
                        dtTree = BLLItemGroupMaster.Get(decimal.Zero, "%", false);
                        if (dtTree != null && dtTree.Rows.Count > 0)
                        {
                            PresentationRepository.LoadTreeViewForLayer(tvwBrowseTree, dtTree, 1, "ItemGroupMasterId", "Description", true);
                        }
                        break;

                    case GlobalRepository.FormId.Consumption:
                        // The current row index is passed when it is above 0, otherwise 0.
                        // Example: current row 3 passes 3, current row 0 passes 0, and no current
                        // row also passes 0, where LoadConsumptionTree then finds no current row
                        // and loads nothing.
                        if (dgvSearchResult.DataGridView.CurrentRow != null && dgvSearchResult.DataGridView.CurrentRow.Index > 0)
                        {
                            LoadConsumptionTree(dgvSearchResult.DataGridView.CurrentRow.Index);
                        }
                        else
                        {
                            LoadConsumptionTree(0);
                        }
                        break;

                    case GlobalRepository.FormId.AccountGroupMaster:
                        // The fixed headings are added before the groups are loaded, so the six
                        // keyed nodes exist even when no group rows come back.
                        dtTree = BLLAccountGroupMaster.Get(decimal.Zero, "%");

                        // Three top headings each get two children, keyed BS with AA and AL, PL
                        // with AI and AE, and TD with AP and AS. Nodes[key] finds a direct child
                        // by key, so each parent has to be added before its children are added
                        // through it.
                        tvwBrowseTree.Nodes.Add("BS", "Balance Sheet");
                        tvwBrowseTree.Nodes["BS"].Nodes.Add("AA", "Asset");
                        tvwBrowseTree.Nodes["BS"].Nodes.Add("AL", "Liability");

                        tvwBrowseTree.Nodes.Add("PL", "Profit & Loss");
                        tvwBrowseTree.Nodes["PL"].Nodes.Add("AI", "Income");
                        tvwBrowseTree.Nodes["PL"].Nodes.Add("AE", "Expenditure");

                        tvwBrowseTree.Nodes.Add("TD", "Trading");
                        tvwBrowseTree.Nodes["TD"].Nodes.Add("AP", "Purchase");
                        tvwBrowseTree.Nodes["TD"].Nodes.Add("AS", "Sales");

                        if (dtTree.Rows.Count > 0)
                        {
                            // LoadTreeViewBalanceSheet receives the tree with these keyed headings
                            // already present, together with the id and description column names.
                            PresentationRepository.LoadTreeViewBalanceSheet(tvwBrowseTree, dtTree, 1, "AccountGroupMasterId", "Description", true);
                        }
                        break;
                }
            }
        }

        #endregion

        #region Form Open/Close Methods

        /// <summary>
        /// Makes instance an MDI child of this control's parent form and shows it. Add mode opens
        /// even when the result grid is empty; every other mode needs at least one row in the grid.
        /// Any exception is logged rather than thrown, so the caller cannot tell whether the form
        /// opened.
        /// </summary>
        private void ShowForm(tmpltMaster instance, FormMode formMode)
        {
            try
            {
                // The form is always placed in the MDI parent, but for modes other than Add it is
                // shown and activated only when the grid has rows.
                instance.MdiParent = ParentForm;

                if (formMode == FormMode.Add)
                {
                    instance.Show();
                    instance.Activate();
                }
                else if (dgvSearchResult.DataGridView.Rows.Count > 0)
                {
                    instance.Show();
                    instance.Activate();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }


        #endregion

        #region Change Form Mode Methods

        /// <summary>
        /// Sets either Enabled or Visible on the five action buttons from the flags, then lets the
        /// form restrictions hide buttons the user may not use. The flags are applied first, so a
        /// restriction wins: a button passed Visible true is still hidden when its right is denied.
        /// Restrictions only set Visible to false; they never touch Enabled and never make a button
        /// visible. Any other PropertyName value skips the flag step but still runs the restriction
        /// and colour steps.
        /// </summary>
        private void ChangeButtonsState(PresentationRepository.ButtonProperties PropertyName, bool AddNew, bool Edit, bool Amend, bool Delete, bool Close)
        {
            try
            {
                if (PropertyName == PresentationRepository.ButtonProperties.Enable)
                {
                    btnAddNew.Enabled = AddNew;
                    btnEdit.Enabled = Edit;
                    btnDelete.Enabled = Delete;
                    btnClose.Enabled = Close;
                    btnAmend.Enabled = Amend;
                }
                else if (PropertyName == PresentationRepository.ButtonProperties.Visible)
                {
                    btnAddNew.Visible = AddNew;
                    btnEdit.Visible = Edit;
                    btnDelete.Visible = Delete;
                    btnClose.Visible = Close;
                    btnAmend.Visible = Amend;
                }

                // blnViewAllowed is written only when FormRestrictions has rows; with an empty
                // table it keeps its earlier value.
                if (FormRestrictions.Rows.Count > 0)
                {
                    // The filter is a DataTable expression built from the numeric form id, for
                    // example "FormId=42", and only the first matching row is used.
                    DataRow[] dr = FormRestrictions.Select("FormId=" + FormId);
                    // View starts as allowed, so a superuser or supervisor, or a form with no
                    // restriction row, keeps it allowed.
                    blnViewAllowed = true;

                    // Superusers and supervisors skip every restriction below, so their buttons
                    // keep the state set from the flags.
                    if (dr.Length > 0 && ! SessionInformation.IsTheUserSuperOrSupervisor())
                    {
                        if (!Convert.ToBoolean(dr[0]["AllowView"]))
                        {
                            blnViewAllowed = false;
                        }
                        if (!Convert.ToBoolean(dr[0]["AllowAdd"]))
                        {
                            btnAddNew.Visible = false;
                        }
                        // An edit right sets view back to allowed, so AllowView false with
                        // AllowEdit true still leaves blnViewAllowed true.
                        if (!Convert.ToBoolean(dr[0]["AllowEdit"]))
                        {
                            btnEdit.Visible = false;
                        }
                        else
                        {
                            blnViewAllowed = true;
                        }
                        if (!Convert.ToBoolean(dr[0]["AllowAmend"]))
                        {
                            btnAmend.Visible = false;
                        }
                        if (!Convert.ToBoolean(dr[0]["AllowDelete"]))
                        {
                            btnDelete.Visible = false;
                        }
                    }
                }

                // Colours are reapplied on every call, including the Search button, which the
                // flags above do not touch.
                btnAddNew.BackColor = GetColor(ControlColor.CMButton);
                btnEdit.BackColor = GetColor(ControlColor.CMButton);
                btnDelete.BackColor = GetColor(ControlColor.CMButton);
                btnClose.BackColor = GetColor(ControlColor.CMButton);
                btnAmend.BackColor = GetColor(ControlColor.CMButton);
                btnSearch.BackColor = GetColor(ControlColor.CMButton);
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        private void ShowInViewMode()
        {
            try
            {
                if (blnViewAllowed)
                {
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Sets the first two result columns to size to their content and moves focus to the grid,
        /// only when the grid has rows. A grid with rows but fewer than two columns throws on the
        /// column index, and that is logged.
        /// </summary>
        private void FormatGrid()
        {
            try
            {
                if (dgvSearchResult.DataGridView.RowCount > 0)
                {
                    dgvSearchResult.DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgvSearchResult.DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgvSearchResult.Focus();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        #endregion

        #region Allow Delete

        /// <summary>
        /// Decides whether the selected record is still referenced and stores the answer in
        /// checkIdExists; for Account and PartyGroup it also sets checkOpeningExists. A true from
        /// AllowDeleteRecord counts as referenced, as the Unit case shows by running its extra
        /// check only on false. The caller reads both fields after this returns.
        /// </summary>
        private void CheckIdExists()
        {
            try
            {
                // The id comes from the grid's current row; with no current row this line throws
                // and the catch marks the record as referenced.
                decimal decimalMasterId = Convert.ToDecimal(dgvSearchResult.DataGridView.CurrentRow.Cells["UniqueMasterId"].Value);

                // Reset on each call so an earlier Account result cannot carry over to another
                // record. checkIdExists has no reset, so a FormId without a case below keeps the
                // value from the last call.
                checkOpeningExists = false;

                switch ((FormId)FormId)
                {
                    // AccountMaster lists its Amend tables and AccountGrouping, but not the
                    // contact or shipping tables that the Account case lists.
                    case GlobalRepository.FormId.AccountMaster:
                        // Each case passes the key column and a quoted, comma-separated list of
                        // the record's own tables; every other table that has the key column is
                        // checked for this record.
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("AccountMasterId"
                            , "'AccountMaster','AccountMasterAmend','AccountMasterUDF','AccountMasterUDFAmend',"
                            + "'AccountBranchWiseDetail','AccountBranchWiseDetailAmend', 'AccountBranchWiseDetailCostCenterDetails',"
                            + "'AccountBranchWiseDetailPaymentTerm','AccountBranchWiseDetailFinanceDetails',"
                            + "'AccountMasterMMExplorer','AccountGrouping'"
                            , decimalMasterId, true);
                        break;
                    // Account and PartyGroup share one table list, which has contact, shipping,
                    // payment term, opening and consignee tables but no Amend tables.
                    case GlobalRepository.FormId.Account:
                    case GlobalRepository.FormId.PartyGroup:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("AccountMasterId"
                            , "'AccountMaster','AccountMasterUDF','ContactPersonDetail','ContactPersonDetailUDF',"
                            + "'RestrictedItem','RestrictedItemUDF','ShippingAddress','ShippingAddressUDF',"
                            + "'AccountMasterPaymentTerm','AccountMasterPaymentTermUDF','AccountBranchWiseDetail',"
                            + "'CreditFinancialOpening','CreditFinancialOpeningCostCenterDetails',"
                            + "'DebitFinancialOpening','DebitFinancialOpeningCostCenterDetails','AccountItemProcessRate',"
                            + "'CreditFinancialOpeningPaymentterm','DebitFinancialOpeningPaymentterm',"
                            + "'DebitFinancialOpeningFinanceDetails','CreditFinancialOpeningFinanceDetails',"
                            + "'AccountMasterConsigneeList','AccountMasterConsigneeListUDF',"
                            + "'AccountMasterFormWiseDefaultTransactionType','AccountMasterBankersDetails',"
                            + "'AccountMasterBankersDetailsUDF','AccountMasterMMExplorer','AccountGrouping'"
                            , decimalMasterId, true);

                        // Check before Delete any Account for Opening Stock
                        if (Convert.ToInt32(BLLGlobalFunction.GetFieldValue("COUNT(1)", "AMC", "PartyAccountMasterId = " + decimalMasterId + " AND YearId = 0", false)) > 0)
                        {
                            // A count of 1 or more sets this flag. The count query leaves
                            // checkIdExists unchanged, so the two results are reported separately.
                            checkOpeningExists = true;
                        }

                        break;
                    // Employee adds the medical, education, family, experience, leave, shift,
                    // payroll, salary head, expense and skill tables to the account tables.
                    case GlobalRepository.FormId.Employee:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("AccountMasterId"
                            , "'AccountMaster','AccountMasterAmend','AccountMasterUDF','AccountMasterUDFAmend',"
                            + "'ContactPersonDetail','ContactPersonDetailAmend','ContactPersonDetailUDF','ContactPersonDetailUDFAmend',"
                            + "'RestrictedItem','RestrictedItemAmend','RestrictedItemUDF','RestrictedItemUDFAmend',"
                            + "'ShippingAddress','ShippingAddressAmend','ShippingAddressUDF','ShippingAddressUDFAmend',"
                            + "'AccountMasterPaymentTerm','AccountMasterPaymentTermAmend','AccountMasterPaymentTermUDF','AccountMasterPaymentTermUDFAmend',"
                            + "'AccountBranchWiseDetail','AccountBranchWiseDetailAmend','AccountBranchWiseDetailCostCenterDetails',"
                            + "'AccountMasterEmployeeMedicalDetails','AccountMasterEmployeeMedicalDetailsAmend',"
                            + "'AccountMasterEmployeeMedicalDetailsUDF','AccountMasterEmployeeMedicalDetailsUDFAmend',"
                            + "'AccountMasterEmployeeEducationDetails','AccountMasterEmployeeEducationDetailsAmend',"
                            + "'AccountMasterEmployeeEducationDetailsUDF','AccountMasterEmployeeEducationDetailsUDFAmend',"
                            + "'AccountMasterEmployeeFamilyDetails', 'AccountMasterEmployeeFamilyDetailsAmend',"
                            + "'AccountMasterEmployeeFamilyDetailsUDF','AccountMasterEmployeeFamilyDetailsUDFAmend',"
                            + " 'AccountMasterEmployeeExperienceDetails', 'AccountMasterEmployeeExperienceDetailsAmend',"
                            + "'AccountMasterEmployeeExperienceDetailsUDF','AccountMasterEmployeeExperienceDetailsUDFAmend',"
                            + "'AccountMasterEmployeeDetails','AccountMasterWiseLeave','AccountMasterWiseShiftSetup',"
                            + "'AccountMasterWiseShiftSetupDetails', 'AccountMasterWiseShiftSetupWeekWiseDetails',"
                            + "'AccountMasterWisePayrollsetup','AccountMasterWiseSalaryHead','AccountMasterWiseExpense',"
                            + "'AccountMasterBankersDetails','AccountBranchWiseDetailPaymentTerm','AccountBranchWiseDetailFinanceDetails',"
                            + "'CategoryMasterWiseUpdatedEmployeeList','AccountMasterWiseBasicDetails','AccountMasterMMExplorer',"
                            + "'AccountMasterWiseSkill','AccountMasterWiseSkillDetails','AccountGrouping'"
                            , decimalMasterId, true);
                        break;
                    // Customer and Vendor pass the same table list.
                    case GlobalRepository.FormId.Customer:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("AccountMasterId"
                            , "'AccountMaster','AccountMasterAmend','AccountMasterUDF','AccountMasterUDFAmend',"
                            + "'ContactPersonDetail','ContactPersonDetailAmend','ContactPersonDetailUDF','ContactPersonDetailUDFAmend',"
                            + "'RestrictedItem','RestrictedItemAmend','RestrictedItemUDF','RestrictedItemUDFAmend',"
                            + "'ShippingAddress','ShippingAddressAmend','ShippingAddressUDF','ShippingAddressUDFAmend',"
                            + "'AccountMasterPaymentTerm','AccountMasterPaymentTermAmend','AccountMasterPaymentTermUDF','AccountMasterPaymentTermUDFAmend',"
                            + "'AccountBranchWiseDetail','AccountBranchWiseDetailAmend','AccountMasterMMExplorer'"
                            , decimalMasterId, true);
                        break;
                    case GlobalRepository.FormId.Vendor:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("AccountMasterId"
                            , "'AccountMaster','AccountMasterAmend','AccountMasterUDF','AccountMasterUDFAmend',"
                            + "'ContactPersonDetail','ContactPersonDetailAmend','ContactPersonDetailUDF','ContactPersonDetailUDFAmend',"
                            + "'RestrictedItem','RestrictedItemAmend','RestrictedItemUDF','RestrictedItemUDFAmend',"
                            + "'ShippingAddress','ShippingAddressAmend','ShippingAddressUDF','ShippingAddressUDFAmend',"
                            + "'AccountMasterPaymentTerm','AccountMasterPaymentTermAmend','AccountMasterPaymentTermUDF','AccountMasterPaymentTermUDFAmend',"
                            + "'AccountBranchWiseDetail','AccountBranchWiseDetailAmend','AccountMasterMMExplorer'"
                            , decimalMasterId, true);
                        break;
                    // Bank records are keyed by BookMasterId, so the book tables are listed here
                    // instead of account tables.
                    case GlobalRepository.FormId.Bank:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("BookMasterId"
                            , "'BookMaster','BookMasterAmend','BookMasterUDF','BookMasterUDFAmend',"
                            + "'ReconciledChequesOpening','ReconciledChequesOpeningAmend','BookMasterTransactionMapping',"
                            + "'BookMasterBranchwiseAutoDebitNoteAmount','BookMasterMMExplorer','BookMasterStatementMapping'"
                            , decimalMasterId, true);
                        break;


                    case GlobalRepository.FormId.CostGroupMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("CostGroupMasterId"
                            , "'CostGroupMaster','CostGroupMasterAmend','CostGroupMasterUDF','CostGroupMasterUDFAmend','CostGroupMasterMMExplorer'"
                            , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.AccountGroupMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("AccountGroupMasterId"
                            , "'AccountGroupMaster','AccountGroupMasterAmend','AccountGroupMasterUDF','AccountGroupMasterUDFAmend',"
                            + "'AccountGroupMasterDetails','AccountGrouping','AccountGroupMasterMMExplorer'"
                            , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.AssetMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("AssetMasterId"
                            , "'AssetMaster','AssetMasterAmend','AssetMasterUDF','AssetMasterUDFAmend',"
                            + "'AssetHistory','AssetHistoryAmend','AssetHistoryUDF','AssetHistoryUDFAmend',"
                            + "'AssetAccumulatedDepreciation','AssetMasterMMExplorer'"
                            , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.ItemGroupMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("ItemGroupMasterId"
                            , "'ItemGroupMaster','ItemGroupMasterAmend','ItemGroupMasterUDF','ItemGroupMasterUDFAmend',"
                            + "'ItemGroupQcParamMaster','ItemGroupQcParamMasterAmend','ItemGroupParameterList','ItemGroupParameterListDetails',"
                            + "'ItemGroupMasterTaxDetail','ItemGroupMasterTaxDetailAmend','ItemGroupMasterTaxDetailUDF','ItemGroupMasterTaxDetailUDFAmend',"
                            + "'ItemGroupMasterSpecification','ItemGroupMasterSpecificationAmend','ItemGroupMasterMMExplorer',"
                            + "'ItemGroupMasterTransactionFormWiseInvetorialEffect'"
                            , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.ItemMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("ItemMasterId"
                                , "'ItemMaster','ItemMasterAmend','ItemMasterUDF','ItemMasterUDFAmend',"
                                + "'ItemQCParameter','ItemQCParameterAmend','ItemBranchWiseDetail','ItemBranchWiseDetailAmend',"
                                + "'ItemSpecification','ItemSpecificationAmend','ItemIdentifier','ItemIdentifierAmend',"
                                + "'ItemAccessory','ItemAccessoryAmend','ItemECN','ItemECNAmend',"
                                + "'OpeningStock','OpeningStockAmend','OpeningStockItemSpecification','OpeningStockItemSpecificationAmend',"
                                + "'ItemServiceList','ItemServiceListAmend','ItemMasterParameterizedDetails','AccountItemProcessRate',"
                                + "'OpeningStockInventorialFinanceEffect','StockPosition','RestrictedItem','ItemMasterAlternateItem',"
                                + "'ItemMasterMMExplorer', 'ItemMasterTransactionFormWiseInvetorialEffect'"
                                , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.Consumption:
                        // Consumption uses the amend-wise variant, which also takes two quoted
                        // amend column names and the current row's AmendNo converted to Int16; a
                        // blank AmendNo cell throws and the catch marks the record referenced.
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecordAmendWise("ConsumptionMasterId", "'PreviousAmendNo','ConsumptionMasterAmendNo'"
                                , "'ConsumptionMaster','ConsumptionMasterAuthorized','ConsumptionMasterAmend','ConsumptionMasterUDF',"
                                + "'ConsumptionMasterUDFAmend','ConsumptionMasterTerms','ConsumptionMasterTermsAmend',"
                                + "'ConsumptionDetails','ConsumptionDetailsAmend','ConsumptionQcParameter','ConsumptionProcessParameter',"
                                + "'ConsumptionEstimatedCost','ConsumptionEstimatedCostAmend','ConsumptionMasterMMExplorer'"
                                , Convert.ToInt16(dgvSearchResult.DataGridView.CurrentRow.Cells["AmendNo"].Value), decimalMasterId, true);
                        break;
                    case GlobalRepository.FormId.TaxMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("TaxMasterId"
                                , "'TaxMaster','TaxMasterAmend','TaxMasterUDF','TaxMasterUDFAmend',"
                                + "'TransactionTypeApplicableForm','TransactionTypeApplicableFormAmend',"
                                + "'TaxMasterDetails','TaxMasterDetailsAmend','TaxMasterMMExplorer'"
                                , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.EquipmentMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("EquipmentMasterId"
                                , "'EquipmentMaster','EquipmentMasterAmend','EquipmentMasterUDF','EquipmentMasterUDFAmend',"
                                + "'EquipmentMasterTerms','EquipmentMasterTermsAmend','EquipmentSpecification','EquipmentSpecificationAmend',"
                                + "'EquipmentParameter','EquipmentParameterAmend','EquipmentItemStock','EquipmentItemStockAmend',"
                                + "'EquipmentCauseAction','EquipmentCauseActionAmend','EquipmentCare','EquipmentCareAmend',"
                                + "'EquipmentCapacity','EquipmentCapacityAmend','EquipmentProcessLink','EquipmentMasterPartywiseRateDetails',"
                                + "'EquipmentMasterMMExplorer','EquipmentMasterCareItem','EquipmentMasterCareItemAmend','EquipmentMasterCareItemUDF'"
                                , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.TransporterMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("TransporterMasterId"
                                , "'TransporterMaster','TransporterMasterAmend','TransporterMasterUDF','TransporterMasterUDFAmend',"
                                + "'TransporterMasterCityWiseRateDetails','TransporterMasterMMExplorer'"
                                , decimalMasterId, true);
                        break;



                    case GlobalRepository.FormId.ProcessMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("ProcessMasterId"
                                , "'ProcessMaster','ProcessMasterAmend','ProcessMasterUDF','ProcessMasterUDFAmend',"
                                + "'ProcessMasterQcParameter','ProcessMasterQcParameterAmend','ProcessMasterQcParameterUDF',"
                                + "'ProcessMasterQcParameterUDFAmend','EquipmentProcessLink','AccountItemProcessRate','ProcessMasterMMExplorer'"
                                , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.CompanyMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("CompanyMasterId"
                                , "'CompanyMaster','CompanyMasterAmend','CompanyMasterUDF','CompanyMasterUDFAmend',"
                                + "'CompanyGroupChild','CompanyMasterMMExplorer'"
                                , decimalMasterId, true);
                        break;

                    // GodownMaster and GodownType share the same GodownMasterId check.
                    case GlobalRepository.FormId.GodownMaster:
                    case GlobalRepository.FormId.GodownType:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("GodownMasterId"
                                , "'GodownMaster','GodownMasterDefaultGodownList','GodownMasterMMExplorer','GodownMasterWiseBridgeSetting'"
                                , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.Division:

                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("DivisionMasterId"
                            , "'DivisionMaster','DivisionMasterUDF','DivisionMasterUDFAmend','DivisionMasterAmend','DivisionMasterMMExplorer'"
                            , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.DepartmentMaster:

                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("DepartmentMasterId"
                            , "'DepartmentMaster','DepartmentMasterAmend','DepartmentMasterUDF','DepartmentMasterUDFAmend',"
                            + "'DepartmentSetupDetails','DepartmentSetupDetailsAmend','DepartmentMasterMMExplorer'"
                            , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.GeneralUser:

                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("UserMasterId"
                            , "'UserMaster','UserSetupDetails','UserWiseControlRights', 'UserWiseDocableWindowsRights', 'LoginDetails',"
                            + "'UserMasterReportShortCut','UserReportList','UserMasterWiseMobileAccessRights',"
                            + "'UserMasterDiscount','UserMasterDiscountGroup','UserMasterDiscountCategory',"
                            + "'UserMasterMMExplorer','UserWiseToolbar','UserMasterPasswordPolicyDetails'"
                            , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.EmployeeCategoryMaster:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("CategoryMasterId"
                            , "'CategoryMaster','CategoryMasterWiseUpdatedEmployeeList','CategoryMasterTerms','CategoryAuthorizationDetails',"
                            + "'CategoryWiseDataLock','CategoryMasterAuthorizationCondition','CategoryMasterWiseSalaryHead',"
                            + "'CategoryMasterWiseLeave','CategoryMasterWiseShiftSetup','CategoryMasterWiseShiftSetupDetails',"
                            + " 'CategoryMasterWiseShiftSetupWeekWiseDetails','CategoryMasterWisePayrollsetup','CategoryMasterwiseOTSetup',"
                            + "'CategoryMasterWiseExpense','CategoryMasterWiseOTSetupSalaryHeadDetails','CategoryMasterMMExplorerSetting',"
                            + "'CategoryMasterMMExplorer','CategoryMasterWiseSkill','CategoryMasterWiseSkillDetails'"
                            , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.City:
                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("CityMasterId"
                            , "'CityMaster','CityMasterAmend','CityMasterUDF','CityMasterUDFAmend','CityMasterMMExplorer'"
                            , decimalMasterId, true);
                        break;

                    case GlobalRepository.FormId.AssuredQualityLevel:

                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("AssuredQualityLevelMasterId"
                            , "'AssuredQualityLevelMaster','AssuredQualityLevelMasterDetail','AssuredQualityLevelMasterMMExplorer'"
                            , decimalMasterId, true);

                        break;

                    case GlobalRepository.FormId.Unit:

                        checkIdExists = BLLGlobalFunction.AllowDeleteRecord("UnitMasterId"
                            , "'UnitMaster','UnitMasterDetail','UnitMasterMMExplorer'"
                            , decimalMasterId, true);

                        // A second check runs only when the generic one returns false, and its
                        // result replaces checkIdExists, so a true from either check marks the
                        // unit as referenced.
                        if (!checkIdExists)
                        {
                            checkIdExists = BLLUnitMaster.AllowDeleteRecord(decimalMasterId, decimal.Zero);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing current row or a conversion error, sets
                // checkIdExists to true, the value a found reference gives, before logging. If the
                // failure happens while reading the id, checkOpeningExists also keeps its earlier
                // value, since that read runs before the reset.
                checkIdExists = true;
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }


        #endregion

        /// <summary>
        ///  This Method will return the Instance of Status Bar 
        ///  Its is used for Progress Bar functionality
        /// </summary>
        /// <returns></returns>
        public CMToolStripProgressBar GetStatusProgressbar()
        {

            try
            {
                // Finds the main window by form name among the open forms; when it is not open,
                // frm is null and the next line throws, which goes to the caller.
                Form frm = Application.OpenForms["mdipVellaNo"];

                // Passing true searches all nested controls, so the status strip is found wherever
                // it sits in the main window.
                Control[] cntrArr = frm.Controls.Find("sstrpVellaNoState", true);

                // Starts with a new progress bar that belongs to no strip; that one is returned
                // when no StatusStrip of that name is found.
                CMToolStripProgressBar stripProgressbar = new CMToolStripProgressBar();
                foreach (Control ctrl in cntrArr)
                {
                    if (ctrl is StatusStrip)
                    {
                        // The item is looked up by name; when the strip has no such item the
                        // lookup gives null, and null is returned. If several strips match, the
                        // last one wins, and an item of another type under that name throws
                        // InvalidCastException.
                        stripProgressbar = (CMToolStripProgressBar)((StatusStrip)ctrl).Items["tstrppbarProgress"];

                    }
                }
                return stripProgressbar;
            }
            catch (Exception)
            {
                // Exceptions go to the caller unchanged; nothing is logged here.
                throw;
            }
        }

    }
}
