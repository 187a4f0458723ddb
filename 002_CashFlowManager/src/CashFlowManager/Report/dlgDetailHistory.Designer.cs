using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using ZalneNex.Interface;

namespace CashFlowManager.Report
{
    public partial class dlgDetailHistory : WeifenLuo.WinFormsUI.Docking.DockContent, IRefresh
    {
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgDetailHistory));
			this.contentPanel = new System.Windows.Forms.Panel();
			this.dataGrid = new DevExpress.XtraGrid.GridControl();
			this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.extraMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.detailView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.detailColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.typeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.totalColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.dateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.accountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.noteColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.amountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.categoryColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.statusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.updatedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.balanceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.createdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.referenceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.buttonQuery = new ZalneNex.Ctrl.DlButton();
			this.optionCheck2 = new DevExpress.XtraEditors.CheckEdit();
			this.optionCheck3 = new DevExpress.XtraEditors.CheckEdit();
			this.optionCheck5 = new DevExpress.XtraEditors.CheckEdit();
			this.optionCheck1 = new DevExpress.XtraEditors.CheckEdit();
			this.dateToPicker = new System.Windows.Forms.DateTimePicker();
			this.dateFromPicker = new System.Windows.Forms.DateTimePicker();
			this.optionCheck4 = new DevExpress.XtraEditors.CheckEdit();
			this.optionCheck6 = new DevExpress.XtraEditors.CheckEdit();
			this.optionCheck7 = new DevExpress.XtraEditors.CheckEdit();
			this.tipLabel = new DevExpress.XtraEditors.LabelControl();
			this.comboBox交易账户 = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.queryPanel = new System.Windows.Forms.Panel();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.detailView)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.queryPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck7.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.dataGrid);
			this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contentPanel.Location = new System.Drawing.Point(0, 53);
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(696, 437);
			this.contentPanel.TabIndex = 1;
			// 
			// dataGrid
			// 
			this.dataGrid.ContextMenuStrip = this.contextMenu;
			this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid.Location = new System.Drawing.Point(0, 0);
			this.dataGrid.Margin = new System.Windows.Forms.Padding(0);
			this.dataGrid.MainView = this.detailView;
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.Size = new System.Drawing.Size(696, 437);
			this.dataGrid.TabIndex = 0;
			this.dataGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.detailView});
			// 
			// menuSeparator2
			// 
			this.menuSeparator2.Name = "menuSeparator2";
			this.menuSeparator2.Size = new System.Drawing.Size(151, 6);
			// 
			// filterMenuItem
			// 
			this.filterMenuItem.Name = "filterMenuItem";
			this.filterMenuItem.Size = new System.Drawing.Size(154, 22);
			this.filterMenuItem.Text = "复制选中行(&C)";
			this.filterMenuItem.Click += new System.EventHandler(this.OnRowDelete);
			// 
			// menuSeparator3
			// 
			this.menuSeparator3.Name = "menuSeparator3";
			this.menuSeparator3.Size = new System.Drawing.Size(151, 6);
			// 
			// extraMenuItem
			// 
			this.extraMenuItem.Name = "extraMenuItem";
			this.extraMenuItem.Size = new System.Drawing.Size(154, 22);
			this.extraMenuItem.Text = "帮助";
			// 
			// copyMenuItem
			// 
			this.copyMenuItem.Name = "copyMenuItem";
			this.copyMenuItem.Size = new System.Drawing.Size(154, 22);
			this.copyMenuItem.Text = "导出到Excel";
			this.copyMenuItem.Click += new System.EventHandler(this.OnInAddClick);
			// 
			// exportMenuItem
			// 
			this.exportMenuItem.Name = "exportMenuItem";
			this.exportMenuItem.Size = new System.Drawing.Size(154, 22);
			this.exportMenuItem.Text = "发送到邮箱";
			this.exportMenuItem.Click += new System.EventHandler(this.OnOutAddClick);
			// 
			// menuSeparator1
			// 
			this.menuSeparator1.Name = "menuSeparator1";
			this.menuSeparator1.Size = new System.Drawing.Size(151, 6);
			// 
			// printMenuItem
			// 
			this.printMenuItem.Name = "printMenuItem";
			this.printMenuItem.Size = new System.Drawing.Size(154, 22);
			this.printMenuItem.Text = "收藏(&S)";
			this.printMenuItem.Click += new System.EventHandler(this.OnTransferClick);
			// 
			// refreshMenuItem
			// 
			this.refreshMenuItem.Name = "refreshMenuItem";
			this.refreshMenuItem.Size = new System.Drawing.Size(154, 22);
			this.refreshMenuItem.Text = "报表设为默认";
			this.refreshMenuItem.Click += new System.EventHandler(this.OnEditMenuClick);
			// 
			// detailView
			// 
			this.detailView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.detailColumn,
            this.typeColumn,
            this.totalColumn,
            this.dateColumn,
            this.accountColumn,
            this.noteColumn,
            this.amountColumn,
            this.categoryColumn,
            this.statusColumn,
            this.updatedColumn,
            this.balanceColumn,
            this.createdColumn,
            this.referenceColumn,
            this.descriptionColumn});
			this.detailView.GridControl = this.dataGrid;
			this.detailView.Name = "detailView";
			this.detailView.OptionsView.ColumnAutoWidth = false;
			this.detailView.OptionsView.EnableAppearanceEvenRow = true;
			this.detailView.OptionsView.EnableAppearanceOddRow = true;
			this.detailView.OptionsView.ShowFooter = true;
			this.detailView.OptionsView.ShowGroupPanel = false;
			this.detailView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnCustomDrawCell);
			this.detailView.DoubleClick += new System.EventHandler(this.OnEditRequested);
			// 
			// detailColumn
			// 
			this.detailColumn.AppearanceCell.Options.UseTextOptions = true;
			this.detailColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.detailColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.detailColumn.Caption = "交易日期";
			this.detailColumn.FieldName = "TRANSDATE";
			this.detailColumn.Name = "detailColumn";
			this.detailColumn.Visible = true;
			this.detailColumn.VisibleIndex = 0;
			this.detailColumn.Width = 50;
			// 
			// typeColumn
			// 
			this.typeColumn.Caption = "记录时间";
			this.typeColumn.FieldName = "ADDTIME";
			this.typeColumn.Name = "typeColumn";
			this.typeColumn.SummaryItem.DisplayFormat = "{0}项";
			this.typeColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
			this.typeColumn.Visible = true;
			this.typeColumn.VisibleIndex = 1;
			this.typeColumn.Width = 70;
			// 
			// totalColumn
			// 
			this.totalColumn.AppearanceCell.Options.UseTextOptions = true;
			this.totalColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.totalColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.totalColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.totalColumn.Caption = "交易账户";
			this.totalColumn.FieldName = "ACCOUNTNAME";
			this.totalColumn.Name = "totalColumn";
			this.totalColumn.Visible = true;
			this.totalColumn.VisibleIndex = 2;
			// 
			// dateColumn
			// 
			this.dateColumn.Caption = "交易账目";
			this.dateColumn.FieldName = "ACCOUNTITEMSNAME";
			this.dateColumn.Name = "dateColumn";
			this.dateColumn.Visible = true;
			this.dateColumn.VisibleIndex = 3;
			// 
			// accountColumn
			// 
			this.accountColumn.Caption = "交易备注";
			this.accountColumn.FieldName = "REMARK";
			this.accountColumn.Name = "accountColumn";
			this.accountColumn.Visible = true;
			this.accountColumn.VisibleIndex = 4;
			this.accountColumn.Width = 100;
			// 
			// noteColumn
			// 
			this.noteColumn.Caption = "交易方式";
			this.noteColumn.FieldName = "TRANSTYPE";
			this.noteColumn.Name = "noteColumn";
			this.noteColumn.Visible = true;
			this.noteColumn.VisibleIndex = 5;
			this.noteColumn.Width = 89;
			// 
			// amountColumn
			// 
			this.amountColumn.AppearanceCell.Options.UseTextOptions = true;
			this.amountColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.amountColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.amountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.amountColumn.Caption = "实出金额";
			this.amountColumn.DisplayFormat.FormatString = "f2";
			this.amountColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.amountColumn.FieldName = "PAYMENT";
			this.amountColumn.Name = "amountColumn";
			this.amountColumn.SummaryItem.DisplayFormat = "{0:0.00}";
			this.amountColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.amountColumn.Visible = true;
			this.amountColumn.VisibleIndex = 6;
			this.amountColumn.Width = 90;
			// 
			// categoryColumn
			// 
			this.categoryColumn.AppearanceCell.Options.UseTextOptions = true;
			this.categoryColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.categoryColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.categoryColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.categoryColumn.Caption = "实入金额";
			this.categoryColumn.DisplayFormat.FormatString = "f2";
			this.categoryColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.categoryColumn.FieldName = "RECEIVE";
			this.categoryColumn.Name = "categoryColumn";
			this.categoryColumn.SummaryItem.DisplayFormat = "{0:0.00}";
			this.categoryColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.categoryColumn.Visible = true;
			this.categoryColumn.VisibleIndex = 7;
			this.categoryColumn.Width = 90;
			// 
			// statusColumn
			// 
			this.statusColumn.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.statusColumn.AppearanceCell.Options.UseFont = true;
			this.statusColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.statusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.statusColumn.Caption = "转入金额";
			this.statusColumn.DisplayFormat.FormatString = "f2";
			this.statusColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.statusColumn.FieldName = "TRANSINMONEY";
			this.statusColumn.Name = "statusColumn";
			this.statusColumn.SummaryItem.DisplayFormat = "{0:0.00}";
			this.statusColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.statusColumn.Visible = true;
			this.statusColumn.VisibleIndex = 8;
			this.statusColumn.Width = 90;
			// 
			// updatedColumn
			// 
			this.updatedColumn.Caption = "转出金额";
			this.updatedColumn.FieldName = "TRANSOUTMONEY";
			this.updatedColumn.Name = "updatedColumn";
			this.updatedColumn.Visible = true;
			this.updatedColumn.VisibleIndex = 9;
			this.updatedColumn.Width = 90;
			// 
			// balanceColumn
			// 
			this.balanceColumn.Caption = "转账手续费";
			this.balanceColumn.FieldName = "TRANSFEE";
			this.balanceColumn.Name = "balanceColumn";
			this.balanceColumn.Visible = true;
			this.balanceColumn.VisibleIndex = 10;
			this.balanceColumn.Width = 70;
			// 
			// createdColumn
			// 
			this.createdColumn.Caption = "插入时间";
			this.createdColumn.FieldName = "INSERTTIME";
			this.createdColumn.Name = "createdColumn";
			this.createdColumn.Visible = true;
			this.createdColumn.VisibleIndex = 11;
			this.createdColumn.Width = 70;
			// 
			// referenceColumn
			// 
			this.referenceColumn.Caption = "排序ID";
			this.referenceColumn.FieldName = "RKEY";
			this.referenceColumn.Name = "referenceColumn";
			this.referenceColumn.Visible = true;
			this.referenceColumn.VisibleIndex = 12;
			this.referenceColumn.Width = 70;
			// 
			// descriptionColumn
			// 
			this.descriptionColumn.Caption = "验证结果";
			this.descriptionColumn.FieldName = "VALIDATION";
			this.descriptionColumn.Name = "descriptionColumn";
			this.descriptionColumn.Visible = true;
			this.descriptionColumn.VisibleIndex = 13;
			this.descriptionColumn.Width = 70;
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyMenuItem,
            this.exportMenuItem,
            this.menuSeparator1,
            this.printMenuItem,
            this.menuSeparator2,
            this.refreshMenuItem,
            this.filterMenuItem,
            this.menuSeparator3,
            this.extraMenuItem});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(155, 154);
			// 
			// buttonQuery
			// 
			this.buttonQuery.Image = ((System.Drawing.Image)(resources.GetObject("buttonQuery.Image")));
			this.buttonQuery.StyleController = null;
			this.buttonQuery.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonQuery.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.buttonQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonQuery.Location = new System.Drawing.Point(606, 26);
			this.buttonQuery.Name = "buttonQuery";
			this.buttonQuery.Size = new System.Drawing.Size(82, 23);
			this.buttonQuery.TabIndex = 19;
			this.buttonQuery.Text = "查询";
			this.buttonQuery.UseVisualStyleBackColor = true;
			this.buttonQuery.Click += new System.EventHandler(this.OnAdvancedQuery);
			// 
			// optionCheck2
			// 
			this.optionCheck2.EditValue = true;
			this.optionCheck2.Location = new System.Drawing.Point(544, 5);
			this.optionCheck2.Name = "optionCheck2";
			this.optionCheck2.Properties.Caption = "转账手续费";
			this.optionCheck2.Size = new System.Drawing.Size(77, 19);
			toolTipItem3.Text = "转账手续费";
			superToolTip3.Items.Add(toolTipItem3);
			this.optionCheck2.SuperTip = superToolTip3;
			this.optionCheck2.TabIndex = 21;
			this.optionCheck2.CheckedChanged += new System.EventHandler(this.OnOptionCheckedChanged);
			// 
			// optionCheck3
			// 
			this.optionCheck3.EditValue = true;
			this.optionCheck3.Location = new System.Drawing.Point(429, 5);
			this.optionCheck3.Name = "optionCheck3";
			this.optionCheck3.Properties.Caption = "转入转出";
			this.optionCheck3.Size = new System.Drawing.Size(74, 19);
			toolTipItem4.Text = "转入转出";
			superToolTip4.Items.Add(toolTipItem4);
			this.optionCheck3.SuperTip = superToolTip4;
			this.optionCheck3.TabIndex = 21;
			this.optionCheck3.CheckedChanged += new System.EventHandler(this.OnOptionCheckedChanged);
			// 
			// optionCheck5
			// 
			this.optionCheck5.EditValue = true;
			this.optionCheck5.Location = new System.Drawing.Point(253, 5);
			this.optionCheck5.Name = "optionCheck5";
			this.optionCheck5.Properties.Caption = "收支";
			this.optionCheck5.Size = new System.Drawing.Size(47, 19);
			toolTipItem6.Text = "收支";
			superToolTip6.Items.Add(toolTipItem6);
			this.optionCheck5.SuperTip = superToolTip6;
			this.optionCheck5.TabIndex = 21;
			this.optionCheck5.CheckedChanged += new System.EventHandler(this.OnOptionCheckedChanged);
			// 
			// optionCheck1
			// 
			this.optionCheck1.EditValue = true;
			this.optionCheck1.Location = new System.Drawing.Point(77, 5);
			this.optionCheck1.Name = "optionCheck1";
			this.optionCheck1.Properties.Caption = "交易账户";
			this.optionCheck1.Size = new System.Drawing.Size(47, 19);
			toolTipItem8.Text = "交易账户";
			superToolTip8.Items.Add(toolTipItem8);
			this.optionCheck1.SuperTip = superToolTip8;
			this.optionCheck1.TabIndex = 21;
			this.optionCheck1.CheckedChanged += new System.EventHandler(this.OnOptionCheckedChanged);
			// 
			// dateToPicker
			// 
			this.dateToPicker.Location = new System.Drawing.Point(305, 27);
			this.dateToPicker.Name = "dateToPicker";
			this.dateToPicker.Size = new System.Drawing.Size(107, 21);
			this.dateToPicker.TabIndex = 18;
			this.dateToPicker.ValueChanged += new System.EventHandler(this.OnRefreshClick);
			// 
			// dateFromPicker
			// 
			this.dateFromPicker.Location = new System.Drawing.Point(434, 27);
			this.dateFromPicker.Name = "dateFromPicker";
			this.dateFromPicker.Size = new System.Drawing.Size(107, 21);
			this.dateFromPicker.TabIndex = 18;
			this.dateFromPicker.ValueChanged += new System.EventHandler(this.OnRefreshClick);
			// 
			// optionCheck4
			// 
			this.optionCheck4.EditValue = true;
			this.optionCheck4.Location = new System.Drawing.Point(341, 5);
			this.optionCheck4.Name = "optionCheck4";
			this.optionCheck4.Properties.Caption = "交易方式";
			this.optionCheck4.Size = new System.Drawing.Size(47, 19);
			toolTipItem5.Text = "交易方式";
			superToolTip5.Items.Add(toolTipItem5);
			this.optionCheck4.SuperTip = superToolTip5;
			this.optionCheck4.TabIndex = 21;
			this.optionCheck4.CheckedChanged += new System.EventHandler(this.OnOptionCheckedChanged);
			// 
			// optionCheck6
			// 
			this.optionCheck6.EditValue = true;
			this.optionCheck6.Location = new System.Drawing.Point(165, 5);
			this.optionCheck6.Name = "optionCheck6";
			this.optionCheck6.Properties.Caption = "查询范围";
			this.optionCheck6.Size = new System.Drawing.Size(47, 19);
			toolTipItem7.Text = "查询范围";
			superToolTip7.Items.Add(toolTipItem7);
			this.optionCheck6.SuperTip = superToolTip7;
			this.optionCheck6.TabIndex = 21;
			this.optionCheck6.CheckedChanged += new System.EventHandler(this.OnOptionCheckedChanged);
			// 
			// optionCheck7
			// 
			this.optionCheck7.Location = new System.Drawing.Point(544, 28);
			this.optionCheck7.Name = "optionCheck7";
			this.optionCheck7.Properties.Caption = "转账";
			this.optionCheck7.Size = new System.Drawing.Size(56, 19);
			toolTipItem2.Text = "转账";
			superToolTip2.Items.Add(toolTipItem2);
			this.optionCheck7.SuperTip = superToolTip2;
			this.optionCheck7.TabIndex = 22;
			this.optionCheck7.CheckedChanged += new System.EventHandler(this.OnTransferCheckedChanged);
			// 
			// tipLabel
			// 
			this.tipLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.tipLabel.Appearance.Image = global::CashFlowManager.Properties.Resources.Help;
			this.tipLabel.Appearance.Options.UseImage = true;
			this.tipLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.tipLabel.Location = new System.Drawing.Point(668, 3);
			this.tipLabel.Name = "tipLabel";
			this.tipLabel.Size = new System.Drawing.Size(20, 20);
			toolTipItem1.Text = "帮助";
			superToolTip1.Items.Add(toolTipItem1);
			this.tipLabel.SuperTip = superToolTip1;
			this.tipLabel.TabIndex = 23;
			// 
			// comboBox交易账户
			// 
			this.comboBox交易账户.FormattingEnabled = true;
			this.comboBox交易账户.Location = new System.Drawing.Point(77, 28);
			this.comboBox交易账户.MaxDropDownItems = 20;
			this.comboBox交易账户.Name = "comboBox交易账户";
			this.comboBox交易账户.Size = new System.Drawing.Size(157, 20);
			this.comboBox交易账户.TabIndex = 17;
			this.comboBox交易账户.SelectedIndexChanged += new System.EventHandler(this.OnFilterChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 12);
			this.label3.TabIndex = 16;
			this.label3.Text = "交易账户:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(413, 31);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(17, 12);
			this.label2.TabIndex = 16;
			this.label2.Text = "to";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(240, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 12);
			this.label1.TabIndex = 16;
			this.label1.Text = "交易日期:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 31);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 12);
			this.label5.TabIndex = 16;
			this.label5.Text = "交易方式:";
			// 
			// queryPanel
			// 
			this.queryPanel.Controls.Add(this.optionCheck4);
			this.queryPanel.Controls.Add(this.optionCheck1);
			this.queryPanel.Controls.Add(this.label5);
			this.queryPanel.Controls.Add(this.optionCheck6);
			this.queryPanel.Controls.Add(this.label1);
			this.queryPanel.Controls.Add(this.optionCheck5);
			this.queryPanel.Controls.Add(this.label2);
			this.queryPanel.Controls.Add(this.optionCheck3);
			this.queryPanel.Controls.Add(this.label3);
			this.queryPanel.Controls.Add(this.optionCheck2);
			this.queryPanel.Controls.Add(this.comboBox交易账户);
			this.queryPanel.Controls.Add(this.optionCheck7);
			this.queryPanel.Controls.Add(this.dateFromPicker);
			this.queryPanel.Controls.Add(this.dateToPicker);
			this.queryPanel.Controls.Add(this.tipLabel);
			this.queryPanel.Controls.Add(this.buttonQuery);
			this.queryPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.queryPanel.Location = new System.Drawing.Point(0, 0);
			this.queryPanel.Name = "queryPanel";
			this.queryPanel.Size = new System.Drawing.Size(696, 53);
			this.queryPanel.TabIndex = 0;
			// 
			// dlgDetailHistory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(696, 490);
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.queryPanel);
			this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
			this.Name = "dlgDetailHistory";
			this.TabText = "交易记录查询";
			this.Text = "交易记录查询";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.detailView)).EndInit();
			this.queryPanel.ResumeLayout(false);
			this.queryPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheck7.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#region 控件变量
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel contentPanel;
		private DevExpress.XtraGrid.GridControl dataGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView detailView;
		private DevExpress.XtraGrid.Columns.GridColumn detailColumn;
		private DevExpress.XtraGrid.Columns.GridColumn typeColumn;
		private DevExpress.XtraGrid.Columns.GridColumn totalColumn;
		private DevExpress.XtraGrid.Columns.GridColumn dateColumn;
		private DevExpress.XtraGrid.Columns.GridColumn accountColumn;
		private DevExpress.XtraGrid.Columns.GridColumn noteColumn;
		private DevExpress.XtraGrid.Columns.GridColumn amountColumn;
		private DevExpress.XtraGrid.Columns.GridColumn categoryColumn;
		private DevExpress.XtraGrid.Columns.GridColumn statusColumn;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem copyMenuItem;
		private ToolStripSeparator menuSeparator1;
		private ToolStripMenuItem printMenuItem;
		private ToolStripSeparator menuSeparator2;
		private ToolStripMenuItem refreshMenuItem;
		private ToolStripMenuItem filterMenuItem;
		private ToolStripSeparator menuSeparator3;
		private ToolStripMenuItem extraMenuItem;
		private DevExpress.XtraGrid.Columns.GridColumn updatedColumn;
		private DevExpress.XtraGrid.Columns.GridColumn balanceColumn;
		private DevExpress.XtraGrid.Columns.GridColumn createdColumn;
		private DevExpress.XtraGrid.Columns.GridColumn referenceColumn;
		private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
		private ToolStripMenuItem exportMenuItem;
		private ZalneNex.Ctrl.DlButton buttonQuery;
		private DevExpress.XtraEditors.CheckEdit optionCheck7;
		private DevExpress.XtraEditors.LabelControl tipLabel;
		private DevExpress.XtraEditors.CheckEdit optionCheck6;
		private DevExpress.XtraEditors.CheckEdit optionCheck5;
		private DevExpress.XtraEditors.CheckEdit optionCheck1;
		private DevExpress.XtraEditors.CheckEdit optionCheck4;
		private DevExpress.XtraEditors.CheckEdit optionCheck2;
		private DevExpress.XtraEditors.CheckEdit optionCheck3;
		private DateTimePicker dateToPicker;
		private DateTimePicker dateFromPicker;
		private System.Windows.Forms.ComboBox comboBox交易账户;
		private Label label3;
		private Label label2;
		private Label label1;
		private Label label5;
		private Panel queryPanel;
	}
	#endregion
}
