namespace CashFlowManager.Report
{
    /// <summary>
    /// 饼图（占位）
    /// </summary>
    public class dlgPie : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgPie()
        {
            Name = "dlgPie";
            Text = "饼图";
            TabText = Text;
        }
    }
}
