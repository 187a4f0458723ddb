/*
 * Docked window listing CustomerInfo through a ListEditor with no type filter. Name and Tel get
 * input boxes, while ClearPrice, the third column pair, is only displayed because nEdit is 2.
 * RefreshData reloads the grid.
 */
using System;
using System.Windows.Forms;
using CashFlowManager.BasicInfo;
using ZalneNex.Interface;
using ZalneNex.Utility;

namespace HomeFinancing.Basic
{
    /// <summary>
    /// 客户：添加、修改（名称、电话）、删除，显示往来余额 ClearPrice
    /// </summary>
    public class dlgCustomer : WeifenLuo.WinFormsUI.Docking.DockContent, IRefresh
    {
        private ListEditor editor;

        public dlgCustomer()
        {
            editor = new ListEditor();
            editor.Dock = DockStyle.Fill;
            editor.Bind("CustomerInfo", null, 0, 2, "Name", "客户名称", "Tel", "电话", "ClearPrice", "往来余额");
            Controls.Add(editor);
            Name = "dlgCustomer";
            TabText = Text = "客户";
            HelpManager.Instance.Add(this, HelpType.客户设置);
        }

        public void RefreshData(object sender, EventArgs e)
        {
            editor.LoadData();
        }
    }
}
