/*
 * One dialog class, configured by type, caption, amount column and item query, serves income,
 * expense and the receivable and payable postings derived from it. OnLoad fills the combo boxes
 * and, in edit mode, copies values from the row in Tag. Saving calls the virtual CheckInput and
 * then the virtual Save inside one transaction; it commits and closes with OK on success, and
 * rolls back otherwise. SaveRow writes the TRANS row and returns its ID. Subclasses override Save
 * to run extra updates in the same transaction, and set m_rpid before saving.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CashFlowManager.Data;
using ZalneNex;

namespace CashFlowManager.CashManager
{
    /// <summary>
    /// 收入；支出、转账、应收入账、应付入账由它派生。RecordID 非 0 时修改 Tag 中的流水行
    /// </summary>
    public class dlgInOutIn : Form
    {
        /// <summary>
        /// 0 means a new record; any other value is the TRANS ID that SaveRow updates.
        /// </summary>
        public long RecordID;

        protected DataMgr.OperType m_type;   //新增流水的类型
        protected string m_strField;         //金额字段
        protected string m_strItemSql;       //项目下拉框的数据，null 为不用
        /// <summary>
        /// Written to RPID on insert; it stays DBNull unless a posting subclass sets it to a
        /// RecPayList ID.
        /// </summary>
        protected object m_rpid = DBNull.Value;

        protected GroupBox groupBox1;
        protected Label label账户, label项目;
        protected DateTimePicker dateTimePicker日期;
        protected ComboBox comboBox账户, comboBox项目, comboBox经手人;
        protected TextBox textBox金额, textBox备注;
        protected Button button保存, button取消;

        /// <summary>
        /// Income: the amount goes to RECEIVE, and the items are the 收支项目 rows with 类型=0.
        /// </summary>
        public dlgInOutIn() : this(DataMgr.OperType.收入, "收入", "RECEIVE", "select ID, 项目名称 from 收支项目 where 类型=0 order by ID") { }

        protected dlgInOutIn(DataMgr.OperType type, string strText, string strField, string strItemSql)
        {
            m_type = type;
            m_strField = strField;
            m_strItemSql = strItemSql;
            groupBox1 = new GroupBox();
            label账户 = new Label(); label项目 = new Label();
            dateTimePicker日期 = new DateTimePicker();
            comboBox账户 = new ComboBox(); comboBox项目 = new ComboBox(); comboBox经手人 = new ComboBox();
            textBox金额 = new TextBox(); textBox备注 = new TextBox();
            button保存 = new Button(); button取消 = new Button();

            groupBox1.Location = new Point(10, 6); groupBox1.Size = new Size(326, 206); groupBox1.Text = strText;
            // Rows start at y 24 and sit 30 pixels apart; Place puts the label at x 14 and the
            // control at x 90.
            dlgRecPayBase.Place(groupBox1, new Label(), "日期:", 24, dateTimePicker日期);
            dlgRecPayBase.Place(groupBox1, label账户, "账户:", 54, comboBox账户);
            dlgRecPayBase.Place(groupBox1, label项目, "项目:", 84, comboBox项目);
            dlgRecPayBase.Place(groupBox1, new Label(), "金额:", 114, textBox金额);
            dlgRecPayBase.Place(groupBox1, new Label(), "经手人:", 144, comboBox经手人);
            dlgRecPayBase.Place(groupBox1, new Label(), "备注:", 174, textBox备注);
            textBox备注.Width = 220;
            // DropDownList allows only listed items, so Key always yields a listed ID or DBNull.
            comboBox账户.DropDownStyle = comboBox项目.DropDownStyle = comboBox经手人.DropDownStyle = ComboBoxStyle.DropDownList;

            button保存.Location = new Point(176, 216); button保存.Size = new Size(75, 25); button保存.Text = "保存";
            button取消.Location = new Point(260, 216); button取消.Size = new Size(75, 25); button取消.Text = "取消";
            button保存.FlatStyle = button取消.FlatStyle = FlatStyle.Flat;
            // Cancel closes without saving; OK is set only by a successful save.
            button取消.DialogResult = DialogResult.Cancel;
            button保存.Click += new EventHandler(button保存_Click);

            Controls.Add(groupBox1); Controls.Add(button保存); Controls.Add(button取消);
            CancelButton = button取消;
            ClientSize = new Size(346, 251);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // The name follows the runtime type, so the expense subclass gets "dlgInOutOut".
            Name = GetType().Name;
            Text = strText;
        }

        //填下拉框（首项为缺省）；修改时从 Tag 的行读出原值
        protected override void OnLoad(EventArgs e)
        {
            dlgRecPayBase.FillCombo(comboBox账户, "select ID, 账户名称 from 账户 order by ID");
            dlgRecPayBase.FillCombo(comboBox经手人, "select ID, 姓名 from 经手人 order by ID");
            // A null query leaves the item combo empty; the posting subclass puts the customer
            // name there instead.
            if (m_strItemSql != null)
                dlgRecPayBase.FillCombo(comboBox项目, m_strItemSql);
            // Each non-empty combo preselects its first item, so a new record has defaults.
            foreach (ComboBox combo in new ComboBox[] { comboBox账户, comboBox项目, comboBox经手人 })
                if (combo.Items.Count > 0)
                    combo.SelectedIndex = 0;
            DataRow row = Tag as DataRow;
            // Values are copied only when RecordID is nonzero and Tag is a DataRow; otherwise the
            // defaults stay.
            if (RecordID != 0 && row != null)
            {
                dateTimePicker日期.Value = DateTime.Parse(row["TRANSDATE"].ToString());
                dlgRecPayBase.SelectKey(comboBox账户, row["ACCOUNTID"]);
                dlgRecPayBase.SelectKey(comboBox项目, row["ITEMID"]);
                dlgRecPayBase.SelectKey(comboBox经手人, row["HANDLERID"]);
                // The amount column is chosen by m_strField and shown with two decimals, so 12.5
                // becomes "12.50".
                textBox金额.Text = ((double)row[m_strField]).ToString("0.00");
                textBox备注.Text = row["REMARK"].ToString();
            }
            // The base OnLoad runs last, so Load handlers and subclass code see combos that are
            // already filled.
            base.OnLoad(e);
        }

        //金额须为数
        protected static bool ReadMoney(TextBox box, out double money)
        {
            // Any number that parses is accepted here, including zero or a negative value; on
            // failure the box gets focus.
            if (double.TryParse(box.Text.Trim(), out money))
                return true;
            PublicFunc.MsgError("请输入正确的金额！");
            box.Focus();
            return false;
        }

        protected virtual bool CheckInput(out double money)
        {
            return ReadMoney(textBox金额, out money);
        }

        //新增（nID 为 0）或修改一条流水，返回其 ID，失败返回 0
        protected long SaveRow(long nID, DataMgr.OperType type, object account, object item, string strField, double money, double fee, object rkey)
        {
            // The date is stored as "yyyy-MM-dd" text and the remark is trimmed.
            string strDate = dateTimePicker日期.Value.ToString("yyyy-MM-dd"), strRemark = textBox备注.Text.Trim();
            object handler = dlgRecPayBase.Key(comboBox经手人);
            // An update returns nID when at least one row changed, otherwise 0; it leaves 类型, RPID
            // and RKEY unchanged.
            if (nID != 0)
                return DataMgr.ThisObj.ExecuteNonQuery("update TRANS set TRANSDATE=?,ACCOUNTID=?,ITEMID=?,HANDLERID=?," + strField
                    + "=?,TRANSFEE=?,REMARK=? where ID=?", strDate, account, item, handler, money, fee, strRemark, nID) > 0 ? nID : 0;
            // The twelve placeholders match the values in order: ADDTIME gets only the time of
            // day, and INSERTTIME gets the full timestamp.
            if (DataMgr.ThisObj.ExecuteNonQuery("insert into TRANS(类型,TRANSDATE,ADDTIME,ACCOUNTID,ITEMID,HANDLERID," + strField
                + ",TRANSFEE,RPID,RKEY,REMARK,INSERTTIME) values(?,?,?,?,?,?,?,?,?,?,?,?)", (long)type, strDate, DateTime.Now.ToString("HH:mm:ss"),
                account, item, handler, money, fee, m_rpid, rkey, strRemark, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) <= 0)
                return 0;
            // SQLite's last_insert_rowid gives the ID of the row just inserted on this connection.
            return (long)DataMgr.ThisObj.ExecuteScale("select last_insert_rowid()");
        }

        protected virtual bool Save(double money)
        {
            // Plain income and expense save no fee and no RKEY.
            return SaveRow(RecordID, m_type, dlgRecPayBase.Key(comboBox账户), dlgRecPayBase.Key(comboBox项目), m_strField, money, 0, DBNull.Value) != 0;
        }

        //检查后在一个事务中保存，成功则以 OK 关闭
        void button保存_Click(object sender, EventArgs e)
        {
            double money;
            if (!CheckInput(out money))
                return;
            // The transaction starts before Save, so any extra updates a subclass makes commit or
            // roll back together with the TRANS row.
            DataMgr.ThisObj.BeginTrans();
            if (Save(money))
            {
                DataMgr.ThisObj.Commit();
                DialogResult = DialogResult.OK;
                return;
            }
            // After a failure the dialog stays open, showing the error.
            DataMgr.ThisObj.Rollback();
            PublicFunc.MsgError("数据保存错误！");
        }
    }
}
