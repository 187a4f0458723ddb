/*
 * Base form for receivable and payable entry dialogs. The constructor lays out the controls.
 * OnLoad fills the customer and handler combos and, in edit mode, copies values from the row in
 * Tag. Any change to the amount or paid box recomputes the read-only 欠额 box. Saving goes to the
 * abstract Add or Edit, chosen by m_bIsEdit, and subclasses can call CheckInput. The static
 * helpers Place, FillCombo, SelectKey and Key are shared with dlgInOutIn; every combo they fill
 * holds ItemKeyValue<long, string> pairs of ID and display text.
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
    /// 应收、应付单据对话框的基类：控件、输入检查、下拉框与保存/取消
    /// </summary>
    public abstract class dlgRecPayBase : Form
    {
        /// <summary>
        /// Must be set, together with EditID, before the form loads, because OnLoad and the save
        /// button both read it.
        /// </summary>
        public bool m_bIsEdit;   //编辑模式（Tag 为要编辑的行）
        public long EditID;      //编辑的 RecPayList.ID

        protected GroupBox groupBox1, groupBox2;
        protected Label label1, label2, label3, label4, label5, label6, label7, label8, label9;
        protected DateTimePicker dateTimePicke日期;
        protected TextBox textBox应收应付金额, textBox已收金额, textBox欠额, textBox备注;
        protected ComboBox comboBox客户名称, comboBox经手人;
        protected Button buttonSelete, button保存, button取消;

        protected dlgRecPayBase()
        {
            groupBox1 = new GroupBox(); groupBox2 = new GroupBox();
            label1 = new Label(); label2 = new Label(); label3 = new Label(); label4 = new Label(); label5 = new Label();
            label6 = new Label(); label7 = new Label(); label8 = new Label(); label9 = new Label();
            dateTimePicke日期 = new DateTimePicker();
            textBox应收应付金额 = new TextBox(); textBox已收金额 = new TextBox(); textBox欠额 = new TextBox(); textBox备注 = new TextBox();
            comboBox客户名称 = new ComboBox(); comboBox经手人 = new ComboBox();
            buttonSelete = new Button(); button保存 = new Button(); button取消 = new Button();

            groupBox1.Location = new Point(10, 6); groupBox1.Size = new Size(326, 200); groupBox1.Text = "应收款项";
            Place(groupBox1, label1, "日期:", 24, dateTimePicke日期);
            Place(groupBox1, label3, "应收金额:", 54, textBox应收应付金额);
            Place(groupBox1, label2, "已收金额:", 84, textBox已收金额);
            Place(groupBox1, label5, "欠额:", 114, textBox欠额);
            Place(groupBox1, label4, "客户名称:", 144, comboBox客户名称);
            Place(groupBox1, label6, "经手人:", 172, comboBox经手人);
            comboBox客户名称.Width = 150;
            // 欠额 is read-only because OnAmountChanged writes it.
            textBox欠额.ReadOnly = true;
            comboBox客户名称.DropDownStyle = comboBox经手人.DropDownStyle = ComboBoxStyle.DropDownList;
            buttonSelete.Location = new Point(246, 143); buttonSelete.Size = new Size(60, 22); buttonSelete.Text = "选择";
            buttonSelete.FlatStyle = FlatStyle.Flat;
            groupBox1.Controls.Add(buttonSelete);
            // label7 through label9 are added but start hidden.
            label7.Text = "带 * 的为必填项"; label7.Location = new Point(10, 0); label7.AutoSize = true; label7.Visible = false;
            label8.Visible = label9.Visible = false;
            groupBox1.Controls.Add(label7); groupBox1.Controls.Add(label8); groupBox1.Controls.Add(label9);

            groupBox2.Location = new Point(10, 210); groupBox2.Size = new Size(326, 100); groupBox2.Text = "备注";
            textBox备注.Location = new Point(10, 20); textBox备注.Size = new Size(306, 70); textBox备注.Multiline = true;
            groupBox2.Controls.Add(textBox备注);

            button保存.Location = new Point(176, 320); button保存.Size = new Size(75, 25); button保存.Text = "保存";
            button取消.Location = new Point(260, 320); button取消.Size = new Size(75, 25); button取消.Text = "取消";
            button保存.FlatStyle = button取消.FlatStyle = FlatStyle.Flat;
            button取消.DialogResult = DialogResult.Cancel;

            textBox应收应付金额.TextChanged += new EventHandler(OnAmountChanged);
            textBox已收金额.TextChanged += new EventHandler(OnAmountChanged);
            buttonSelete.Click += new EventHandler(buttonSelete_Click);
            button保存.Click += new EventHandler(button保存_Click);
            // The cancel button both carries DialogResult.Cancel and calls Close, so the form ends
            // the same way whether it is shown modal or not.
            button取消.Click += delegate { Close(); };

            Controls.Add(groupBox1); Controls.Add(groupBox2); Controls.Add(button保存); Controls.Add(button取消);
            CancelButton = button取消;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The label sits 4 pixels lower than the control so the texts line up; callers can widen
        /// the control afterwards, as done for 客户名称 and 备注.
        /// </summary>
        internal static void Place(Control box, Label label, string strText, int y, Control ctrl)
        {
            label.Text = strText; label.AutoSize = true; label.Location = new Point(14, y + 4);
            ctrl.Location = new Point(90, y); ctrl.Width = 150;
            box.Controls.Add(label); box.Controls.Add(ctrl);
        }

        //填下拉框；编辑模式下从 Tag 的行读出原值，再引发 Load
        protected override void OnLoad(EventArgs e)
        {
            // Edit values are selected only after the combos are filled, since SelectKey can pick
            // only items that already exist.
            FillCombo(comboBox客户名称, "select ID, Name from CustomerInfo order by ID");
            FillCombo(comboBox经手人, "select ID, 姓名 from 经手人 order by ID");
            DataRow row = Tag as DataRow;
            if (m_bIsEdit && row != null)
            {
                dateTimePicke日期.Value = DateTime.Parse(row["PriceDate"].ToString());
                SelectKey(comboBox客户名称, row["CostumID"]);
                SelectKey(comboBox经手人, row["PLID"]);
                // 已收 is set to AllPrice minus Debts (100 and 40 give "60.00"), and this fires
                // OnAmountChanged.
                textBox已收金额.Text = ((double)row["AllPrice"] - (double)row["Debts"]).ToString("0.00");
                textBox备注.Text = row["BZ"].ToString();
            }
            base.OnLoad(e);
        }

        internal static void FillCombo(ComboBox combo, string strSql)
        {
            // Clearing first keeps repeated calls from duplicating items.
            combo.Items.Clear();
            DataTable dt = DataMgr.ThisObj.ExecuteForTable(strSql);
            // A null table leaves the combo empty.
            if (dt == null)
                return;
            foreach (DataRow row in dt.Rows)
                combo.Items.Add(new ItemKeyValue<long, string>((long)row[0], row[1].ToString()));
        }

        internal static void SelectKey(ComboBox combo, object key)
        {
            // Equals on a boxed long matches only a long key, so an int 3 or DBNull selects
            // nothing; if keys repeat, the last match stays selected.
            foreach (ItemKeyValue<long, string> item in combo.Items)
                if (item.Key.Equals(key))
                    combo.SelectedItem = item;
        }

        //下拉框选中项的键，未选为 DBNull
        internal static object Key(ComboBox combo)
        {
            ItemKeyValue<long, string> item = combo.SelectedItem as ItemKeyValue<long, string>;
            // DBNull lets the result be passed directly as an SQL parameter for a null column.
            return item == null ? (object)DBNull.Value : item.Key;
        }

        //欠额 = 金额 - 已收金额
        void OnAmountChanged(object sender, EventArgs e)
        {
            double dAll, dPaid;
            // TryParse sets the value to 0 on failure, so amount "100" with paid "abc" shows
            // 100.00.
            double.TryParse(textBox应收应付金额.Text.Trim(), out dAll);
            double.TryParse(textBox已收金额.Text.Trim(), out dPaid);
            textBox欠额.Text = (dAll - dPaid).ToString("0.00");
        }

        //在客户列表中选择客户
        void buttonSelete_Click(object sender, EventArgs e)
        {
            Form dlg = new Form();
            ListBox list = new ListBox();
            list.Dock = DockStyle.Fill;
            // The same item objects are copied, so a pick in the list selects the identical object
            // in the combo.
            foreach (object item in comboBox客户名称.Items)
                list.Items.Add(item);
            // A double-click with no selection does nothing; closing the box any other way returns
            // Cancel and keeps the current customer.
            list.DoubleClick += delegate { if (list.SelectedItem != null) dlg.DialogResult = DialogResult.OK; };
            dlg.Controls.Add(list);
            dlg.Text = "选择客户";
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.ClientSize = new Size(220, 260);
            if (dlg.ShowDialog(this) == DialogResult.OK)
                comboBox客户名称.SelectedItem = list.SelectedItem;
        }

        void button保存_Click(object sender, EventArgs e)
        {
            // The bool returned by Add or Edit is ignored here, so subclasses handle closing.
            if (m_bIsEdit)
                Edit();
            else
                Add();
        }

        //检查输入：金额为大于 0 的数，已选客户和经手人
        protected bool CheckInput(ref double money)
        {
            // Rejects text that does not parse as well as zero or negative amounts; on failure the
            // amount box gets focus.
            if (!double.TryParse(textBox应收应付金额.Text.Trim(), out money) || money <= 0)
            {
                PublicFunc.MsgError("请输入大于0的金额！");
                textBox应收应付金额.Focus();
                return false;
            }
            // The type test fails both when nothing is selected and when the combo holds no
            // ItemKeyValue item.
            if (!(comboBox客户名称.SelectedItem is ItemKeyValue<long, string>))
            {
                PublicFunc.MsgError("请选择客户！");
                return false;
            }
            if (!(comboBox经手人.SelectedItem is ItemKeyValue<long, string>))
            {
                PublicFunc.MsgError("请选择经手人！");
                return false;
            }
            return true;
        }

        protected abstract bool Add();
        protected abstract bool Edit();
    }
}
