/*
 * Posts a payment against one RecPayList entry. It reuses the income dialog with the item combo
 * showing the entry's customer, links the TRANS row through m_rpid, and adjusts the entry's Debts
 * inside the transaction opened by the save button.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CashFlowManager.Data;

namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 应收入账：从往来单据打开时 Tag 为 RecPayList 行，新增一条入账；从历史明细打开时修改 Tag 中的流水行
    /// </summary>
    public class dlgInOutInRec : dlgInOutIn
    {
        public dlgInOutInRec() : this(DataMgr.OperType.应收入账, "应收入账", "RECEIVE") { }

        protected dlgInOutInRec(DataMgr.OperType type, string strText, string strField) : base(type, strText, strField, null)
        {
            label项目.Text = "客户:";
            comboBox项目.DropDownStyle = ComboBoxStyle.DropDown;
            // The customer comes from the linked entry, so it is shown but cannot be changed.
            comboBox项目.Enabled = false;
        }

        //显示往来单据的客户；新增时金额缺省为其欠额，经手人为其经手人
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A direct cast: Tag must be a DataRow here, either a RecPayList row when adding or a
            // TRANS row when editing.
            DataRow row = (DataRow)Tag;
            // When editing, the link comes from the TRANS row's RPID; when adding, from the
            // entry's own ID.
            m_rpid = RecordID != 0 ? row["RPID"] : row["ID"];
            comboBox项目.Text = Convert.ToString(DataMgr.ThisObj.ExecuteScale(
                "select C.Name from RecPayList R join CustomerInfo C on C.ID=R.CostumID where R.ID=?", m_rpid));
            if (RecordID == 0)
            {
                textBox金额.Text = ((double)row["Debts"]).ToString("0.00");
                dlgRecPayBase.SelectKey(comboBox经手人, row["PLID"]);
            }
        }

        //入账金额从往来单据的欠额中减去，修改时先加回原金额
        protected override bool Save(double money)
        {
            double dOld = RecordID != 0 ? (double)((DataRow)Tag)[m_strField] : 0;
            // With old amount 30 and new amount 50, Debts changes by +30-50 = -20; a result of
            // zero updated rows still counts as success.
            return base.Save(money) && DataMgr.ThisObj.ExecuteNonQuery("update RecPayList set Debts=Debts+?-? where ID=?", dOld, money, m_rpid) >= 0;
        }
    }
}
