/*
 * Builds the history grid's row filter from the option check boxes and rebinds the grid whenever a
 * box changes. It exports or prints the rows the detail view shows.
 */
using System;
using System.Collections.Generic;
using ZalneNex.Base;
using ZalneNex.Interface;

namespace CashFlowManager.Report
{
    public partial class dlgDetailHistory : IExport, IPrint
    {
        //复选框组成的行过滤条件：未选的“收支”“转入转出”“交易方式”（应收、应付入账）去掉其类型的行，
        //未选“转账手续费”去掉有手续费的行，“查询范围”限在所选日期内，选中“转账”只看转账
        private string GetCheckFilter()
        {
            // Each unchecked type or fee box adds an exclusion, and each checked range or transfer
            // box adds a restriction. All are joined with AND, so an empty list yields an empty
            // string.
            List<string> list = new List<string>();
            if (!optionCheck5.Checked)
                list.Add("类型 NOT IN (0,1)");
            if (!optionCheck3.Checked)
                list.Add("类型 NOT IN (2,3)");
            if (!optionCheck4.Checked)
                list.Add("类型 NOT IN (4,5)");
            if (!optionCheck2.Checked)
                list.Add("TRANSFEE = 0");
            // Both dates are written as yyyy-MM-dd text, so the check is a string comparison
            // against TRANSDATE.
            if (optionCheck6.Checked)
                list.Add(string.Format("TRANSDATE >= '{0:yyyy-MM-dd}' AND TRANSDATE <= '{1:yyyy-MM-dd}'", dateToPicker.Value, dateFromPicker.Value));
            if (optionCheck7.Checked)
                list.Add("类型 IN (2,3)");
            return string.Join(" AND ", list.ToArray());
        }

        void OnOptionCheckedChanged(object sender, EventArgs e)
        {
            BindGridData();
        }

        void OnTransferCheckedChanged(object sender, EventArgs e)
        {
            BindGridData();
        }

        //导出、打印显示的行
        public void Export()
        {
            GridOutput.Export(detailView);
        }

        public void Print(bool bPreview)
        {
            GridOutput.Print(detailView, Text, bPreview);
        }
    }
}
