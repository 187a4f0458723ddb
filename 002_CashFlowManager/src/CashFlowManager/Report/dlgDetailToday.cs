namespace CashFlowManager.Report
{
    /// <summary>
    /// 当日明细表（占位）
    /// </summary>
    public class dlgDetailToday : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgDetailToday()
        {
            Name = "dlgDetailToday";
            Text = "当日明细表";
            TabText = Text;
        }
    }
}
