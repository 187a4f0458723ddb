/*
 * Edits three name lists through one ListEditor that dlgBasic rebinds whenever the combo box
 * changes. 收入项目 and 支出项目 are both rows of 收支项目, separated by 类型 0 or 1, while 经手人 has no filter.
 * Bind stores the table, the kind filter and the editable fields, and rebuilds the input boxes and
 * buttons before loading. Those fields are the shared state that LoadData, Save and Delete read,
 * so Bind must run before any of them. Each successful add, change or delete reloads the grid and
 * asks the main window to refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CashFlowManager.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ZalneNex;
using ZalneNex.Base;
using ZalneNex.Db;
using ZalneNex.Msg;
using ZalneNex.Utility;

namespace CashFlowManager.BasicInfo
{
    /// <summary>
    /// 基本资料：收支项目（收入、支出）和经手人的添加、改名、删除
    /// </summary>
    public class dlgBasic : Form
    {
        private ComboBox comboBox列表;
        private ListEditor editor;

        public dlgBasic()
        {
            comboBox列表 = new ComboBox();
            editor = new ListEditor();
            comboBox列表.Dock = DockStyle.Top;
            comboBox列表.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox列表.Items.AddRange(new object[] { "收入项目", "支出项目", "经手人" });
            comboBox列表.SelectedIndexChanged += new EventHandler(comboBox列表_SelectedIndexChanged);
            editor.Dock = DockStyle.Fill;
            Button button关闭 = new Button();
            button关闭.Dock = DockStyle.Bottom;
            button关闭.Text = "关闭";
            button关闭.DialogResult = DialogResult.Cancel;
            CancelButton = button关闭;
            Controls.Add(editor);
            Controls.Add(comboBox列表);
            Controls.Add(button关闭);
            ClientSize = new Size(420, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgBasic";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "基本资料";
            // Setting SelectedIndex fires the handler hooked up above, which performs the first
            // Bind; without this line the editor would have no table.
            comboBox列表.SelectedIndex = 0;
            HelpManager.Instance.Add(this, HelpType.基本信息设置);
        }

        //收入项目、支出项目按类型 0、1 取自收支项目
        void comboBox列表_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = comboBox列表.SelectedIndex;
            // The combo index doubles as the kind value: index 0 lists rows with 类型=0 and index 1
            // rows with 类型=1, while index 2 switches to the unfiltered 经手人 table.
            if (idx < 2)
                editor.Bind("收支项目", "类型", idx, 1, "项目名称", "项目名称");
            else
                editor.Bind("经手人", null, 0, 1, "姓名", "姓名");
        }
    }

    /// <summary>
    /// 名称列表的编辑：表格，每个可编辑字段一个输入框，添加、修改、删除（基本资料、账户、客户共用）
    /// </summary>
    public class ListEditor : Panel
    {
        private GridControl grid;
        private GridView view;
        private FlowLayoutPanel panel输入;
        /// <summary>
        /// m_boxes[i] edits column m_fields[i]; both arrays have length nEdit, and index 0 is the
        /// name used for the empty and duplicate checks.
        /// </summary>
        private TextBox[] m_boxes;
        private string[] m_fields;
        private string m_strTable;
        private string m_strKind;   //区分列表的类型字段（如 收支项目.类型），无则为 null
        private long m_nKind;
        private string m_strWhere;  //m_strKind=m_nKind，无类型时为空串

        public ListEditor()
        {
            grid = new GridControl();
            view = new GridView();
            panel输入 = new FlowLayoutPanel();
            grid.Dock = DockStyle.Fill;
            grid.MainView = view;
            view.DoubleClick += new EventHandler(view_DoubleClick);
            panel输入.Dock = DockStyle.Top;
            panel输入.AutoSize = true;
            Controls.Add(grid);
            Controls.Add(panel输入);
        }

        /// <summary>
        /// 设置表和列：columns 为 字段,标题 对，前 nEdit 个可编辑，第一个是名称
        /// </summary>
        public void Bind(string strTable, string strKind, long nKind, int nEdit, params string[] columns)
        {
            m_strTable = strTable;
            m_strKind = strKind;
            m_nKind = nKind;
            // For example strKind "类型" with nKind 1 gives "类型=1"; the same text filters LoadData
            // and is passed to the existence checks in Save.
            m_strWhere = strKind == null ? "" : strKind + "=" + nKind;
            m_fields = new string[nEdit];
            m_boxes = new TextBox[nEdit];
            // Clearing the inputs and columns lets Bind run again on every combo change; the three
            // buttons sit in the same panel, so they are removed and re-added too.
            panel输入.Controls.Clear();
            view.Columns.Clear();
            // columns holds field and caption pairs, so four strings give two columns; an odd
            // trailing string is ignored.
            for (int i = 0; i < columns.Length / 2; i++)
            {
                CashFlowManager.Report.ReportBase.AddColumn(view, columns[2 * i], columns[2 * i + 1], null);
                GridColumn col = view.Columns[i];
                // Columns at position nEdit or later are display-only, for example the third pair
                // ClearPrice in dlgCustomer where nEdit is 2.
                if (i >= nEdit)
                    continue;
                m_fields[i] = col.FieldName;
                m_boxes[i] = new TextBox();
                m_boxes[i].Name = "textBox" + col.FieldName;
                panel输入.Controls.Add(new Label { Text = col.Caption + ":", AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
                panel输入.Controls.Add(m_boxes[i]);
            }
            AddButton("添加", delegate { Save(null); });
            // 修改 does nothing when no row is focused; 删除 passes a possibly null row, which Delete
            // ignores.
            AddButton("修改", delegate { DataRow row = GridHelper.ThisObj.FocusedRow(view); if (row != null) Save(row); });
            AddButton("删除", delegate { Delete(GridHelper.ThisObj.FocusedRow(view)); });
            LoadData();
        }

        private void AddButton(string strText, EventHandler click)
        {
            Button button = new Button();
            button.Name = "button" + strText;
            button.Text = strText;
            button.Click += click;
            panel输入.Controls.Add(button);
        }

        public void LoadData()
        {
            // Without a kind the where clause is left out, e.g. "select * from 账户  order by ID";
            // with one it becomes "select * from 收支项目 where 类型=0 order by ID".
            grid.DataSource = DataMgr.ThisObj.ExecuteForTable(string.Format("select * from {0} {1} order by ID",
                m_strTable, m_strWhere == "" ? "" : "where " + m_strWhere));
        }

        //双击一行，把它的值放进输入框以便修改
        void view_DoubleClick(object sender, EventArgs e)
        {
            DataRow row = GridHelper.ThisObj.FocusedRow(view);
            // The null test in the loop condition leaves the boxes untouched when no row is
            // focused.
            for (int i = 0; row != null && i < m_fields.Length; i++)
                m_boxes[i].Text = Convert.ToString(row[m_fields[i]]);
        }

        //row 为 null 时添加，否则修改该行；名称不能为空或重复，数值字段须为数字
        private void Save(DataRow row)
        {
            string strName = m_boxes[0].Text.Trim();
            DataTable dt = (DataTable)grid.DataSource;
            if (strName == "")
            {
                PublicFunc.MsgError("名称不能为空！");
                return;
            }
            // Adding checks the name against the filtered list; editing also passes the row's ID,
            // and either failing check stops before anything is written.
            if (row == null ? Sqlite.IsExistToAdd(m_strTable, m_fields[0], strName, m_strWhere)
                : Sqlite.IsExistToEdit(m_strTable, (long)row["ID"], m_fields[0], strName, m_strWhere))
            {
                PublicFunc.MsgError(string.Format("“{0}”已经存在！", strName));
                return;
            }
            List<object> values = new List<object>();
            string strFields = "", strMarks = "";
            for (int i = 0; i < m_fields.Length; i++)
            {
                double d;
                string strValue = m_boxes[i].Text.Trim();
                // Only columns whose DataTable type is double are parsed; all others are stored as
                // trimmed text, including an empty string.
                if (dt.Columns[m_fields[i]].DataType != typeof(double))
                    values.Add(strValue);
                else if (double.TryParse(strValue, out d))
                    values.Add(d);
                else
                {
                    PublicFunc.MsgError(view.Columns[i].Caption + "须为数字！");
                    return;
                }
                // For an insert this builds "账户名称,期初余额" with marks "?,?"; for an update it builds
                // "账户名称=?,期初余额=?", and the marks go unused.
                strFields += (i > 0 ? "," : "") + m_fields[i] + (row == null ? "" : "=?");
                strMarks += (i > 0 ? ",?" : "?");
            }
            string strSql = "update {0} set {1} where ID=?";
            // The ID is added last to match the "where ID=?" placeholder that follows the set
            // list.
            if (row != null)
                values.Add(row["ID"]);
            else
            {
                // New rows get the kind value, so a row inserted under 支出项目 is stored with 类型=1
                // and shows up in the same filtered list.
                if (m_strKind != null)
                {
                    strFields += "," + m_strKind;
                    strMarks += ",?";
                    values.Add(m_nKind);
                }
                strSql = "insert into {0}({1}) values({2})";
            }
            // Only a positive affected-row count triggers the reload; a zero count ends silently.
            if (DataMgr.ThisObj.ExecuteNonQuery(string.Format(strSql, m_strTable, strFields, strMarks), values.ToArray()) > 0)
                Changed();
        }

        private void Delete(DataRow row)
        {
            // Because of short-circuiting, there is no prompt without a row, and the record is
            // deleted only after Yes.
            if (row != null && Msgs.AskYesNo(string.Format("确定删除“{0}”吗？", row[m_fields[0]]))
                && Sqlite.DeleteRecordByID(m_strTable, (long)row["ID"]))
                Changed();
        }

        //本窗口重新读取，其余窗口刷新
        private void Changed()
        {
            LoadData();
            // FindForm passes the form that hosts this editor, so 刷新 receives the window where the
            // change was made.
            Main.MainWnd.刷新(FindForm());
        }
    }
}
