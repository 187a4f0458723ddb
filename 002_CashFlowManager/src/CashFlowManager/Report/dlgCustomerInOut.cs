namespace CashFlowManager.Report
{
    /// <summary>
    /// 往来明细表（占位）
    /// </summary>
    public class dlgCustomerInOut : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgCustomerInOut()
        {
            Name = "dlgCustomerInOut";
            Text = "往来明细表";
            TabText = Text;
        }
    }
}
