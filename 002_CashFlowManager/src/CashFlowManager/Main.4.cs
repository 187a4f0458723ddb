/*
 * Handlers for the main window's menus, each opening a tool window or dialog, plus shared actions
 * that act on the open child windows. Most handlers first call IsFormOpen with a key from
 * StringTable.Strings and return early when it reports true, so a second click does not create a
 * duplicate window; otherwise they create the window and dock it into dockPanel. Modal dialogs
 * skip that check because ShowDialog blocks until they close. 刷新 walks ChildForms and refreshes
 * every window that implements IRefresh. Export and print act only on dockPanel.ActiveDocument.
 */
using System;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using CashFlowManager.CashManager;
using CashFlowManager.Report;
using CashFlowManager.BasicInfo;
using CashFlowManager.SysManage;

namespace CashFlowManager
{
    /// <summary>
    /// 系统主体
    /// </summary>
    public partial class Main : Form
    {
        
        #region 新建窗口菜单
        
        private void 新建明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When IsFormOpen returns true, nothing new is created; this is the only handler here
            // that passes DockState.Document explicitly, while the others use the overload without
            // a dock state.
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51644)))
                return;
            dlgDetailToday dlg = new dlgDetailToday();
            dlg.Show(this.dockPanel, DockState.Document);
        }

        //详细分类统计表
        private void 详细分类统计表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51676)))
                return;
            dlgDetailHistory dlg = new dlgDetailHistory();
            dlg.Show(this.dockPanel);
        }

        //合计分类统计表
        private void 合计分类统计表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51712)))
                return;
            dlgCollect dlg = new dlgCollect();
            dlg.Show(this.dockPanel);
        }

        //往来明细账
        private void 往来明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51736)))
                return;
            dlgCustomerInOut dlg = new dlgCustomerInOut();
            dlg.Show(this.dockPanel);
        }

        //往来汇总账
        private void 往来合计表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51772)))
                return;
            dlgTransHistory dlg = new dlgTransHistory();
            dlg.Show(this.dockPanel);
        }

        //饼图
        private void 饼图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51806)))
                return;
            dlgPie dlg = new dlgPie();
            dlg.Show(this.dockPanel);
        }

        //柱形图
        private void 柱形图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51822)))
                return;
            dlgHistogram dlg = new dlgHistogram();
            dlg.Show(this.dockPanel);
        }

        //账户统计图
        private void 账户统计图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51850)))
                return;
            // The same dlgAccountStat is also opened from the system menu, but that handler checks
            // IsFormOpen with a different key (51974 there, 51850 here).
            dlgAccountStat dlg = new dlgAccountStat();
            dlg.Show(this.dockPanel);
        }

        #endregion

        #region 数据管理菜单
        
        private void 新建收支单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51882)))
                return;
            dlgInOut dlg = new dlgInOut();
            dlg.Show(this.dockPanel);
        }

        private void 新建往来单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51902)))
                return;
            dlgRecPay dlg = new dlgRecPay();
            dlg.Show(this.dockPanel);
        }

        #endregion

        #region 基础信息菜单
        
        private void 新建基本资料ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal, so no IsFormOpen check is needed: this handler does not return until the
            // dialog closes, and the dialog is disposed right after.
            dlgBasic dlg = new dlgBasic();
            dlg.ShowDialog();
            dlg.Dispose();//Mono：不释放的对话框在退出时回收会出错
        }

        private void 新建账户ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51924)))
                return;
            HomeFinancing.Basic.dlgAccount dlg = new HomeFinancing.Basic.dlgAccount();
            dlg.Show(this.dockPanel);
        }

        private void 新建客户ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51948)))
                return;
            HomeFinancing.Basic.dlgCustomer dlg = new HomeFinancing.Basic.dlgCustomer();
            dlg.Show(this.dockPanel);
        }
        #endregion


        #region 系统管理菜单
        
        private void 账户统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(51974)))
                return;
            dlgAccountStat dlg = new dlgAccountStat();
            dlg.Show(this.dockPanel);
        }

        private void 修改密码ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed once ShowDialog returns, in the same pattern as dlgBasic.
            dlgPassword dlg = new dlgPassword();
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void 数据刷新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passing null means no window is excluded, so every open IRefresh window reloads.
            刷新(null);
        }

        private void 数据备份ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsFormOpen(StringTable.Strings.mekQMTc7JW(52006)))
                return;
            dlgBackup dlg = new dlgBackup();
            dlg.Show(this.dockPanel);
        }

        private void 系统初始化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dlgInit dlg = new dlgInit();
            // The open windows are refreshed only when the dialog returns OK; a cancel leaves them
            // untouched, and the dialog is disposed either way.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // 刷新
                数据刷新ToolStripMenuItem_Click(null,null);
            }
            dlg.Dispose();
        }

        #endregion



        #region 帮助菜单
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZalneNex.Db.Helper hp = new ZalneNex.Db.Helper();
            hp.ShowLinkPublish();
        }

        private void ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            SecondaryDialog dlg = new SecondaryDialog();
            dlg.ShowDialog();
        }
        #endregion


        #region 系统菜单

        /// <summary>
        /// Lets one window, passed as send, trigger a reload of all the others: for example, with
        /// three child forms where two implement IRefresh and one of those two is send, only one
        /// RefreshData call is made.
        /// </summary>
        public void 刷新(Form send)
        {
            Form[] forms = ChildForms();
            foreach (Form fm in forms)
            {
                // Forms that do not implement IRefresh give null here and are skipped.
                ZalneNex.Interface.IRefresh refresh = fm as ZalneNex.Interface.IRefresh;
                if (refresh != null)
                {
                    // This is a reference comparison, since fm cast to IRefresh is the same
                    // object, so the window that asked for the refresh is not reloaded again.
                    if (refresh != send)
                        refresh.RefreshData(null, EventArgs.Empty);
                }
                
            }// foreach

        }

        #endregion

        #region 导出
        //导出
        private void 导出ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Only the active document is exported; a docked window that is not a Form, or no
            // active document at all, ends the handler.
            Form f = dockPanel.ActiveDocument as Form;
            if (f == null)
                return;
            // Windows without IExport ignore the menu item without any message.
            ZalneNex.Interface.IExport ex = f as ZalneNex.Interface.IExport;
            if (ex != null)
                ex.Export();

        }
        #endregion

        #region 打印
        //打印
        private void 打印报表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form f = dockPanel.ActiveDocument as Form;
            if (f == null)
                return;
            // Same lookup as export, but the active document must implement IPrint, and Print is
            // always called with true.
            ZalneNex.Interface.IPrint ex = f as ZalneNex.Interface.IPrint;
            if (ex != null)
                ex.Print(true);

        }
        #endregion

        #region 关闭所有
        private void 关闭所有ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the main form itself rather than closing each docked child window one by one.
            this.Close();
        }
        #endregion

    }
}
