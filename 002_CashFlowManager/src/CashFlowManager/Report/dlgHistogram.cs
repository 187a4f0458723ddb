/*
 * Totals income and expense per month for the picked year and draws them as bars from the same
 * table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CashFlowManager.Data;

namespace CashFlowManager.Report
{
    /// <summary>
    /// 柱形图：选定年份各月的收入、支出
    /// </summary>
    public class dlgHistogram : ReportBase
    {
        private DateTimePicker date年份;

        public dlgHistogram() : base("dlgHistogram", "柱形图")
        {
            date年份 = AddDate("年份", DateTime.Today);
            date年份.Format = DateTimePickerFormat.Custom;
            // Only the year is shown, and only Value.Year is used, to build the LIKE pattern year
            // plus "-%".
            date年份.CustomFormat = "yyyy";
            AddColumn("MONTH", "月份", null);
            AddColumn("RECEIVE", "收入", "f2");
            AddColumn("PAYMENT", "支出", "f2");
            AddChart(delegate (object sender, PaintEventArgs e) { DrawBars(e.Graphics, "MONTH", "RECEIVE", "PAYMENT"); });
        }

        protected override DataTable LoadTable()
        {
            // substr(TRANSDATE, 6, 2) takes the two month digits, so "03" becomes 3月. Months
            // without rows do not appear.
            return DataMgr.ThisObj.ExecuteForTable(@"SELECT CAST(substr(TRANSDATE, 6, 2) AS INTEGER) || '月' AS MONTH,
 TOTAL(RECEIVE) AS RECEIVE, TOTAL(PAYMENT) AS PAYMENT FROM TRANS WHERE 类型 IN (0, 1) AND TRANSDATE LIKE ?
GROUP BY substr(TRANSDATE, 6, 2) ORDER BY substr(TRANSDATE, 6, 2)", date年份.Value.Year + "-%");
        }
    }
}
