/*
 * Builds the text of a SQL filter that limits a browse list to the records the signed-in user may
 * see, using rows of a RestrictionMaster table. Its one method reads the user id and two mode
 * flags from SessionInformation. It picks one of three clause templates by form (item or job work,
 * party, or any other form) and appends two or four IN or NOT IN subquery clauses, shaped by four
 * count arguments. A second pass copies the text once per hierarchy layer when it names an item,
 * account or cost group column, joining copies with AND when restriction rows deny and OR when
 * they allow.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VellaNo.Global;
namespace VellaNo.Presentation.Windows.Controls
{
    public sealed partial class winfBrowse : tmpltBase
    {
        #region Public Methods

        /// <summary>
        /// Returns the filter text for the column expression uniqueMasterId. That expression is
        /// written into the SQL verbatim in every template except the item-group and account-group
        /// templates used in allow mode. formId picks the template and, for ordinary forms, is the
        /// FormId value matched in the subqueries; isPartyRestriction widens that match to six
        /// journal and invoice forms. Only whether each count is zero matters: count1 and count3
        /// shape the forward-lookup clauses, count2 and count4 the reverse-lookup clauses, and a
        /// negative count behaves like any non-zero one. The text has no leading WHERE or AND.
        /// </summary>
        public string GenerateRestrictString(string uniqueMasterId, short formId, bool isPartyRestriction, bool isGodownRestriction, decimal count1 = 0, decimal count2 = 0, decimal count3 = 0, decimal count4 = 0)
        {
            try
            {
                // The layer passes near the end replace this variable with new builders, so each
                // pass reads the text the previous step left behind, not only the first build.
                StringBuilder restrictString = new StringBuilder();

                // A UserMasterId of zero or below skips every clause. Each layer pass below also
                // needs a non-empty builder, so in that case the method returns an empty string.
                if (SessionInformation.UserMasterId > 0)
                {
                    // nText is the membership keyword, and it is used only on paths where a count
                    // is non-zero. Zero-count paths ignore it and write IN or NOT IN according to
                    // ConsiderRestrictionUnSelectedDataAsRestricted.
                    string nText;
                    // aText joins a reverse clause to its forward clause, but only when the
                    // forward count is non-zero. Otherwise the joiner is OR or AND, taken from the
                    // unselected flag.
                    string aText;
                    // In deny mode, rows listed in RestrictionMaster exclude objects, so the
                    // clauses read Not In and are chained with AND. Allow mode, in the else
                    // branch, flips both keywords to In and OR, so the listed objects are the ones
                    // kept.
                    if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                    {
                        nText = "Not In";
                        aText = "AND";
                    }
                    else
                    {
                        nText = "In";
                        aText = "OR";
                    }
                    if (restrictString.Length > 0)
                    {
                        restrictString.Append(" And ");
                    }
                    // Item master and job work forms take the first template. Convert.ToInt16 on
                    // an enum member throws OverflowException if its value does not fit a short,
                    // so every member compared this way has to stay within that range.
                    if (formId == Convert.ToInt16(GlobalRepository.FormId.JobWork) || formId == Convert.ToInt16(GlobalRepository.FormId.ItemMaster))
                    {
                        // In deny mode, item and job-work forms use the same two-clause shape as
                        // ordinary forms, keyed on the caller's column. Only allow mode, in the
                        // else below, switches to item-group and item columns.
                        if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                        {
                            // A non-zero count1 writes the forward clause with nText, which is
                            // always Not In on this path. The clause opens a group with ' ( ', and
                            // that group stays open until the reverse clause closes it.
                            if (count1 != 0)
                            {
                                restrictString.Append(" ( " + uniqueMasterId + " " + nText);
                                // Forward lookup: the subquery lists the RestrictedObjectId values
                                // of rows whose MasterId is the current user and whose
                                // RestrictFormId is the AccountMaster enum value, narrowed by
                                // FormId next. With user 7 and no party restriction, the text
                                // becomes ' ( col Not In(Select RestrictedObjectId From
                                // RestrictionMaster Where RestrictFormId = … And MasterId = 7 And
                                // FormId = formId) '.
                                restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                // The enum is converted with ToInt32 here and with ToInt16 in the
                                // form lists. Both write the same decimal digits for a value that
                                // fits a short.
                                restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                restrictString.Append(" And MasterId = ");
                                // The user id is appended as literal digits, so the returned
                                // fragment is complete SQL text with no parameters to bind.
                                restrictString.Append(SessionInformation.UserMasterId);
                                // With isPartyRestriction, the FormId test becomes a list of six
                                // forms, and the text ends with '))' to close both that list and
                                // the subquery. The else branch closes only the subquery. In both
                                // cases one ' ( ' group is still open.
                                if (isPartyRestriction)
                                {
                                    // The six forms are the cash, bank and party journals, the
                                    // sales and purchase invoices and the journal voucher. Each is
                                    // written as its short number, and they are separated by
                                    // commas.
                                    restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                    + ")) ");
                                }
                                else
                                {
                                    // For a single form, only restriction rows recorded with the
                                    // caller's own formId take part in the lookup.
                                    restrictString.Append(" And FormId = ");
                                    restrictString.Append(formId.ToString() + ") ");
                                }
                            }
                            else
                            {
                                // With count1 zero, the keyword comes from
                                // ConsiderRestrictionUnSelectedDataAsRestricted. When true, the
                                // clause uses IN, so only objects listed for the user pass. When
                                // false, it uses NOT IN, which is the same as the non-zero path in
                                // this deny branch.
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    restrictString.Append(" ( " + uniqueMasterId + " IN");
                                    restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And MasterId = ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And FormId = ");
                                        restrictString.Append(formId.ToString() + ") ");
                                    }
                                }
                                else
                                {
                                    // The forward subquery here is the same as in the two cases
                                    // above; only the NOT IN keyword differs. A change to the
                                    // subquery text has to be made in all three copies.
                                    restrictString.Append(" ( " + uniqueMasterId + " NOT IN");
                                    restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And MasterId = ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And FormId = ");
                                        restrictString.Append(formId.ToString() + ") ");
                                    }
                                }
                            }

                            // Reverse lookup: a non-zero count2 writes a second clause on the same
                            // column. It is joined to the forward clause and closes that clause's
                            // group.
                            if (count2 != 0)
                            {
                                // The forward clause above always wrote text, so this length test
                                // is always true here. When count1 is non-zero the joiner is
                                // aText, which is AND in deny mode; otherwise the unselected flag
                                // picks OR or AND. aText carries no spaces of its own, but the
                                // forward clause ends with a space and the next append begins with
                                // one.
                                if (restrictString.Length > 0)
                                {
                                    if (count1 != 0)
                                    {
                                        restrictString.Append(aText);
                                    }
                                    else
                                    {
                                        if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                        {
                                            restrictString.Append(" OR ");
                                        }
                                        else
                                        {
                                            restrictString.Append(" AND ");
                                        }
                                    }
                                }
                                // The reverse subquery swaps the columns: it selects masterid
                                // where RestrictedObjectId is the current user, FormId is the
                                // AccountMaster value, and RestrictFormId carries the form filter.
                                // Its tail ') ) ' closes the subquery and the group opened by the
                                // forward clause.
                                restrictString.Append(" " + uniqueMasterId + " " + nText);
                                restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                restrictString.Append(" And RestrictedObjectId= ");
                                restrictString.Append(SessionInformation.UserMasterId);
                                if (isPartyRestriction)
                                {
                                    // Here the tail ')) )' closes the form list, then the
                                    // subquery, then the group.
                                    restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                       + ")) )");
                                }
                                else
                                {
                                    restrictString.Append(" And RestrictFormId = ");
                                    restrictString.Append(formId.ToString() + ") ) ");
                                }
                            }
                            else
                            {
                                // With count2 zero, the reverse clause is still written, and the
                                // unselected flag alone decides both joiner and keyword: OR with
                                // IN when true, AND with NOT IN when false. Example with count1 =
                                // 1, count2 = 0 and the flag true: ' ( col Not In(…) OR col IN(…)
                                // ) '.
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    if (restrictString.Length > 0)
                                    {
                                        // OR is written without spaces. The forward clause's
                                        // trailing space and the leading space of the next append
                                        // keep the words apart.
                                        restrictString.Append("OR");
                                    }
                                    restrictString.Append(" " + uniqueMasterId + " IN");
                                    restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And RestrictedObjectId= ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) )");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And RestrictFormId = ");
                                        restrictString.Append(formId.ToString() + ") ) ");
                                    }
                                }
                                else
                                {
                                    // AND with NOT IN removes every object whose masterid appears
                                    // in a row that names the current user as RestrictedObjectId
                                    // for this form.
                                    if (restrictString.Length > 0)
                                    {
                                        restrictString.Append("AND");
                                    }
                                    restrictString.Append(" " + uniqueMasterId + " NOT IN");
                                    restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And RestrictedObjectId= ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) )");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And RestrictFormId = ");
                                        restrictString.Append(formId.ToString() + ") ) ");
                                    }
                                }
                            }

                        }
                        else
                        {


                            // Allow mode for item forms ignores uniqueMasterId and filters on
                            // IGM.ItemGroupMasterId, so the query that receives this text needs a
                            // table or alias named IGM. The clause opens ' ((': the reverse clause
                            // closes the inner group, and the job-work clauses or the single ')'
                            // further down close the outer one.
                            if (count1 != 0)
                            {
                                // With count1 non-zero, nText is In here, so only item groups
                                // listed for the user pass this clause.
                                restrictString.Append(" (( IGM.ItemGroupMasterId " + nText);
                                restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                restrictString.Append(" And MasterId = ");
                                restrictString.Append(SessionInformation.UserMasterId);
                                if (isPartyRestriction)
                                {
                                    restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                    + ")) ");
                                }
                                else
                                {
                                    // Unlike the ordinary template, the form filter is the
                                    // ItemMaster value even when formId is JobWork. Job-work
                                    // browsing therefore reads item-master restriction rows for
                                    // its group clauses.
                                    restrictString.Append(" And FormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.ItemMaster).ToString() + ") ");
                                }
                            }
                            else
                            {
                                // With count1 zero, the keyword is IN when unselected data counts
                                // as restricted and NOT IN otherwise, as in the deny template.
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    restrictString.Append(" (( IGM.ItemGroupMasterId IN ");
                                    restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And MasterId = ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.ItemMaster).ToString() + ") ");
                                    }
                                }
                                else
                                {
                                    // The subquery is unchanged from the two sibling branches;
                                    // only the NOT IN keyword differs.
                                    restrictString.Append(" (( IGM.ItemGroupMasterId NOT IN");
                                    restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And MasterId = ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.ItemMaster).ToString() + ") ");
                                    }
                                }
                            }

                            // Reverse group clause. After a non-zero count1 its joiner is aText,
                            // which is OR in allow mode; otherwise the unselected flag chooses OR
                            // or AND.
                            if (count2 != 0)
                            {
                                if (restrictString.Length > 0)
                                {
                                    if (count1 != 0)
                                    {
                                        restrictString.Append(aText);
                                    }
                                    else
                                    {
                                        if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                        {
                                            restrictString.Append(" OR ");
                                        }
                                        else
                                        {
                                            restrictString.Append(" AND ");
                                        }
                                    }
                                }
                                // The clause ends with ') ) ', leaving only the outer parenthesis
                                // of ' ((' open. Balance for a non-job-work item form: ' ((' and
                                // '(Select' give 3, ') ' gives 2, '(Select' gives 3, ') )' gives
                                // 1, and the lone ')' further down gives 0.
                                restrictString.Append(" IGM.ItemGroupMasterId " + nText);
                                restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                restrictString.Append(" And RestrictedObjectId= ");
                                restrictString.Append(SessionInformation.UserMasterId);
                                if (isPartyRestriction)
                                {
                                    restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                       + ")) )");
                                }
                                else
                                {
                                    // RestrictFormId is again fixed to the ItemMaster value rather
                                    // than formId.
                                    restrictString.Append(" And RestrictFormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.ItemMaster).ToString() + ") ) ");
                                }
                            }
                            else
                            {
                                // With count2 zero in allow mode, the unselected flag chooses OR
                                // with IN or AND with NOT IN, and here each joiner is padded with
                                // spaces.
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    if (restrictString.Length > 0)
                                    {
                                        restrictString.Append(" OR ");
                                    }
                                    restrictString.Append(" IGM.ItemGroupMasterId IN ");
                                    restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And RestrictedObjectId= ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) )");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.ItemMaster).ToString() + ") ) ");
                                    }
                                }
                                else
                                {
                                    // In the AND with NOT IN path, a group listed with the user as
                                    // RestrictedObjectId is excluded even if the forward clause
                                    // let it through.
                                    if (restrictString.Length > 0)
                                    {
                                        restrictString.Append(" AND ");
                                    }
                                    restrictString.Append(" IGM.ItemGroupMasterId NOT IN ");
                                    restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And RestrictedObjectId= ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) )");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.ItemMaster).ToString() + ") ) ");
                                    }
                                }
                            }

                            // Job work adds a second pair of clauses, on ItemMasterId, after the
                            // group clauses and inside the outer ' ((' group. Other item forms
                            // only close that outer group.
                            if (formId == Convert.ToInt16(GlobalRepository.FormId.JobWork))
                            {
                                // A non-zero count3 writes ' OR ( ItemMasterId In(…': it always
                                // joins with OR, opens one more group, and filters rows recorded
                                // for the JobWork form. The outer query needs an ItemMasterId
                                // column.
                                if (count3 != 0)
                                {
                                    restrictString.Append(" OR ( ItemMasterId " + nText);
                                    restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And MasterId = ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ");
                                    }
                                    else
                                    {
                                        // The form filter for the item clauses is the JobWork
                                        // value, not formId, although on this path formId is
                                        // JobWork anyway.
                                        restrictString.Append(" And FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.JobWork).ToString() + ") ");
                                    }
                                }
                                else
                                {
                                    // With count3 zero, the unselected flag decides both the join
                                    // and the keyword for the item clause: ' OR ( ItemMasterId IN
                                    // ' when true, ' AND ( ItemMasterId NOT IN ' when false.
                                    if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                    {
                                        restrictString.Append(" OR ( ItemMasterId IN ");
                                        restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And MasterId = ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        if (isPartyRestriction)
                                        {
                                            restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) ");
                                        }
                                        else
                                        {
                                            restrictString.Append(" And FormId = ");
                                            restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.JobWork).ToString() + ") ");
                                        }
                                    }
                                    else
                                    {
                                        // AND here means a row must pass both the group clauses
                                        // and this item clause, while the OR paths above accept a
                                        // row that passes either.
                                        restrictString.Append(" AND ( ItemMasterId NOT IN ");
                                        restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And MasterId = ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        if (isPartyRestriction)
                                        {
                                            restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) ");
                                        }
                                        else
                                        {
                                            restrictString.Append(" And FormId = ");
                                            restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.JobWork).ToString() + ") ");
                                        }
                                    }
                                }

                                // count4 decides the reverse item clause. Its joiner follows
                                // count3 the same way the group joiner followed count1.
                                if (count4 != 0)
                                {
                                    if (restrictString.Length > 0)
                                    {
                                        if (count3 != 0)
                                        {
                                            restrictString.Append(aText);
                                        }
                                        else
                                        {
                                            if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                            {
                                                restrictString.Append(" OR ");
                                            }
                                            else
                                            {
                                                restrictString.Append(" AND ");
                                            }
                                        }
                                    }
                                    // The tail ') ) )' closes the subquery, the item group opened
                                    // by ' OR ( ' or ' AND ( ', and the outer ' ((' from the group
                                    // clauses, bringing the balance to zero.
                                    restrictString.Append(" ItemMasterId " + nText);
                                    restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And RestrictedObjectId= ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    // The party variant ends with ')) ))', one more closer than
                                    // the single-form tail, because the form list also needs
                                    // closing.
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ))");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.JobWork).ToString() + ") ) )");
                                    }
                                }
                                else
                                {
                                    if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                    {
                                        if (restrictString.Length > 0)
                                        {
                                            // OR and AND are appended here without spaces. The
                                            // preceding clause's trailing space and the leading
                                            // space of ' ItemMasterId' separate the words.
                                            restrictString.Append("OR");
                                        }
                                        restrictString.Append(" ItemMasterId IN ");
                                        restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And RestrictedObjectId= ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        if (isPartyRestriction)
                                        {
                                            restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) ))");
                                        }
                                        else
                                        {
                                            restrictString.Append(" And RestrictFormId = ");
                                            restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.JobWork).ToString() + ") ) )");
                                        }
                                    }
                                    else
                                    {
                                        if (restrictString.Length > 0)
                                        {
                                            restrictString.Append("AND");
                                        }
                                        restrictString.Append(" ItemMasterId NOT IN ");
                                        restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And RestrictedObjectId= ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        if (isPartyRestriction)
                                        {
                                            restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) ))");
                                        }
                                        else
                                        {
                                            restrictString.Append(" And RestrictFormId = ");
                                            restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.JobWork).ToString() + ") ) )");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Item master browsing without job-work clauses: this single
                                // parenthesis closes the outer ' ((' left open by the group
                                // clauses.
                                restrictString.Append(")");
                            }

                        }

                    }
                    else
                    {
                        // Forms other than item master and job work use the party template when
                        // isPartyRestriction is set or formId is PartyList. Every other form falls
                        // to the generic template in the final else.
                        if (isPartyRestriction || formId == Convert.ToInt16(GlobalRepository.FormId.PartyList))
                        {
                            // Deny mode in the party template has the same shape as the generic
                            // template, keyed on uniqueMasterId. The zero-count keywords here
                            // carry a trailing space before the subquery.
                            if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                            {
                                if (count1 != 0)
                                {
                                    // count1 non-zero: Not In over the forward subquery, opening
                                    // the ' ( ' group that the reverse clause closes.
                                    restrictString.Append(" ( " + uniqueMasterId + " " + nText);
                                    restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And MasterId = ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And FormId = ");
                                        // For a PartyList form without party restriction, rows
                                        // must carry formId itself.
                                        restrictString.Append(formId.ToString() + ") ");
                                    }
                                }
                                else
                                {
                                    // With count1 zero, IN keeps only listed objects when the
                                    // unselected flag is set; NOT IN drops them otherwise.
                                    if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                    {
                                        restrictString.Append(" ( " + uniqueMasterId + " IN ");
                                        restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And MasterId = ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        if (isPartyRestriction)
                                        {
                                            restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) ");
                                        }
                                        else
                                        {
                                            restrictString.Append(" And FormId = ");
                                            restrictString.Append(formId.ToString() + ") ");
                                        }
                                    }
                                    else
                                    {
                                        restrictString.Append(" ( " + uniqueMasterId + " NOT IN ");
                                        restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And MasterId = ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        if (isPartyRestriction)
                                        {
                                            restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) ");
                                        }
                                        else
                                        {
                                            restrictString.Append(" And FormId = ");
                                            restrictString.Append(formId.ToString() + ") ");
                                        }
                                    }
                                }

                                // Reverse clause, joined by aText after a non-zero count1,
                                // otherwise by the flag's OR or AND. It closes the group.
                                if (count2 != 0)
                                {
                                    if (restrictString.Length > 0)
                                    {
                                        if (count1 != 0)
                                        {
                                            restrictString.Append(aText);
                                        }
                                        else
                                        {
                                            if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                            {
                                                restrictString.Append(" OR ");
                                            }
                                            else
                                            {
                                                restrictString.Append(" AND ");
                                            }
                                        }
                                    }
                                    restrictString.Append(" " + uniqueMasterId + " " + nText);
                                    restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And RestrictedObjectId= ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                           + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                           + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                           + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                           + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                           + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                           + ")) )");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And RestrictFormId = ");
                                        // Single-form tail ') ) ': the subquery, then the group.
                                        restrictString.Append(formId.ToString() + ") ) ");
                                    }
                                }
                                else
                                {
                                    // With count2 zero, the flag picks ' OR ' with IN or ' AND '
                                    // with NOT IN. These joiners are padded with spaces, unlike
                                    // the generic template's.
                                    if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                    {
                                        if (restrictString.Length > 0)
                                        {
                                            restrictString.Append(" OR ");
                                        }
                                        restrictString.Append(" " + uniqueMasterId + " IN ");
                                        restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And RestrictedObjectId= ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        if (isPartyRestriction)
                                        {
                                            restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) )");
                                        }
                                        else
                                        {
                                            restrictString.Append(" And RestrictFormId = ");
                                            restrictString.Append(formId.ToString() + ") ) ");
                                        }
                                    }
                                    else
                                    {
                                        if (restrictString.Length > 0)
                                        {
                                            restrictString.Append(" AND ");
                                        }
                                        restrictString.Append(" " + uniqueMasterId + " NOT IN ");
                                        restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And RestrictedObjectId= ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        if (isPartyRestriction)
                                        {
                                            restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) )");
                                        }
                                        else
                                        {
                                            restrictString.Append(" And RestrictFormId = ");
                                            restrictString.Append(formId.ToString() + ") ) ");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Allow mode for parties filters on AGM.AccountGroupMasterId,
                                // which needs an AGM alias in the outer query, and always matches
                                // rows recorded for the PartyList form. isPartyRestriction does
                                // not switch these group clauses to the six-form list. The clause
                                // opens ' ((' as in the item template.
                                if (count1 != 0)
                                {
                                    restrictString.Append(" (( AGM.AccountGroupMasterId " + nText);
                                    restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And MasterId = ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    restrictString.Append(" And FormId = ");
                                    // The PartyList value and ') ' close the subquery, leaving
                                    // both parentheses of ' ((' open.
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.PartyList) + ") ");
                                }
                                else
                                {
                                    // With count1 zero, the flag picks IN or NOT IN for the
                                    // account-group forward clause.
                                    if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                    {
                                        restrictString.Append(" (( AGM.AccountGroupMasterId IN ");
                                        restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And MasterId = ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        restrictString.Append(" And FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.PartyList) + ") ");
                                    }
                                    else
                                    {
                                        restrictString.Append(" (( AGM.AccountGroupMasterId NOT IN ");
                                        restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And MasterId = ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        restrictString.Append(" And FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.PartyList) + ") ");
                                    }
                                }

                                // Reverse account-group clause. It closes the inner group and
                                // leaves the outer parenthesis for the AccountMasterId clauses or
                                // the ')' below.
                                if (count2 != 0)
                                {
                                    if (restrictString.Length > 0)
                                    {
                                        if (count1 != 0)
                                        {
                                            restrictString.Append(aText);
                                        }
                                        else
                                        {
                                            if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                            {
                                                restrictString.Append(" OR ");
                                            }
                                            else
                                            {
                                                restrictString.Append(" AND ");
                                            }
                                        }
                                    }
                                    restrictString.Append(" AGM.AccountGroupMasterId " + nText);
                                    restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And RestrictedObjectId= ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    restrictString.Append(" And RestrictFormId = ");
                                    // RestrictFormId is fixed to PartyList, and the tail ') ) '
                                    // closes the subquery and the inner group.
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.PartyList) + ") ) ");
                                }
                                else
                                {
                                    // With count2 zero, OR with IN or AND with NOT IN, chosen by
                                    // the unselected flag.
                                    if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                    {
                                        if (restrictString.Length > 0)
                                        {
                                            restrictString.Append(" OR ");
                                        }
                                        restrictString.Append(" AGM.AccountGroupMasterId IN ");
                                        restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And RestrictedObjectId= ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        restrictString.Append(" And RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.PartyList) + ") ) ");
                                    }
                                    else
                                    {
                                        if (restrictString.Length > 0)
                                        {
                                            restrictString.Append(" AND ");
                                        }
                                        restrictString.Append(" AGM.AccountGroupMasterId NOT IN ");
                                        restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And RestrictedObjectId= ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        restrictString.Append(" And RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.PartyList) + ") ) ");
                                    }
                                }

                                // With isPartyRestriction, the account-group clauses are followed
                                // by clauses on AccountMasterId that use the six-form list. A
                                // PartyList form without it just closes the outer group.
                                if (isPartyRestriction)
                                {
                                    if (count3 != 0)
                                    {
                                        // count3 non-zero: the clause joins with OR and opens a
                                        // group on AccountMasterId, filtered to the six journal
                                        // and invoice forms. The outer query needs an
                                        // AccountMasterId column.
                                        restrictString.Append(" OR ( AccountMasterId " + nText);
                                        restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And MasterId = ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ");
                                    }
                                    else
                                    {
                                        // With count3 zero, the flag chooses ' OR (
                                        // AccountMasterId IN ' or ' AND ( AccountMasterId NOT IN
                                        // '.
                                        if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                        {
                                            restrictString.Append(" OR ( AccountMasterId IN ");
                                            restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                            restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                            restrictString.Append(" And MasterId = ");
                                            restrictString.Append(SessionInformation.UserMasterId);
                                            restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) ");
                                        }
                                        else
                                        {
                                            // AND here requires a party to pass both its
                                            // account-group clauses and this account clause.
                                            restrictString.Append(" AND ( AccountMasterId NOT IN ");
                                            restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                            restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                            restrictString.Append(" And MasterId = ");
                                            restrictString.Append(SessionInformation.UserMasterId);
                                            restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) ");
                                        }
                                    }

                                    // count4 decides the reverse account clause. Its joiner
                                    // follows count3, as count2's joiner followed count1.
                                    if (count4 != 0)
                                    {
                                        if (restrictString.Length > 0)
                                        {
                                            if (count3 != 0)
                                            {
                                                restrictString.Append(aText);
                                            }
                                            else
                                            {
                                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                                {
                                                    restrictString.Append(" OR ");
                                                }
                                                else
                                                {
                                                    restrictString.Append(" AND ");
                                                }
                                            }
                                        }
                                        restrictString.Append(" AccountMasterId " + nText);
                                        restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                        restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                        restrictString.Append(" And RestrictedObjectId= ");
                                        restrictString.Append(SessionInformation.UserMasterId);
                                        // The tail ')) ))' closes the form list, the subquery, the
                                        // AccountMasterId group and the outer ' ((' group, in that
                                        // order.
                                        restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ))");
                                    }
                                    else
                                    {
                                        // With count4 zero, the flag picks ' OR ' with IN or ' AND
                                        // ' with NOT IN. Both paths end with the same four
                                        // closers.
                                        if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                        {
                                            if (restrictString.Length > 0)
                                            {
                                                restrictString.Append(" OR ");
                                            }
                                            restrictString.Append(" AccountMasterId IN ");
                                            restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                            restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                            restrictString.Append(" And RestrictedObjectId= ");
                                            restrictString.Append(SessionInformation.UserMasterId);
                                            restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) ))");
                                        }
                                        else
                                        {
                                            if (restrictString.Length > 0)
                                            {
                                                restrictString.Append(" AND ");
                                            }
                                            restrictString.Append(" AccountMasterId NOT IN ");
                                            restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                            restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                            restrictString.Append(" And RestrictedObjectId= ");
                                            restrictString.Append(SessionInformation.UserMasterId);
                                            restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                            + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                            + ")) ))");
                                        }

                                    }
                                }
                                else
                                {
                                    // PartyList without party restriction: this closes the outer '
                                    // ((' opened by the account-group clause.
                                    restrictString.Append(")");
                                }
                            }
                        }
                        else
                        {
                            // Generic template for every other form, in both modes: the same
                            // two-clause shape as the deny branches above, with nText and aText
                            // carrying the mode. In allow mode with count1 = 1 and count2 = 1 it
                            // gives ' ( col In(…) OR col In(…) ) '.
                            if (count1 != 0)
                            {
                                restrictString.Append(" ( " + uniqueMasterId + " " + nText);
                                restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                restrictString.Append(" And MasterId = ");
                                restrictString.Append(SessionInformation.UserMasterId);
                                if (isPartyRestriction)
                                {
                                    restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                    + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                    + ")) ");
                                }
                                else
                                {
                                    restrictString.Append(" And FormId = ");
                                    // Only restriction rows recorded for the caller's formId are
                                    // read.
                                    restrictString.Append(formId.ToString() + ") ");
                                }
                            }
                            else
                            {
                                // With count1 zero the keyword ignores the mode: IN when the
                                // unselected flag is set, NOT IN otherwise. Example with both
                                // counts zero and the flag true, for user 7: ' ( col IN(Select
                                // RestrictedObjectId … MasterId = 7 And FormId = formId) OR col
                                // IN(Select masterid … RestrictedObjectId= 7 And RestrictFormId =
                                // formId) ) '.
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    restrictString.Append(" ( " + uniqueMasterId + " IN");
                                    restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And MasterId = ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And FormId = ");
                                        restrictString.Append(formId.ToString() + ") ");
                                    }
                                }
                                else
                                {
                                    restrictString.Append(" ( " + uniqueMasterId + " NOT IN");
                                    restrictString.Append("(Select RestrictedObjectId From RestrictionMaster Where RestrictFormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And MasterId = ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And FormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) ");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And FormId = ");
                                        restrictString.Append(formId.ToString() + ") ");
                                    }
                                }
                            }

                            // Reverse clause on the same column. It is joined by aText after a
                            // non-zero count1 and closes the group.
                            if (count2 != 0)
                            {
                                if (restrictString.Length > 0)
                                {
                                    if (count1 != 0)
                                    {
                                        restrictString.Append(aText);
                                    }
                                    else
                                    {
                                        if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                        {
                                            restrictString.Append(" OR ");
                                        }
                                        else
                                        {
                                            restrictString.Append(" AND ");
                                        }
                                    }
                                }
                                restrictString.Append(" " + uniqueMasterId + " " + nText);
                                restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                restrictString.Append(" And RestrictedObjectId= ");
                                restrictString.Append(SessionInformation.UserMasterId);
                                if (isPartyRestriction)
                                {
                                    restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                       + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                       + ")) )");
                                }
                                else
                                {
                                    restrictString.Append(" And RestrictFormId = ");
                                    // Tail ') ) ' closes the subquery and the group opened by ' (
                                    // '.
                                    restrictString.Append(formId.ToString() + ") ) ");
                                }
                            }
                            else
                            {
                                // With count2 zero, OR with IN when the flag is set. OR is written
                                // without spaces, relying on the neighbouring spaces.
                                if (SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted)
                                {
                                    if (restrictString.Length > 0)
                                    {
                                        restrictString.Append("OR");
                                    }
                                    restrictString.Append(" " + uniqueMasterId + " IN");
                                    restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And RestrictedObjectId= ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) )");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And RestrictFormId = ");
                                        restrictString.Append(formId.ToString() + ") ) ");
                                    }
                                }
                                else
                                {
                                    // Otherwise AND with NOT IN, also written without spaces.
                                    if (restrictString.Length > 0)
                                    {
                                        restrictString.Append("AND");
                                    }
                                    restrictString.Append(" " + uniqueMasterId + " NOT IN");
                                    restrictString.Append("(Select masterid From RestrictionMaster Where FormId = ");
                                    restrictString.Append(Convert.ToInt32(GlobalRepository.FormId.AccountMaster));
                                    restrictString.Append(" And RestrictedObjectId= ");
                                    restrictString.Append(SessionInformation.UserMasterId);
                                    if (isPartyRestriction)
                                    {
                                        restrictString.Append(" And RestrictFormId In (" + Convert.ToInt16(GlobalRepository.FormId.CashJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.BankJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PartyJournal).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.SalesInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.PurchaseInvoice).ToString()
                                        + ", " + Convert.ToInt16(GlobalRepository.FormId.JournalVoucher).ToString()
                                        + ")) )");
                                    }
                                    else
                                    {
                                        restrictString.Append(" And RestrictFormId = ");
                                        restrictString.Append(formId.ToString() + ") ) ");
                                    }
                                }

                            }
                        }
                    }
                }

                // The layer passes run in a fixed order: item groups, then account groups, then
                // cost groups. Each works on the text left by the pass before it. A pass fires
                // only when its form matches, the text is non-empty, and the text contains the
                // column name, so detection is by substring, not by which template ran.
                if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                {
                    // In deny mode the templates write only uniqueMasterId, never IGM, so this
                    // pass fires only when the caller's column contains ItemGroupMasterId.
                    // String.Replace changes every occurrence: a column 'X.ItemGroupMasterId'
                    // becomes 'X.Layer1ItemGroupMasterId' in the first copy, Layer2 in the second
                    // and Layer3 in the third.
                    if ((formId == Convert.ToInt32(GlobalRepository.FormId.ItemMaster) || formId == Convert.ToInt32(GlobalRepository.FormId.JobWork)) && restrictString.Length > 0 && restrictString.ToString().Contains("ItemGroupMasterId"))
                    {
                        string restrictTemp = string.Empty;
                        // The text is captured before the builder is replaced, because all three
                        // copies are made from that one snapshot.
                        restrictTemp = restrictString.ToString();
                        restrictString = new StringBuilder();
                        restrictString.Append(restrictTemp.Replace("ItemGroupMasterId", "Layer1ItemGroupMasterId"));
                        // The copies are joined with AND and no outer parentheses, so an object
                        // must pass the restriction at each of the three layers. Each copy starts
                        // with its own ' ( ' group from the template.
                        restrictString.Append(" AND " + restrictTemp.Replace("ItemGroupMasterId", "Layer2ItemGroupMasterId"));
                        restrictString.Append(" AND " + restrictTemp.Replace("ItemGroupMasterId", "Layer3ItemGroupMasterId"));
                    }
                }
                else
                {
                    // In allow mode the item template always writes IGM.ItemGroupMasterId. For
                    // item and job-work forms this pass therefore runs whenever a user id was set.
                    if (formId == Convert.ToInt32(GlobalRepository.FormId.ItemMaster) || formId == Convert.ToInt32(GlobalRepository.FormId.JobWork))
                    {
                        if (restrictString.Length > 0 && restrictString.ToString().Contains("ItemGroupMasterId"))
                        {
                            string restrictTemp = string.Empty;
                            restrictTemp = restrictString.ToString();
                            restrictString = new StringBuilder();
                            // The copies are joined with OR inside one pair of parentheses, so
                            // passing at any layer is enough. The outer parentheses keep the OR
                            // chain from mixing with conditions around the fragment.
                            restrictString.Append("(");
                            restrictString.Append(restrictTemp.Replace("ItemGroupMasterId", "Layer1ItemGroupMasterId"));
                            restrictString.Append(" OR " + restrictTemp.Replace("ItemGroupMasterId", "Layer2ItemGroupMasterId"));
                            restrictString.Append(" OR " + restrictTemp.Replace("ItemGroupMasterId", "Layer3ItemGroupMasterId"));
                            restrictString.Append(")");
                        }
                    }
                }

                // Account-group layers: five copies, for PartyList forms or party restrictions.
                // The non-short-circuit | on two bools gives the same result as ||.
                if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                {
                    // In deny mode only the caller's column can supply AccountGroupMasterId. If
                    // the item pass already ran on the same text, for example an item form with
                    // isPartyRestriction and a column naming both, the three-way copy is copied
                    // again five ways, giving fifteen copies in all.
                    if ((formId == Convert.ToInt32(GlobalRepository.FormId.PartyList) | isPartyRestriction) && restrictString.Length > 0 && restrictString.ToString().Contains("AccountGroupMasterId"))
                    {
                        string restrictTemp = string.Empty;
                        restrictTemp = restrictString.ToString();
                        restrictString = new StringBuilder();

                        // Layer1 through Layer5 replace every AccountGroupMasterId occurrence in
                        // their copy. The copies are joined with AND, so every layer must pass.
                        restrictString.Append(restrictTemp.Replace("AccountGroupMasterId", "Layer1AccountGroupMasterId"));
                        restrictString.Append(" AND " + restrictTemp.Replace("AccountGroupMasterId", "Layer2AccountGroupMasterId"));
                        restrictString.Append(" AND " + restrictTemp.Replace("AccountGroupMasterId", "Layer3AccountGroupMasterId"));
                        restrictString.Append(" AND " + restrictTemp.Replace("AccountGroupMasterId", "Layer4AccountGroupMasterId"));
                        restrictString.Append(" AND " + restrictTemp.Replace("AccountGroupMasterId", "Layer5AccountGroupMasterId"));
                    }

                }
                else
                {
                    // In allow mode, the party template's AGM.AccountGroupMasterId triggers this
                    // pass whenever a PartyList form or a party restriction reached that template
                    // with a user set.
                    if ((formId == Convert.ToInt32(GlobalRepository.FormId.PartyList) | isPartyRestriction) && restrictString.Length > 0 && restrictString.ToString().Contains("AccountGroupMasterId"))
                    {
                        string restrictTemp = string.Empty;
                        restrictTemp = restrictString.ToString();
                        restrictString = new StringBuilder();
                        // Five copies, Layer1 to Layer5, joined with OR in one group, so a party
                        // passes when any of its account-group layers passes.
                        restrictString.Append("(");
                        restrictString.Append(restrictTemp.Replace("AccountGroupMasterId", "Layer1AccountGroupMasterId"));
                        restrictString.Append(" OR " + restrictTemp.Replace("AccountGroupMasterId", "Layer2AccountGroupMasterId"));
                        restrictString.Append(" OR " + restrictTemp.Replace("AccountGroupMasterId", "Layer3AccountGroupMasterId"));
                        restrictString.Append(" OR " + restrictTemp.Replace("AccountGroupMasterId", "Layer4AccountGroupMasterId"));
                        restrictString.Append(" OR " + restrictTemp.Replace("AccountGroupMasterId", "Layer5AccountGroupMasterId"));
                        restrictString.Append(")");
                    }
                }

                // Cost-group layers apply only to the ProfitAndLossAccount form. No template
                // writes CostGroupMasterId, so this pass depends entirely on the caller's
                // uniqueMasterId containing that name.
                if (!SessionInformation.ConsiderRestrictionDataAsAllowed)
                {
                    if ((formId == Convert.ToInt32(GlobalRepository.FormId.ProfitAndLossAccount)) && restrictString.Length > 0 && restrictString.ToString().Contains("CostGroupMasterId"))
                    {
                        string restrictTemp = string.Empty;
                        restrictTemp = restrictString.ToString();
                        restrictString = new StringBuilder();
                        // Three copies joined with AND, as with item groups in deny mode.
                        restrictString.Append(restrictTemp.Replace("CostGroupMasterId", "Layer1CostGroupMasterId"));
                        restrictString.Append(" AND " + restrictTemp.Replace("CostGroupMasterId", "Layer2CostGroupMasterId"));
                        restrictString.Append(" AND " + restrictTemp.Replace("CostGroupMasterId", "Layer3CostGroupMasterId"));
                    }
                }
                else
                {
                    if ((formId == Convert.ToInt32(GlobalRepository.FormId.ProfitAndLossAccount)) && restrictString.Length > 0 && restrictString.ToString().Contains("CostGroupMasterId"))
                    {
                        string restrictTemp = string.Empty;
                        restrictTemp = restrictString.ToString();
                        restrictString = new StringBuilder();
                        // Three copies joined with OR in one group, as with item groups in allow
                        // mode.
                        restrictString.Append("(");
                        restrictString.Append(restrictTemp.Replace("CostGroupMasterId", "Layer1CostGroupMasterId"));
                        restrictString.Append(" OR " + restrictTemp.Replace("CostGroupMasterId", "Layer2CostGroupMasterId"));
                        restrictString.Append(" OR " + restrictTemp.Replace("CostGroupMasterId", "Layer3CostGroupMasterId"));
                        restrictString.Append(")");
                    }
                }

                // Returns the final text. On the no-user path this is the empty string from the
                // untouched builder.
                return restrictString.ToString();
            }
            catch (Exception)
            {
                // throw; rethrows the caught exception with its original stack, so conversion or
                // session failures reach the caller unchanged.
                throw;
            }
        }
        #endregion

    }
}
