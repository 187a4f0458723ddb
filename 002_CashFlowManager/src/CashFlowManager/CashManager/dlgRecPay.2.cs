/*
 * Builds the receivable and payable list window: a toolbar over a grid that loads RecPayList rows
 * joined with customer and handler names. RPType 5 means receivable and any other value payable.
 * That split chooses which dialog opens for editing or posting. Deleting removes the entry and
 * reverts the customer's amount in one transaction, then refreshes the main window.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CashFlowManager.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ZalneNex.Base;
using ZalneNex.Msg;

namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 往来单据：应收应付列表与增、改、删、入账
    /// </summary>
    public partial class dlgRecPay
    {
        private ToolStrip toolStrip;
        private GridControl gridRecPay;
        private GridView viewRecPay;

        public dlgRecPay()
        {
            toolStrip = new ToolStrip();
            toolStrip.Items.Add("新增应收", null, delegate { Main.ShowRecordDialog(new dlgRecPayRec(), null); });
            toolStrip.Items.Add("新增应付", null, delegate { Main.ShowRecordDialog(new dlgRecPayPay(), null); });
            toolStrip.Items.Add("编辑", null, delegate { EditSelected(); });
            toolStrip.Items.Add("删除", null, delegate { DeleteSelected(); });
            toolStrip.Items.Add("入账", null, delegate { PostSelected(); });
            viewRecPay = new GridView();
            gridRecPay = new GridControl();
            gridRecPay.Dock = DockStyle.Fill;
            gridRecPay.MainView = viewRecPay;
            viewRecPay.GridControl = gridRecPay;
            viewRecPay.OptionsView.ShowFooter = true;
            // Each triple is field, caption and format; the "f2" money columns show two decimals.
            foreach (string[] col in new string[][] { new[] { "PriceDate", "日期", null }, new[] { "类别", "类别", null },
                new[] { "CustomerName", "客户名称", null }, new[] { "AllPrice", "金额", "f2" }, new[] { "Paid", "已收/已付", "f2" },
                new[] { "Debts", "欠额", "f2" }, new[] { "HandlerName", "经手人", null }, new[] { "BZ", "备注", null } })
                CashFlowManager.Report.ReportBase.AddColumn(viewRecPay, col[0], col[1], col[2]);
            viewRecPay.DoubleClick += delegate { EditSelected(); };
            Controls.Add(gridRecPay);
            Controls.Add(toolStrip);
            DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            Name = "dlgRecPay";
            TabText = Text = "往来单据";
            Load += new EventHandler(dlgRecPay_Load);
        }

        private void dlgRecPay_Load(object sender, EventArgs e)
        {
            // The LEFT JOINs keep entries whose customer or handler is missing, with null names;
            // Paid is derived, e.g. AllPrice 100 and Debts 40 give 60.
            gridRecPay.DataSource = DataMgr.ThisObj.ExecuteForTable(@"SELECT R.*, C.Name AS CustomerName, H.姓名 AS HandlerName,
 CASE R.RPType WHEN 5 THEN '应收' ELSE '应付' END AS 类别, R.AllPrice - R.Debts AS Paid
FROM RecPayList R LEFT JOIN CustomerInfo C ON C.ID = R.CostumID LEFT JOIN 经手人 H ON H.ID = R.PLID ORDER BY R.PriceDate, R.ID");
        }

        //按 RPType 打开应收或应付对话框编辑
        private void EditSelected()
        {
            DataRow row = GridHelper.ThisObj.FocusedRow(viewRecPay);
            if (row == null)
                return;
            // Any RPType other than 5 opens the payable dialog.
            dlgRecPayBase dlg = (long)row["RPType"] == 5 ? (dlgRecPayBase)new dlgRecPayRec() : new dlgRecPayPay();
            // These are set before the dialog is shown because dlgRecPayBase reads them during
            // OnLoad and when saving.
            dlg.m_bIsEdit = true;
            dlg.EditID = (long)row["ID"];
            Main.ShowRecordDialog(dlg, row);
        }

        //删除单据，并像编辑时那样撤销客户的往来金额
        private void DeleteSelected()
        {
            DataRow row = GridHelper.ThisObj.FocusedRow(viewRecPay);
            if (row == null || !Msgs.AskYesNo("确定删除选中的单据吗？"))
                return;
            DataMgr.ThisObj.BeginTrans();
            // The revert runs only if the delete affected a row, and both must affect at least one
            // row for a commit; AllPrice and CostumID are formatted into the SQL text.
            bool bResult = DataMgr.ThisObj.ExecuteNonQuery("delete from RecPayList where ID=?", row["ID"]) > 0
                && DataMgr.ThisObj.ExecuteNonQuery(string.Format(RevVoucher.strRevertClientAmount, row["AllPrice"], row["CostumID"])) > 0;
            if (bResult)
                DataMgr.ThisObj.Commit();
            else
                DataMgr.ThisObj.Rollback();
            // The refresh runs whether the transaction was committed or rolled back.
            Main.MainWnd.RefreshData();
        }

        //选中单据的收款或付款入账
        private void PostSelected()
        {
            DataRow row = GridHelper.ThisObj.FocusedRow(viewRecPay);
            if (row == null)
                return;
            // The RecPayList row becomes Tag, and the posting dialog reads its ID, Debts and PLID
            // from it.
            Main.ShowRecordDialog((long)row["RPType"] == 5 ? (Form)new dlgInOutInRec() : new dlgInOutOutPay(), row);
        }
    }
}
