using System.Windows.Forms;

namespace CashFlowManager.Report
{
    /// <summary>
    /// 高级查询（TODO [record]）
    /// </summary>
    public class dlgAdvQuery : Form
    {
        public object QueryInfo;

        public dlgAdvQuery()
        {
            Name = "dlgAdvQuery";
            Text = "高级查询";
        }
    }
}
