namespace CashFlowManager.Report
{
    /// <summary>
    /// 柱形图（占位）
    /// </summary>
    public class dlgHistogram : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgHistogram()
        {
            Name = "dlgHistogram";
            Text = "柱形图";
            TabText = Text;
        }
    }
}
