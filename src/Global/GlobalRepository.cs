/*
 * Holds the enumerations that the windows and the data layer pass between them, the colour table
 * that GetColor reads, and a session DataSet. FormId values double as short form ids, and
 * FormAction values are stored as bytes in the transaction log. Execute tells
 * BLLGlobalFunction.ExecuteQuery whether to return a DataTable, a scalar or an affected-row count.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;

#endregion

#region VellaNo.Global
namespace VellaNo.Global
{
    /// <summary>
    /// The program's shared enumerations, colours and session objects.
    /// </summary>
    public static class GlobalRepository
    {
        /// <summary>
        /// No values are given, so they run from 0 for New to 4 for Amend in declaration order.
        /// </summary>
        public enum FormMode { New, Add, Edit, Delete, Amend }

        /// <summary>
        /// Form ids. A form that the program names two or three ways has one value under all of
        /// its names, so Enum.ToString may give any of them. The names of a value are ordered so
        /// that Mono's Enum.ToString gives its master's table name where one of them is that.
        /// </summary>
        public enum FormId : short
        {
            /// <summary>
            /// The short underlying type matches the short formId parameters, so a value passes
            /// after a (short) cast.
            /// </summary>
            AccountMaster = 1,
            SupplierMaster = 2, Vendor = 2,
            CustomerMaster = 3, Customer = 3,
            EmployeeAccountMaster = 4, Employee = 4,
            CompetitorAccountMaster = 5,
            ProspectAccountMaster = 6,
            Account = 7,
            PartyGroup = 8,
            DayBookMaster = 10, Bank = 10,
            GroupDefinition = 11, AccountGroupMaster = 11,
            AssetMaster = 12, FixedAssetMaster = 12,
            ItemMaster = 13,
            SubItemGroupDefinition = 14, ItemGroupMaster = 14,
            /// <summary>
            /// Three names share 15, so they are one value. A switch may use only one of them,
            /// since C# rejects duplicate case labels, and comparing any two of them gives true.
            /// </summary>
            Consumption = 15, ConsumptionMaster = 15, ItemLedgerBook = 15,
            EquipmentMaster = 16,
            TaxMaster = 17,
            BranchMaster = 18, GodownType = 18,
            TransporterMaster = 19,
            UserMaster = 20, GeneralUser = 20,
            AccountLedgerBook = 21, CostGroupMaster = 21,
            City = 22, CityMaster = 22,
            DivisionMaster = 23, Division = 23,
            CompanyMaster = 24,
            GodownMaster = 25,
            ProcessMaster = 26,
            EmployeeCategoryMaster = 27, CategoryMaster = 27,
            PaymentTermMaster = 28,
            AssuredQualityLevelMaster = 29, AssuredQualityLevel = 29,
            Unit = 30, UnitMaster = 30,
            AccountGroup = 31,
            AccountGroup_Sub1 = 32,
            DemographicMaster = 33,
            GroupMaster = 34,
            GroupDefinition_Sub1 = 35,
            ItemGroupDefinition = 36,
            ReferenceMaster = 100,
            DepartmentMaster = 101,
            JobWork = 110,
            CashJournal = 111,
            BankJournal = 112,
            PartyJournal = 113,
            SalesInvoice = 114,
            PurchaseInvoice = 115,
            JournalVoucher = 116,
            LedgerAccount = 120,
            LedgerAccountGroup = 121,
            AssetLocation = 122,
            BankParty = 123,
            SimpleParty = 124,
            SimplePartyGroup = 125,
            PartyLedgerSummary = 130,
            UserLedgerSummary = 131,
            PartyList = 132,
            ProfitAndLossAccount = 133,
            User = 140,
            UserRestriction = 141,
            ManageLogBook = 150
        }

        public enum ControlColor { BrowseBorder, BrowseGroupBor, BrowseGroupHead, SearchGridBor, SearchGridHead, CMButton }

        /// <summary>
        /// Values start at 1, so the byte written to LoginDetailsTransaction.FormAction is never 0
        /// for a named action.
        /// </summary>
        public enum FormAction : byte { Entry = 1, InsertFromBrowse = 2, Modify = 3 }

        /// <summary>
        /// ExecuteQuery treats any value other than DataTable and ExecuteScalar as a non-query and
        /// returns the affected-row count.
        /// </summary>
        public enum Execute { DataTable, ExecuteScalar, ExecuteNonQuery }

        public enum SearchType : short { BrowseScreenSearch = 1 }

        public enum TransactionTypeFor { None }

        public enum GdType { All }

        public enum GridNames { None }

        public static class ClientTables
        {
            public enum Reference_Master_AttributesName { ReferenceMaster }
        }

        /// <summary>
        /// Objects kept for the running session; null until something stores them.
        /// </summary>
        public static DataSet SessionObjects { get; set; }

        /// <summary>
        /// Maps each ControlColor to a fixed Color; nothing is read from settings.
        /// </summary>
        public static Color GetColor(ControlColor controlColor)
        {
            switch (controlColor)
            {
                // The browse border and the context-menu button share one dark blue.
                case ControlColor.BrowseBorder:
                case ControlColor.CMButton:
                    return Color.FromArgb(24, 92, 155);
                case ControlColor.BrowseGroupHead:
                    return Color.FromArgb(159, 191, 234);
                case ControlColor.SearchGridHead:
                    return Color.FromArgb(237, 247, 255);
                case ControlColor.BrowseGroupBor:
                    return Color.Black;
                // SearchGridBor has no case of its own, so it falls here along with any other
                // value and comes back white.
                default:
                    return Color.White;
            }
        }
    }
}
#endregion
