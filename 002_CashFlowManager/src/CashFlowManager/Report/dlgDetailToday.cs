/*
 * Shows today's transactions with the history report's columns by matching TRANSDATE to today's
 * yyyy-MM-dd text.
 */
using System;
using System.Data;
using CashFlowManager.Data;

namespace CashFlowManager.Report
{
    /// <summary>
    /// 当日明细：今天的流水，列同历史明细
    /// </summary>
    public class dlgDetailToday : ReportBase
    {
        public dlgDetailToday() : base("dlgDetailToday", "当日明细")
        {
            AddHistoryColumns();
        }

        protected override DataTable LoadTable()
        {
            // HistorySelect is followed directly by WHERE, so it must end in whitespace.
            return DataMgr.ThisObj.ExecuteForTable(DataMgr.HistorySelect + "WHERE T.TRANSDATE = ? ORDER BY T.TRANSDATE, T.ID",
                DateTime.Today.ToString("yyyy-MM-dd"));
        }
    }
}
