namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 转账（占位）
    /// </summary>
    public class dlgTrans : System.Windows.Forms.Form
    {
        public long RecordID;

        public dlgTrans()
        {
            Name = "dlgTrans";
            Text = "转账";
        }
    }
}
