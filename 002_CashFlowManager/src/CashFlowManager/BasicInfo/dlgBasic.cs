namespace CashFlowManager.BasicInfo
{
    /// <summary>
    /// 基本资料（占位）
    /// </summary>
    public class dlgBasic : System.Windows.Forms.Form
    {
        public dlgBasic()
        {
            Name = "dlgBasic";
            Text = "基本资料";
        }
    }
}
