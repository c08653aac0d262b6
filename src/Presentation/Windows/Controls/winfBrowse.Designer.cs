using System;
using System.Windows.Forms;
using System.Collections;
using VellaNo.Business;
using VellaNo.Resources;
using VellaNo.Global;

namespace VellaNo.Presentation.Windows.Controls
{
public sealed partial class winfBrowse : tmpltBase{private void InitializeComponent()
{
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp1=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
VellaNo.Presentation.Windows.Controls.CMAutoGenerateCode cmAutoGenerateCode1=new VellaNo.Presentation.Windows.Controls.CMAutoGenerateCode();
VellaNo.Presentation.Windows.Controls.CMSearch cmSearch1=new VellaNo.Presentation.Windows.Controls.CMSearch();
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp2=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
VellaNo.Presentation.Windows.Controls.ValidationOptions validationOptions1=new VellaNo.Presentation.Windows.Controls.ValidationOptions();
System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1=new System.Windows.Forms.DataGridViewCellStyle();
System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2=new System.Windows.Forms.DataGridViewCellStyle();
System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(VellaNo.Presentation.Windows.Controls.winfBrowse));
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp3=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp4=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp5=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp6=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp7=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp8=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp9=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp10=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
VellaNo.Presentation.Windows.Controls.CMStatusStripHelp cmStatusStripHelp11=new VellaNo.Presentation.Windows.Controls.CMStatusStripHelp();
this.panAllControls=new System.Windows.Forms.Panel();
this.splitBrowse=new System.Windows.Forms.SplitContainer();
this.tlpanHeader=new System.Windows.Forms.TableLayoutPanel();
this.btnSearch=new VellaNo.Presentation.Windows.Controls.CMButton();
this.txtSearch=new VellaNo.Presentation.Windows.Controls.CMTextBox();
this.lblTitle=new System.Windows.Forms.Label();
this.splitSearchControls=new System.Windows.Forms.SplitContainer();
this.panSearchControls=new System.Windows.Forms.Panel();
this.dgvSearchResult=new VellaNo.Presentation.Windows.Controls.CMDataGridViewDescriptive();
this.tlpanTreeview=new System.Windows.Forms.TableLayoutPanel();
this.tvwBrowseTree=new VellaNo.Presentation.Windows.Controls.CMTreeView();
this.chkExpandTree=new VellaNo.Presentation.Windows.Controls.CMCheckBox();
this.chkShowTree=new VellaNo.Presentation.Windows.Controls.CMCheckBox();
this.flpanButtons=new System.Windows.Forms.FlowLayoutPanel();
this.btnAddNew=new VellaNo.Presentation.Windows.Controls.CMButton();
this.btnEdit=new VellaNo.Presentation.Windows.Controls.CMButton();
this.btnAmend=new VellaNo.Presentation.Windows.Controls.CMButton();
this.btnDelete=new VellaNo.Presentation.Windows.Controls.CMButton();
this.btnAuthorize=new VellaNo.Presentation.Windows.Controls.CMButton();
this.btnClose=new VellaNo.Presentation.Windows.Controls.CMButton();
((System.ComponentModel.ISupportInitialize)(this.pvdtGridCriteria)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.pvdtGridSchemaDetails)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.pvdtUserWiseControlRights)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.errpErrorProvider)).BeginInit();
this.panAllControls.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.splitBrowse)).BeginInit();
this.splitBrowse.Panel1.SuspendLayout();
this.splitBrowse.Panel2.SuspendLayout();
this.splitBrowse.SuspendLayout();
this.tlpanHeader.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.splitSearchControls)).BeginInit();
this.splitSearchControls.Panel1.SuspendLayout();
this.splitSearchControls.Panel2.SuspendLayout();
this.splitSearchControls.SuspendLayout();
this.panSearchControls.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.dgvSearchResult)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.dgvSearchResult.DataGridView)).BeginInit();
this.dgvSearchResult.SuspendLayout();
this.tlpanTreeview.SuspendLayout();
this.flpanButtons.SuspendLayout();
this.SuspendLayout();
// 
// panAllControls
// 
this.panAllControls.Controls.Add(this.splitBrowse);
this.panAllControls.Dock=System.Windows.Forms.DockStyle.Fill;
this.panAllControls.Location=new System.Drawing.Point(0,0);
this.panAllControls.Name="panAllControls";
this.panAllControls.Size=new System.Drawing.Size(812,440);
this.panAllControls.TabIndex=0;
// 
// splitBrowse
// 
this.splitBrowse.Dock=System.Windows.Forms.DockStyle.Fill;
this.splitBrowse.FixedPanel=System.Windows.Forms.FixedPanel.Panel1;
this.splitBrowse.Location=new System.Drawing.Point(0,0);
this.splitBrowse.Name="splitBrowse";
this.splitBrowse.Orientation=System.Windows.Forms.Orientation.Horizontal;
// 
// splitBrowse.Panel1
// 
this.splitBrowse.Panel1.Controls.Add(this.tlpanHeader);
this.splitBrowse.Panel1MinSize=55;
// 
// splitBrowse.Panel2
// 
this.splitBrowse.Panel2.Controls.Add(this.splitSearchControls);
this.splitBrowse.Panel2.Controls.Add(this.flpanButtons);
this.splitBrowse.Size=new System.Drawing.Size(812,440);
this.splitBrowse.SplitterDistance=55;
this.splitBrowse.TabIndex=0;
this.splitBrowse.TabStop=false;
// 
// tlpanHeader
// 
this.tlpanHeader.AutoSize=true;
this.tlpanHeader.AutoSizeMode=System.Windows.Forms.AutoSizeMode.GrowAndShrink;
this.tlpanHeader.ColumnCount=2;
this.tlpanHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,100F));
this.tlpanHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
this.tlpanHeader.Controls.Add(this.btnSearch,1,1);
this.tlpanHeader.Controls.Add(this.txtSearch,0,1);
this.tlpanHeader.Controls.Add(this.lblTitle,0,0);
this.tlpanHeader.Dock=System.Windows.Forms.DockStyle.Fill;
this.tlpanHeader.Location=new System.Drawing.Point(0,0);
this.tlpanHeader.Name="tlpanHeader";
this.tlpanHeader.Padding=new System.Windows.Forms.Padding(3);
this.tlpanHeader.RowCount=2;
this.tlpanHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
this.tlpanHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
this.tlpanHeader.Size=new System.Drawing.Size(812,55);
this.tlpanHeader.TabIndex=0;
// 
// btnSearch
// 
this.btnSearch.AutoSize=true;
this.btnSearch.AutoSizeMode=System.Windows.Forms.AutoSizeMode.GrowAndShrink;
this.btnSearch.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(24)))),((int)(((byte)(92)))),((int)(((byte)(155)))));
this.btnSearch.BackgroundImageLayout=System.Windows.Forms.ImageLayout.Center;
this.btnSearch.Condition="";
this.btnSearch.DatasourceForOtherInfo=null;
this.btnSearch.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
this.btnSearch.ForeColor=System.Drawing.Color.White;
this.btnSearch.Location=new System.Drawing.Point(753,26);
this.btnSearch.Name="btnSearch";
this.btnSearch.Size=new System.Drawing.Size(53,25);
cmStatusStripHelp1.Source=null;
cmStatusStripHelp1.Text="Searches for data based on string entered in search text box.";
this.btnSearch.StatusStripHelp=cmStatusStripHelp1;
this.btnSearch.TabIndex=2;
this.btnSearch.TableName=VellaNo.Resources.PresentationRepository.SearchFor.Not_Applicable;
this.btnSearch.Text="&Search";
this.btnSearch.UseVisualStyleBackColor=false;
this.btnSearch.Click+=new System.EventHandler(this.btnSearch_Click);
// 
// txtSearch
// 
this.txtSearch.AllowAllWorkOrderProcess=false;
this.txtSearch.AllowBlankInNumeric=false;
this.txtSearch.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left)
|System.Windows.Forms.AnchorStyles.Right));
this.txtSearch.ApplyRestriction=true;
cmAutoGenerateCode1.Condition="";
this.txtSearch.AutoGenerateCode=cmAutoGenerateCode1;
this.txtSearch.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(237)))),((int)(((byte)(247)))),((int)(((byte)(255)))));
this.txtSearch.CodePrefix="";
this.txtSearch.ConsiderReProcess=false;
this.txtSearch.ControlSettings=false;
this.txtSearch.ControlWiseSettingId=0m;
this.txtSearch.DocumentDetailsId=0m;
this.txtSearch.GotoNextControlWithEnterKey=false;
this.txtSearch.IsFirstProcess=false;
this.txtSearch.IsProcessIssueWorkOrderGrid=false;
this.txtSearch.IsSelectEquipmentOnlyIfSetForThisProcess=false;
this.txtSearch.ItemMasterIdForSearchBatchNo=0m;
this.txtSearch.Location=new System.Drawing.Point(6,26);
this.txtSearch.MaxLength=25;
this.txtSearch.MRSAgainstWorkOrderId=0m;
this.txtSearch.Name="txtSearch";
this.txtSearch.OtherBranchGodownMasterId=0m;
this.txtSearch.ProcessMasterId=0m;
this.txtSearch.ReCalculateBasedOnDefaultValue=false;
cmSearch1.AttendanceDate=null;
cmSearch1.CompulsorySelection=true;
cmSearch1.Condition="";
cmSearch1.EmployeeAccountMasterId=0m;
cmSearch1.ImportFilePath="";
cmSearch1.IsDailyAttendance=false;
cmSearch1.IsMultiSelect=false;
cmSearch1.IsOpenSearch=true;
cmSearch1.SearchOnlyLastNode=true;
cmSearch1.ShiftSetupId=0m;
this.txtSearch.Search=cmSearch1;
this.txtSearch.SearchByEquipment="";
this.txtSearch.SearchCriteria="";
this.txtSearch.SearchForBatchNo=false;
this.txtSearch.SearchProcessAsPerWorkOrder=false;
this.txtSearch.ShowToolTip=true;
this.txtSearch.Size=new System.Drawing.Size(741,20);
this.txtSearch.SqlQuery="";
cmStatusStripHelp2.Source=null;
cmStatusStripHelp2.Text="Enter string and press Enter or click Search to search data..(Blank for all da" +
"ta.)";
this.txtSearch.StatusStripHelp=cmStatusStripHelp2;
this.txtSearch.TabIndex=1;
this.txtSearch.ToolTipText="";
validationOptions1.Precision=((short)(0));
validationOptions1.RestictionKeysData="";
validationOptions1.Scale=((short)(0));
this.txtSearch.TypeOfEntry=validationOptions1;
this.txtSearch.UserWiseDisabled=false;
this.txtSearch.ValueChangedOfControl=false;
this.txtSearch.WeighbridgeSetupId=0m;
this.txtSearch.WorkOrderDetailsId=0m;
this.txtSearch.WorkOrderId=0m;
this.txtSearch.WorkOrderRaisedDetailsId=0m;
this.txtSearch.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
// 
// lblTitle
// 
this.lblTitle.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right)));
this.lblTitle.AutoSize=true;
this.tlpanHeader.SetColumnSpan(this.lblTitle,2);
this.lblTitle.Font=new System.Drawing.Font("Microsoft Sans Serif",12F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
this.lblTitle.Location=new System.Drawing.Point(6,3);
this.lblTitle.Name="lblTitle";
this.lblTitle.Size=new System.Drawing.Size(800,20);
this.lblTitle.TabIndex=0;
this.lblTitle.Text="Browse:";
// 
// splitSearchControls
// 
this.splitSearchControls.Dock=System.Windows.Forms.DockStyle.Fill;
this.splitSearchControls.FixedPanel=System.Windows.Forms.FixedPanel.Panel2;
this.splitSearchControls.Location=new System.Drawing.Point(0,0);
this.splitSearchControls.Name="splitSearchControls";
// 
// splitSearchControls.Panel1
// 
this.splitSearchControls.Panel1.Controls.Add(this.panSearchControls);
this.splitSearchControls.Panel1.Padding=new System.Windows.Forms.Padding(3);
// 
// splitSearchControls.Panel2
// 
this.splitSearchControls.Panel2.Controls.Add(this.tlpanTreeview);
this.splitSearchControls.Size=new System.Drawing.Size(812,350);
this.splitSearchControls.SplitterDistance=687;
this.splitSearchControls.TabIndex=0;
// 
// panSearchControls
// 
this.panSearchControls.Controls.Add(this.dgvSearchResult);
this.panSearchControls.Dock=System.Windows.Forms.DockStyle.Fill;
this.panSearchControls.Location=new System.Drawing.Point(3,3);
this.panSearchControls.Name="panSearchControls";
this.panSearchControls.Size=new System.Drawing.Size(681,344);
this.panSearchControls.TabIndex=2;
// 
// dgvSearchResult
// 
this.dgvSearchResult.BarCodeSearch=false;
this.dgvSearchResult.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
// 
// dgvSearchResult.DataGridView
// 
this.dgvSearchResult.DataGridView.AllowIssueItemWithZero=false;
this.dgvSearchResult.DataGridView.AllowUserToAddRows=false;
this.dgvSearchResult.DataGridView.AllowUserToDeleteRows=false;
this.dgvSearchResult.DataGridView.AllowUserToOrderColumns=false;
dataGridViewCellStyle1.BackColor=System.Drawing.Color.White;
this.dgvSearchResult.DataGridView.AlternatingRowsDefaultCellStyle=dataGridViewCellStyle1;
this.dgvSearchResult.DataGridView.ApplicableFormId=((short)(0));
this.dgvSearchResult.DataGridView.AvailableStockColumnName="";
this.dgvSearchResult.DataGridView.BackgroundColor=System.Drawing.Color.White;
this.dgvSearchResult.DataGridView.BatchDetailGrid=null;
this.dgvSearchResult.DataGridView.BatchSelectionCriteriaObj=null;
this.dgvSearchResult.DataGridView.BorderStyle=System.Windows.Forms.BorderStyle.None;
this.dgvSearchResult.DataGridView.CalculateDetailsTaxStructure=false;
this.dgvSearchResult.DataGridView.CarryForwardProvisionalExpense=true;
this.dgvSearchResult.DataGridView.CellBorderStyle=System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
this.dgvSearchResult.DataGridView.ClickOnColumnHeader=false;
dataGridViewCellStyle2.Alignment=System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
dataGridViewCellStyle2.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(159)))),((int)(((byte)(191)))),((int)(((byte)(234)))));
dataGridViewCellStyle2.Font=new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
dataGridViewCellStyle2.ForeColor=System.Drawing.Color.Black;
dataGridViewCellStyle2.SelectionBackColor=System.Drawing.SystemColors.Highlight;
dataGridViewCellStyle2.SelectionForeColor=System.Drawing.SystemColors.HighlightText;
dataGridViewCellStyle2.WrapMode=System.Windows.Forms.DataGridViewTriState.True;
this.dgvSearchResult.DataGridView.ColumnHeadersDefaultCellStyle=dataGridViewCellStyle2;
this.dgvSearchResult.DataGridView.ColumnHeadersHeightSizeMode=System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.dgvSearchResult.DataGridView.CostGroupMasterIdForBatch=0m;
this.dgvSearchResult.DataGridView.Criteria="";
this.dgvSearchResult.DataGridView.CurrentlySelectedItem=null;
this.dgvSearchResult.DataGridView.Dock=System.Windows.Forms.DockStyle.Fill;
this.dgvSearchResult.DataGridView.GetSelectedCostCenterDataInBatch=false;
this.dgvSearchResult.DataGridView.GridSchemaDetails=null;
this.dgvSearchResult.DataGridView.GridType=VellaNo.Global.GlobalRepository.GridNames.None;
this.dgvSearchResult.DataGridView.HaveBatchDetailsTable=true;
this.dgvSearchResult.DataGridView.ImportFilePath="";
this.dgvSearchResult.DataGridView.IsLastRow=false;
this.dgvSearchResult.DataGridView.IsSkipFormulaofExecution=false;
this.dgvSearchResult.DataGridView.Location=new System.Drawing.Point(0,0);
this.dgvSearchResult.DataGridView.Margin=new System.Windows.Forms.Padding(0);
this.dgvSearchResult.DataGridView.Name="";
this.dgvSearchResult.DataGridView.ParentGrid=null;
this.dgvSearchResult.DataGridView.ParentGridNames=((System.Collections.Specialized.StringCollection)(resources.GetObject("dgvSearchResult.DataGridView.ParentGridNames")));
this.dgvSearchResult.DataGridView.PreviousDocumentDetailTableName="";
this.dgvSearchResult.DataGridView.RowHeadersWidthSizeMode=System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
this.dgvSearchResult.DataGridView.RowTemplate.Resizable=System.Windows.Forms.DataGridViewTriState.False;
this.dgvSearchResult.DataGridView.SearchCondition="";
this.dgvSearchResult.DataGridView.SelectedBatchInViewMode=null;
this.dgvSearchResult.DataGridView.SelectedBatchTableList=((System.Collections.Hashtable)(resources.GetObject("dgvSearchResult.DataGridView.SelectedBatchTableList")));
this.dgvSearchResult.DataGridView.Size=new System.Drawing.Size(677,314);
this.dgvSearchResult.DataGridView.StockType=VellaNo.Presentation.Windows.Controls.CMDataGridView.TypeofStock.AllStock;
this.dgvSearchResult.DataGridView.SubParentGrid=null;
this.dgvSearchResult.DataGridView.TabIndex=0;
this.dgvSearchResult.DataGridView.ValidateColumnName="";
this.dgvSearchResult.DataGridView.ValidateColumnTypeValue=VellaNo.Presentation.Windows.Controls.CMDataGridView.ValidateColumnType.Double;
this.dgvSearchResult.DataGridView.ValidateUnitOrAlternateUnitQuantity=true;
this.dgvSearchResult.DataGridView.RowEnter+=new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSearchResult_DataGridView_RowEnter);
this.dgvSearchResult.Dock=System.Windows.Forms.DockStyle.Fill;
this.dgvSearchResult.FixedPanel=System.Windows.Forms.FixedPanel.Panel2;
this.dgvSearchResult.ForeColor=System.Drawing.Color.Black;
this.dgvSearchResult.GridTitleAlignment=System.Drawing.ContentAlignment.TopLeft;
this.dgvSearchResult.GridTitleBackColor=System.Drawing.SystemColors.Control;
this.dgvSearchResult.GridTitleForeColor=System.Drawing.SystemColors.ControlText;
this.dgvSearchResult.GridTitlePadding=new System.Windows.Forms.Padding(0,3,3,3);
this.dgvSearchResult.GridTitleText="";
this.dgvSearchResult.HelpTextBackColor=System.Drawing.SystemColors.Control;
this.dgvSearchResult.HelpTextForeColor=System.Drawing.SystemColors.ControlText;
this.dgvSearchResult.HelpTextPanelVisible=false;
this.dgvSearchResult.Location=new System.Drawing.Point(0,0);
this.dgvSearchResult.MinimumSize=new System.Drawing.Size(150,100);
this.dgvSearchResult.Name="dgvSearchResult";
this.dgvSearchResult.Orientation=System.Windows.Forms.Orientation.Horizontal;
this.dgvSearchResult.Panel2.BackColor=System.Drawing.SystemColors.Control;
this.dgvSearchResult.Panel2Collapsed=true;
this.dgvSearchResult.Panel2MinSize=60;
this.dgvSearchResult.SelectedRecordCount="";
this.dgvSearchResult.SetSerachText=false;
this.dgvSearchResult.Size=new System.Drawing.Size(681,344);
this.dgvSearchResult.SplitterDistance=25;
this.dgvSearchResult.TabIndex=0;
this.dgvSearchResult.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.dgvSearchResult_KeyDown);
// 
// tlpanTreeview
// 
this.tlpanTreeview.AutoSize=true;
this.tlpanTreeview.AutoSizeMode=System.Windows.Forms.AutoSizeMode.GrowAndShrink;
this.tlpanTreeview.ColumnCount=2;
this.tlpanTreeview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,50F));
this.tlpanTreeview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,50F));
this.tlpanTreeview.Controls.Add(this.tvwBrowseTree,0,1);
this.tlpanTreeview.Controls.Add(this.chkExpandTree,1,0);
this.tlpanTreeview.Controls.Add(this.chkShowTree,0,0);
this.tlpanTreeview.Dock=System.Windows.Forms.DockStyle.Fill;
this.tlpanTreeview.Location=new System.Drawing.Point(0,0);
this.tlpanTreeview.Name="tlpanTreeview";
this.tlpanTreeview.Padding=new System.Windows.Forms.Padding(3);
this.tlpanTreeview.RowCount=2;
this.tlpanTreeview.RowStyles.Add(new System.Windows.Forms.RowStyle());
this.tlpanTreeview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,100F));
this.tlpanTreeview.Size=new System.Drawing.Size(121,350);
this.tlpanTreeview.TabIndex=0;
// 
// tvwBrowseTree
// 
this.tvwBrowseTree.BackColor=System.Drawing.Color.White;
this.tvwBrowseTree.ChildCode="";
this.tvwBrowseTree.ChildName="";
this.tvwBrowseTree.ChildSearchCondition="";
this.tlpanTreeview.SetColumnSpan(this.tvwBrowseTree,2);
this.tvwBrowseTree.Dock=System.Windows.Forms.DockStyle.Fill;
this.tvwBrowseTree.HideCheckBox=true;
this.tvwBrowseTree.Location=new System.Drawing.Point(6,29);
this.tvwBrowseTree.Name="tvwBrowseTree";
this.tvwBrowseTree.ParentCode="";
this.tvwBrowseTree.ParentSearchCondition="";
this.tvwBrowseTree.ShowNodeToolTips=true;
this.tvwBrowseTree.Size=new System.Drawing.Size(109,315);
cmStatusStripHelp3.Source=null;
cmStatusStripHelp3.Text="";
this.tvwBrowseTree.StatusStripHelp=cmStatusStripHelp3;
this.tvwBrowseTree.TabIndex=2;
// 
// chkExpandTree
// 
this.chkExpandTree.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right)));
this.chkExpandTree.AutoSize=true;
this.chkExpandTree.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
this.chkExpandTree.GotoNextControlWithEnterKey=true;
this.chkExpandTree.Location=new System.Drawing.Point(63,6);
this.chkExpandTree.Name="chkExpandTree";
this.chkExpandTree.Size=new System.Drawing.Size(52,17);
cmStatusStripHelp4.Source=null;
cmStatusStripHelp4.Text="";
this.chkExpandTree.StatusStripHelp=cmStatusStripHelp4;
this.chkExpandTree.TabIndex=1;
this.chkExpandTree.Text="Expand Tree";
this.chkExpandTree.UserWiseDisabled=false;
this.chkExpandTree.UseVisualStyleBackColor=true;
this.chkExpandTree.CheckedChanged+=new System.EventHandler(this.chkExpandTree_CheckedChanged);
// 
// chkShowTree
// 
this.chkShowTree.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right)));
this.chkShowTree.AutoSize=true;
this.chkShowTree.Checked=true;
this.chkShowTree.CheckState=System.Windows.Forms.CheckState.Checked;
this.chkShowTree.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
this.chkShowTree.GotoNextControlWithEnterKey=true;
this.chkShowTree.Location=new System.Drawing.Point(6,6);
this.chkShowTree.Name="chkShowTree";
this.chkShowTree.Size=new System.Drawing.Size(51,17);
cmStatusStripHelp5.Source=null;
cmStatusStripHelp5.Text="";
this.chkShowTree.StatusStripHelp=cmStatusStripHelp5;
this.chkShowTree.TabIndex=0;
this.chkShowTree.Text="Show Tree";
this.chkShowTree.UserWiseDisabled=false;
this.chkShowTree.UseVisualStyleBackColor=true;
this.chkShowTree.CheckedChanged+=new System.EventHandler(this.chkShowTree_CheckedChanged);
// 
// flpanButtons
// 
this.flpanButtons.AutoSize=true;
this.flpanButtons.AutoSizeMode=System.Windows.Forms.AutoSizeMode.GrowAndShrink;
this.flpanButtons.Controls.Add(this.btnAddNew);
this.flpanButtons.Controls.Add(this.btnEdit);
this.flpanButtons.Controls.Add(this.btnAmend);
this.flpanButtons.Controls.Add(this.btnDelete);
this.flpanButtons.Controls.Add(this.btnAuthorize);
this.flpanButtons.Controls.Add(this.btnClose);
this.flpanButtons.Dock=System.Windows.Forms.DockStyle.Bottom;
this.flpanButtons.Location=new System.Drawing.Point(0,350);
this.flpanButtons.Name="flpanButtons";
this.flpanButtons.Size=new System.Drawing.Size(812,31);
this.flpanButtons.TabIndex=1;
// 
// btnAddNew
// 
this.btnAddNew.AutoSize=true;
this.btnAddNew.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(24)))),((int)(((byte)(92)))),((int)(((byte)(155)))));
this.btnAddNew.CausesValidation=false;
this.btnAddNew.Condition="";
this.btnAddNew.DatasourceForOtherInfo=null;
this.btnAddNew.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
this.btnAddNew.ForeColor=System.Drawing.Color.White;
this.btnAddNew.Location=new System.Drawing.Point(3,3);
this.btnAddNew.Name="btnAddNew";
this.btnAddNew.Size=new System.Drawing.Size(75,25);
cmStatusStripHelp6.Source=null;
cmStatusStripHelp6.Text="";
this.btnAddNew.StatusStripHelp=cmStatusStripHelp6;
this.btnAddNew.TabIndex=0;
this.btnAddNew.TableName=VellaNo.Resources.PresentationRepository.SearchFor.Not_Applicable;
this.btnAddNew.Text="Add &New";
this.btnAddNew.UseVisualStyleBackColor=false;
this.btnAddNew.Click+=new System.EventHandler(this.btnAddNew_Click);
// 
// btnEdit
// 
this.btnEdit.AutoSize=true;
this.btnEdit.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(24)))),((int)(((byte)(92)))),((int)(((byte)(155)))));
this.btnEdit.CausesValidation=false;
this.btnEdit.Condition="";
this.btnEdit.DatasourceForOtherInfo=null;
this.btnEdit.Enabled=false;
this.btnEdit.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
this.btnEdit.ForeColor=System.Drawing.Color.White;
this.btnEdit.Location=new System.Drawing.Point(84,3);
this.btnEdit.Name="btnEdit";
this.btnEdit.Size=new System.Drawing.Size(75,25);
cmStatusStripHelp7.Source=null;
cmStatusStripHelp7.Text="";
this.btnEdit.StatusStripHelp=cmStatusStripHelp7;
this.btnEdit.TabIndex=1;
this.btnEdit.TableName=VellaNo.Resources.PresentationRepository.SearchFor.Not_Applicable;
this.btnEdit.Text="&Edit";
this.btnEdit.UseVisualStyleBackColor=false;
this.btnEdit.Click+=new System.EventHandler(this.btnEdit_Click);
// 
// btnAmend
// 
this.btnAmend.AutoSize=true;
this.btnAmend.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(24)))),((int)(((byte)(92)))),((int)(((byte)(155)))));
this.btnAmend.Condition="";
this.btnAmend.DatasourceForOtherInfo=null;
this.btnAmend.Enabled=false;
this.btnAmend.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
this.btnAmend.ForeColor=System.Drawing.Color.White;
this.btnAmend.Location=new System.Drawing.Point(165,3);
this.btnAmend.Name="btnAmend";
this.btnAmend.Size=new System.Drawing.Size(75,25);
cmStatusStripHelp8.Source=null;
cmStatusStripHelp8.Text="";
this.btnAmend.StatusStripHelp=cmStatusStripHelp8;
this.btnAmend.TabIndex=2;
this.btnAmend.TableName=VellaNo.Resources.PresentationRepository.SearchFor.Not_Applicable;
this.btnAmend.Text="&Amend";
this.btnAmend.UseVisualStyleBackColor=false;
this.btnAmend.Click+=new System.EventHandler(this.btnAmend_Click);
// 
// btnDelete
// 
this.btnDelete.AutoSize=true;
this.btnDelete.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(24)))),((int)(((byte)(92)))),((int)(((byte)(155)))));
this.btnDelete.CausesValidation=false;
this.btnDelete.Condition="";
this.btnDelete.DatasourceForOtherInfo=null;
this.btnDelete.Enabled=false;
this.btnDelete.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
this.btnDelete.ForeColor=System.Drawing.Color.White;
this.btnDelete.Location=new System.Drawing.Point(246,3);
this.btnDelete.Name="btnDelete";
this.btnDelete.Size=new System.Drawing.Size(75,25);
cmStatusStripHelp9.Source=null;
cmStatusStripHelp9.Text="";
this.btnDelete.StatusStripHelp=cmStatusStripHelp9;
this.btnDelete.TabIndex=3;
this.btnDelete.TableName=VellaNo.Resources.PresentationRepository.SearchFor.Not_Applicable;
this.btnDelete.Text="&Delete";
this.btnDelete.UseVisualStyleBackColor=false;
this.btnDelete.Click+=new System.EventHandler(this.btnDelete_Click);
// 
// btnAuthorize
// 
this.btnAuthorize.AutoSize=true;
this.btnAuthorize.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(24)))),((int)(((byte)(92)))),((int)(((byte)(155)))));
this.btnAuthorize.Condition="";
this.btnAuthorize.DatasourceForOtherInfo=null;
this.btnAuthorize.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
this.btnAuthorize.ForeColor=System.Drawing.Color.White;
this.btnAuthorize.Location=new System.Drawing.Point(327,3);
this.btnAuthorize.Name="btnAuthorize";
this.btnAuthorize.Size=new System.Drawing.Size(75,25);
cmStatusStripHelp10.Source=null;
cmStatusStripHelp10.Text="";
this.btnAuthorize.StatusStripHelp=cmStatusStripHelp10;
this.btnAuthorize.TabIndex=4;
this.btnAuthorize.TableName=VellaNo.Resources.PresentationRepository.SearchFor.Not_Applicable;
this.btnAuthorize.Text="Authorize";
this.btnAuthorize.UseVisualStyleBackColor=false;
this.btnAuthorize.Click+=new System.EventHandler(this.btnAuthorize_Click);
// 
// btnClose
// 
this.btnClose.AutoSize=true;
this.btnClose.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(24)))),((int)(((byte)(92)))),((int)(((byte)(155)))));
this.btnClose.CausesValidation=false;
this.btnClose.Condition="";
this.btnClose.DatasourceForOtherInfo=null;
this.btnClose.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
this.btnClose.ForeColor=System.Drawing.Color.White;
this.btnClose.Location=new System.Drawing.Point(408,3);
this.btnClose.Name="btnClose";
this.btnClose.Size=new System.Drawing.Size(75,25);
cmStatusStripHelp11.Source=null;
cmStatusStripHelp11.Text="";
this.btnClose.StatusStripHelp=cmStatusStripHelp11;
this.btnClose.TabIndex=5;
this.btnClose.TableName=VellaNo.Resources.PresentationRepository.SearchFor.Not_Applicable;
this.btnClose.Text="&Close";
this.btnClose.UseVisualStyleBackColor=false;
this.btnClose.Click+=new System.EventHandler(this.btnClose_Click);
// 
// winfBrowse
// 
this.AcceptButton=this.btnSearch;
this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
this.CausesValidation=false;
this.ClientSize=new System.Drawing.Size(812,440);
this.ControlBox=false;
this.Controls.Add(this.panAllControls);
this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
this.KeyPreview=true;
this.MaximizeBox=false;
this.MinimizeBox=false;
this.Name="winfBrowse";
this.Text="tmpltwinfBrowse";
this.Activated+=new System.EventHandler(this.winfBrowse_Activated);
this.Load+=new System.EventHandler(this.winfBrowse_Load);
this.KeyUp+=new System.Windows.Forms.KeyEventHandler(this.winfBrowse_KeyUp);
((System.ComponentModel.ISupportInitialize)(this.pvdtGridCriteria)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.pvdtGridSchemaDetails)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.pvdtUserWiseControlRights)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.errpErrorProvider)).EndInit();
this.panAllControls.ResumeLayout(false);
this.splitBrowse.Panel1.ResumeLayout(false);
this.splitBrowse.Panel1.PerformLayout();
this.splitBrowse.Panel2.ResumeLayout(false);
this.splitBrowse.Panel2.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.splitBrowse)).EndInit();
this.splitBrowse.ResumeLayout(false);
this.tlpanHeader.ResumeLayout(false);
this.tlpanHeader.PerformLayout();
this.splitSearchControls.Panel1.ResumeLayout(false);
this.splitSearchControls.Panel2.ResumeLayout(false);
this.splitSearchControls.Panel2.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.splitSearchControls)).EndInit();
this.splitSearchControls.ResumeLayout(false);
this.panSearchControls.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.dgvSearchResult.DataGridView)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.dgvSearchResult)).EndInit();
this.dgvSearchResult.ResumeLayout(false);
this.tlpanTreeview.ResumeLayout(false);
this.tlpanTreeview.PerformLayout();
this.flpanButtons.ResumeLayout(false);
this.flpanButtons.PerformLayout();
this.ResumeLayout(false);
}}
}
