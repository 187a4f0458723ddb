/*
 * Shows a dockable history of transactions: it loads rows for a date range from the database, then
 * narrows them in memory by trading account and by the check filter through the table's RowFilter.
 * OnFormLoad sets up grouping, the account list with its "all" entry and the start date, then sets
 * isInitialized; RefreshData calls made before that do nothing. Editing opens the dialog that
 * matches the row's type column. After a successful edit, add or delete, the main window refreshes
 * everything and this content is re-added as floating content. An advanced query replaces the grid
 * source with the dialog's result table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalneNex;
using ZalneNex.Dev;
using ZalneNex.Utility;
using ZalneNex.Base;
using ZalneNex.Msg;
using ZalneNex.Interface;
using CashFlowManager.Data;
using CashFlowManager.CashManager;
using WeifenLuo.WinFormsUI.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;

namespace CashFlowManager.Report
{
    public partial class dlgDetailHistory : DockContent, IRefresh
    {
        #region ---------- 初始化 ----------

        public dlgDetailHistory()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// 初始化窗口控件
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            DataMgr.SetGroupColumns(detailView, detailColumn);
            detailView.OptionsBehavior.AutoExpandAllGroups = true;

            #region 加载交易账户缺省

            DataMgr.InitTradingAccountComboBox(comboBox交易账户, "账户", "账户名称");
            // The "all" entry goes in after the accounts load so it sits at index 0, and
            // BindGridData treats its text as "no account filter".
            comboBox交易账户.Items.Insert(0, "账户€全部");
            comboBox交易账户.SelectedIndex = 0;

            #endregion

            #region 添加日期条件

            // Sets the first day of the current month: on the 17th, -17 + 1 = -16 days.
            // RefreshData uses dateToPicker as the lower bound of the range.
            dateToPicker.Value = DateTime.Now.AddDays(-DateTime.Now.Day + 1);

            #endregion

            GridHelper.ThisObj.InitialTheGridView(detailView, contextMenu, this.Name);
            isInitialized = true;

            // The first load runs only after isInitialized is set, because RefreshData returns at
            // once without it.
            RefreshData(null, EventArgs.Empty);
            SetupHelp();
        }

        private void SetupHelp()
        {
            // 帮助信息
            ZalneNex.Utility.HelpManager.Instance.Add(this, ZalneNex.Utility.HelpType.历史明细统计);
            ZalneNex.Utility.HelpManager.Instance.AddClick(tipLabel, ZalneNex.Utility.HelpType.历史明细统计);
            ZalneNex.Utility.HelpManager.Instance.AddClick(extraMenuItem, ZalneNex.Utility.HelpType.历史明细统计);
        }
        #endregion

        #region ---------- 刷新列表 ----------

        public void RefreshData(Object sender, EventArgs e)
        {
            if (!isInitialized)
                return;

            string sCmd = string.Format(DataMgr.HistorySelect);
            // Only the date part is sent, as yyyy-MM-dd text, and BETWEEN includes both ends of
            // the range.
            sCmd += string.Format("WHERE T.TRANSDATE BETWEEN '{0}' AND '{1}' ", dateToPicker.Value.ToString("yyyy-MM-dd"), dateFromPicker.Value.ToString("yyyy-MM-dd"));
            // Keeps at most the first 30 rows, ordered by date and then ID.
            sCmd += string.Format("ORDER BY T.TRANSDATE, T.ID LIMIT 30");

            DataTable dt = DataMgr.ThisObj.ExecuteForTable(sCmd);
            dataGrid.DataSource = dt;

            // Filters apply to the loaded table in memory, so changing a filter never queries the
            // database again.
            BindGridData();
        }

        private void BindGridData()
        {
            DataTable dt = dataGrid.DataSource as DataTable;
            if (dt == null)
                return;

            string sFilter = "";

            string tradingaccount = comboBox交易账户.Text.Trim();
            // The account filter is used only when optionCheck1 is checked and a real account is
            // chosen. Single quotes are doubled for RowFilter syntax, so A'B becomes 'A''B'.
            if (optionCheck1.Checked && tradingaccount != "" && tradingaccount != "账户€全部")
                sFilter = string.Format("ACCOUNTNAME = '{0}'", tradingaccount.Replace("'", "''"));

            string sCheckFilter = GetCheckFilter();

            // With both filters set, the result looks like "(ACCOUNTNAME = 'Cash') AND (X)", where
            // X is the check filter. With only one set, that one is used alone.
            if (sCheckFilter != "")
            {
                if (sFilter == "")
                    sFilter = sCheckFilter;
                else
                    sFilter = string.Format("({0}) AND ({1})", sFilter, sCheckFilter);
            }

            // An empty string clears the filter and shows every loaded row.
            dt.DefaultView.RowFilter = sFilter;
        }

        #endregion

        #region 菜单事件

        void OnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Drawing is handed to a shared helper along with a €-separated list of column names.
            global::DataManagement.drawing.SetCustomDrawCell(e, "金额€数量€余额");
        }

        void OnEditRequested(object sender, EventArgs e)
        {
            EditEntry();
        }

        private void EditEntry()
        {
            // int.MinValue is the grid's invalid row handle, meaning no row has focus.
            if (detailView.FocusedRowHandle == int.MinValue)
                return;

            int rowHandle = detailView.FocusedRowHandle;
            DataRow row = detailView.GetDataRow(detailView.FocusedRowHandle);
            Form dlg = null;

            // The type column must hold a boxed long, because the unbox has to match that exact
            // type before the enum cast. Types with no case below return without opening a dialog.
            switch ((DataMgr.OperType)(long)row["类型"])
            {
                case DataMgr.OperType.收入:
                    {
                        dlgInOutIn dlgIn = new dlgInOutIn();
                        dlgIn.RecordID = (long)row["ID"];
                        dlg = dlgIn;
                        break;
                    }
                case DataMgr.OperType.支出:
                    {
                        dlgInOutOut dlgOut = new dlgInOutOut();
                        dlgOut.RecordID = (long)row["ID"];
                        dlg = dlgOut;
                        break;
                    }
                case DataMgr.OperType.转入:
                // Incoming and outgoing transfers share the same transfer dialog.
                case DataMgr.OperType.转出:
                    {
                        dlgTrans dlgTransfer = new dlgTrans();
                        dlgTransfer.RecordID = (long)row["ID"];
                        dlg = dlgTransfer;
                        break;
                    }
                case DataMgr.OperType.应收入账:
                    {
                        dlgInOutInRec dlgInRec = new dlgInOutInRec();
                        dlgInRec.RecordID = (long)row["ID"];
                        dlg = dlgInRec;
                        break;
                    }
                case DataMgr.OperType.应付入账:
                    {
                        dlgInOutOutPay dlgOutPay = new dlgInOutOutPay();
                        dlgOutPay.RecordID = (long)row["ID"];
                        dlg = dlgOutPay;
                        break;
                    }
                default:
                    return;
            }

            // RecordID is set first, then the row's values are copied into the dialog.
            DataMgr.LoadRowToDialog(dlg, row);

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // After a successful edit, all views refresh, focus goes back to the same row handle,
            // and this content is re-added as floating content.
            Main.MainWnd.RefreshData();
            detailView.FocusedRowHandle = rowHandle;
            Main.MainWnd.AddFloatingContent(this);
        }

        void OnInAddClick(object sender, EventArgs e)
        {
            dlgInOutIn dlg = new dlgInOutIn();
            // Only a confirmed dialog triggers a refresh, but the content is re-added as floating
            // content either way.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Main.MainWnd.RefreshData();
            }

            Main.MainWnd.AddFloatingContent(this);
        }

        void OnOutAddClick(object sender, EventArgs e)
        {
            dlgInOutOut dlg = new dlgInOutOut();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Main.MainWnd.RefreshData();
            }

            Main.MainWnd.AddFloatingContent(this);
        }

        void OnTransferClick(object sender, EventArgs e)
        {
            dlgTrans dlg = new dlgTrans();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Main.MainWnd.RefreshData();
            }

            Main.MainWnd.AddFloatingContent(this);
        }

        void OnEditMenuClick(object sender, EventArgs e)
        {
            EditEntry();
        }

        void OnRowDelete(object sender, EventArgs e)
        {
            if (detailView.FocusedRowHandle == int.MinValue)
                return;

            // Nothing is removed unless the user confirms, and nothing refreshes if DeleteRecord
            // reports failure.
            if (!Msgs.AskYesNo("删除确认"))
                return;

            int rowHandle = detailView.FocusedRowHandle;
            DataRow row = detailView.GetDataRow(detailView.FocusedRowHandle);
            if (!DataMgr.ThisObj.DeleteRecord(row))
                return;

            Main.MainWnd.RefreshData();
            // Focus moves to the handle just above the deleted row.
            detailView.FocusedRowHandle = rowHandle - 1;
            Main.MainWnd.AddFloatingContent(this);
        }

        void OnFilterChanged(object sender, EventArgs e)
        {
            BindGridData();
        }

        void OnRefreshClick(object sender, EventArgs e)
        {
            RefreshData(sender, e);
        }

        void OnAdvancedQuery(object sender, EventArgs e)
        {
            dlgAdvQuery dlg = new dlgAdvQuery();
            if (dlg.ShowDialog() != DialogResult.OK) return;
            // The query text comes from QueryInfo through an as-cast. The new table gets no row
            // filter until a filter change calls BindGridData.
            DataTable dt = DataMgr.ThisObj.ExecuteForTable(dlg.QueryInfo as String);
            dataGrid.DataSource = dt;
        }

        #endregion
    }
}
