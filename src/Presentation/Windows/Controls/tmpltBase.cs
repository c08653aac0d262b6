#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using VellaNo.Business.Logic;
using VellaNo.Global;
using VellaNo.Presentation.Windows.Resources;

#endregion

#region VellaNo.Presentation.Windows.Controls
namespace VellaNo.Presentation.Windows.Controls
{
    /// <summary>
    /// The template of the program's windows.
    /// </summary>
    public class tmpltBase : Form
    {
        protected DataTable pvdtGridCriteria = new DataTable();
        protected DataTable pvdtGridSchemaDetails = new DataTable();
        protected DataTable pvdtUserWiseControlRights = new DataTable();
        protected ErrorProvider errpErrorProvider = new ErrorProvider();

        private DataRow setupRow;

        public short FormId { get; set; }

        /// <summary>
        /// The form whose kind of record this window serves, from its Setup row.
        /// </summary>
        public short BaseFormId { get; set; }

        /// <summary>
        /// The window's row of the Setup table; setting it sets BaseFormId.
        /// </summary>
        public DataRow SetupRow
        {
            get { return setupRow; }
            set
            {
                setupRow = value;
                BaseFormId = Convert.ToInt16(value["BaseFormId"]);
            }
        }

        /// <summary>
        /// The master table of the Setup row: its MasterTable less "UDF".
        /// </summary>
        protected string TableName
        {
            get
            {
                string masterTable = Convert.ToString(SetupRow["MasterTable"]);
                return masterTable.Substring(0, masterTable.IndexOf("UDF"));
            }
        }

        public decimal LoginDetailsTransactionId { get; set; }

        /// <summary>
        /// "user;since" of the other user who holds the record this window asked for.
        /// </summary>
        public string OtherUserLock { get; set; }

        /// <summary>
        /// The logged-in user's rows of UserWiseControlRights, read once per window.
        /// </summary>
        public DataTable FormRestrictions
        {
            get
            {
                if (pvdtUserWiseControlRights.Columns.Count == 0)
                {
                    pvdtUserWiseControlRights = (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT FormId, AllowView, AllowAdd, AllowEdit, AllowAmend, AllowDelete FROM UserWiseControlRights WHERE UserMasterId = @p0"
                        , GlobalRepository.Execute.DataTable, new object[] { SessionInformation.UserMasterId });
                }
                return pvdtUserWiseControlRights;
            }
        }

        public DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool flag)
        {
            return MessageBox.Show(this, text, Text, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Tells the user who holds the record, from OtherUserLock.
        /// </summary>
        public void ShowLoginDetailsTransactionIdMessage()
        {
            string[] holder = OtherUserLock.Split(';');
            ShowMessage(ResourceAccessor.GetString("OtherUserLock").Replace("<P1>", holder[0]).Replace("<P2>", holder[1]), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false);
        }

        /// <summary>
        /// True when the table has an AuthorizationRequired column.
        /// </summary>
        public bool AuthorizationRequiredCheck(string tableName)
        {
            return Convert.ToInt32(BLLGlobalFunction.ExecuteQuery("SELECT COUNT(1) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @p0 AND COLUMN_NAME = 'AuthorizationRequired'"
                , GlobalRepository.Execute.ExecuteScalar, new object[] { tableName })) > 0;
        }
    }
}
#endregion
