/*
 * Reports each account's balance as its opening balance plus the totals of its TRANS rows, shown
 * as a grid and as one bar per account.
 */
using System.Data;
using System.Windows.Forms;
using CashFlowManager.Data;

namespace CashFlowManager.Report
{
    /// <summary>
    /// 账户统计（账户统计图）：各账户由期初余额与流水算出的余额，列表并画柱形
    /// </summary>
    public class dlgAccountStat : ReportBase
    {
        public dlgAccountStat() : base("dlgAccountStat", "账户统计")
        {
            AddColumn("ACCOUNTNAME", "账户名称", null);
            AddColumn("期初余额", "期初余额", "f2");
            AddColumn("RECEIVE", "收入", "f2");
            AddColumn("PAYMENT", "支出", "f2");
            AddColumn("TRANSINMONEY", "转入", "f2");
            AddColumn("TRANSOUTMONEY", "转出", "f2");
            AddColumn("TRANSFEE", "转账手续费", "f2");
            AddColumn("BALANCE", "余额", "f2");
            AddChart(delegate (object sender, PaintEventArgs e) { DrawBars(e.Graphics, "ACCOUNTNAME", "BALANCE"); });
        }

        protected override DataTable LoadTable()
        {
            // LEFT JOIN keeps accounts with no rows, and TOTAL yields 0.0 for them, so their
            // balance equals the opening balance. For example, 1000 opening, 500 received, 200
            // paid and 100 sent out with a fee of 5 gives 1195.
            return DataMgr.ThisObj.ExecuteForTable(@"SELECT A.账户名称 AS ACCOUNTNAME, A.期初余额, TOTAL(T.RECEIVE) AS RECEIVE,
 TOTAL(T.PAYMENT) AS PAYMENT, TOTAL(T.TRANSINMONEY) AS TRANSINMONEY, TOTAL(T.TRANSOUTMONEY) AS TRANSOUTMONEY,
 TOTAL(T.TRANSFEE) AS TRANSFEE,
 A.期初余额 + TOTAL(T.RECEIVE - T.PAYMENT + T.TRANSINMONEY - T.TRANSOUTMONEY - T.TRANSFEE) AS BALANCE
FROM 账户 A LEFT JOIN TRANS T ON T.ACCOUNTID = A.ID GROUP BY A.ID ORDER BY A.ID");
        }
    }
}
