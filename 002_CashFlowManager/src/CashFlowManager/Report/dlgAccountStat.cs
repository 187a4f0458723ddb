namespace CashFlowManager.Report
{
    /// <summary>
    /// 账户统计（占位）
    /// </summary>
    public class dlgAccountStat : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgAccountStat()
        {
            Name = "dlgAccountStat";
            Text = "账户统计";
            TabText = Text;
        }
    }
}
