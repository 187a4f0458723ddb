namespace CashFlowManager.Report
{
    /// <summary>
    /// 合计分类统计表（占位）
    /// </summary>
    public class dlgCollect : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgCollect()
        {
            Name = "dlgCollect";
            Text = "合计分类统计表";
            TabText = Text;
        }
    }
}
