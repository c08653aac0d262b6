/*
 * Builds the text of user-restriction subqueries for the browse screen, and applies a stored
 * column order and width layout to its result grid. GenerateRestrictString reads the logged-in
 * user's id and restriction mode from SessionInformation. It returns parenthesized subqueries over
 * RestrictionMaster separated by " | ", or an empty string when there is no user id.
 * SetGridProperties finds layout rows for the current form in the shared dtSearchGridSchemaOrder
 * table. It fills that table from GridColumnDisplayOrder on first use and adds a "NoDataFound"
 * marker row when nothing is stored, so later calls skip the database. Dispose releases the
 * designer component container before the base form.
 */
#region USING DIRECTIVES

using VellaNo.Business.Logic;
using VellaNo.Global;
using System;
using System.Data;
using System.Linq;

#endregion USING DIRECTIVES

namespace VellaNo.Presentation.Windows.Controls
{
    public sealed partial class winfBrowse : tmpltBase
    {
        #region METHODS

        #region OTHER METHODS

        /// <summary>
        /// Returns restriction text made of subqueries, each wrapped in parentheses and separated
        /// by " | ". Together they list ids linked to the current user through UserRestriction
        /// rows. Each pair of subqueries reads that link in both directions. The first takes
        /// RestrictedObjectId where the user is the MasterId, and the second takes MasterId where
        /// the user is the RestrictedObjectId. formId, isPartyRestriction and
        /// SessionInformation.ConsiderRestrictionDataAsAllowed decide which form ids filter each
        /// pair and how many pairs are written. Nothing is executed here; the caller gets only the
        /// text.
        /// </summary>
        public string GenerateRestrictString(string uniqueMasterId, short formId, bool isPartyRestriction)
        {
            try
            {
                // The text is built up piece by piece. Every value appended is a number taken from
                // the session, the formId argument or an enum, written out as digits.
                System.Text.StringBuilder sbRestrictQuery = new System.Text.StringBuilder();

                // When the logged-in user id is zero or negative, no branch runs and the method
                // returns an empty string, so the caller receives no restriction text at all.
                if (SessionInformation.UserMasterId > 0)
                {
                    if (sbRestrictQuery.Length > 0)
                    {
                        sbRestrictQuery.Append(" And ");
                    }

                    //PARTY + ACCOUNT + USER RESTRICTION
                    if (formId == Convert.ToInt16(GlobalRepository.FormId.PartyLedgerSummary) || formId == Convert.ToInt16(GlobalRepository.FormId.UserLedgerSummary))
                    {
                        //SHOWING ALLOW PARTY AND PARTY DEPENDENT RECORD
                        if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                        {
                            //USER RESTRICTION
                            sbRestrictQuery.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                            // First subquery of a pair: UserRestriction rows owned by this user
                            // (MasterId equals the user id), returning the objects they point at.
                            sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                            sbRestrictQuery.Append(" And MasterId = ");
                            sbRestrictQuery.Append(SessionInformation.UserMasterId);

                            // isPartyRestriction swaps the single-form filter for a fixed list of
                            // six form ids: BankParty, SimpleParty, SimplePartyGroup,
                            // LedgerAccount, LedgerAccountGroup and AssetLocation. The same list
                            // is written out again in every party branch below, so changing it
                            // means changing each copy.
                            if (isPartyRestriction)
                            {
                                sbRestrictQuery.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");
                            }
                            else
                            {
                                sbRestrictQuery.Append(" And FormId = ");
                                sbRestrictQuery.Append(formId.ToString() + ") ");
                            }

                            // " | " separates every subquery in every branch. The spaces around
                            // the closing parentheses differ from branch to branch, so code that
                            // splits this text needs to trim each piece.
                            sbRestrictQuery.Append(" | ");

                            // Second subquery of the pair: the reverse link, where some other
                            // non-zero master lists this user as its RestrictedObjectId.
                            // RestrictFormId here filters on the forms that FormId filtered in the
                            // first subquery.
                            sbRestrictQuery.Append("(Select MasterId From RestrictionMaster Where MasterId <> 0 AND FormId = ");
                            sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                            sbRestrictQuery.Append(" And RestrictedObjectId= ");
                            sbRestrictQuery.Append(SessionInformation.UserMasterId);

                            if (isPartyRestriction)
                            {
                                sbRestrictQuery.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");
                            }
                            else
                            {
                                sbRestrictQuery.Append(" And RestrictFormId = ");
                                sbRestrictQuery.Append(formId.ToString() + ") ");
                            }
                        }
                        else //SHOW RESTRICTED RECORDS
                        {
                            //USER RESTRICTION
                            sbRestrictQuery.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                            // In restricted mode the ledger summaries ignore the passed formId for
                            // the non-party filter. This pair always uses UserLedgerSummary,
                            // whichever of the two summary forms made the call.
                            sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                            sbRestrictQuery.Append(" And MasterId = ");
                            sbRestrictQuery.Append(SessionInformation.UserMasterId);

                            if (isPartyRestriction)
                            {
                                sbRestrictQuery.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");
                            }
                            else
                            {
                                sbRestrictQuery.Append(" And FormId = ");
                                // The pair closes without a trailing space before the optional
                                // PartyLedgerSummary pair adds its own " | " separator.
                                sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserLedgerSummary).ToString() + ") ");
                            }
                            sbRestrictQuery.Append(" | ");

                            sbRestrictQuery.Append("(Select masterid From RestrictionMaster Where MasterId <> 0 AND FormId = ");
                            sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                            sbRestrictQuery.Append(" And RestrictedObjectId= ");
                            sbRestrictQuery.Append(SessionInformation.UserMasterId);

                            if (isPartyRestriction)
                            {
                                sbRestrictQuery.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + "))");
                            }
                            else
                            {
                                sbRestrictQuery.Append(" And RestrictFormId = ");
                                sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserLedgerSummary).ToString() + ")");
                            }

