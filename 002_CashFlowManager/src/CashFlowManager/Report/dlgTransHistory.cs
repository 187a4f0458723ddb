/*
 * Sums each customer's documents into one row per customer. The inner JOIN leaves out customers
 * that have no documents.
 */
using System.Data;
using CashFlowManager.Data;

namespace CashFlowManager.Report
{
    /// <summary>
    /// 往来合计表：每个客户的应收合计、应付合计、余额（应收 − 应付）与未结欠额
    /// </summary>
    public class dlgTransHistory : ReportBase
    {
        public dlgTransHistory() : base("dlgTransHistory", "往来合计表")
        {
            AddColumn("CUSTOMERNAME", "客户名称", null);
            AddColumn("RECEIVABLE", "应收合计", "f2");
            AddColumn("PAYABLE", "应付合计", "f2");
            AddColumn("BALANCE", "余额(应收−应付)", "f2");
            AddColumn("DEBTS", "未结欠额(应收−应付)", "f2");
        }

        protected override DataTable LoadTable()
        {
            // TOTAL skips the NULLs from a CASE without ELSE and gives 0.0 when none remain.
            // Receivables of 100 and 50 with a payable of 30 give 150, 30 and a BALANCE of 120.
            return DataMgr.ThisObj.ExecuteForTable(@"SELECT C.Name AS CUSTOMERNAME,
 TOTAL(CASE R.RPType WHEN 5 THEN R.AllPrice END) AS RECEIVABLE, TOTAL(CASE R.RPType WHEN 6 THEN R.AllPrice END) AS PAYABLE,
 TOTAL(CASE R.RPType WHEN 5 THEN R.AllPrice ELSE -R.AllPrice END) AS BALANCE,
 TOTAL(CASE R.RPType WHEN 5 THEN R.Debts ELSE -R.Debts END) AS DEBTS
FROM CustomerInfo C JOIN RecPayList R ON R.CostumID = C.ID GROUP BY C.ID ORDER BY C.ID");
        }
    }
}
