/*
 * Extends Windows Forms controls with settings that other windows set and read, and adds a few
 * behaviours of their own. The text box moves the focus on with Enter and carries its own
 * CMSearch. The tree view builds its hierarchy from the rows of a DataTable. The grid shows an
 * error icon through a hidden child control, and the split container hosts one such grid beneath a
 * title label. The button, check box, text box, tree view and grid each hold a CMStatusStripHelp.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using VellaNo.Global;
using VellaNo.Resources;

#endregion

// The program's own controls. The properties that the designer sets and nothing reads are
// plain properties.
#region VellaNo.Presentation.Windows.Controls
namespace VellaNo.Presentation.Windows.Controls
{
    /// <summary>
    /// The help text that the status strip shows for a control.
    /// </summary>
    public class CMStatusStripHelp
    {
        public object Source { get; set; }

        public string Text { get; set; }
    }

    public class CMAutoGenerateCode
    {
        public string Condition { get; set; }
    }

    /// <summary>
    /// The search of a text box; Condition is the SQL condition that narrows it.
    /// </summary>
    public class CMSearch
    {
        public CMSearch()
        {
            // Starts empty rather than null, so a search that nothing narrows reads as an empty
            // condition.
            Condition = string.Empty;
        }

        public DateTime? AttendanceDate { get; set; }

        public bool CompulsorySelection { get; set; }

        public string Condition { get; set; }

        public decimal EmployeeAccountMasterId { get; set; }

        public string ImportFilePath { get; set; }

        public bool IsDailyAttendance { get; set; }

        public bool IsMultiSelect { get; set; }

        public bool IsOpenSearch { get; set; }

        public bool SearchOnlyLastNode { get; set; }

        public decimal ShiftSetupId { get; set; }
    }

    public class ValidationOptions
    {
        public short Precision { get; set; }

        public string RestictionKeysData { get; set; }

        public short Scale { get; set; }
    }

    public class CMButton : Button
    {
        public string Condition { get; set; }

        public object DatasourceForOtherInfo { get; set; }

        public CMStatusStripHelp StatusStripHelp { get; set; }

        public PresentationRepository.SearchFor TableName { get; set; }
    }

    public class CMCheckBox : CheckBox
    {
        public bool GotoNextControlWithEnterKey { get; set; }

        public CMStatusStripHelp StatusStripHelp { get; set; }

        public bool UserWiseDisabled { get; set; }
    }

    public class CMTextBox : TextBox
    {
        public CMTextBox()
        {
            // Each text box gets its own CMSearch, so Search is not null unless something later
            // assigns null to it.
            Search = new CMSearch();
        }

        /// <summary>
        /// The text with each single quote doubled, for use inside an SQL literal.
        /// </summary>
        public string ReplaceSingleQuote
        {
            // Worked example: the text it's gives it''s, and text without a quote comes back
            // unchanged; no other character is altered.
            get { return Text.Replace("'", "''"); }
        }

        public CMSearch Search { get; set; }

        /// <summary>
        /// When set, Enter moves the focus on to the next control.
        /// </summary>
        public bool GotoNextControlWithEnterKey { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base call comes first, so any KeyDown handlers attached to the box run before
            // the focus leaves it.
            base.OnKeyDown(e);
            // Keys.Return is the same key code as Keys.Enter. A box with no parent has no siblings
            // to move to, so nothing happens then.
            if (GotoNextControlWithEnterKey && e.KeyCode == Keys.Return && Parent != null)
            {
                // Moves forward to the next tab stop, looking inside nested containers, and wraps
                // from the last tab stop back to the first.
                Parent.SelectNextControl(this, true, true, true, true);
            }
        }

        public bool AllowAllWorkOrderProcess { get; set; }
        public bool AllowBlankInNumeric { get; set; }
        public bool ApplyRestriction { get; set; }
        public CMAutoGenerateCode AutoGenerateCode { get; set; }
        public string CodePrefix { get; set; }
        public bool ConsiderReProcess { get; set; }
        public bool ControlSettings { get; set; }
        public decimal ControlWiseSettingId { get; set; }
        public decimal DocumentDetailsId { get; set; }
        public bool IsFirstProcess { get; set; }
        public bool IsProcessIssueWorkOrderGrid { get; set; }
        public bool IsSelectEquipmentOnlyIfSetForThisProcess { get; set; }
        public decimal ItemMasterIdForSearchBatchNo { get; set; }
        public decimal MRSAgainstWorkOrderId { get; set; }
        public decimal OtherBranchGodownMasterId { get; set; }
        public decimal ProcessMasterId { get; set; }
        public bool ReCalculateBasedOnDefaultValue { get; set; }
        public string SearchByEquipment { get; set; }
        public string SearchCriteria { get; set; }
        public bool SearchForBatchNo { get; set; }
        public bool SearchProcessAsPerWorkOrder { get; set; }
        public bool ShowToolTip { get; set; }
        public string SqlQuery { get; set; }
        public CMStatusStripHelp StatusStripHelp { get; set; }
        public string ToolTipText { get; set; }
        public ValidationOptions TypeOfEntry { get; set; }
        public bool UserWiseDisabled { get; set; }
        public bool ValueChangedOfControl { get; set; }
        public decimal WeighbridgeSetupId { get; set; }
        public decimal WorkOrderDetailsId { get; set; }
        public decimal WorkOrderId { get; set; }
        public decimal WorkOrderRaisedDetailsId { get; set; }
    }

    public class CMTreeView : TreeView
    {
        public string ChildCode { get; set; }

        public string ChildName { get; set; }

        public string ChildSearchCondition { get; set; }

        public bool HideCheckBox { get; set; }

        public string ParentCode { get; set; }

        public string ParentSearchCondition { get; set; }

        public CMStatusStripHelp StatusStripHelp { get; set; }

        /// <summary>
        /// Adds a node for each row, named by its ChildCode column and showing its ChildName
        /// column, under the node whose code is the row's ParentCode; a row whose parent is not
        /// among the rows is a top node.
        /// </summary>
        public void LoadParentTree(DataTable rows, bool flag)
        {
            foreach (DataRow row in rows.Rows)
            {
                // The node's Name holds the row's code, which Nodes.Find matches for later rows,
                // and its Text shows the name column. The three column properties must name
                // columns of the table.
                TreeNode node = new TreeNode(Convert.ToString(row[ChildName])) { Name = Convert.ToString(row[ChildCode]) };
                // Searches every level of the tree, but only among nodes already added, so a
                // parent row must come before its children. With rows A (no parent) then B (parent
                // A), B goes under A, but in the reverse order B is added at the top. With two
                // nodes of the same code, the child goes under the first one Find returns.
                TreeNode[] parents = Nodes.Find(Convert.ToString(row[ParentCode]), true);
                (parents.Length > 0 ? parents[0].Nodes : Nodes).Add(node);
            }
        }
    }

    public class CMToolStripProgressBar : ToolStripProgressBar
    {
        public int MaximumValue
        {
            // MaximumValue reads and writes the bar's own Maximum, so the two never differ.
            get { return Maximum; }
            set { Maximum = value; }
        }
    }

    public class CMDataGridView : DataGridView
    {
        /// <summary>
        /// One provider per grid, which SetError and ResetError both drive through errorMark.
        /// </summary>
        private readonly ErrorProvider errorProvider = new ErrorProvider();

        // The grid fills its panel, where an icon beside it could not be seen: the error icon
        // stands beside this empty mark inside the grid's top right corner, shown with an error.
        private readonly Control errorMark = new Control { Bounds = new Rectangle(0, 4, 0, 16), Visible = false };

        /// <summary>
        /// A new grid's StockType is AllStock, the only member and the enum's default value.
        /// </summary>
        public enum TypeofStock { AllStock }

        public enum ValidateColumnType { Double }

        public CMDataGridView()
        {
            Criteria = string.Empty;
            // Making the mark one of the grid's own child controls keeps it inside the grid's
            // area.
            Controls.Add(errorMark);
            // Keeps the mark 24 pixels in from the right edge on each resize: a client width of
            // 500 puts it at 476. This leaves room to its right for the 16-pixel icon, which the
            // provider draws to the right of the mark by default. Until the first size change the
            // mark stays at its starting left of 0.
            SizeChanged += (sender, e) => errorMark.Left = ClientSize.Width - 24;
        }

        /// <summary>
        /// The user's saved condition for the grid's rows; empty when there is none.
        /// </summary>
        public string Criteria { get; set; }

        public bool AllowMunimStyleReadOnly { get; set; }

        public void SetError(string text)
        {
            // The mark is shown before the error is set, so the provider has a visible control to
            // place its icon against. Calling again only replaces the text.
            errorMark.Visible = true;
            errorProvider.SetError(errorMark, text);
        }

        public void ResetError()
        {
            // An empty text clears the provider's icon. The mark is then hidden again, so the grid
            // shows nothing until the next SetError.
            errorProvider.SetError(errorMark, string.Empty);
            errorMark.Visible = false;
        }

        public bool AllowIssueItemWithZero { get; set; }
        public short ApplicableFormId { get; set; }
        public string AvailableStockColumnName { get; set; }
        public object BatchDetailGrid { get; set; }
        public object BatchSelectionCriteriaObj { get; set; }
        public bool CalculateDetailsTaxStructure { get; set; }
        public bool CarryForwardProvisionalExpense { get; set; }
        public bool ClickOnColumnHeader { get; set; }
        public decimal CostGroupMasterIdForBatch { get; set; }
        public object CurrentlySelectedItem { get; set; }
        public bool GetSelectedCostCenterDataInBatch { get; set; }
        public object GridSchemaDetails { get; set; }
        public GlobalRepository.GridNames GridType { get; set; }
        public bool HaveBatchDetailsTable { get; set; }
        public string ImportFilePath { get; set; }
        public bool IsLastRow { get; set; }
        public bool IsSkipFormulaofExecution { get; set; }
        public object ParentGrid { get; set; }
        public StringCollection ParentGridNames { get; set; }
        public string PreviousDocumentDetailTableName { get; set; }
        public string SearchCondition { get; set; }
        public object SelectedBatchInViewMode { get; set; }
        public Hashtable SelectedBatchTableList { get; set; }
        public TypeofStock StockType { get; set; }
        public object SubParentGrid { get; set; }
        public string ValidateColumnName { get; set; }
        public ValidateColumnType ValidateColumnTypeValue { get; set; }
        public bool ValidateUnitOrAlternateUnitQuantity { get; set; }
    }

    /// <summary>
    /// A grid under a title line, in the first panel of a split container.
    /// </summary>
    public class CMDataGridViewDescriptive : SplitContainer
    {
        /// <summary>
        /// AutoSize is off, so the title keeps its 20-pixel height whatever its text. Docked at the
        /// top, it spans the panel's width.
        /// </summary>
        private readonly Label lblGridTitle = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };

        public CMDataGridViewDescriptive()
        {
            DataGridView = new CMDataGridView();
            Panel1.Controls.Add(DataGridView);
            // The title label joins the grid in the first panel; nothing is put in the second
            // panel here.
            Panel1.Controls.Add(lblGridTitle);
        }

        /// <summary>
        /// The grid is made once in the constructor and its setter is private, so every caller
        /// works with that same grid for the container's life.
        /// </summary>
        public CMDataGridView DataGridView { get; private set; }

        public string GridTitleText
        {
            // The title's text and alignment pass straight through to the label, so a change shows
            // at once.
            get { return lblGridTitle.Text; }
            set { lblGridTitle.Text = value; }
        }

        public ContentAlignment GridTitleAlignment
        {
            get { return lblGridTitle.TextAlign; }
            set { lblGridTitle.TextAlign = value; }
        }

        public bool BarCodeSearch { get; set; }
        public Color GridTitleBackColor { get; set; }
        public Color GridTitleForeColor { get; set; }
        public Padding GridTitlePadding { get; set; }
        public Color HelpTextBackColor { get; set; }
        public Color HelpTextForeColor { get; set; }
        public bool HelpTextPanelVisible { get; set; }
        public string SelectedRecordCount { get; set; }
        public bool SetSerachText { get; set; }
    }
}
#endregion
