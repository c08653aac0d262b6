/*
 * Builds the browse searches of the masters. Most classes here have a Search that sets the group
 * caption through its out parameter, then passes a fixed SELECT, its two matched columns and any
 * conditions to BLLGlobalFunction.SearchRows. SearchRows adds a WHERE of LIKE tests on one %text%
 * parameter and ANDs in each condition that is not blank. A few classes also run direct
 * ExecuteQuery calls: whole-table Get queries for the group hierarchies, a usage check on units,
 * and the item rows of one consumption amendment.
 */
#region Using Directives

using System;
using System.Data;

using VellaNo.Global;

#endregion

// The masters' searches. Each returns the master's rows whose code or name contains the typed
// text and that meet the browse's condition, under the table aliases that the browse's
// conditions name. Every result has the code and the name first (the browse sizes them to
// their contents), then the hidden UniqueMasterId and AuthorizationRequired (0 where the master
// has no authorization), and last a shown "Group Name" column (the browse makes the last column
// fill the grid) whose caption comes back in groupCaption.
// The flags that the browse passes as constants select nothing here.
#region VellaNo.Business.Logic
namespace VellaNo.Business.Logic
{
    public static class BLLAccountMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag, short searchType, decimal accountMasterId)
        {
            groupCaption = "Account Group";
            // CategoryMasterId and GSTNo sit before Group Name, which stays last. The inner join
            // leaves out any account whose AccountGroupMasterId has no group row. For example,
            // typing ab matches any code or account name containing ab, through the parameter
            // %ab%.
            return BLLGlobalFunction.SearchRows("SELECT AM.Code, AM.AccountName AS `Account Name`, AM.AccountMasterId AS UniqueMasterId, AM.AuthorizationRequired, AM.CategoryMasterId, AM.GSTNo, AGM.Description AS `Group Name`"
                + " FROM AccountMaster AM INNER JOIN AccountGroupMaster AGM ON AGM.AccountGroupMasterId = AM.AccountGroupMasterId", text, new[] { "AM.Code", "AM.AccountName" }, condition);
        }
    }

    public static class BLLBookMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Book Type";
            // The book's own BookType is shown as the group, so no join is needed.
            return BLLGlobalFunction.SearchRows("SELECT BM.Code, BM.BookName AS `Book Name`, BM.BookMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, BM.BookType AS `Group Name` FROM BookMaster BM"
                , text, new[] { "BM.Code", "BM.BookName" }, condition);
        }
    }

    public static class BLLAccountGroupMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Parent Group";
            // The self-join on AccountGroupMaster needs the AGM prefix on the matched columns,
            // because PAGM has a Description too. The left join keeps top-level groups, whose
            // Group Name is then null. AccountGroupMasterId is returned twice, once under the name
            // UniqueMasterId.
            return BLLGlobalFunction.SearchRows("SELECT AGM.Code, AGM.Description, AGM.AccountGroupMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, AGM.AccountGroupMasterId, PAGM.Description AS `Group Name`"
                + " FROM AccountGroupMaster AGM LEFT JOIN AccountGroupMaster PAGM ON PAGM.AccountGroupMasterId = AGM.ParentAccountGroupMasterId", text, new[] { "AGM.Code", "AGM.Description" }, condition);
        }

        /// <summary>
        /// Every account group with its parent and its balance-sheet nature.
        /// </summary>
        public static DataTable Get(decimal accountGroupMasterId, string pattern)
        {
            // No parameters are passed, so ExecuteQuery adds none. Rows come sorted by
            // Description, and each one names its parent through ParentAccountGroupMasterId, so
            // the whole tree can be rebuilt from this one table.
            return (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT AccountGroupMasterId, Description, ParentAccountGroupMasterId, Nature FROM AccountGroupMaster ORDER BY Description", GlobalRepository.Execute.DataTable, null);
        }
    }

    public static class BLLAssetMaster
    {
        public static DataTable Search(decimal assetMasterId, string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Location";
            // The asset's own Location text is the group column.
            return BLLGlobalFunction.SearchRows("SELECT AM.Code, AM.AssetName AS `Asset Name`, AM.AssetMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, AM.Location AS `Group Name` FROM AssetMaster AM"
                , text, new[] { "AM.Code", "AM.AssetName" }, condition);
        }
    }

    public static class BLLItemMaster
    {
        /// <summary>
        /// Both the restriction text and the condition are applied.
        /// </summary>
        public static DataTable Search(short formId, string text, string restriction, out string groupCaption, bool flag, string condition)
        {
            groupCaption = "Item Group";
            // Both inner joins must find a row, so an item whose group or unit is missing never
            // appears. The extra Unit column stands before Group Name. restriction and condition
            // are each ANDed in their own parentheses only when not blank, so either may be empty
            // or null.
            return BLLGlobalFunction.SearchRows("SELECT IM.Code, IM.ItemName AS `Item Name`, IM.ItemMasterId AS UniqueMasterId, IM.AuthorizationRequired, IM.CategoryMasterId, UM.UnitName AS Unit, IGM.Description AS `Group Name`"
                + " FROM ItemMaster IM INNER JOIN ItemGroupMaster IGM ON IGM.ItemGroupMasterId = IM.ItemGroupMasterId INNER JOIN UnitMaster UM ON UM.UnitMasterId = IM.UnitMasterId"
                , text, new[] { "IM.Code", "IM.ItemName" }, restriction, condition);
        }
    }

    public static class BLLItemGroupMaster
    {
        public static DataTable Search(decimal itemGroupMasterId, string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Parent Group";
            // As with account groups, the left self-join keeps top-level item groups with a null
            // Group Name, and the IGM prefix keeps Description from clashing with PIGM's.
            return BLLGlobalFunction.SearchRows("SELECT IGM.Code, IGM.Description, IGM.ItemGroupMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, PIGM.Description AS `Group Name`"
                + " FROM ItemGroupMaster IGM LEFT JOIN ItemGroupMaster PIGM ON PIGM.ItemGroupMasterId = IGM.ParentItemGroupMasterId", text, new[] { "IGM.Code", "IGM.Description" }, condition);
        }

        /// <summary>
        /// Every item group with its parent.
        /// </summary>
        public static DataTable Get(decimal itemGroupMasterId, string pattern, bool flag)
        {
            // Returns the whole table unfiltered and sorted by Description; each row's
            // ParentItemGroupMasterId links it to its parent.
            return (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT ItemGroupMasterId, Description, ParentItemGroupMasterId FROM ItemGroupMaster ORDER BY Description", GlobalRepository.Execute.DataTable, null);
        }
    }

    public static class BLLConsumptionMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Parent Item";
            // Here ParentItemMasterId stands between UniqueMasterId and AuthorizationRequired, and
            // AmendNo follows them. The inner join drops any consumption whose parent item is
            // missing, and Group Name shows that parent item's name.
            return BLLGlobalFunction.SearchRows("SELECT CM.Code, CM.Description, CM.ConsumptionMasterId AS UniqueMasterId, CM.ParentItemMasterId, 0 AS AuthorizationRequired, CM.AmendNo, IM.ItemName AS `Group Name`"
                + " FROM ConsumptionMaster CM INNER JOIN ItemMaster IM ON IM.ItemMasterId = CM.ParentItemMasterId", text, new[] { "CM.Code", "CM.Description" }, condition);
        }
    }

    public static class BLLEquipmentMaster
    {
        public static DataTable Search(short formId, string text, string condition, bool flag, out string groupCaption, bool flag2, string processCondition, decimal id1, decimal id2, decimal id3, bool flag3)
        {
            groupCaption = "Equipment Type";
            // The equipment's EquipmentType text serves as the group; only code and equipment name
            // are matched.
            return BLLGlobalFunction.SearchRows("SELECT EM.Code, EM.EquipmentName AS `Equipment Name`, EM.EquipmentMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, EM.EquipmentType AS `Group Name` FROM EquipmentMaster EM"
                , text, new[] { "EM.Code", "EM.EquipmentName" }, condition);
        }
    }

    public static class BLLTaxMaster
    {
        public static DataTable Search(short formId, string text, string condition, GlobalRepository.TransactionTypeFor transactionTypeFor, bool flag, out string groupCaption, bool flag2)
        {
            groupCaption = "Tax Type";
            // TaxType text serves as the group; TM is this method's alias for TaxMaster.
            return BLLGlobalFunction.SearchRows("SELECT TM.Code, TM.TaxName AS `Tax Name`, TM.TaxMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, TM.TaxType AS `Group Name` FROM TaxMaster TM"
                , text, new[] { "TM.Code", "TM.TaxName" }, condition);
        }
    }

    public static class BLLGodownMaster
    {
        /// <summary>
        /// Branches and godowns share the table; the restriction text tells them apart.
        /// </summary>
        public static DataTable Search(string text, string restriction, short formId, GlobalRepository.GdType gdType, out string groupCaption, bool flag, string condition)
        {
            groupCaption = "Location";
            // GodownName is shown under the caption Name. Branch rows and godown rows are kept
            // apart only by what restriction adds; when it is blank, both kinds are returned.
            return BLLGlobalFunction.SearchRows("SELECT GM.Code, GM.GodownName AS Name, GM.GodownMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, GM.Location AS `Group Name` FROM GodownMaster GM"
                , text, new[] { "GM.Code", "GM.GodownName" }, restriction, condition);
        }
    }

    public static class BLLTranporterMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "City";
            // The transporter's City text is the group; TM here stands for TransporterMaster.
            return BLLGlobalFunction.SearchRows("SELECT TM.Code, TM.TransporterName AS `Transporter Name`, TM.TransporterMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, TM.City AS `Group Name` FROM TransporterMaster TM"
                , text, new[] { "TM.Code", "TM.TransporterName" }, condition);
        }
    }

    public static class BLLUserMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "User Type";
            // UserMaster is queried without an alias, so the matched columns UserName and FullName
            // are unqualified, and the first column is the user name rather than a code.
            return BLLGlobalFunction.SearchRows("SELECT UserName AS `User Name`, FullName AS `Full Name`, UserMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, UserType AS `Group Name` FROM UserMaster"
                , text, new[] { "UserName", "FullName" }, condition);
        }
    }

    public static class BLLDepartmentMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Section";
            // Section text is the group; DM here stands for DepartmentMaster.
            return BLLGlobalFunction.SearchRows("SELECT DM.Code, DM.DepartmentName AS `Department Name`, DM.DepartmentMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, DM.Section AS `Group Name` FROM DepartmentMaster DM"
                , text, new[] { "DM.Code", "DM.DepartmentName" }, condition);
        }
    }

    public static class BLLCostGroupMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag, bool flag2)
        {
            groupCaption = "Parent Group";
            // The left self-join on ParentCostGroupMasterId keeps top-level cost groups, and their
            // Group Name is null.
            return BLLGlobalFunction.SearchRows("SELECT CGM.Code, CGM.CostGroupName AS `Cost Group Name`, CGM.CostGroupMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, PCGM.CostGroupName AS `Group Name`"
                + " FROM CostGroupMaster CGM LEFT JOIN CostGroupMaster PCGM ON PCGM.CostGroupMasterId = CGM.ParentCostGroupMasterId", text, new[] { "CGM.Code", "CGM.CostGroupName" }, condition);
        }

        /// <summary>
        /// Every cost group with its parent.
        /// </summary>
        public static DataTable Get(bool flag)
        {
            // Returns every cost group, sorted by name, with the parent link needed to place it in
            // the hierarchy.
            return (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT CostGroupMasterId, CostGroupName, ParentCostGroupMasterId FROM CostGroupMaster ORDER BY CostGroupName", GlobalRepository.Execute.DataTable, null);
        }
    }

    public static class BLLCityMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "State";
            // The State text is the group of a city.
            return BLLGlobalFunction.SearchRows("SELECT CM.Code, CM.CityName AS `City Name`, CM.CityMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, CM.State AS `Group Name` FROM CityMaster CM"
                , text, new[] { "CM.Code", "CM.CityName" }, condition);
        }
    }

    public static class BLLDivisionMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Region";
            // Region text is the group; DM here stands for DivisionMaster, not DepartmentMaster.
            return BLLGlobalFunction.SearchRows("SELECT DM.Code, DM.DivisionName AS `Division Name`, DM.DivisionMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, DM.Region AS `Group Name` FROM DivisionMaster DM"
                , text, new[] { "DM.Code", "DM.DivisionName" }, condition);
        }
    }

    public static class BLLCompanyMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "City";
            // CityMaster takes the alias CTM because CM already names CompanyMaster. Companies
            // whose CityMasterId has no city row are left out by the inner join.
            return BLLGlobalFunction.SearchRows("SELECT CM.Code, CM.CompanyName AS `Company Name`, CM.CompanyMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, CTM.CityName AS `Group Name`"
                + " FROM CompanyMaster CM INNER JOIN CityMaster CTM ON CTM.CityMasterId = CM.CityMasterId"
                , text, new[] { "CM.Code", "CM.CompanyName" }, condition);
        }
    }

    public static class BLLProcessMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Process Type";
            // ProcessType text is the group.
            return BLLGlobalFunction.SearchRows("SELECT PM.Code, PM.ProcessName AS `Process Name`, PM.ProcessMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, PM.ProcessType AS `Group Name` FROM ProcessMaster PM"
                , text, new[] { "PM.Code", "PM.ProcessName" }, condition);
        }
    }

    public static class BLLCategoryMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, decimal categoryMasterId)
        {
            groupCaption = "Category Type";
            // CategoryType text is the group; categories are also what
            // CategoryAuthorizationDetails grants authorization by.
            return BLLGlobalFunction.SearchRows("SELECT CM.Code, CM.CategoryName AS `Category Name`, CM.CategoryMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, CM.CategoryType AS `Group Name` FROM CategoryMaster CM"
                , text, new[] { "CM.Code", "CM.CategoryName" }, condition);
        }
    }

    public static class BLLPaymentTermMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Term Type";
            // TermType text is the group, and Description is matched as the name.
            return BLLGlobalFunction.SearchRows("SELECT PTM.Code, PTM.Description, PTM.PaymentTermMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, PTM.TermType AS `Group Name` FROM PaymentTermMaster PTM"
                , text, new[] { "PTM.Code", "PTM.Description" }, condition);
        }
    }

    public static class BLLAssuredQualityLevelMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Quality Standard";
            // The Standard column is shown as the group, under the caption Quality Standard.
            return BLLGlobalFunction.SearchRows("SELECT AQLM.Code, AQLM.Description, AQLM.AssuredQualityLevelMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, AQLM.Standard AS `Group Name` FROM AssuredQualityLevelMaster AQLM"
                , text, new[] { "AQLM.Code", "AQLM.Description" }, condition);
        }
    }

    public static class BLLUnitMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Unit Type";
            // UnitType text is the group.
            return BLLGlobalFunction.SearchRows("SELECT UM.Code, UM.UnitName AS `Unit Name`, UM.UnitMasterId AS UniqueMasterId, 0 AS AuthorizationRequired, UM.UnitType AS `Group Name` FROM UnitMaster UM"
                , text, new[] { "UM.Code", "UM.UnitName" }, condition);
        }

        /// <summary>
        /// True when an item other than exceptItemMasterId has the unit as its alternate unit.
        /// </summary>
        public static bool AllowDeleteRecord(decimal unitMasterId, decimal exceptItemMasterId)
        {
            // Only the AlternateUnitMasterId column is counted. Any count above zero gives true: a
            // count of 2 gives true, and 0 gives false.
            return Convert.ToInt32(BLLGlobalFunction.ExecuteQuery("SELECT COUNT(1) FROM ItemMaster WHERE AlternateUnitMasterId = @p0 AND ItemMasterId <> @p1"
                , GlobalRepository.Execute.ExecuteScalar, new object[] { unitMasterId, exceptItemMasterId })) > 0;
        }
    }

    public static class BLLReferenceMaster
    {
        /// <summary>
        /// A reference master's rows stand in its own table ReferenceMaster_&lt;formId&gt;.
        /// </summary>
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag, int formId)
        {
            groupCaption = "Remark";
            // The table name is built from the number: formId 100 gives ReferenceMaster_100, whose
            // key column is then read as ReferenceMaster_100Id.
            string table = "ReferenceMaster_" + formId;
            // Every such table must therefore have Code, Description and Remark columns and a key
            // named after the table.
            return BLLGlobalFunction.SearchRows("SELECT RM.Code, RM.Description, RM." + table + "Id AS UniqueMasterId, 0 AS AuthorizationRequired, RM.Remark AS `Group Name` FROM " + table + " RM"
                , text, new[] { "RM.Code", "RM.Description" }, condition);
        }
    }

    public static class BLLWorkOrder
    {
        /// <summary>
        /// The items of amendment amendNo of a consumption, with the codes that place each under
        /// its parent.
        /// </summary>
        public static DataTable WorkOrderConsumptionDetailsGet(decimal parentItemMasterId, decimal consumptionMasterId, decimal workOrderId, int percentage, int formId, char mode, short amendNo, int processMasterId)
        {
            // Rows are picked by consumption and amendment number only and come ordered by
            // ChildCode. The inner join leaves out any line whose item is missing from ItemMaster.
            return (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT CD.ParentCode, CD.ChildCode, IM.ItemName, CD.Quantity FROM ConsumptionDetails CD INNER JOIN ItemMaster IM ON IM.ItemMasterId = CD.ItemMasterId"
                + " WHERE CD.ConsumptionMasterId = @p0 AND CD.ConsumptionMasterAmendNo = @p1 ORDER BY CD.ChildCode", GlobalRepository.Execute.DataTable, new object[] { consumptionMasterId, amendNo });
        }
    }
}
#endregion
