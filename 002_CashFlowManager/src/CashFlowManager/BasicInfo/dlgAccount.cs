/*
 * Docked window for editing the 账户 table. The whole window is one ListEditor bound with no type
 * filter, with two editable fields: 账户名称 and 期初余额. RefreshData simply reloads the grid from the
 * database.
 */
using System;
using System.Windows.Forms;
using CashFlowManager.BasicInfo;
using ZalneNex.Interface;
using ZalneNex.Utility;

namespace HomeFinancing.Basic
{
    /// <summary>
    /// 账户：添加、修改（名称、期初余额）、删除
    /// </summary>
    public class dlgAccount : WeifenLuo.WinFormsUI.Docking.DockContent, IRefresh
    {
        private ListEditor editor;

        public dlgAccount()
        {
            editor = new ListEditor();
            editor.Dock = DockStyle.Fill;
            // The null kind means every row of 账户 is listed, and nEdit 2 gives both columns an
            // input box, so 期初余额 is parsed as a number when its column type is double.
            editor.Bind("账户", null, 0, 2, "账户名称", "账户名称", "期初余额", "期初余额");
            Controls.Add(editor);
            Name = "dlgAccount";
            TabText = Text = "账户";
            HelpManager.Instance.Add(this, HelpType.账户设置);
        }

        public void RefreshData(object sender, EventArgs e)
        {
            editor.LoadData();
        }
    }
}
