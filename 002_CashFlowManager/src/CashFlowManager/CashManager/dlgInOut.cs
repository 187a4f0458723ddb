namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 收支单据（占位）
    /// </summary>
    public class dlgInOut : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgInOut()
        {
            Name = "dlgInOut";
            Text = "收支单据";
            TabText = Text;
        }
    }
}
