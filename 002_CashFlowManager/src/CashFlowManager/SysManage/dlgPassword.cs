namespace CashFlowManager.SysManage
{
    /// <summary>
    /// 修改密码（占位）
    /// </summary>
    public class dlgPassword : System.Windows.Forms.Form
    {
        public dlgPassword()
        {
            Name = "dlgPassword";
            Text = "修改密码";
        }
    }
}
