/*
 * Edits a transfer as two TRANS rows through the base record dialog: an outbound row carrying the
 * amount and the fee, and an inbound row carrying the same amount. On load, both rows are fetched
 * by their shared RKEY, and the outbound row is handed to the base as the record being edited. On
 * save, the outbound row is written first so that its ID can become RKEY, and then the inbound row
 * is written with that ID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CashFlowManager.Data;

namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 转账：转出、转入两条流水，RKEY 为转出行的 ID，手续费记在转出行
    /// </summary>
    public class dlgTrans : dlgInOutIn
    {
        private TextBox textBox手续费;
        /// <summary>
        /// Zero means no inbound row is known, and OnLoad fills the fee and the inbound account
        /// only when it is nonzero.
        /// </summary>
        private long m_nInID;   //修改时转入行的 ID

        public dlgTrans() : base(DataMgr.OperType.转出, "转账", "TRANSOUTMONEY", "select ID, 账户名称 from 账户 order by ID")
        {
            // Moves every control below y=170 down 30 pixels to open a row for the fee field
            // placed at y=174.
            foreach (Control ctrl in groupBox1.Controls)
                if (ctrl.Top > 170)
                    ctrl.Top += 30;
            textBox手续费 = new TextBox();
            textBox手续费.Text = "0";
            dlgRecPayBase.Place(groupBox1, new Label(), "手续费:", 174, textBox手续费);
            label账户.Text = "转出账户:";
            label项目.Text = "转入账户:";
            groupBox1.Height += 30; button保存.Top += 30; button取消.Top += 30; Height += 30;
        }

        //修改时按 RKEY 读出两条，以转出行为准
        protected override void OnLoad(EventArgs e)
        {
            DataRow row = Tag as DataRow;
            // Sorting by 类型 puts the inbound row (2) before the outbound row (3), so Rows[0] is
            // inbound and Rows[1] is outbound; any count other than two leaves the dialog editing
            // only the row it was given.
            DataTable dt = RecordID == 0 || row == null ? null
                : DataMgr.ThisObj.ExecuteForTable("select * from TRANS where RKEY=? order by 类型", row["RKEY"]);
            if (dt != null && dt.Rows.Count == 2)
            {
                // Tag and RecordID are switched to the outbound row before base.OnLoad, so the
                // base fills its fields from that row whichever half of the pair was opened.
                Tag = dt.Rows[1];
                RecordID = (long)dt.Rows[1]["ID"];
                m_nInID = (long)dt.Rows[0]["ID"];
            }
            base.OnLoad(e);
            if (m_nInID != 0)
            {
                // This runs after base.OnLoad, so the inbound account is selected after the base
                // has loaded the form.
                dlgRecPayBase.SelectKey(comboBox项目, dt.Rows[0]["ACCOUNTID"]);
                textBox手续费.Text = ((double)dt.Rows[1]["TRANSFEE"]).ToString("0.00");
            }
        }

        protected override bool CheckInput(out double money)
        {
            double fee;
            // The fee is only validated here and Save parses the text again; if the amount check
            // fails, the fee is not checked.
            return base.CheckInput(out money) && ReadMoney(textBox手续费, out fee);
        }

        protected override bool Save(double money)
        {
            long nOut = SaveRow(RecordID, DataMgr.OperType.转出, dlgRecPayBase.Key(comboBox账户), DBNull.Value, "TRANSOUTMONEY",
                money, double.Parse(textBox手续费.Text.Trim()), DBNull.Value);
            // The outbound row's RKEY is set to its own ID, and the inbound row then gets fee 0
            // and nOut as its last argument; the chain stops at the first step that returns 0 or
            // updates no row.
            return nOut != 0 && DataMgr.ThisObj.ExecuteNonQuery("update TRANS set RKEY=? where ID=?", nOut, nOut) > 0
                && SaveRow(m_nInID, DataMgr.OperType.转入, dlgRecPayBase.Key(comboBox项目), DBNull.Value, "TRANSINMONEY", money, 0, nOut) != 0;
        }
    }
}
