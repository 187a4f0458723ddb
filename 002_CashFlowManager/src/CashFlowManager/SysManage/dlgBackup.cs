namespace CashFlowManager.SysManage
{
    /// <summary>
    /// 数据备份（占位）
    /// </summary>
    public class dlgBackup : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgBackup()
        {
            Name = "dlgBackup";
            Text = "数据备份";
            TabText = Text;
        }
    }
}
