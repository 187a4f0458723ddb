namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 应付入账（占位）
    /// </summary>
    public class dlgInOutOutPay : System.Windows.Forms.Form
    {
        public long RecordID;

        public dlgInOutOutPay()
        {
            Name = "dlgInOutOutPay";
            Text = "应付入账";
        }
    }
}
