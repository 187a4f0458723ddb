namespace HomeFinancing.Basic
{
    /// <summary>
    /// 账户（占位）
    /// </summary>
    public class dlgAccount : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgAccount()
        {
            Name = "dlgAccount";
            Text = "账户";
            TabText = Text;
        }
    }
}
