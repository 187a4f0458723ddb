namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 应收入账（占位）
    /// </summary>
    public class dlgInOutInRec : System.Windows.Forms.Form
    {
        public long RecordID;

        public dlgInOutInRec()
        {
            Name = "dlgInOutInRec";
            Text = "应收入账";
        }
    }
}