                            // Only PartyLedgerSummary gets a second pair, filtered on
                            // PartyLedgerSummary or on the party list; UserLedgerSummary stops
                            // after the first pair. Example: user 7, formId PartyLedgerSummary,
                            // isPartyRestriction false, restricted mode. The result is four
                            // subqueries: the UserLedgerSummary pair for user 7 followed by the
                            // PartyLedgerSummary pair for user 7.
                            if (formId == Convert.ToInt16(GlobalRepository.FormId.PartyLedgerSummary))
                            {
                                sbRestrictQuery.Append(" | ");

                                //USER RESTRICTION
                                sbRestrictQuery.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                                sbRestrictQuery.Append(" And MasterId = ");
                                sbRestrictQuery.Append(SessionInformation.UserMasterId);

                                if (isPartyRestriction)
                                {
                                    sbRestrictQuery.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");
                                }
                                else
                                {
                                    sbRestrictQuery.Append(" And FormId = ");
                                    sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.PartyLedgerSummary).ToString() + ") ");
                                }

                                sbRestrictQuery.Append(" | ");

                                sbRestrictQuery.Append("(Select masterid From RestrictionMaster Where MasterId <> 0 AND FormId = ");
                                sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                                sbRestrictQuery.Append(" And RestrictedObjectId= ");
                                sbRestrictQuery.Append(SessionInformation.UserMasterId);

