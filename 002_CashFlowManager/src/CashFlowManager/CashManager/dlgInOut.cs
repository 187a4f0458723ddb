/*
 * Report window for income and expense records in TRANS. LoadTable limits rows to the two OperType
 * values. The toolbar and a double-click open the income or expense dialog, chosen by the row's
 * 类型. Deleting asks first, removes the row through DataMgr, and then refreshes the main window.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CashFlowManager.Data;
using CashFlowManager.Report;
using ZalneNex.Base;
using ZalneNex.Msg;

namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 收支单据：收入、支出流水的列表与增、改、删
    /// </summary>
    public class dlgInOut : ReportBase
    {
        public dlgInOut() : base("dlgInOut", "收支单据")
        {
            toolStrip.Items.Add("新增收入", null, delegate { Main.ShowRecordDialog(new dlgInOutIn(), null); });
            toolStrip.Items.Add("新增支出", null, delegate { Main.ShowRecordDialog(new dlgInOutOut(), null); });
            toolStrip.Items.Add("编辑", null, delegate { EditEntry(); });
            toolStrip.Items.Add("删除", null, delegate { DeleteEntry(); });
            dataView.DoubleClick += delegate { EditEntry(); };
            AddHistoryColumns();
        }

        protected override DataTable LoadTable()
        {
            // The two type codes are bound in the same order as the two placeholders; rows sort by
            // date and then ID, so entries on the same day keep their insertion order.
            return DataMgr.ThisObj.ExecuteForTable(DataMgr.HistorySelect + "WHERE T.类型 IN (?, ?) ORDER BY T.TRANSDATE, T.ID",
                (int)DataMgr.OperType.收入, (int)DataMgr.OperType.支出);
        }

        private void EditEntry()
        {
            DataRow row = GridHelper.ThisObj.FocusedRow(dataView);
            if (row == null)
                return;
            // 类型 comes back as long and is cast to the enum; any type other than 收入 opens the
            // expense dialog.
            if ((DataMgr.OperType)(long)row["类型"] == DataMgr.OperType.收入)
            {
                dlgInOutIn dlgIn = new dlgInOutIn();
                // A nonzero RecordID makes the dialog update this TRANS row instead of inserting a
                // new one.
                dlgIn.RecordID = (long)row["ID"];
                Main.ShowRecordDialog(dlgIn, row);
            }
            else
            {
                dlgInOutOut dlgOut = new dlgInOutOut();
                dlgOut.RecordID = (long)row["ID"];
                Main.ShowRecordDialog(dlgOut, row);
            }
        }

        private void DeleteEntry()
        {
            DataRow row = GridHelper.ThisObj.FocusedRow(dataView);
            // With no focused row, or when the user answers No, nothing is deleted or refreshed.
            if (row == null || !Msgs.AskYesNo("删除确认"))
                return;
            if (DataMgr.ThisObj.DeleteRecord(row))
                Main.MainWnd.RefreshData();
        }
    }
}
