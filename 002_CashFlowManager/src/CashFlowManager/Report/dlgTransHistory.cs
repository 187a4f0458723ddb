namespace CashFlowManager.Report
{
    /// <summary>
    /// 往来合计表（占位）
    /// </summary>
    public class dlgTransHistory : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgTransHistory()
        {
            Name = "dlgTransHistory";
            Text = "往来合计表";
            TabText = Text;
        }
    }
}
