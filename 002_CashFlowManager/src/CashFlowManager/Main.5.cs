/*
 * Part of the main window that handles its docking panel, tray icon, toolbar and menu events.
 * Child windows live in dockPanel, and record dialogs refresh every window through RefreshData
 * when they close with OK. Most toolbar and menu handlers do no work themselves but forward to
 * menu-item handlers defined elsewhere in the class. The control-panel link methods call those
 * same handlers with null sender and arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using CashFlowManager.Data;
using CashFlowManager.SysManage;
using ZalneNex.Dev;
using WeifenLuo.WinFormsUI.Docking;

namespace CashFlowManager
{
    /// <summary>
    /// 菜单、工具条、托盘的事件与子窗口管理
    /// </summary>
    public partial class Main : Form
    {
        #region 载入
        //选定显示与打印的区域，并给停靠面板设主题（显示窗口之前）
        private void LoadData(DevFunc.SlcCnPrint print)
        {
            // Both the formatting culture and the resource culture come from the chosen print
            // setting and affect everything this thread shows afterward.
            Thread.CurrentThread.CurrentCulture = print.Culture;
            Thread.CurrentThread.CurrentUICulture = print.Culture;
            dockPanel.Theme = new PlainTheme();
        }
        #endregion

        #region 子窗口
        //停靠面板中打开的所有窗口
        private Form[] ChildForms()
        {
            List<Form> forms = new List<Form>();
            // Each content in the panel contributes its form; the returned array is a copy, so a
            // loop over it is unaffected if the panel contents change.
            foreach (IDockContent content in dockPanel.Contents)
                forms.Add(content.DockHandler.Form);
            return forms.ToArray();
        }

        //把窗口交回主窗口停靠并激活
        public void AddFloatingContent(DockContent content)
        {
            content.Show(dockPanel);
        }

        public void RefreshData()
        {
            // Public entry point that ShowRecordDialog reaches through MainWnd.
            刷新(null);
        }

        //记录对话框：编辑时带入行，确定后刷新所有窗口
        public static void ShowRecordDialog(Form dlg, DataRow row)
        {
            // With a null row, Tag is left as it is.
            if (row != null)
                DataMgr.LoadRowToDialog(dlg, row);
            // Only OK triggers the refresh; any other result leaves all windows as they were.
            if (dlg.ShowDialog() == DialogResult.OK)
                MainWnd.RefreshData();
        }
        #endregion

        #region 托盘与窗口
        private void ShowMainWindow()
        {
            // Visible is set first so that a hidden window reappears before it is restored and
            // activated.
            Visible = true;
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        private void TrayIconMouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button restores the window.
            if (e.Button == MouseButtons.Left)
                ShowMainWindow();
        }

        private void TrayRestoreMenuItemClick(object sender, EventArgs e) { ShowMainWindow(); }
        private void PasteButtonClick(object sender, EventArgs e) { ShowMainWindow(); }
        private void HelpButtonClick(object sender, EventArgs e) { WindowState = FormWindowState.Minimized; }
        /// <summary>
        /// These three handlers share 关闭所有ToolStripMenuItem_Click and pass their own sender and
        /// arguments on.
        /// </summary>
        private void TrayExitMenuItemClick(object sender, EventArgs e) { 关闭所有ToolStripMenuItem_Click(sender, e); }
        private void RefreshButtonClick(object sender, EventArgs e) { 关闭所有ToolStripMenuItem_Click(sender, e); }
        private void ClearHistoryMenuItemClick(object sender, EventArgs e) { 关闭所有ToolStripMenuItem_Click(sender, e); }

        //主面板：控制台重新停靠在左侧
        private void PrintButtonClick(object sender, EventArgs e)
        {
            // At most one dlgCtrlSet is kept: an open one is re-docked on the left and the search
            // stops there, and a new one is created only when none is found.
            foreach (Form frm in ChildForms())
            {
                if (frm is dlgCtrlSet)
                {
                    ((dlgCtrlSet)frm).Show(dockPanel, DockState.DockLeft);
                    return;
                }
            }
            new dlgCtrlSet(this).Show(dockPanel, DockState.DockLeft);
        }
        #endregion

        #region 工具条与菜单
        /// <summary>
        /// Several handlers here map to the same target, so changing one target changes what every
        /// handler listed for it does.
        /// </summary>
        private void OpenButtonClick(object sender, EventArgs e) { ShowCashOutDialog(); }
        private void ChartMenuItemClick(object sender, EventArgs e) { ShowCashOutDialog(); }
        private void FullScreenMenuItemClick(object sender, EventArgs e) { ShowCashOutDialog(); }
        private void CashButtonClick(object sender, EventArgs e) { ShowCashInDialog(); }
        private void CutButtonClick(object sender, EventArgs e) { 详细分类统计表ToolStripMenuItem_Click(sender, e); }
        private void CopyButtonClick(object sender, EventArgs e) { 修改密码ToolStripMenuItem_Click(sender, e); }
        private void PrintMenuItemClick(object sender, EventArgs e) { 修改密码ToolStripMenuItem_Click(sender, e); }
        private void SettingsButtonClick(object sender, EventArgs e) { 新建收支单据ToolStripMenuItem_Click(sender, e); }
        private void TransactionsMenuItemClick(object sender, EventArgs e) { 新建收支单据ToolStripMenuItem_Click(sender, e); }
        private void BackupMenuItemClick(object sender, EventArgs e) { 账户统计ToolStripMenuItem_Click(sender, e); }
        private void AccountsListMenuItemClick(object sender, EventArgs e) { 打印报表ToolStripMenuItem_Click(sender, e); }
        private void ExportMenuItemClick(object sender, EventArgs e) { 数据备份ToolStripMenuItem_Click(sender, e); }
        private void RecentFilesMenuClick(object sender, EventArgs e) { 数据备份ToolStripMenuItem_Click(sender, e); }
        /// <summary>
        /// Calls ShrinkDb on the shared database directly rather than through a menu handler.
        /// </summary>
        private void ImportMenuItemClick(object sender, EventArgs e) { DataMgr.ThisObj.ShrinkDb(); }
        private void LoadMenuItemClick(object sender, EventArgs e) { 新建往来单据ToolStripMenuItem_Click(sender, e); }
        private void MessageLabelClick(object sender, EventArgs e) { ToolStripMenuItem_Click(sender, e); }
        #endregion

        #region 控制台链接
        /// <summary>
        /// Each link passes null for sender and arguments, so the target handlers must not read
        /// them.
        /// </summary>
        private void OnMenuItem5() { 详细分类统计表ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem6() { 新建明细表ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem7() { 合计分类统计表ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem8() { 新建往来单据ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem9() { 账户统计ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem10() { 往来明细表ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem11() { 饼图ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem12() { 柱形图ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem13() { 往来合计表ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem14() { 新建客户ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem15() { 新建账户ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem16() { 新建基本资料ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem17() { 数据备份ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem18() { 系统初始化ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem19() { 修改密码ToolStripMenuItem_Click(null, null); }
        private void OnMenuItem20() { 账户统计图ToolStripMenuItem_Click(null, null); }
        #endregion
    }
}
