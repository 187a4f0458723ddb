namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 支出（占位）
    /// </summary>
    public class dlgInOutOut : System.Windows.Forms.Form
    {
        public long RecordID;

        public dlgInOutOut()
        {
            Name = "dlgInOutOut";
            Text = "支出";
        }
    }
}
