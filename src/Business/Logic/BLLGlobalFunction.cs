#region Using Directives

using System;
using System.Configuration;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

using MySqlConnector;

using VellaNo.Global;

#endregion

#region VellaNo.Business.Logic
namespace VellaNo.Business.Logic
{
    /// <summary>
    /// The data layer. It runs the program's SQL on the MariaDB database named by the "VellaNo"
    /// connection string of the application's configuration file. Values are passed as
    /// parameters @p0, @p1, ... in the order given.
    /// </summary>
    public static class BLLGlobalFunction
    {
        // SQL Server's table hint, which MariaDB does not know.
        private static readonly Regex noLockHint = new Regex(@"\s*WITH\s*\(\s*NOLOCK\s*\)", RegexOptions.IgnoreCase);

        public static object ExecuteQuery(string query, GlobalRepository.Execute execute, object[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["VellaNo"].ConnectionString))
            using (MySqlCommand command = new MySqlCommand(noLockHint.Replace(query, string.Empty), connection))
            {
                for (int index = 0; parameters != null && index < parameters.Length; index++)
                {
                    command.Parameters.AddWithValue("@p" + index, parameters[index] ?? DBNull.Value);
                }
                connection.Open();
                switch (execute)
                {
                    case GlobalRepository.Execute.DataTable:
                        DataTable table = new DataTable();
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            table.Load(reader);
                        }
                        return table;
                    case GlobalRepository.Execute.ExecuteScalar:
                        return command.ExecuteScalar();
                    default:
                        return command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The field of the first row of table that meets the where text, or null when no row
        /// does.
        /// </summary>
        public static object GetFieldValue(string field, string table, string where, bool flag)
        {
            return ExecuteQuery("SELECT " + field + " FROM " + table + " WHERE " + where, GlobalRepository.Execute.ExecuteScalar, null);
        }

        /// <summary>
        /// The rows of query whose text columns contain text, narrowed by each condition that is
        /// not empty. text comes doubled-quoted from the search box, for use in a literal; here
        /// it is a parameter, so the doubling is undone.
        /// </summary>
        internal static DataTable SearchRows(string query, string text, string[] textColumns, params string[] conditions)
        {
            StringBuilder sql = new StringBuilder(query);
            sql.Append(" WHERE (").Append(string.Join(" LIKE @p0 OR ", textColumns)).Append(" LIKE @p0)");
            foreach (string condition in conditions)
            {
                if (!string.IsNullOrWhiteSpace(condition))
                {
                    sql.Append(" AND (").Append(condition).Append(")");
                }
            }
            return (DataTable)ExecuteQuery(sql.ToString(), GlobalRepository.Execute.DataTable, new object[] { "%" + (text ?? string.Empty).Replace("''", "'") + "%" });
        }

        #region Transaction log and locks

        /// <summary>
        /// Logs a piece of work of the user on formId: id 0 makes a new row and returns its id,
        /// any other id has its action updated and is returned.
        /// </summary>
        public static decimal InsertorUpdateInLoginDetailsTransaction(short formId, decimal loginDetailsTransactionId, GlobalRepository.FormAction formAction)
        {
            if (loginDetailsTransactionId == 0)
            {
                return Convert.ToDecimal(ExecuteQuery("INSERT INTO LoginDetailsTransaction (UserMasterId, FormId, FormAction, ActionTime) VALUES (@p0, @p1, @p2, NOW()); SELECT LAST_INSERT_ID();"
                    , GlobalRepository.Execute.ExecuteScalar, new object[] { SessionInformation.UserMasterId, formId, (byte)formAction }));
            }
            ExecuteQuery("UPDATE LoginDetailsTransaction SET FormAction = @p0, ActionTime = NOW() WHERE LoginDetailsTransactionId = @p1"
                , GlobalRepository.Execute.ExecuteNonQuery, new object[] { (byte)formAction, loginDetailsTransactionId });
            return loginDetailsTransactionId;
        }

        /// <summary>
        /// When another user holds the record, returns "user;since". Otherwise, with update,
        /// locks the record under the transaction (0 makes a new one) and returns its id;
        /// without update, returns an empty string.
        /// </summary>
        public static string CheckUpdateLoginDetailsTransactionId(string tableName, string recordId, decimal loginDetailsTransactionId, int lockKind, short formId, bool update)
        {
            DataTable holder = (DataTable)ExecuteQuery("SELECT UM.UserName, LDT.ActionTime FROM LoginDetailsTransaction LDT INNER JOIN UserMaster UM ON UM.UserMasterId = LDT.UserMasterId"
                + " WHERE LDT.LockTableName = @p0 AND LDT.LockRecordId = @p1 AND LDT.UserMasterId <> @p2 ORDER BY LDT.ActionTime LIMIT 1"
                , GlobalRepository.Execute.DataTable, new object[] { tableName, Convert.ToDecimal(recordId), SessionInformation.UserMasterId });
            if (holder.Rows.Count > 0)
            {
                return holder.Rows[0]["UserName"] + ";" + Convert.ToDateTime(holder.Rows[0]["ActionTime"]).ToString("dd-MM-yyyy HH:mm");
            }
            if (!update)
            {
                return string.Empty;
            }
            if (loginDetailsTransactionId == 0)
            {
                loginDetailsTransactionId = InsertorUpdateInLoginDetailsTransaction(formId, 0, GlobalRepository.FormAction.Modify);
            }
            ExecuteQuery("UPDATE LoginDetailsTransaction SET LockTableName = @p0, LockRecordId = @p1 WHERE LoginDetailsTransactionId = @p2"
                , GlobalRepository.Execute.ExecuteNonQuery, new object[] { tableName, Convert.ToDecimal(recordId), loginDetailsTransactionId });
            return loginDetailsTransactionId.ToString();
        }

        /// <summary>
        /// Releases the locks of the transaction on tableName (every table when it is null),
        /// only the one on recordId unless that is 0.
        /// </summary>
        public static void ClearLoginDetailsTransactionId(string tableName, decimal loginDetailsTransactionId, IDbTransaction transaction, decimal recordId)
        {
            ExecuteQuery("UPDATE LoginDetailsTransaction SET LockTableName = NULL, LockRecordId = NULL WHERE LoginDetailsTransactionId = @p0"
                + " AND (@p1 IS NULL OR LockTableName = @p1) AND (@p2 = 0 OR LockRecordId = @p2)"
                , GlobalRepository.Execute.ExecuteNonQuery, new object[] { loginDetailsTransactionId, tableName, recordId });
        }

        #endregion

        #region Delete checks

        /// <summary>
        /// True when a table other than the record's own tables (a quoted, comma-separated list)
        /// has a keyColumn equal to id.
        /// </summary>
        public static bool AllowDeleteRecord(string keyColumn, string ownTables, decimal id, bool flag)
        {
            DataTable tables = (DataTable)ExecuteQuery("SELECT TABLE_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND COLUMN_NAME = @p0 AND TABLE_NAME NOT IN (" + ownTables + ")"
                , GlobalRepository.Execute.DataTable, new object[] { keyColumn });
            foreach (DataRow table in tables.Rows)
            {
                if (Convert.ToInt32(ExecuteQuery("SELECT COUNT(1) FROM `" + table[0] + "` WHERE `" + keyColumn + "` = @p0", GlobalRepository.Execute.ExecuteScalar, new object[] { id })) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// As AllowDeleteRecord, for the rows of amendment amendNo: a table counts when it has
        /// keyColumn and one of amendColumns (a quoted list) equal to amendNo.
        /// </summary>
        public static bool AllowDeleteRecordAmendWise(string keyColumn, string amendColumns, string ownTables, short amendNo, decimal id, bool flag)
        {
            DataTable tables = (DataTable)ExecuteQuery("SELECT K.TABLE_NAME, A.COLUMN_NAME FROM information_schema.COLUMNS K INNER JOIN information_schema.COLUMNS A ON A.TABLE_SCHEMA = K.TABLE_SCHEMA AND A.TABLE_NAME = K.TABLE_NAME"
                + " WHERE K.TABLE_SCHEMA = DATABASE() AND K.COLUMN_NAME = @p0 AND A.COLUMN_NAME IN (" + amendColumns + ") AND K.TABLE_NAME NOT IN (" + ownTables + ")"
                , GlobalRepository.Execute.DataTable, new object[] { keyColumn });
            foreach (DataRow table in tables.Rows)
            {
                if (Convert.ToInt32(ExecuteQuery("SELECT COUNT(1) FROM `" + table[0] + "` WHERE `" + keyColumn + "` = @p0 AND `" + table[1] + "` = @p1", GlobalRepository.Execute.ExecuteScalar, new object[] { id, amendNo })) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// True when the user may authorize the records of the category of the record id of
        /// tableName.
        /// </summary>
        public static bool CheckAuthorizedAccountMasterId(decimal id, decimal userMasterId, string tableName)
        {
            return Convert.ToInt32(ExecuteQuery("SELECT COUNT(1) FROM CategoryAuthorizationDetails WHERE UserMasterId = @p0 AND CategoryMasterId = (SELECT CategoryMasterId FROM `" + tableName + "` WHERE `" + tableName + "Id` = @p1)"
                , GlobalRepository.Execute.ExecuteScalar, new object[] { userMasterId, id })) > 0;
        }
    }
}
#endregion
