using System;

namespace CashFlowManager.Report
{
    public partial class dlgDetailHistory
    {
        //类型复选框组成的行过滤条件（TODO [record]）
        private string GetCheckFilter()
        {
            return "";
        }

        void OnOptionCheckedChanged(object sender, EventArgs e)
        {
            BindGridData();
        }

        void OnTransferCheckedChanged(object sender, EventArgs e)
        {
            BindGridData();
        }
    }
}
