/*
 * Runs the browse screen's search for whichever master form this control is showing, and binds the
 * results to the search grid. FillSearchGrid first checks the Setup row for the current FormId
 * and, when its BaseFormId is ReferenceMaster, switches FormId to ReferenceMaster for the switch.
 * The matching case then restores it. Each case builds a SQL condition in
 * txtSearch.Search.Condition from the grid's column criteria and from restriction fragments.
 * GenerateRestrictString first returns pipe-separated scalar queries, whose numeric results are
 * passed back to it to get the fragment. The business-layer Search fills the shared
 * dtSearchResults field, after which buttons, tree, column visibility, widths and the title count
 * are set, and the main form's wait cursor is restored in finally.
 */
using VellaNo.Business.Logic;
using VellaNo.Global;
using static VellaNo.Global.GlobalRepository;
using VellaNo.Presentation.Windows;
using VellaNo.Resources;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace VellaNo.Presentation.Windows.Controls
{
    public sealed partial class winfBrowse : VellaNo.Presentation.Windows.Controls.tmpltBase
    {
        /// <summary>
        /// Fills dtSearchResults with the search result for the current form and lays out
        /// dgvSearchResult. Exceptions are rethrown after the cursor is reset, and an unmapped form
        /// id shows a message box before throwing. It changes txtSearch.Search.Condition, and for
        /// forms mapped to ReferenceMaster it briefly changes this.FormId. Callers that read either
        /// value afterwards see the condition that was actually sent to the search, not the one
        /// they set.
        /// </summary>
        private void FillSearchGrid()
        {
            // Everything runs inside one try so the finally block can put the main form's cursor
            // back even when a query or a Search call throws.
            try
            {
                // The flag is raised before any query runs, so it stays true even when the search
                // later fails and the exception is rethrown.
                bSearchResultState = true;
                // Clears any error state left on the grid by an earlier search and moves focus to
                // the grid before its data source is replaced further down.
                dgvSearchResult.DataGridView.ResetError();
                dgvSearchResult.DataGridView.Focus();
                string strGenAccCaption = string.Empty;
                string strGrname = string.Empty;
                // Reset drops both rows and columns of the previous result table. Without it the
                // earlier schema would linger until the reference is overwritten by the case's
                // Search call; on the first call the field is still null and the step is skipped.
                if (dtSearchResults != null)
                {
                    this.dtSearchResults.Reset();
                }
                // The wait cursor is set on the MDI parent found by name in Application.OpenForms.
                // The finally block looks the same form up again to restore the default cursor.
                System.Windows.Forms.Form frmMain = System.Windows.Forms.Application.OpenForms["mdipVellaNo"];
                frmMain.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                string strGeneralQuery = string.Empty;
                string strGeneralQuery1 = string.Empty;
                string strIds = string.Empty;
                // The four filter values hold scalar results of the pipe-separated queries
                // returned by GenerateRestrictString. They stay 0 when that call returns an empty
                // string, and 0 is then passed back into the second GenerateRestrictString call
                // for that slot.
                decimal lngFiltID1 = 0;
                decimal lngFiltID2 = 0;
                decimal lngFiltID3 = 0;
                decimal lngFiltID4 = 0;
                // The query texts taken from the pipe-separated restriction string. The third and
                // fourth stay empty unless the string has more than two parts, and their emptiness
                // decides whether the third and fourth scalar queries run at all.
                string strIdsQuery1 = string.Empty;
                string strIdsQuery2 = string.Empty;
                string strIdsQuery3 = string.Empty;
                string strIdsQuery4 = string.Empty;
                // Keeps the derived form id while this.FormId is swapped to ReferenceMaster. The
                // ReferenceMaster case copies it back before building its column name, so it stays
                // 0 for every other form.
                Int16 intOriginalFormId = 0;

                //FormIds based on Reference Master are mapped through BaseFormId
                object baseFormId = Business.Logic.BLLGlobalFunction.GetFieldValue("BaseFormId", "Setup", "FormId = " + this.FormId.ToString(), false);

                // GetFieldValue reads BaseFormId from the Setup row whose FormId equals
                // this.FormId. Only when that value equals the ReferenceMaster id is the swap
                // done; any other base id leaves this.FormId as it is.
                if (Convert.ToInt16(baseFormId) == (Int16)Global.GlobalRepository.FormId.ReferenceMaster)
                {
                    intOriginalFormId = this.FormId;
                    // From here until the ReferenceMaster case runs, this.FormId holds the base
                    // id, so the switch below lands on the shared ReferenceMaster case for every
                    // derived reference form.
                    this.FormId = Convert.ToInt16(baseFormId);

                }

                // Each case leaves three things behind: txtSearch.Search.Condition (or a separate
                // restriction string) as sent to Search, dtSearchResults as the result table, and
                // strGenAccCaption as the title prefix. strGrname is filled through the out
                // parameter of each Search and later renames the "Group Name" column.
                switch ((FormId)this.FormId)
                {
                    // The account-based forms (general, supplier, customer, employee, competitor,
                    // prospect) all search the same account table. Every condition is anchored on
                    // AM.SourceFormId, so each form only sees accounts created from that form. A
                    // grid criteria of X gives "AM.SourceFormId = n AND X", where n is this form's
                    // id as a byte.
                    case Global.GlobalRepository.FormId.AccountMaster:
                        //Gen Accounts
                        txtSearch.Search.Condition = "AM.SourceFormId = " + Convert.ToByte(Global.GlobalRepository.FormId.AccountMaster).ToString();
                        // The grid's column criteria is ANDed after the source form filter. An
                        // empty criteria string adds nothing, so the condition is then just the
                        // SourceFormId test.
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition.ToString() + " AND " + dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        // Group-level restriction is only built when the session does not treat
                        // restriction data as allowed. Otherwise strGeneralQuery1 stays empty and
                        // the account-level fragment alone is used further down.
                        if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                        {
                            // Asks for the restriction queries of account groups, using the
                            // AccountGroupMaster form id rather than this form's id, so accounts
                            // are limited by the groups they belong to.
                            strIds = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false);
                            if (strIds.Length > 0)
                            {
                                // The restriction string holds two or four queries separated by
                                // '|'. "q1|q2" fills only the first two slots, while "q1|q2|q3|q4"
                                // fills all four.
                                strIdsQuery1 = strIds.Split('|')[0].ToString();
                                strIdsQuery2 = strIds.Split('|')[1].ToString();
                                // A string with more than two parts is read as four parts, so
                                // indexes 2 and 3 are both taken together.
                                if (strIds.Split('|').Length > 2)
                                {
                                    strIdsQuery3 = strIds.Split('|')[2].ToString();
                                    strIdsQuery4 = strIds.Split('|')[3].ToString();
                                }
                                // Each query is run with ExecuteScalar and its single value is
                                // converted to decimal. The first two always run once the string
                                // is non-empty.
                                lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                                lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                                // The third and fourth queries only run when they were present in
                                // the split string; otherwise their filter values keep 0.
                                if (strIdsQuery3 != string.Empty)
                                {
                                    lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                                }
                                if (strIdsQuery4 != string.Empty)
                                {
                                    lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                                }
                            }
                            // The group fragment is built from the first two values only; 0 is
                            // passed for the third and fourth slots even when those queries were
                            // run above.
                            strGeneralQuery1 = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false, false, lngFiltID1, lngFiltID2, 0, 0);
                        }

                        // The values from the group step are cleared so the account-level
                        // restriction below starts from 0 and does not reuse group bounds.
                        lngFiltID1 = 0;
                        lngFiltID2 = 0;
                        lngFiltID3 = 0;
                        lngFiltID4 = 0;
                        // Second restriction pass, this time on the account id itself and keyed by
                        // this form's id, so each account form has its own account-level rules.
                        strIds = GenerateRestrictString("AM.AccountMasterId", this.FormId, false);
                        // The query texts are cleared as well. If the new string has only two
                        // parts, the checks for the third and fourth queries then see empty
                        // strings and skip them, instead of re-running the group step's queries.
                        strIdsQuery1 = string.Empty;
                        strIdsQuery2 = string.Empty;
                        strIdsQuery3 = string.Empty;
                        strIdsQuery4 = string.Empty;
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            if (strIds.Split('|').Length > 2)
                            {
                                strIdsQuery3 = strIds.Split('|')[2].ToString();
                                strIdsQuery4 = strIds.Split('|')[3].ToString();
                            }
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                            if (strIdsQuery3 != string.Empty)
                            {
                                lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                            }
                            if (strIdsQuery4 != string.Empty)
                            {
                                lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                            }
                        }

                        // Combines the group fragment G with the account fragment A. With no group
                        // fragment the result is A alone. With both, the result is "G AND A", or
                        // "(G ) OR (A)" when the session setting below asks for it.
                        if (strGeneralQuery1 == string.Empty)
                        {
                            strGeneralQuery1 = GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                        }
                        else
                        {
                            // For UserMasterId -1 or -2 the two fragments are always ANDed,
                            // whatever the restriction setting of the session says.
                            if (SessionInformation.UserMasterId == -1 || SessionInformation.UserMasterId == -2)
                            {
                                strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                            }
                            else
                            {
                                // When unselected restriction data counts as restricted, a row
                                // passes if it meets either the group rule or the account rule.
                                // The parentheses keep each fragment's own AND/OR terms grouped
                                // inside the OR.
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    strGeneralQuery1 = "(" + strGeneralQuery1 + " ) OR (" + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4) + ")";
                                }
                                else
                                {
                                    strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                                }
                            }
                        }

                        // Only a non-empty combined restriction is appended. With G and A empty
                        // the condition stays "AM.SourceFormId = n" plus any grid criteria.
                        if (strGeneralQuery1.Length > 0)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery1;
                        }
                        // Account search call shared by every account-based case. The typed text
                        // goes in with single quotes handled by txtSearch.ReplaceSingleQuote, the
                        // full condition is sent, and the browse-screen search type is passed as
                        // Int16.
                        dtSearchResults = BLLAccountMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false, (Int16)SearchType.BrowseScreenSearch, 0);
                        // Only the caption prefix is set here; the row count is appended once the
                        // grid has been bound.
                        strGenAccCaption = "Number of General Accounts found: ";
                        break;
                    // Same two-pass restriction flow as general accounts, but the condition is
                    // anchored on the supplier form's id, so only accounts created from that form
                    // are searched.
                    case Global.GlobalRepository.FormId.SupplierMaster:
                        //Creditor
                        txtSearch.Search.Condition = "AM.SourceFormId = " + Convert.ToByte(Global.GlobalRepository.FormId.SupplierMaster).ToString();
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition.ToString() + " AND " + dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        // With restriction data not treated as allowed, suppliers are first
                        // limited by account group. As in every account case, the group rule uses
                        // only the first two scalar values.
                        if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                        {
                            //this is for Viewing only AccountSubGroup(s) mapped for
                            //Supplier Master
                            strIds = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false);
                            if (strIds.Length > 0)
                            {
                                strIdsQuery1 = strIds.Split('|')[0].ToString();
                                strIdsQuery2 = strIds.Split('|')[1].ToString();
                                if (strIds.Split('|').Length > 2)
                                {
                                    strIdsQuery3 = strIds.Split('|')[2].ToString();
                                    strIdsQuery4 = strIds.Split('|')[3].ToString();
                                }
                                lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                                lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                                if (strIdsQuery3 != string.Empty)
                                {
                                    lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                                }
                                if (strIdsQuery4 != string.Empty)
                                {
                                    lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                                }
                            }

                            // Group fragment for suppliers; only values one and two are used, so
                            // any third or fourth scalar result read above does not reach the
                            // condition.
                            strGeneralQuery1 = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false, false, lngFiltID1, lngFiltID2, 0, 0);
                        }
                        // Clearing the four values here keeps the supplier account-level pass
                        // independent of the group pass above.
                        lngFiltID1 = 0;
                        lngFiltID2 = 0;
                        lngFiltID3 = 0;
                        lngFiltID4 = 0;
                        strIds = GenerateRestrictString("AM.AccountMasterId", this.FormId, false);
                        strIdsQuery1 = string.Empty;
                        strIdsQuery2 = string.Empty;
                        strIdsQuery3 = string.Empty;
                        strIdsQuery4 = string.Empty;
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            if (strIds.Split('|').Length > 2)
                            {
                                strIdsQuery3 = strIds.Split('|')[2].ToString();
                                strIdsQuery4 = strIds.Split('|')[3].ToString();
                            }
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                            if (strIdsQuery3 != string.Empty)
                            {
                                lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                            }
                            if (strIdsQuery4 != string.Empty)
                            {
                                lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                            }
                        }

                        // Same precedence as the other account cases: A alone, "G AND A", or "(G )
                        // OR (A)", depending on whether a group fragment exists and on the session
                        // settings.
                        if (strGeneralQuery1 == string.Empty)
                        {
                            strGeneralQuery1 = GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                        }
                        else
                        {
                            if (SessionInformation.UserMasterId == -1 || SessionInformation.UserMasterId == -2)
                            {
                                strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                            }
                            else
                            {
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    strGeneralQuery1 = "(" + strGeneralQuery1 + " ) OR (" + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4) + ")";
                                }
                                else
                                {
                                    strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                                }
                            }
                        }


                        if (strGeneralQuery1.Length > 0)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery1;
                        }
                        // The supplier case reuses the account search. Only the SourceFormId in
                        // the condition and the caption separate it from the other account cases.
                        dtSearchResults = BLLAccountMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false, (Int16)SearchType.BrowseScreenSearch, 0);
                        strGenAccCaption = "Number of Supplier    (Creditor) found: ";
                        break;
                    // Customer accounts follow the same pattern, with the condition anchored on
                    // the customer form id so that only those accounts come back.
                    case Global.GlobalRepository.FormId.CustomerMaster:
                        //Debtor
                        txtSearch.Search.Condition = "AM.SourceFormId = " + Convert.ToByte(Global.GlobalRepository.FormId.CustomerMaster).ToString();
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition.ToString() + " AND " + dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        // Group restriction for customers is only built when restriction data is
                        // not treated as allowed. In that case strGeneralQuery1 holds the group
                        // fragment before the account fragment is combined with it.
                        if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                        {
                            //this is for Viewing only AccountSubGroup(s) mapped for
                            //Customer Master
                            strIds = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false);
                            if (strIds.Length > 0)
                            {
                                strIdsQuery1 = strIds.Split('|')[0].ToString();
                                strIdsQuery2 = strIds.Split('|')[1].ToString();
                                if (strIds.Split('|').Length > 2)
                                {
                                    strIdsQuery3 = strIds.Split('|')[2].ToString();
                                    strIdsQuery4 = strIds.Split('|')[3].ToString();
                                }
                                lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                                lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                                if (strIdsQuery3 != string.Empty)
                                {
                                    lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                                }
                                if (strIdsQuery4 != string.Empty)
                                {
                                    lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                                }
                            }
                            strGeneralQuery1 = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false, false, lngFiltID1, lngFiltID2, 0, 0);
                        }
                        lngFiltID1 = 0;
                        lngFiltID2 = 0;
                        lngFiltID3 = 0;
                        lngFiltID4 = 0;
                        strIds = GenerateRestrictString("AM.AccountMasterId", this.FormId, false);
                        strIdsQuery1 = string.Empty;
                        strIdsQuery2 = string.Empty;
                        strIdsQuery3 = string.Empty;
                        strIdsQuery4 = string.Empty;
                        // Account-level restriction for customers. When GenerateRestrictString
                        // returns an empty string, all four values stay 0 and 0s are passed to the
                        // fragment call below.
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            if (strIds.Split('|').Length > 2)
                            {
                                strIdsQuery3 = strIds.Split('|')[2].ToString();
                                strIdsQuery4 = strIds.Split('|')[3].ToString();
                            }
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                            if (strIdsQuery3 != string.Empty)
                            {
                                lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                            }
                            if (strIdsQuery4 != string.Empty)
                            {
                                lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                            }
                        }

                        if (strGeneralQuery1 == string.Empty)
                        {
                            strGeneralQuery1 = GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                        }
                        else
                        {
                            if (SessionInformation.UserMasterId == -1 || SessionInformation.UserMasterId == -2)
                            {
                                strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                            }
                            else
                            {
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    strGeneralQuery1 = "(" + strGeneralQuery1 + " ) OR (" + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4) + ")";
                                }
                                else
                                {
                                    strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                                }
                            }
                        }
                        if (strGeneralQuery1.Length > 0)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery1;
                        }
                        // The condition now holds the customer SourceFormId test, any grid
                        // criteria and any combined restriction, in that order, joined with AND.
                        dtSearchResults = BLLAccountMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false, (Int16)SearchType.BrowseScreenSearch, 0);
                        strGenAccCaption = "Number of Customer  (Debtor) found: ";
                        break;
                    // Employee accounts use the same account search. Later in the column loop this
                    // form also hides the GSTNo column.
                    case Global.GlobalRepository.FormId.EmployeeAccountMaster:
                        //Employee GRoup

                        txtSearch.Search.Condition = "AM.SourceFormId = " + Convert.ToByte(Global.GlobalRepository.FormId.EmployeeAccountMaster).ToString();
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition.ToString() + " AND " + dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        // Same group-then-account restriction steps as the other account forms,
                        // keyed on the employee form's id for the account-level pass.
                        if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                        {
                            //this is for Viewing only AccountSubGroup(s) mapped for
                            //Employee Master
                            strIds = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false);
                            if (strIds.Length > 0)
                            {
                                strIdsQuery1 = strIds.Split('|')[0].ToString();
                                strIdsQuery2 = strIds.Split('|')[1].ToString();
                                if (strIds.Split('|').Length > 2)
                                {
                                    strIdsQuery3 = strIds.Split('|')[2].ToString();
                                    strIdsQuery4 = strIds.Split('|')[3].ToString();
                                }
                                lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                                lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                                if (strIdsQuery3 != string.Empty)
                                {
                                    lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                                }
                                if (strIdsQuery4 != string.Empty)
                                {
                                    lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                                }
                            }
                            strGeneralQuery1 = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false, false, lngFiltID1, lngFiltID2, 0, 0);
                        }
                        lngFiltID1 = 0;
                        lngFiltID2 = 0;
                        lngFiltID3 = 0;
                        lngFiltID4 = 0;
                        strIds = GenerateRestrictString("AM.AccountMasterId", this.FormId, false);
                        strIdsQuery1 = string.Empty;
                        strIdsQuery2 = string.Empty;
                        strIdsQuery3 = string.Empty;
                        strIdsQuery4 = string.Empty;
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            if (strIds.Split('|').Length > 2)
                            {
                                strIdsQuery3 = strIds.Split('|')[2].ToString();
                                strIdsQuery4 = strIds.Split('|')[3].ToString();
                            }
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                            if (strIdsQuery3 != string.Empty)
                            {
                                lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                            }
                            if (strIdsQuery4 != string.Empty)
                            {
                                lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                            }
                        }

                        if (strGeneralQuery1 == string.Empty)
                        {
                            strGeneralQuery1 = GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                        }
                        else
                        {
                            if (SessionInformation.UserMasterId == -1 || SessionInformation.UserMasterId == -2)
                            {
                                strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                            }
                            else
                            {
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    strGeneralQuery1 = "(" + strGeneralQuery1 + " ) OR (" + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4) + ")";
                                }
                                else
                                {
                                    strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                                }
                            }
                        }


                        if (strGeneralQuery1.Length > 0)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery1;
                        }
                        // Employee results come from the account search with the browse-screen
                        // search type. The caption prefix set below becomes the grid title.
                        dtSearchResults = BLLAccountMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false, (Int16)SearchType.BrowseScreenSearch, 0);
                        strGenAccCaption = "Number of Employee Master found: ";
                        break;
                    // Single-pass restriction, used by most non-account forms. The condition
                    // starts empty, takes the grid criteria if any, and only one restriction
                    // string with two queries is read.
                    case Global.GlobalRepository.FormId.DayBookMaster:
                        txtSearch.Search.Condition = string.Empty;
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }

                        // The column name passed is the id column that the restriction fragment
                        // will refer to, here the book master id.
                        strIds = GenerateRestrictString("BM.BookMasterId", this.FormId, false);
                        // Only two parts are read in these single-pass cases; any third or fourth
                        // query in the string is ignored.
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        // The six-argument form passes just two values. Both stay 0 when the
                        // restriction string was empty.
                        strGeneralQuery = GenerateRestrictString("BM.BookMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        // With criteria C and restriction R the condition becomes "C AND R"; with
                        // no criteria it becomes R alone, which may itself be empty so that Search
                        // gets no condition at all.
                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }
                        // The book search receives the same quoted search text and the merged
                        // condition.
                        dtSearchResults = BLLBookMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Day Book found: ";
                        break;
                    // Account groups are restricted on the group id under this form's own id,
                    // unlike the account cases, which use the AccountGroupMaster id only for their
                    // group pass.
                    case Global.GlobalRepository.FormId.AccountGroupMaster:
                        txtSearch.Search.Condition = string.Empty;
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }

                        strIds = GenerateRestrictString("AGM.AccountGroupMasterId", this.FormId, false);
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("AGM.AccountGroupMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }
                        // After binding, this form is the only one that keeps its own
                        // AccountGroupMasterId column visible; the column loop hides every other
                        // "MasterId" column.
                        dtSearchResults = BLLAccountGroupMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of General Ledger Group/Sub-group found: ";
                        break;
                    // Fixed assets use the same single-pass merge of grid criteria and restriction
                    // on the asset id.
                    case Global.GlobalRepository.FormId.FixedAssetMaster:
                        txtSearch.Search.Condition = string.Empty;
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }

                        strIds = GenerateRestrictString("AM.AssetMasterId", this.FormId, false);
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("AM.AssetMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }
                        // The asset search takes a leading 0 before the search text; the rest of
                        // the arguments follow the common pattern.
                        dtSearchResults = BLLAssetMaster.Search(0, txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Fixed Asset found: ";
                        break;
                    // Items are restricted the same way as accounts: first by item group, then by
                    // item id. The difference is that the condition is not sent as one string but
                    // split into restriction and criteria for the item search.
                    case Global.GlobalRepository.FormId.ItemMaster:
                        txtSearch.Search.Condition = string.Empty;
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                        {
                            // Group-level item restriction, keyed on the ItemGroupMaster form id,
                            // and only built when restriction data is not treated as allowed.
                            strIds = GenerateRestrictString("IGM.ItemGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.ItemGroupMaster), false);
                            if (strIds.Length > 0)
                            {
                                strIdsQuery1 = strIds.Split('|')[0].ToString();
                                strIdsQuery2 = strIds.Split('|')[1].ToString();
                                if (strIds.Split('|').Length > 2)
                                {
                                    strIdsQuery3 = strIds.Split('|')[2].ToString();
                                    strIdsQuery4 = strIds.Split('|')[3].ToString();
                                }
                                lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                                lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                                if (strIdsQuery3 != string.Empty)
                                {
                                    lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                                }
                                if (strIdsQuery4 != string.Empty)
                                {
                                    lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                                }
                            }
                            // Group fragment for items; as with accounts, only the first two
                            // values are used.
                            strGeneralQuery1 = GenerateRestrictString("IGM.ItemGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.ItemGroupMaster), false, false, lngFiltID1, lngFiltID2, 0, 0);

                        }
                        lngFiltID1 = 0;
                        lngFiltID2 = 0;
                        lngFiltID3 = 0;
                        lngFiltID4 = 0;
                        strIds = GenerateRestrictString("IM.ItemMasterId", this.FormId, false);
                        strIdsQuery1 = string.Empty;
                        strIdsQuery2 = string.Empty;
                        strIdsQuery3 = string.Empty;
                        strIdsQuery4 = string.Empty;
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            if (strIds.Split('|').Length > 2)
                            {
                                strIdsQuery3 = strIds.Split('|')[2].ToString();
                                strIdsQuery4 = strIds.Split('|')[3].ToString();
                            }
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                            if (strIdsQuery3 != string.Empty)
                            {
                                lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                            }
                            if (strIdsQuery4 != string.Empty)
                            {
                                lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                            }
                        }

                        // Combines the item group fragment G and the item fragment A with the same
                        // rules as the account cases. The OR form here has an extra space inside
                        // the parentheses, which does not change the SQL meaning.
                        if (strGeneralQuery1 == string.Empty)
                        {
                            strGeneralQuery1 = GenerateRestrictString("IM.ItemMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                        }
                        else
                        {
                            if (SessionInformation.UserMasterId == -1 || SessionInformation.UserMasterId == -2)
                            {
                                strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("IM.ItemMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                            }
                            else
                            {
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    strGeneralQuery1 = "(" + strGeneralQuery1 + " ) OR ( " + GenerateRestrictString("IM.ItemMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4) + " )";
                                }
                                else
                                {
                                    strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("IM.ItemMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                                }
                            }
                        }

                        // The grid criteria is kept apart from the restriction for the item
                        // search, and an empty criteria is passed as an empty string.
                        string strConnectCondition = string.Empty;
                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            strConnectCondition = txtSearch.Search.Condition;
                        }
                        else
                        {
                            strConnectCondition = string.Empty;
                        }

                        // The item search gets the restriction (strGeneralQuery1) and the criteria
                        // (strConnectCondition) as separate arguments, plus this form's id.
                        // txtSearch.Search.Condition therefore holds only the criteria for this
                        // form.
                        dtSearchResults = BLLItemMaster.Search(this.FormId, txtSearch.ReplaceSingleQuote, strGeneralQuery1, out strGrname, false, strConnectCondition);
                        // The row template height is set before the data source is bound further
                        // down, so the new rows are created 48 pixels tall.
                        dgvSearchResult.DataGridView.RowTemplate.Height = 48;
                        strGenAccCaption = "Number of Item(s) found: ";
                        break;
                    // Item groups compute the restriction string before reading the grid criteria.
                    // The two steps are independent, so this order gives the same condition as in
                    // the other single-pass cases.
                    case Global.GlobalRepository.FormId.ItemGroupMaster:
                        txtSearch.Search.Condition = string.Empty;

                        strIds = GenerateRestrictString("IGM.ItemGroupMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("IGM.ItemGroupMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }
                        // The item group search takes a leading 0 before the search text, followed
                        // by the merged condition.
                        dtSearchResults = BLLItemGroupMaster.Search(0, txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Item Group/Sub-group found: ";
                        break;
                    // Consumption entries follow the single-pass pattern on the consumption id
                    // column.
                    case Global.GlobalRepository.FormId.ConsumptionMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("CM.ConsumptionMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("CM.ConsumptionMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }
                        dtSearchResults = BLLConsumptionMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Consumption(s) found: ";
                        break;
                    // Equipment follows the single-pass pattern on the equipment id column.
                    case Global.GlobalRepository.FormId.EquipmentMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("EM.EquipmentMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("EM.EquipmentMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }

                        // The equipment search takes this form's id, the search text and the
                        // merged condition; the remaining arguments are passed as fixed false,
                        // empty and 0 values.
                        dtSearchResults = BLLEquipmentMaster.Search(this.FormId, txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, false, out strGrname, false, string.Empty, 0, 0, 0, false);
                        strGenAccCaption = "Number of equipments found: ";
                        break;
                    // Tax records follow the single-pass pattern on the tax id column. Their
                    // caption prefix reads "Transaction(s)".
                    case Global.GlobalRepository.FormId.TaxMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("TM.TaxMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("TM.TaxMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }

                        // The tax search gets TransactionTypeFor.None along with this form's id
                        // and the merged condition.
                        dtSearchResults = BLLTaxMaster.Search(this.FormId, txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, TransactionTypeFor.None, false, out strGrname, false);
                        strGenAccCaption = "Number of Transaction(s) found: ";
                        break;
                    // Branches and godowns share the GodownMaster table and search. Here the grid
                    // criteria stays in txtSearch.Search.Condition while the restriction goes in a
                    // separate argument.
                    case Global.GlobalRepository.FormId.BranchMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("GM.GodownMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        // These are the only two cases that pass true as the fourth argument of
                        // GenerateRestrictString; every other case passes false there.
                        strGeneralQuery = GenerateRestrictString("GM.GodownMasterId", this.FormId, false, true, lngFiltID1, lngFiltID2);

                        // The Type test is always part of the restriction argument. With
                        // restriction R it becomes "R AND GM.Type='B'", and with none it is just
                        // the Type test, so godown rows ('G') never show on the branch form.
                        if (strGeneralQuery.Length > 0)
                        {
                            strGeneralQuery = strGeneralQuery + " AND GM.Type='B'";
                        }
                        else
                        {
                            strGeneralQuery = " GM.Type='B'";
                        }

                        // The godown search receives the restriction with the Type test, this
                        // form's id, GdType.All, and the grid criteria as the last argument.
                        dtSearchResults = BLLGodownMaster.Search(txtSearch.ReplaceSingleQuote, strGeneralQuery, this.FormId, GdType.All, out strGrname, false, txtSearch.Search.Condition);
                        strGenAccCaption = "Number of Branch found: ";
                        break;
                    // Transporters use the single-pass restriction on the transporter id column.
                    case Global.GlobalRepository.FormId.TransporterMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("TM.TransporterMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("TM.TransporterMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        // Here the nesting is reversed: the condition is only touched when a
                        // restriction exists. The outcome matches the other cases: "C AND R", R
                        // alone, or C unchanged.
                        if (strGeneralQuery.Length > 0)
                        {
                            if (txtSearch.Search.Condition.ToString() != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                            else
                            {
                                txtSearch.Search.Condition = strGeneralQuery;
                            }
                        }
                        dtSearchResults = BLLTranporterMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Transporter(s) found: ";
                        break;
                    // User accounts get no restriction pass at all. Only the grid criteria, if
                    // any, reaches the search.
                    case Global.GlobalRepository.FormId.UserMaster:
                        txtSearch.Search.Condition = string.Empty;
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }

                        // The user search receives the search text and the grid criteria, or an
                        // empty condition when the grid has none.
                        dtSearchResults = BLLUserMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of User Master(s) found: ";
                        break;
                    // Departments use the same reversed-nesting merge as transporters on the
                    // department id column.
                    case Global.GlobalRepository.FormId.DepartmentMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("DM.DepartmentMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("DM.DepartmentMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (strGeneralQuery.Length > 0)
                        {
                            if (txtSearch.Search.Condition.ToString() != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                            else
                            {
                                txtSearch.Search.Condition = strGeneralQuery;
                            }
                        }

                        dtSearchResults = BLLDepartmentMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Department Master(s) found: ";
                        break;
                    #region CompetitorMaster

                    // Competitor accounts reuse the account flow with the competitor form's
                    // SourceFormId. Later in the column loop they also have GSTNo hidden, like
                    // employees.
                    case Global.GlobalRepository.FormId.CompetitorAccountMaster:
                        //comitor

                        txtSearch.Search.Condition = "AM.SourceFormId = " + Convert.ToByte(Global.GlobalRepository.FormId.CompetitorAccountMaster).ToString();
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition.ToString() + " AND " + dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        // Same group restriction as the other account forms; it is skipped
                        // entirely when restriction data is treated as allowed.
                        if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                        {
                            //this is for Viewing only AccountSubGroup(s) mapped for
                            //competitor Master
                            strIds = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false);
                            if (strIds.Length > 0)
                            {
                                strIdsQuery1 = strIds.Split('|')[0].ToString();
                                strIdsQuery2 = strIds.Split('|')[1].ToString();
                                if (strIds.Split('|').Length > 2)
                                {
                                    strIdsQuery3 = strIds.Split('|')[2].ToString();
                                    strIdsQuery4 = strIds.Split('|')[3].ToString();
                                }
                                lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                                lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                                if (strIdsQuery3 != string.Empty)
                                {
                                    lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                                }
                                if (strIdsQuery4 != string.Empty)
                                {
                                    lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                                }
                            }
                            strGeneralQuery1 = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false, false, lngFiltID1, lngFiltID2, 0, 0);
                        }
                        lngFiltID1 = 0;
                        lngFiltID2 = 0;
                        lngFiltID3 = 0;
                        lngFiltID4 = 0;
                        strIds = GenerateRestrictString("AM.AccountMasterId", this.FormId, false);
                        strIdsQuery1 = string.Empty;
                        strIdsQuery2 = string.Empty;
                        strIdsQuery3 = string.Empty;
                        strIdsQuery4 = string.Empty;
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            if (strIds.Split('|').Length > 2)
                            {
                                strIdsQuery3 = strIds.Split('|')[2].ToString();
                                strIdsQuery4 = strIds.Split('|')[3].ToString();
                            }
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                            if (strIdsQuery3 != string.Empty)
                            {
                                lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                            }
                            if (strIdsQuery4 != string.Empty)
                            {
                                lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                            }
                        }

                        // Same precedence between the group fragment and the account fragment as
                        // in the other account cases.
                        if (strGeneralQuery1 == string.Empty)
                        {
                            strGeneralQuery1 = GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                        }
                        else
                        {
                            if (SessionInformation.UserMasterId == -1 || SessionInformation.UserMasterId == -2)
                            {
                                strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                            }
                            else
                            {
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    strGeneralQuery1 = "(" + strGeneralQuery1 + " ) OR (" + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4) + ")";
                                }
                                else
                                {
                                    strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                                }
                            }
                        }
                        if (strGeneralQuery1.Length > 0)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery1;
                        }
                        // Competitor results come from the shared account search; the caption
                        // prefix below spells the form's label as it appears in the grid title.
                        dtSearchResults = BLLAccountMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false, (Int16)SearchType.BrowseScreenSearch, 0);
                        strGenAccCaption = "Number of Compititor Found: ";
                        break;
                    #endregion
                    #region ProspectMaster
                    // Prospect accounts reuse the account flow, anchored on the prospect form's
                    // SourceFormId.
                    case Global.GlobalRepository.FormId.ProspectAccountMaster:
                        //prospect

                        txtSearch.Search.Condition = "AM.SourceFormId = " + Convert.ToByte(Global.GlobalRepository.FormId.ProspectAccountMaster).ToString();
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition.ToString() + " AND " + dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        // Group restriction for prospects, built only when restriction data is not
                        // treated as allowed.
                        if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                        {
                            //this is for Viewing only AccountSubGroup(s) mapped for
                            //Prospect Master
                            strIds = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false);
                            if (strIds.Length > 0)
                            {
                                strIdsQuery1 = strIds.Split('|')[0].ToString();
                                strIdsQuery2 = strIds.Split('|')[1].ToString();
                                if (strIds.Split('|').Length > 2)
                                {
                                    strIdsQuery3 = strIds.Split('|')[2].ToString();
                                    strIdsQuery4 = strIds.Split('|')[3].ToString();
                                }
                                lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                                lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                                if (strIdsQuery3 != string.Empty)
                                {
                                    lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                                }
                                if (strIdsQuery4 != string.Empty)
                                {
                                    lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                                }
                            }
                            strGeneralQuery1 = GenerateRestrictString("AGM.AccountGroupMasterId", Convert.ToInt16(Global.GlobalRepository.FormId.AccountGroupMaster), false, false, lngFiltID1, lngFiltID2, 0, 0);
                        }
                        lngFiltID1 = 0;
                        lngFiltID2 = 0;
                        lngFiltID3 = 0;
                        lngFiltID4 = 0;
                        strIds = GenerateRestrictString("AM.AccountMasterId", this.FormId, false);
                        strIdsQuery1 = string.Empty;
                        strIdsQuery2 = string.Empty;
                        strIdsQuery3 = string.Empty;
                        strIdsQuery4 = string.Empty;
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            if (strIds.Split('|').Length > 2)
                            {
                                strIdsQuery3 = strIds.Split('|')[2].ToString();
                                strIdsQuery4 = strIds.Split('|')[3].ToString();
                            }
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));

                            if (strIdsQuery3 != string.Empty)
                            {
                                lngFiltID3 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery3, Execute.ExecuteScalar, null));
                            }
                            if (strIdsQuery4 != string.Empty)
                            {
                                lngFiltID4 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery4, Execute.ExecuteScalar, null));
                            }
                        }

                        if (strGeneralQuery1 == string.Empty)
                        {
                            strGeneralQuery1 = GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                        }
                        else
                        {
                            if (SessionInformation.UserMasterId == -1 || SessionInformation.UserMasterId == -2)
                            {
                                strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                            }
                            else
                            {
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    strGeneralQuery1 = "(" + strGeneralQuery1 + " ) OR (" + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4) + ")";
                                }
                                else
                                {
                                    strGeneralQuery1 = strGeneralQuery1 + " AND " + GenerateRestrictString("AM.AccountMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2, lngFiltID3, lngFiltID4);
                                }
                            }
                        }
                        if (strGeneralQuery1.Length > 0)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery1;
                        }
                        // Prospect results come from the shared account search with the
                        // browse-screen search type.
                        dtSearchResults = BLLAccountMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false, (Int16)SearchType.BrowseScreenSearch, 0);
                        strGenAccCaption = "Number of Prospect Found: ";
                        break;
                    #endregion
                    #region CostGroup

                    // Cost groups restrict on the cost group id column, and their search call
                    // takes one more false argument than most single-pass searches.
                    case Global.GlobalRepository.FormId.CostGroupMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("CGM.CostGroupMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("CGM.CostGroupMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);
                        if (txtSearch.Search.Condition == string.Empty)
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }
                        else if (strGeneralQuery.Length > 0)
                        {
                            txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                        }
                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }
                        dtSearchResults = BLLCostGroupMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false, false);
                        strGenAccCaption = "Number of Cost Group/Sub-group found: ";
                        break;
                    #endregion

                    #region CityMaster
                    // Cities follow the single-pass pattern on the city id column.
                    case Global.GlobalRepository.FormId.CityMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("CM.CityMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("CM.CityMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }

                        dtSearchResults = BLLCityMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of City Master(s) found: ";
                        break;
                    // Divisions follow the single-pass pattern on the division id column.
                    case Global.GlobalRepository.FormId.DivisionMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("DM.DivisionMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("DM.DivisionMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }

                        dtSearchResults = BLLDivisionMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Division Master(s) found: ";
                        break;
                    // Companies follow the single-pass pattern on the company id column.
                    case Global.GlobalRepository.FormId.CompanyMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("CM.CompanyMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }

                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }

                        strGeneralQuery = GenerateRestrictString("CM.CompanyMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }
                        dtSearchResults = BLLCompanyMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Company Master(s) found: ";
                        break;
                    // Godowns mirror the branch case on the same table and id column. The only
                    // differences are the Type value and the caption prefix.
                    case Global.GlobalRepository.FormId.GodownMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("GM.GodownMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        // As with branches, true is passed as the fourth argument, and the
                        // Type='G' test is appended to whatever restriction comes back.
                        strGeneralQuery = GenerateRestrictString("GM.GodownMasterId", this.FormId, false, true, lngFiltID1, lngFiltID2);

                        if (strGeneralQuery.Length > 0)
                        {
                            strGeneralQuery = strGeneralQuery + " AND GM.Type='G'";
                        }
                        else
                        {
                            strGeneralQuery = " GM.Type='G'";
                        }

                        dtSearchResults = BLLGodownMaster.Search(txtSearch.ReplaceSingleQuote, strGeneralQuery, this.FormId, GdType.All, out strGrname, false, txtSearch.Search.Condition);
                        strGenAccCaption = "Number of Godown found: ";
                        break;
                    #endregion
                    #region ProcessMaster
                    // Processes follow the single-pass pattern on the process id column.
                    case Global.GlobalRepository.FormId.ProcessMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("PM.ProcessMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("PM.ProcessMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }

                        dtSearchResults = BLLProcessMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Process found: ";
                        break;
                    #endregion
                    #region CategoryMaster

                    // Categories follow the single-pass pattern on the category id column.
                    case Global.GlobalRepository.FormId.CategoryMaster:
                        txtSearch.Search.Condition = string.Empty;

                        strIds = GenerateRestrictString("CM.CategoryMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("CM.CategoryMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }

                        // The category search ends with 0 where most other searches end with
                        // false.
                        dtSearchResults = BLLCategoryMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, 0);
                        strGenAccCaption = "Number of Categories found: ";
                        break;
                    #endregion
                    #region PaymentTerm

                    // Payment terms follow the single-pass pattern on the payment term id column.
                    case Global.GlobalRepository.FormId.PaymentTermMaster:
                        txtSearch.Search.Condition = string.Empty;

                        strIds = GenerateRestrictString("PTM.PaymentTermMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("PTM.PaymentTermMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }

                        dtSearchResults = BLLPaymentTermMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Payment term found: ";
                        break;
                    #endregion

                    // Assured quality levels follow the single-pass pattern. This is the one case
                    // whose caption depends on the search result.
                    case Global.GlobalRepository.FormId.AssuredQualityLevelMaster:
                        txtSearch.Search.Condition = string.Empty;
                        strIds = GenerateRestrictString("AQLM.AssuredQualityLevelMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("AQLM.AssuredQualityLevelMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }

                        dtSearchResults = BLLAssuredQualityLevelMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        // The caption uses the group name returned through strGrname, so the title
                        // reads "Number of <that name> found: " plus the row count.
                        strGenAccCaption = "Number of " + strGrname + " found: ";
                        break;
                    #region UnitMaster

                    // Units follow the single-pass pattern on the unit id column.
                    case Global.GlobalRepository.FormId.UnitMaster:
                        txtSearch.Search.Condition = string.Empty;

                        strIds = GenerateRestrictString("UM.UnitMasterId", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("UM.UnitMasterId", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }

                        dtSearchResults = BLLUnitMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false);
                        strGenAccCaption = "Number of Unit Master found: ";
                        break;
                    #endregion
                    #region Reference Master

                    // Reached for every form whose Setup BaseFormId is ReferenceMaster, because
                    // the id was swapped before the switch.
                    case Global.GlobalRepository.FormId.ReferenceMaster:
                        // The derived form id is restored first, so the column name, the
                        // restriction and the search below all use the real form's id, and
                        // this.FormId is back to its original value after the call.
                        this.FormId = intOriginalFormId;

                        txtSearch.Search.Condition = string.Empty;
                        // The restricted column is named after the form id. With FormId 150, for
                        // example, it becomes "RM.<ReferenceMaster member name>_150Id", so each
                        // derived reference form has its own id column.
                        strIds = GenerateRestrictString("RM." + ClientTables.Reference_Master_AttributesName.ReferenceMaster.ToString() + "_" + this.FormId.ToString() + "Id", this.FormId, false);
                        if (dgvSearchResult.DataGridView.Criteria.ToString() != string.Empty)
                        {
                            txtSearch.Search.Condition = dgvSearchResult.DataGridView.Criteria.ToString();
                        }
                        if (strIds.Length > 0)
                        {
                            strIdsQuery1 = strIds.Split('|')[0].ToString();
                            strIdsQuery2 = strIds.Split('|')[1].ToString();
                            lngFiltID1 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery1, Execute.ExecuteScalar, null));
                            lngFiltID2 = Convert.ToDecimal(BLLGlobalFunction.ExecuteQuery(strIdsQuery2, Execute.ExecuteScalar, null));
                        }
                        strGeneralQuery = GenerateRestrictString("RM." + ClientTables.Reference_Master_AttributesName.ReferenceMaster.ToString() + "_" + this.FormId.ToString() + "Id", this.FormId, false, false, lngFiltID1, lngFiltID2);

                        if (txtSearch.Search.Condition.ToString() != string.Empty)
                        {
                            if (strGeneralQuery != string.Empty)
                            {
                                txtSearch.Search.Condition = txtSearch.Search.Condition + " AND " + strGeneralQuery;
                            }
                        }
                        else
                        {
                            txtSearch.Search.Condition = strGeneralQuery;
                        }

                        // The reference search gets the derived form id as Int32 so it reads that
                        // form's data.
                        dtSearchResults = BLLReferenceMaster.Search(txtSearch.ReplaceSingleQuote, txtSearch.Search.Condition, out strGrname, false, (Int32)this.FormId);
                        strGenAccCaption = "Number of Reference Master(s) found: ";
                        break;
                    #endregion
                    // Any form id without a case stops the search here. The message box is shown
                    // before the exception, and the finally block still resets the cursor.
                    default:
                        MessageBox.Show("This SetupID is not implemented " + this.FormId);
                        throw new Exception("This SetupID is not implemented " + this.FormId);
                }

                // The button flags depend on whether any row came back. With rows, all five flags
                // after Refresh are true; with none, the middle three are false and the first and
                // last stay true.
                if (dtSearchResults != null && dtSearchResults.Rows.Count > 0)
                {
                    ChangeButtonsState(PresentationRepository.ButtonProperties.Refresh, true, true, true, true, true);
                }
                else
                {
                    ChangeButtonsState(PresentationRepository.ButtonProperties.Refresh, true, false, false, false, true);
                }
                // The tree is reloaded after the search and before the grid is bound.
                LoadTree();

                // Binding the table generates the grid columns that the steps below rename, hide
                // and size. Those steps only run when binding produced at least one column.
                this.dgvSearchResult.DataGridView.DataSource = dtSearchResults;

                if (this.dgvSearchResult.DataGridView.Columns.Count > 0)
                {
                    // The search results are expected to include a column named "Group Name". It
                    // is renamed to the group name returned by Search and looked up again by that
                    // new name to set its header.
                    this.dgvSearchResult.DataGridView.Columns["Group Name"].Name = strGrname;
                    this.dgvSearchResult.DataGridView.Columns[strGrname].HeaderText = strGrname;

                    // When a Picture column is present it is moved to the first display position;
                    // its index in the table stays the same.
                    if (dgvSearchResult.DataGridView.Columns.Contains("Picture"))
                    {
                        dgvSearchResult.DataGridView.Columns["Picture"].DisplayIndex = 0;
                    }

                    // Walks the table's columns and uses each name to find the matching grid
                    // column, so the hiding and widths below follow the table's schema.
                    foreach (DataColumn dtc in dtSearchResults.Columns)
                    {
                        // Any column whose name contains "Category" gets a fixed width of 150
                        // pixels.
                        if (dtc.ColumnName.Contains("Category"))
                        {
                            this.dgvSearchResult.DataGridView.Columns[dtc.ColumnName].Width = 150;
                        }

                        // Id columns, found by "MasterId" in their names, are hidden. For example,
                        // AccountMasterId is hidden on every form, while AccountGroupMasterId
                        // stays visible only when the form is AccountGroupMaster.
                        if (dtc.ColumnName.Contains("MasterId"))
                        {
                            if (((FormId)this.FormId).ToString() == "AccountGroupMaster")
                            {
                                if (dtc.ColumnName == "AccountGroupMasterId")
                                {
                                    this.dgvSearchResult.DataGridView.Columns[dtc.ColumnName].Visible = true;
                                }
                                else
                                {
                                    this.dgvSearchResult.DataGridView.Columns[dtc.ColumnName].Visible = false;
                                }
                            }
                            else
                            {
                                this.dgvSearchResult.DataGridView.Columns[dtc.ColumnName].Visible = false;
                            }
                        }

                        // Columns with AuthorizationRequired in their names are hidden on every
                        // form.
                        if (dtc.ColumnName.Contains("AuthorizationRequired"))
                        {
                            this.dgvSearchResult.DataGridView.Columns[dtc.ColumnName].Visible = false;
                        }

                        // For employee and competitor accounts only, the GSTNo column is hidden.
                        // The test compares the enum member name of the current form id.
                        if (((FormId)this.FormId).ToString() == "EmployeeAccountMaster"
                            ||
                            ((FormId)this.FormId).ToString() == "CompetitorAccountMaster")
                        {
                            if (dtc.ColumnName == "GSTNo")
                            {
                                dgvSearchResult.DataGridView.Columns[dtc.ColumnName].Visible = false;
                            }
                        }

                        //Reference : for displaying UDF'sl

                        if (((FormId)Enum.Parse(typeof(FormId), baseFormId.ToString())).ToString() == "ReferenceMaster")
                        {
                            if (dtc.ColumnName.Contains("UDF") && dgvSearchResult.DataGridView.Columns[dtc.ColumnName].Visible == true)
                            {
                                dgvSearchResult.DataGridView.Columns[dtc.ColumnName].Visible = true;
                            }
                        }
                    }
                }

                // General grid formatting runs after the per-column visibility above and before
                // the last column is sized.
                FormatGrid();

                // The last column stretches to fill leftover width but never gets narrower than
                // the widest of its cells and its header. That minimum comes from
                // GetPreferredWidth with AllCells, measured while the column still has its old
                // size mode.
                if (this.dgvSearchResult.DataGridView.Columns.Count > 0)
                {
                    this.dgvSearchResult.DataGridView.Columns[this.dgvSearchResult.DataGridView.Columns.Count - 1].MinimumWidth = this.dgvSearchResult.DataGridView.Columns[this.dgvSearchResult.DataGridView.Columns.Count - 1].GetPreferredWidth(System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells, true);
                    this.dgvSearchResult.DataGridView.Columns[this.dgvSearchResult.DataGridView.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    this.dgvSearchResult.Invalidate();
                    // The Enter key moves focus on from the search box only when there are grid
                    // columns to move into.
                    txtSearch.GotoNextControlWithEnterKey = true;

                }
                else
                {
                    // With no columns bound, Enter keeps focus in the search box.
                    txtSearch.GotoNextControlWithEnterKey = false;
                }

                // The title is drawn right-aligned and shows the case's caption prefix with the
                // number of grid rows. For example, 12 day books give "Number of Day Book found:
                // 12".
                this.dgvSearchResult.GridTitleAlignment = System.Drawing.ContentAlignment.MiddleRight;
                this.dgvSearchResult.GridTitleText = strGenAccCaption + this.dgvSearchResult.DataGridView.Rows.Count.ToString();

                // The DisplayMember column is hidden whenever the result contains it, for every
                // form.
                if (dgvSearchResult.DataGridView.Columns["DisplayMember"] != null)
                {
                    dgvSearchResult.DataGridView.Columns["DisplayMember"].Visible = false;
                }

                // The consumption tree is loaded with 0 and the grid's properties are applied as
                // the last steps, after all column changes.
                this.LoadConsumptionTree(0);
                this.SetGridProperties();
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace; the finally
                // block below still runs first.
                throw;
            }
            finally
            {
                if (dtSearchResults != null)
                {
                    dtSearchResults.Dispose();
                }
                // The main form is looked up by name again, as at the start, and the default
                // cursor is restored on success, on a rethrown error and on an unmapped form id
                // alike.
                System.Windows.Forms.Application.OpenForms["mdipVellaNo"].Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

    }
}
