#region Using Directives

using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using VellaNo.Business.Logic;
using VellaNo.Global;

#endregion

#region VellaNo.SolsaVo
namespace VellaNo.SolsaVo
{
    public static class Program
    {
        /// <summary>
        /// Logs in the user named on the command line, else the one of the UserName setting, and
        /// runs the main window.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            try
            {
                string userName = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["UserName"];
                if (!Login(userName))
                {
                    MessageBox.Show("There is no user " + userName + ".", "VellaNo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Application.Run(new mdipVellaNo());
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, null);
            }
        }

        /// <summary>
        /// Fills SessionInformation from the user's row of UserMaster; false when there is no
        /// such user. A lock that the user's previous run left open is noted as abnormal.
        /// </summary>
        public static bool Login(string userName)
        {
            DataTable user = (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT UserMasterId, ConsiderRestrictionDataAsAllowed, ConsiderRestrictionUnSelectedDataAsRestricted FROM UserMaster WHERE UserName = @p0"
                , GlobalRepository.Execute.DataTable, new object[] { userName });
            if (user.Rows.Count == 0)
            {
                return false;
            }
            SessionInformation.UserMasterId = Convert.ToDecimal(user.Rows[0]["UserMasterId"]);
            SessionInformation.ConsiderRestrictionDataAsAllowed = Convert.ToBoolean(user.Rows[0]["ConsiderRestrictionDataAsAllowed"]);
            SessionInformation.ConsiderRestrictionUnSelectedDataAsRestricted = Convert.ToBoolean(user.Rows[0]["ConsiderRestrictionUnSelectedDataAsRestricted"]);
            object abnormalId = BLLGlobalFunction.ExecuteQuery("SELECT MAX(LoginDetailsTransactionId) FROM LoginDetailsTransaction WHERE UserMasterId = @p0 AND LockTableName IS NOT NULL"
                , GlobalRepository.Execute.ExecuteScalar, new object[] { SessionInformation.UserMasterId });
            SessionInformation.AbnormalLoginDetailsTransactionId = abnormalId == DBNull.Value ? 0 : Convert.ToDecimal(abnormalId);
            return true;
        }
    }
}
#endregion
