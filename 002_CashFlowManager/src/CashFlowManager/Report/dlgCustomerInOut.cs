/*
 * Lists one customer's receivable and payable documents and shows their summed balance in a
 * toolbar label. The customer combo box is filled only inside LoadTable. Each reload re-reads the
 * customer list, keeps the earlier choice by ID, then queries that customer's documents.
 * Committing another choice calls RefreshData.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CashFlowManager.Data;
using ZalneNex;

namespace CashFlowManager.Report
{
    /// <summary>
    /// 往来明细表：选定客户的应收、应付单据与余额（应收合计 − 应付合计）
    /// </summary>
    public class dlgCustomerInOut : ReportBase
    {
        private ComboBox comboBox客户名称;
        private ToolStripLabel label余额;

        public dlgCustomerInOut() : base("dlgCustomerInOut", "往来明细表")
        {
            comboBox客户名称 = AddTool("客户名称", new ComboBox(), 150);
            comboBox客户名称.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox客户名称.SelectionChangeCommitted += RefreshData;
            label余额 = new ToolStripLabel();
            toolStrip.Items.Add(label余额);
            AddColumn("PriceDate", "日期", null);
            AddColumn("类别", "类别", null);
            AddColumn("RECEIVABLE", "应收金额", "f2");
            AddColumn("PAYABLE", "应付金额", "f2");
            AddColumn("DEBTS", "未结欠额(应收−应付)", "f2");
            AddColumn("BZ", "备注", null);
        }

        protected override DataTable LoadTable()
        {
            //重新列出客户，保留原来选中的
            ItemKeyValue<long, string> item = comboBox客户名称.SelectedItem as ItemKeyValue<long, string>;
            // With nothing selected the ID is 0, and the Count == 1 test below then selects the
            // first customer instead.
            long id = item == null ? 0 : item.Key;
            comboBox客户名称.Items.Clear();
            foreach (DataRow row in DataMgr.ThisObj.ExecuteForTable("select ID, Name from CustomerInfo order by ID").Rows)
            {
                item = new ItemKeyValue<long, string>((long)row["ID"], (string)row["Name"]);
                comboBox客户名称.Items.Add(item);
                // The first row is always selected first, and a later row with the saved ID
                // replaces it, so a customer that is gone falls back to the first one.
                if (item.Key == id || comboBox客户名称.Items.Count == 1)
                    comboBox客户名称.SelectedItem = item;
            }
            item = comboBox客户名称.SelectedItem as ItemKeyValue<long, string>;
            // RPType 5 fills RECEIVABLE and RPType 6 fills PAYABLE. DEBTS is negated for every
            // non-5 row so it reads receivable minus payable. With no customers, ID 0 is queried.
            DataTable dt = DataMgr.ThisObj.ExecuteForTable(@"SELECT PriceDate, CASE RPType WHEN 5 THEN '应收' ELSE '应付' END AS 类别,
 CASE RPType WHEN 5 THEN AllPrice ELSE 0.0 END AS RECEIVABLE, CASE RPType WHEN 6 THEN AllPrice ELSE 0.0 END AS PAYABLE,
 CASE RPType WHEN 5 THEN Debts ELSE -Debts END AS DEBTS, BZ FROM RecPayList WHERE CostumID = ? ORDER BY PriceDate, ID",
                item == null ? 0 : item.Key);
            // Balance is the sum of RECEIVABLE − PAYABLE over all rows: receivables 200 and 50
            // with a payable of 80 give 170.00.
            double dBalance = 0;
            foreach (DataRow row in dt.Rows)
                dBalance += Convert.ToDouble(row["RECEIVABLE"]) - Convert.ToDouble(row["PAYABLE"]);
            label余额.Text = string.Format("余额(应收−应付)：{0:f2}", dBalance);
            return dt;
        }
    }
}
