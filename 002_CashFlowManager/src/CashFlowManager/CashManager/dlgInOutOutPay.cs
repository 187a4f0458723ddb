/*
 * Payable posting: the receivable posting logic with the payable type and the PAYMENT amount
 * column.
 */
using CashFlowManager.Data;

namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 应付入账：同应收入账，金额为付出
    /// </summary>
    public class dlgInOutOutPay : dlgInOutInRec
    {
        public dlgInOutOutPay() : base(DataMgr.OperType.应付入账, "应付入账", "PAYMENT") { }
    }
}
