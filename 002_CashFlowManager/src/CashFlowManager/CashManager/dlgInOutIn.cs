namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 收入（占位）
    /// </summary>
    public class dlgInOutIn : System.Windows.Forms.Form
    {
        public long RecordID;

        public dlgInOutIn()
        {
            Name = "dlgInOutIn";
            Text = "收入";
        }
    }
}
