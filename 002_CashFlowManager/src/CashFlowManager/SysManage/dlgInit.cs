namespace CashFlowManager.SysManage
{
    /// <summary>
    /// 系统初始化（占位）
    /// </summary>
    public class dlgInit : System.Windows.Forms.Form
    {
        public dlgInit()
        {
            Name = "dlgInit";
            Text = "系统初始化";
        }
    }
}
