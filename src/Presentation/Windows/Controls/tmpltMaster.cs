/*
 * Shows one master record in a single-row grid and writes it back according to the window's mode.
 * The opener must set SetupRow before the window loads, since the table and key names come from
 * it. OnLoad reads the record, or adds a blank row in Add mode, and decides which buttons show.
 * Save builds an INSERT or UPDATE with one @p parameter per value, and Delete removes the row by
 * key. Both then close the window, whose FormClosed handler releases the lock for the
 * LoginDetailsTransactionId set on the window.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using VellaNo.Business.Logic;
using VellaNo.Global;

#endregion

#region VellaNo.Presentation.Windows.Controls
namespace VellaNo.Presentation.Windows.Controls
{
    /// <summary>
    /// The template of the master windows. It shows one record of the master table of its Setup
    /// row (MasterTable less "UDF", key &lt;table&gt;Id): a new one in Add mode, with Save in
    /// Add, Edit and Amend mode and Delete in Delete mode; read-only when another user holds
    /// the record. It releases its lock when it closes.
    /// </summary>
    public class tmpltMaster : tmpltBase
    {
        /// <summary>
        /// The grid cannot add or remove rows, so it holds only the row loaded or created in
        /// OnLoad.
        /// </summary>
        private readonly DataGridView dgvRecord = new DataGridView { Name = "dgvRecord", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly FlowLayoutPanel flpanButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "&Save" };
        private readonly Button btnDelete = new Button { Name = "btnDelete", Text = "&Delete" };
        private readonly Button btnClose = new Button { Name = "btnClose", Text = "&Close" };
        private DataTable record;

        public tmpltMaster(GlobalRepository.FormMode formMode, decimal uniqueMasterId, short formId, bool checkLock)
        {
            FormMode = formMode;
            UniqueMasterId = uniqueMasterId;
            FormId = formId;
            // A new record cannot be held by another user.
            CheckLock = checkLock && formMode != GlobalRepository.FormMode.Add;
            // The browse finds an open master window by its class name.
            Name = GetType().Name;
            Size = new System.Drawing.Size(760, 200);
            // In a right-to-left flow the first control added sits rightmost, so the buttons read
            // Save, Delete, Close from left to right.
            flpanButtons.Controls.AddRange(new Control[] { btnClose, btnDelete, btnSave });
            Controls.Add(dgvRecord);
            // Added last, the button panel is docked first and takes the bottom strip; the grid
            // then fills the space above it.
            Controls.Add(flpanButtons);
            btnSave.Click += btnSave_Click;
            btnDelete.Click += btnDelete_Click;
            btnClose.Click += (sender, e) => Close();
            // FormClosed fires however the window closes, whether from Save, Delete, Close or the
            // title bar, so the lock release runs on each path.
            FormClosed += tmpltMaster_FormClosed;
        }

        public GlobalRepository.FormMode FormMode { get; private set; }

        public decimal UniqueMasterId { get; private set; }

        /// <summary>
        /// Set when another user holds the record; the window is then read-only.
        /// </summary>
        public bool CheckLock { get; private set; }

        private string KeyColumn
        {
            // Worked example: a MasterTable of CustomerUDF gives the table Customer and the key
            // column CustomerId.
            get { return TableName + "Id"; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                Text = SetupRow["Title"] + ": " + FormMode;
                // Outside Add mode this returns the record's row. In Add mode the query still
                // supplies the columns that the blank row is built from.
                record = (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT * FROM `" + TableName + "` WHERE `" + KeyColumn + "` = @p0", GlobalRepository.Execute.DataTable, new object[] { UniqueMasterId });
                if (FormMode == GlobalRepository.FormMode.Add)
                {
                    // A value left empty takes the column's default when the record is saved.
                    foreach (DataColumn column in record.Columns)
                    {
                        column.AllowDBNull = true;
                    }
                    DataRow newRecord = record.NewRow();
                    // The new record belongs to the browse it was added from.
                    if (record.Columns.Contains("SourceFormId"))
                    {
                        newRecord["SourceFormId"] = FormId;
                    }
                    record.Rows.Add(newRecord);
                }
                dgvRecord.DataSource = record;
                // A held record or Delete mode makes the whole grid read-only. The key column is
                // read-only in every mode, since Save never writes it.
                dgvRecord.ReadOnly = CheckLock || FormMode == GlobalRepository.FormMode.Delete;
                dgvRecord.Columns[KeyColumn].ReadOnly = true;
                // Save shows only when the record is free and the mode is not Delete, and Delete
                // only when the record is free in Delete mode. A held record therefore leaves just
                // Close.
                btnSave.Visible = !CheckLock && FormMode != GlobalRepository.FormMode.Delete;
                btnDelete.Visible = !CheckLock && FormMode == GlobalRepository.FormMode.Delete;
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell still being edited into the DataTable, so its value is
                // included.
                dgvRecord.EndEdit();
                DataRow row = record.Rows[0];
                if (FormMode == GlobalRepository.FormMode.Amend && record.Columns.Contains("AmendNo"))
                {
                    // Amend mode raises AmendNo by one before the columns are gathered, so a
                    // stored 2 is saved as 3.
                    row["AmendNo"] = Convert.ToInt32(row["AmendNo"]) + 1;
                }
                List<string> columns = new List<string>();
                List<object> values = new List<object>();
                foreach (DataColumn column in record.Columns)
                {
                    // The key is never written. In Add mode empty values are left out so the
                    // column defaults apply, while other modes send every column, with empty ones
                    // as null.
                    if (column.ColumnName != KeyColumn && !(FormMode == GlobalRepository.FormMode.Add && row.IsNull(column)))
                    {
                        columns.Add("`" + column.ColumnName + "`");
                        values.Add(row[column]);
                    }
                }
                string[] parameterNames = new string[columns.Count];
                for (int index = 0; index < columns.Count; index++)
                {
                    // Names run @p0, @p1 and onward in the same order as columns and values, so
                    // each name lines up with its value by index.
                    parameterNames[index] = "@p" + index;
                }
                if (FormMode == GlobalRepository.FormMode.Add)
                {
                    // Worked example: with only Name and Code filled, this runs INSERT INTO
                    // `Customer` (`Name`, `Code`) VALUES (@p0, @p1).
                    BLLGlobalFunction.ExecuteQuery("INSERT INTO `" + TableName + "` (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", parameterNames) + ")", GlobalRepository.Execute.ExecuteNonQuery, values.ToArray());
                }
                else
                {
                    for (int index = 0; index < columns.Count; index++)
                    {
                        columns[index] += " = " + parameterNames[index];
                    }
                    // The key value goes last, so its parameter is numbered after all the columns:
                    // with two columns, the WHERE clause uses @p2.
                    values.Add(UniqueMasterId);
                    BLLGlobalFunction.ExecuteQuery("UPDATE `" + TableName + "` SET " + string.Join(", ", columns) + " WHERE `" + KeyColumn + "` = @p" + columns.Count, GlobalRepository.Execute.ExecuteNonQuery, values.ToArray());
                }
                // Closing runs tmpltMaster_FormClosed, which releases the lock; after an error the
                // window stays open instead.
                Close();
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletes by the key the window was opened with, not by anything in the grid.
                BLLGlobalFunction.ExecuteQuery("DELETE FROM `" + TableName + "` WHERE `" + KeyColumn + "` = @p0", GlobalRepository.Execute.ExecuteNonQuery, new object[] { UniqueMasterId });
                Close();
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        private void tmpltMaster_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Runs even when nothing was saved or deleted, releasing this window's transaction
                // lock on the record.
                BLLGlobalFunction.ClearLoginDetailsTransactionId(null, LoginDetailsTransactionId, null, UniqueMasterId);
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }
    }
}
#endregion
