namespace HomeFinancing.Basic
{
    /// <summary>
    /// 客户（占位）
    /// </summary>
    public class dlgCustomer : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public dlgCustomer()
        {
            Name = "dlgCustomer";
            Text = "客户";
            TabText = Text;
        }
    }
}
