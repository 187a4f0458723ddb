/*
 * Totals income and expense for each income/expense item over the range set in two date pickers.
 * LoadTable fills the four columns declared with AddColumn, and both amount columns show two
 * decimals.
 */
using System;
using System.Data;
using CashFlowManager.Data;

namespace CashFlowManager.Report
{
    /// <summary>
    /// 合计分类统计表：日期段内各收支项目的收入、支出合计
    /// </summary>
    public class dlgCollect : ReportBase
    {
        private System.Windows.Forms.DateTimePicker dateFrom, dateTo;

        public dlgCollect() : base("dlgCollect", "合计分类统计表")
        {
            // Defaults to the first day of the current month: on day 17, AddDays(1 - 17) moves
            // back 16 days to day 1.
            dateFrom = AddDate("从", DateTime.Today.AddDays(1 - DateTime.Today.Day));
            dateTo = AddDate("到", DateTime.Today);
            AddColumn("ITEMNAME", "收支项目", null);
            AddColumn("ITEMTYPE", "项目类型", null);
            AddColumn("RECEIVE", "收入合计", "f2");
            AddColumn("PAYMENT", "支出合计", "f2");
        }

        protected override DataTable LoadTable()
        {
            return DataMgr.ThisObj.ExecuteForTable(@"SELECT I.项目名称 AS ITEMNAME,
 CASE I.类型 WHEN 0 THEN '收入项目' WHEN 1 THEN '支出项目' END AS ITEMTYPE, TOTAL(T.RECEIVE) AS RECEIVE, TOTAL(T.PAYMENT) AS PAYMENT
FROM TRANS T LEFT JOIN 收支项目 I ON I.ID = T.ITEMID
WHERE T.类型 IN (0, 1) AND T.TRANSDATE BETWEEN ? AND ? GROUP BY T.ITEMID ORDER BY I.类型, I.项目名称",
                dateFrom.Value.ToString("yyyy-MM-dd"), dateTo.Value.ToString("yyyy-MM-dd"));
        }
    }
}
