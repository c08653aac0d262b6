#region Using Directives

using System;
using System.Data;

using VellaNo.Global;

#endregion

// The masters' searches. Each returns the master's rows whose code or name contains the typed
// text and that meet the browse's condition, under the table aliases that the browse's
// conditions name. Every result has UniqueMasterId, AuthorizationRequired (0 where the master
// has no authorization) and a "Group Name" column whose caption comes back in groupCaption.
// The flags that the browse passes as constants select nothing here.
#region VellaNo.Business.Logic
namespace VellaNo.Business.Logic
{
    public static class BLLAccountMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag, short searchType, decimal accountMasterId)
        {
            groupCaption = "Account Group";
            return BLLGlobalFunction.SearchRows("SELECT AM.AccountMasterId AS UniqueMasterId, AM.Code, AM.AccountName AS `Account Name`, AGM.Description AS `Group Name`, AM.GSTNo, AM.AuthorizationRequired, AM.CategoryMasterId"
                + " FROM AccountMaster AM INNER JOIN AccountGroupMaster AGM ON AGM.AccountGroupMasterId = AM.AccountGroupMasterId", text, new[] { "AM.Code", "AM.AccountName" }, condition);
        }
    }

    public static class BLLBookMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Book Type";
            return BLLGlobalFunction.SearchRows("SELECT BM.BookMasterId AS UniqueMasterId, BM.Code, BM.BookName AS `Book Name`, BM.BookType AS `Group Name`, 0 AS AuthorizationRequired FROM BookMaster BM"
                , text, new[] { "BM.Code", "BM.BookName" }, condition);
        }
    }

    public static class BLLAccountGroupMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Parent Group";
            return BLLGlobalFunction.SearchRows("SELECT AGM.AccountGroupMasterId AS UniqueMasterId, AGM.AccountGroupMasterId, AGM.Code, AGM.Description, PAGM.Description AS `Group Name`, 0 AS AuthorizationRequired"
                + " FROM AccountGroupMaster AGM LEFT JOIN AccountGroupMaster PAGM ON PAGM.AccountGroupMasterId = AGM.ParentAccountGroupMasterId", text, new[] { "AGM.Code", "AGM.Description" }, condition);
        }

        /// <summary>
        /// Every account group with its parent and its balance-sheet nature.
        /// </summary>
        public static DataTable Get(decimal accountGroupMasterId, string pattern)
        {
            return (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT AccountGroupMasterId, Description, ParentAccountGroupMasterId, Nature FROM AccountGroupMaster ORDER BY Description", GlobalRepository.Execute.DataTable, null);
        }
    }

    public static class BLLAssetMaster
    {
        public static DataTable Search(decimal assetMasterId, string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Location";
            return BLLGlobalFunction.SearchRows("SELECT AM.AssetMasterId AS UniqueMasterId, AM.Code, AM.AssetName AS `Asset Name`, AM.Location AS `Group Name`, 0 AS AuthorizationRequired FROM AssetMaster AM"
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
            return BLLGlobalFunction.SearchRows("SELECT IM.ItemMasterId AS UniqueMasterId, IM.Code, IM.ItemName AS `Item Name`, IGM.Description AS `Group Name`, UM.UnitName AS Unit, IM.AuthorizationRequired, IM.CategoryMasterId"
                + " FROM ItemMaster IM INNER JOIN ItemGroupMaster IGM ON IGM.ItemGroupMasterId = IM.ItemGroupMasterId INNER JOIN UnitMaster UM ON UM.UnitMasterId = IM.UnitMasterId"
                , text, new[] { "IM.Code", "IM.ItemName" }, restriction, condition);
        }
    }

    public static class BLLItemGroupMaster
    {
        public static DataTable Search(decimal itemGroupMasterId, string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Parent Group";
            return BLLGlobalFunction.SearchRows("SELECT IGM.ItemGroupMasterId AS UniqueMasterId, IGM.Code, IGM.Description, PIGM.Description AS `Group Name`, 0 AS AuthorizationRequired"
                + " FROM ItemGroupMaster IGM LEFT JOIN ItemGroupMaster PIGM ON PIGM.ItemGroupMasterId = IGM.ParentItemGroupMasterId", text, new[] { "IGM.Code", "IGM.Description" }, condition);
        }

        /// <summary>
        /// Every item group with its parent.
        /// </summary>
        public static DataTable Get(decimal itemGroupMasterId, string pattern, bool flag)
        {
            return (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT ItemGroupMasterId, Description, ParentItemGroupMasterId FROM ItemGroupMaster ORDER BY Description", GlobalRepository.Execute.DataTable, null);
        }
    }

    public static class BLLConsumptionMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Parent Item";
            return BLLGlobalFunction.SearchRows("SELECT CM.ConsumptionMasterId AS UniqueMasterId, CM.Code, CM.Description, IM.ItemName AS `Group Name`, CM.AmendNo, CM.ParentItemMasterId, 0 AS AuthorizationRequired"
                + " FROM ConsumptionMaster CM INNER JOIN ItemMaster IM ON IM.ItemMasterId = CM.ParentItemMasterId", text, new[] { "CM.Code", "CM.Description" }, condition);
        }
    }

    public static class BLLEquipmentMaster
    {
        public static DataTable Search(short formId, string text, string condition, bool flag, out string groupCaption, bool flag2, string processCondition, decimal id1, decimal id2, decimal id3, bool flag3)
        {
            groupCaption = "Equipment Type";
            return BLLGlobalFunction.SearchRows("SELECT EM.EquipmentMasterId AS UniqueMasterId, EM.Code, EM.EquipmentName AS `Equipment Name`, EM.EquipmentType AS `Group Name`, 0 AS AuthorizationRequired FROM EquipmentMaster EM"
                , text, new[] { "EM.Code", "EM.EquipmentName" }, condition);
        }
    }

    public static class BLLTaxMaster
    {
        public static DataTable Search(short formId, string text, string condition, GlobalRepository.TransactionTypeFor transactionTypeFor, bool flag, out string groupCaption, bool flag2)
        {
            groupCaption = "Tax Type";
            return BLLGlobalFunction.SearchRows("SELECT TM.TaxMasterId AS UniqueMasterId, TM.Code, TM.TaxName AS `Tax Name`, TM.TaxType AS `Group Name`, 0 AS AuthorizationRequired FROM TaxMaster TM"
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
            return BLLGlobalFunction.SearchRows("SELECT GM.GodownMasterId AS UniqueMasterId, GM.Code, GM.GodownName AS Name, GM.Location AS `Group Name`, 0 AS AuthorizationRequired FROM GodownMaster GM"
                , text, new[] { "GM.Code", "GM.GodownName" }, restriction, condition);
        }
    }

    public static class BLLTranporterMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "City";
            return BLLGlobalFunction.SearchRows("SELECT TM.TransporterMasterId AS UniqueMasterId, TM.Code, TM.TransporterName AS `Transporter Name`, TM.City AS `Group Name`, 0 AS AuthorizationRequired FROM TransporterMaster TM"
                , text, new[] { "TM.Code", "TM.TransporterName" }, condition);
        }
    }

    public static class BLLUserMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "User Type";
            return BLLGlobalFunction.SearchRows("SELECT UserMasterId AS UniqueMasterId, UserName AS `User Name`, FullName AS `Full Name`, UserType AS `Group Name`, 0 AS AuthorizationRequired FROM UserMaster"
                , text, new[] { "UserName", "FullName" }, condition);
        }
    }

    public static class BLLDepartmentMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Section";
            return BLLGlobalFunction.SearchRows("SELECT DM.DepartmentMasterId AS UniqueMasterId, DM.Code, DM.DepartmentName AS `Department Name`, DM.Section AS `Group Name`, 0 AS AuthorizationRequired FROM DepartmentMaster DM"
                , text, new[] { "DM.Code", "DM.DepartmentName" }, condition);
        }
    }

    public static class BLLCostGroupMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag, bool flag2)
        {
            groupCaption = "Parent Group";
            return BLLGlobalFunction.SearchRows("SELECT CGM.CostGroupMasterId AS UniqueMasterId, CGM.Code, CGM.CostGroupName AS `Cost Group Name`, PCGM.CostGroupName AS `Group Name`, 0 AS AuthorizationRequired"
                + " FROM CostGroupMaster CGM LEFT JOIN CostGroupMaster PCGM ON PCGM.CostGroupMasterId = CGM.ParentCostGroupMasterId", text, new[] { "CGM.Code", "CGM.CostGroupName" }, condition);
        }

        /// <summary>
        /// Every cost group with its parent.
        /// </summary>
        public static DataTable Get(bool flag)
        {
            return (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT CostGroupMasterId, CostGroupName, ParentCostGroupMasterId FROM CostGroupMaster ORDER BY CostGroupName", GlobalRepository.Execute.DataTable, null);
        }
    }

    public static class BLLCityMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "State";
            return BLLGlobalFunction.SearchRows("SELECT CM.CityMasterId AS UniqueMasterId, CM.Code, CM.CityName AS `City Name`, CM.State AS `Group Name`, 0 AS AuthorizationRequired FROM CityMaster CM"
                , text, new[] { "CM.Code", "CM.CityName" }, condition);
        }
    }

    public static class BLLDivisionMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Region";
            return BLLGlobalFunction.SearchRows("SELECT DM.DivisionMasterId AS UniqueMasterId, DM.Code, DM.DivisionName AS `Division Name`, DM.Region AS `Group Name`, 0 AS AuthorizationRequired FROM DivisionMaster DM"
                , text, new[] { "DM.Code", "DM.DivisionName" }, condition);
        }
    }

    public static class BLLCompanyMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "City";
            return BLLGlobalFunction.SearchRows("SELECT CM.CompanyMasterId AS UniqueMasterId, CM.Code, CM.CompanyName AS `Company Name`, CTM.CityName AS `Group Name`, 0 AS AuthorizationRequired"
                + " FROM CompanyMaster CM INNER JOIN CityMaster CTM ON CTM.CityMasterId = CM.CityMasterId"
                , text, new[] { "CM.Code", "CM.CompanyName" }, condition);
        }
    }

    public static class BLLProcessMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Process Type";
            return BLLGlobalFunction.SearchRows("SELECT PM.ProcessMasterId AS UniqueMasterId, PM.Code, PM.ProcessName AS `Process Name`, PM.ProcessType AS `Group Name`, 0 AS AuthorizationRequired FROM ProcessMaster PM"
                , text, new[] { "PM.Code", "PM.ProcessName" }, condition);
        }
    }

    public static class BLLCategoryMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, decimal categoryMasterId)
        {
            groupCaption = "Category Type";
            return BLLGlobalFunction.SearchRows("SELECT CM.CategoryMasterId AS UniqueMasterId, CM.Code, CM.CategoryName AS `Category Name`, CM.CategoryType AS `Group Name`, 0 AS AuthorizationRequired FROM CategoryMaster CM"
                , text, new[] { "CM.Code", "CM.CategoryName" }, condition);
        }
    }

    public static class BLLPaymentTermMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Term Type";
            return BLLGlobalFunction.SearchRows("SELECT PTM.PaymentTermMasterId AS UniqueMasterId, PTM.Code, PTM.Description, PTM.TermType AS `Group Name`, 0 AS AuthorizationRequired FROM PaymentTermMaster PTM"
                , text, new[] { "PTM.Code", "PTM.Description" }, condition);
        }
    }

    public static class BLLAssuredQualityLevelMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Quality Standard";
            return BLLGlobalFunction.SearchRows("SELECT AQLM.AssuredQualityLevelMasterId AS UniqueMasterId, AQLM.Code, AQLM.Description, AQLM.Standard AS `Group Name`, 0 AS AuthorizationRequired FROM AssuredQualityLevelMaster AQLM"
                , text, new[] { "AQLM.Code", "AQLM.Description" }, condition);
        }
    }

    public static class BLLUnitMaster
    {
        public static DataTable Search(string text, string condition, out string groupCaption, bool flag)
        {
            groupCaption = "Unit Type";
            return BLLGlobalFunction.SearchRows("SELECT UM.UnitMasterId AS UniqueMasterId, UM.Code, UM.UnitName AS `Unit Name`, UM.UnitType AS `Group Name`, 0 AS AuthorizationRequired FROM UnitMaster UM"
                , text, new[] { "UM.Code", "UM.UnitName" }, condition);
        }

        /// <summary>
        /// True when an item other than exceptItemMasterId has the unit as its alternate unit.
        /// </summary>
        public static bool AllowDeleteRecord(decimal unitMasterId, decimal exceptItemMasterId)
        {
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
            string table = "ReferenceMaster_" + formId;
            return BLLGlobalFunction.SearchRows("SELECT RM." + table + "Id AS UniqueMasterId, RM.Code, RM.Description, RM.Remark AS `Group Name`, 0 AS AuthorizationRequired FROM " + table + " RM"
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
            return (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT CD.ParentCode, CD.ChildCode, IM.ItemName, CD.Quantity FROM ConsumptionDetails CD INNER JOIN ItemMaster IM ON IM.ItemMasterId = CD.ItemMasterId"
                + " WHERE CD.ConsumptionMasterId = @p0 AND CD.ConsumptionMasterAmendNo = @p1 ORDER BY CD.ChildCode", GlobalRepository.Execute.DataTable, new object[] { consumptionMasterId, amendNo });
        }
    }
}
#endregion
