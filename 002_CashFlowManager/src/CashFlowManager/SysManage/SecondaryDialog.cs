namespace CashFlowManager.SysManage
{
    /// <summary>
    /// 关于（占位）
    /// </summary>
    public class SecondaryDialog : System.Windows.Forms.Form
    {
        public SecondaryDialog()
        {
            Name = "SecondaryDialog";
            Text = "关于";
        }
    }
}
