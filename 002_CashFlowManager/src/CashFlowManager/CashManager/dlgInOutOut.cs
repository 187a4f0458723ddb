/*
 * Expense dialog: identical to income except that the amount goes to PAYMENT and items come from
 * 收支项目 rows with 类型=1.
 */
using CashFlowManager.Data;

namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 支出
    /// </summary>
    public class dlgInOutOut : dlgInOutIn
    {
        public dlgInOutOut() : base(DataMgr.OperType.支出, "支出", "PAYMENT", "select ID, 项目名称 from 收支项目 where 类型=1 order by ID") { }
    }
}