                                if (isPartyRestriction)
                                {
                                    sbRestrictQuery.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");
                                }
                                else
                                {
                                    sbRestrictQuery.Append(" And RestrictFormId = ");
                                    sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.PartyLedgerSummary).ToString() + ") ");
                                }
                            }
                        }
                    }
                    //USER RESTRICTION
                    else if (isPartyRestriction || formId == Convert.ToInt16(GlobalRepository.FormId.User))
                    {
                        //SHOWING ALLOW PARTY AND PARTY DEPENDENT RECORD
                        if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                        {
                            //USER RESTRICTION
                            sbRestrictQuery.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                            // This branch runs for a party restriction on any form other than the
                            // two ledger summaries, or for the User form. In allowed mode it
                            // writes the same single pair as the allowed ledger-summary branch:
                            // the party list, or else the passed formId.
                            sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                            sbRestrictQuery.Append(" And MasterId = ");
                            sbRestrictQuery.Append(SessionInformation.UserMasterId);

                            if (isPartyRestriction)
                            {
                                sbRestrictQuery.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");
                            }
                            else
                            {
                                sbRestrictQuery.Append(" And FormId = ");
                                sbRestrictQuery.Append(formId.ToString() + ") ");
                            }

                            sbRestrictQuery.Append(" | ");

                            sbRestrictQuery.Append("(Select masterid From RestrictionMaster Where MasterId <> 0 AND FormId = ");
                            sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                            sbRestrictQuery.Append(" And RestrictedObjectId= ");
                            sbRestrictQuery.Append(SessionInformation.UserMasterId);

                            if (isPartyRestriction)
                            {
                                sbRestrictQuery.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");
                            }
                            else
                            {
                                sbRestrictQuery.Append(" And RestrictFormId = ");
                                sbRestrictQuery.Append(formId.ToString() + ") ");
                            }
                        }
                        else //SHOW RESTRICTED RECORDS
                        {
                            //USER RESTRICTION
                            sbRestrictQuery.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                            // In restricted mode the first pair is always tied to the User form
                            // id, even when a party restriction is asked for. The party list
                            // appears only in the extra pair added below.
                            sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                            sbRestrictQuery.Append(" And MasterId = ");
                            sbRestrictQuery.Append(SessionInformation.UserMasterId);
                            sbRestrictQuery.Append(" And FormId = ");
                            sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.User).ToString() + ") ");

                            sbRestrictQuery.Append(" | ");

                            sbRestrictQuery.Append("(Select masterid From RestrictionMaster Where MasterId <> 0 AND FormId = ");
                            sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                            sbRestrictQuery.Append(" And RestrictedObjectId= ");
                            sbRestrictQuery.Append(SessionInformation.UserMasterId);
                            sbRestrictQuery.Append(" And RestrictFormId = ");
                            sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.User).ToString() + ")  ");

                            //PARTY FILTER && USER RESTRICTION
                            if (isPartyRestriction)
                            {
                                // With isPartyRestriction the result holds four subqueries.
                                // Example for user 7 in restricted mode: "(... MasterId = 7 And
                                // FormId = User) | (... RestrictedObjectId= 7 And RestrictFormId =
                                // User) | (... FormId In (six ids)) | (... RestrictFormId In (six
                                // ids))".
                                sbRestrictQuery.Append(" | ");
                                //USER RESTRICTION
                                sbRestrictQuery.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                                sbRestrictQuery.Append(" And MasterId = ");
                                sbRestrictQuery.Append(SessionInformation.UserMasterId);
                                sbRestrictQuery.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");

                                sbRestrictQuery.Append(" | ");

                                sbRestrictQuery.Append("(Select masterid From RestrictionMaster Where MasterId <> 0 AND FormId = ");
                                sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                                sbRestrictQuery.Append(" And RestrictedObjectId= ");
                                sbRestrictQuery.Append(SessionInformation.UserMasterId);
                                sbRestrictQuery.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");
                            }
                        }
                    }
                    else
                    {
                        //USER RESTRICTION
                        sbRestrictQuery.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                        // Every remaining form gets one pair and does not read
                        // ConsiderRestrictionDataAsAllowed, so both modes give the same text.
                        // Example: user 7 and formId F give "(Select RestrictedObjectId ...
                        // MasterId = 7 And FormId = F)  | (Select masterid ... RestrictedObjectId=
                        // 7 And RestrictFormId = F)".
                        sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                        sbRestrictQuery.Append(" And MasterId = ");
                        sbRestrictQuery.Append(SessionInformation.UserMasterId);

                        if (isPartyRestriction)
                        {
                            sbRestrictQuery.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");
                        }
                        else
                        {
                            sbRestrictQuery.Append(" And FormId = ");
                            sbRestrictQuery.Append(formId.ToString() + ") ");
                        }
                        sbRestrictQuery.Append(" | ");

                        sbRestrictQuery.Append("(Select masterid From RestrictionMaster Where MasterId <> 0 AND FormId = ");
                        sbRestrictQuery.Append(Convert.ToInt32(GlobalRepository.FormId.UserRestriction));
                        sbRestrictQuery.Append(" And RestrictedObjectId= ");
                        sbRestrictQuery.Append(SessionInformation.UserMasterId);

                        if (isPartyRestriction)
                        {
                            sbRestrictQuery.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.BankParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimpleParty).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.SimplePartyGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccount).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.LedgerAccountGroup).ToString() + ", " + Convert.ToInt16(GlobalRepository.FormId.AssetLocation).ToString() + ")) ");
                        }
                        else
                        {
                            sbRestrictQuery.Append(" And RestrictFormId = ");
                            // The final piece has no trailing space, so the returned text ends
                            // with ")".
                            sbRestrictQuery.Append(formId.ToString() + ")");
                        }
                    }
                }

                // The result is empty when the user-id check failed; otherwise it contains at
                // least two subqueries.
                return sbRestrictQuery.ToString();
            }
            catch (Exception)
            {
                // "throw;" rethrows the caught exception with its original stack trace; nothing is
                // logged or cleaned up here.
                throw;
            }
        }

        /// <summary>
        /// Applies the stored column layout (display position and width) to dgvSearchResult for the
        /// current FormId. dtSearchGridSchemaOrder acts as a cache shared across calls. Rows for a
        /// grid name are loaded from the database once, and a grid with no stored layout is
        /// remembered by a marker row so it is not queried again. Only columns already present in
        /// the grid are changed, so this must run after the grid's columns exist.
        /// </summary>
        private void SetGridProperties()
        {
            try
            {
                // The grid name is the FormId enum member name plus "Browse".
                string strGridName = ((GlobalRepository.FormId)this.FormId).ToString() + "Browse";
                // The LINQ query is deferred, so each Count() or First() call scans the cached
                // table again.
                var checkRowExist = from o in dtSearchGridSchemaOrder.AsEnumerable()
                                    where o.Field<string>("GridName") == strGridName
                                    select o;

                // No cached rows for this grid name yet: read them from GridColumnDisplayOrder,
                // matched on both FormId and GridName.
                if (checkRowExist == null || checkRowExist.Count() == 0)
                {
                    // Load appends the query result to the cached table ordered by DisplayIndex,
                    // which relies on the table having the FormId, GridName, ColumnName,
                    // DisplayIndex and GridWidth columns. The ascending order matters because each
                    // DisplayIndex assignment in the grid shifts other columns, so lower positions
                    // are placed first.
                    dtSearchGridSchemaOrder.Load(((DataTable)BLLGlobalFunction.ExecuteQuery("SELECT FormId, GridName, ColumnName, DisplayIndex, GridWidth FROM GridColumnDisplayOrder WITH(NOLOCK) WHERE FormId = " + this.FormId + " AND GridName = '" + strGridName + "' ORDER BY DisplayIndex", GlobalRepository.Execute.DataTable, null)).CreateDataReader());
                }
                else if (checkRowExist.First().Field<string>("ColumnName") == "NoDataFound")
                {
                    // A "NoDataFound" row means an earlier call found no stored layout for this
                    // grid. The grid keeps its default layout and no query runs.
                    return;
                }

                // Evaluated again so that rows just loaded from the database are counted and
                // looped over.
                checkRowExist = from o in dtSearchGridSchemaOrder.AsEnumerable()
                                where o.Field<string>("GridName") == strGridName
                                select o;

                if (checkRowExist != null && checkRowExist.Count() > 0)
                {
                    // colCount caps DisplayIndex: a stored index at or beyond the column count
                    // goes to the last position. Example: with 5 columns, a stored index of 8
                    // becomes 4, and a stored index of 2 stays 2.
                    int colCount = dgvSearchResult.DataGridView.Columns.Count;
                    foreach (DataRow dr in checkRowExist)
                    {
                        // Stored columns that the current grid does not have are skipped without
                        // error.
                        if (dgvSearchResult.DataGridView.Columns.Contains(dr["ColumnName"].ToString()))
                        {
                            if (colCount > Convert.ToInt16(dr["DisplayIndex"]))
                            {
                                dgvSearchResult.DataGridView.Columns[dr["ColumnName"].ToString()].DisplayIndex = Convert.ToInt16(dr["DisplayIndex"]);
                            }
                            else
                            {
                                dgvSearchResult.DataGridView.Columns[dr["ColumnName"].ToString()].DisplayIndex = colCount - 1;
                            }

                            // Auto-sizing is switched off first so the grid does not override the
                            // stored width.
                            dgvSearchResult.DataGridView.Columns[dr["ColumnName"].ToString()].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                            // DisplayIndex and GridWidth both pass through Convert.ToInt16. A
                            // stored value above 32767 therefore throws OverflowException, which
                            // the catch below rethrows.
                            dgvSearchResult.DataGridView.Columns[dr["ColumnName"].ToString()].Width = Convert.ToInt16(dr["GridWidth"]);
                        }
                    }
                }
                else
                {
                    // The database returned nothing for this grid. A marker row with ColumnName
                    // "NoDataFound" and -1 for index and width is added, so the next call stops at
                    // the marker check instead of querying again.
                    DataRow drGridOrder = dtSearchGridSchemaOrder.NewRow();
                    drGridOrder["FormId"] = this.FormId;
                    drGridOrder["GridName"] = strGridName;
                    drGridOrder["ColumnName"] = "NoDataFound";
                    drGridOrder["DisplayIndex"] = -1;
                    drGridOrder["GridWidth"] = -1;
                    dtSearchGridSchemaOrder.Rows.Add(drGridOrder);
                    // AcceptChanges marks the cached rows, including the new marker row, as
                    // Unchanged in dtSearchGridSchemaOrder.
                    dtSearchGridSchemaOrder.AcceptChanges();
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the original stack trace; no layout changes already
                // made are rolled back.
                throw;
            }
        }

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose call, where disposing is
        /// true, and not during finalization. The base class then releases its own resources in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion OTHER METHODS
        #endregion METHODS
    }
}
