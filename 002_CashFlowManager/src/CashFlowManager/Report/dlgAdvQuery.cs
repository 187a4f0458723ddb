/*
 * Builds the SQL text for a transaction search in a modal form. Dates, account, type, amount range
 * and a remark fragment become AND-ed conditions appended after HistorySelect. The account combo
 * is filled on load. Clicking OK stores the finished SQL in QueryInfo and closes with OK, while
 * Cancel leaves QueryInfo as it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CashFlowManager.CashManager;
using CashFlowManager.Data;

namespace CashFlowManager.Report
{
    /// <summary>
    /// 高级查询：按所选条件拼出流水查询（QueryInfo）。调用者的 ExecuteForTable(string) 不带参数，
    /// 故条件写成转义后的字面值：日期按格式、账户与类型为数、金额为不变区域的数、备注中的单引号加倍
    /// </summary>
    public class dlgAdvQuery : Form
    {
        /// <summary>
        /// Holds the SQL string after OK, and stays null if the dialog is cancelled before any OK.
        /// </summary>
        public object QueryInfo;

        private DateTimePicker dateTimePicker开始 = new DateTimePicker(), dateTimePicker结束 = new DateTimePicker();
        private ComboBox comboBox账户 = new ComboBox(), comboBox类型 = new ComboBox();
        private TextBox textBox最小金额 = new TextBox(), textBox最大金额 = new TextBox(), textBox备注 = new TextBox();
        private Button button确定 = new Button(), button取消 = new Button();

        public dlgAdvQuery()
        {
            dlgRecPayBase.Place(this, new Label(), "开始日期:", 14, dateTimePicker开始);
            dlgRecPayBase.Place(this, new Label(), "结束日期:", 44, dateTimePicker结束);
            dlgRecPayBase.Place(this, new Label(), "账户:", 74, comboBox账户);
            dlgRecPayBase.Place(this, new Label(), "类型:", 104, comboBox类型);
            dlgRecPayBase.Place(this, new Label(), "最小金额:", 134, textBox最小金额);
            dlgRecPayBase.Place(this, new Label(), "最大金额:", 164, textBox最大金额);
            dlgRecPayBase.Place(this, new Label(), "备注包含:", 194, textBox备注);
            // Subtracting Day-1 days gives the first of the current month, for example the 17th
            // minus 16 days; the end date stays at today.
            dateTimePicker开始.Value = DateTime.Now.AddDays(-DateTime.Now.Day + 1);
            comboBox账户.DropDownStyle = comboBox类型.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox类型.Items.Add("全部");
            // The enum names follow 全部, so SelectedIndex-1 equals the OperType value stored in 类型.
            comboBox类型.Items.AddRange(Enum.GetNames(typeof(DataMgr.OperType)));
            comboBox类型.SelectedIndex = 0;

            button确定.Location = new Point(90, 230); button确定.Text = "确定";
            button取消.Location = new Point(170, 230); button取消.Text = "取消";
            button确定.FlatStyle = button取消.FlatStyle = FlatStyle.Flat;
            button取消.DialogResult = DialogResult.Cancel;
            button确定.Click += new EventHandler(button确定_Click);
            Controls.Add(button确定); Controls.Add(button取消);
            CancelButton = button取消;
            ClientSize = new Size(260, 266);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "dlgAdvQuery";
            Text = "高级查询";
        }

        protected override void OnLoad(EventArgs e)
        {
            dlgRecPayBase.FillCombo(comboBox账户, "select ID, 账户名称 from 账户 order by ID");
            // 全部 is inserted after filling so that it sits at index 0 and is selected by default.
            comboBox账户.Items.Insert(0, "全部");
            comboBox账户.SelectedIndex = 0;
            base.OnLoad(e);
        }

        //金额：四项金额之和
        const string Amount = "(T.RECEIVE+T.PAYMENT+T.TRANSINMONEY+T.TRANSOUTMONEY)";

        void button确定_Click(object sender, EventArgs e)
        {
            List<string> list = new List<string>();
            // Dates are written as yyyy-MM-dd text, so BETWEEN compares the text and includes both
            // end dates.
            list.Add(string.Format("T.TRANSDATE BETWEEN '{0:yyyy-MM-dd}' AND '{1:yyyy-MM-dd}'", dateTimePicker开始.Value, dateTimePicker结束.Value));
            object account = dlgRecPayBase.Key(comboBox账户);
            // Only a long key adds an account filter; the 全部 entry adds none.
            if (account is long)
                list.Add("T.ACCOUNTID=" + account);
            if (comboBox类型.SelectedIndex > 0)
                list.Add("T.类型=" + (comboBox类型.SelectedIndex - 1));
            double d;
            // An empty or unparsable bound is skipped; the value is written in the invariant
            // culture so that the decimal point in the SQL is always a dot.
            if (double.TryParse(textBox最小金额.Text.Trim(), out d))
                list.Add(Amount + ">=" + d.ToString(CultureInfo.InvariantCulture));
            if (double.TryParse(textBox最大金额.Text.Trim(), out d))
                list.Add(Amount + "<=" + d.ToString(CultureInfo.InvariantCulture));
            if (textBox备注.Text.Trim() != "")
                list.Add(string.Format("instr(T.REMARK, '{0}') > 0", textBox备注.Text.Trim().Replace("'", "''")));
            // The date condition is always present, so the WHERE clause is never empty; results
            // are capped at 30 rows, ordered by date and then by ID.
            QueryInfo = DataMgr.HistorySelect + "WHERE " + string.Join(" AND ", list.ToArray()) + " ORDER BY T.TRANSDATE, T.ID LIMIT 30";
            DialogResult = DialogResult.OK;
        }
    }
}
