/*
 * Runs the main window's lifecycle and its navigation menu. The constructor loads data and stores
 * the window in MainWnd. MainLoad either shuts down at once when DataMgr reports invalid data or
 * builds the docked panels, tray icon, status text, timer and update checks, and sets
 * exitConfirmed last. Closing asks for confirmation only on a user close once exitConfirmed is
 * set, then closes the child forms and invalidates the data. Navigation link clicks turn their Tag
 * text into an index through the cached MenuNameMaps.Items dictionary and dispatch it to a record
 * dialog or an OnMenuItemN handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CashFlowManager.Data;
using CashFlowManager.CashManager;
using CashFlowManager.Report;
using CashFlowManager.SysManage;

using ZalneNex.Dev;
using ZalneNex.Msg;
using StringTable;
using App.Launcher;
using WeifenLuo.WinFormsUI.Docking;


namespace CashFlowManager
    {
    public partial class Main : Form
        {
        #region MainWnd
        /// <summary>
        /// MainWnd is assigned only after LoadData returns, so code running inside LoadData cannot
        /// reach this window through MainWnd.
        /// </summary>
        public Main()
            {
            InitializeComponent();

            LoadData(new DevFunc.SlcCnPrint());

            //记录主窗口指针
            MainWnd = this;
            }
        #endregion


        #region 主窗口创建事件
        private void MainLoad(object sender, EventArgs e)
            {
            // On invalid data the method returns before any panel, tray, timer or checker is set
            // up. exitConfirmed is not set on this path, so the Close call reaches the yes/no
            // prompt only if the flag was already true.
            if (DataMgr.ThisObj.IsInvalid)
                {
                MessageBox.Show(Strings.Get(50884), Strings.Get(51036), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                OnMenuItem18();
                Close();
                return;
                }

            // The instance is not kept; it is created before RegServer.USER_NAME and
            // RegServer.USER_ID are read further down.
            new RegServer();

            dateLabel.Text = string.Format(Strings.Get(51048), Launcher2.AppTitleFormat);
            this.Text = Launcher2.AppTitleFormat;
            trayIcon.Text = Launcher2.AppTitleFormat;
            // The tray icon is made visible before ShowBalloonTip, because a NotifyIcon shows
            // balloons only while visible.
            trayIcon.Visible = true;
            trayIcon.ShowBalloonTip(100, Strings.Get(51066), string.Format(Strings.Get(51078), Launcher2.AppTitleFormat), ToolTipIcon.Info);

            dlgCtrlSet ctrlSet = new dlgCtrlSet(this);//控制台
            ctrlSet.Show(dockPanel, DockState.DockLeft);
            // In the docking library a value above 1 is taken as pixels, so the control panel
            // starts 180 pixels wide.
            dockPanel.DockLeftPortion = 180;

            dlgDetailHistory formHistory = new dlgDetailHistory();//历史明细表
            formHistory.Show(dockPanel, DockState.Document);

            dlgRecPay formRecPay = new dlgRecPay();//记录二合一
            formRecPay.Show(dockPanel, DockState.Document);

            // formRecPay was shown last and would be the front tab, so the history table is
            // activated to bring it forward.
            formHistory.Activate();

            // RotateStatus must be bound to progressLabel before the timer starts, because every
            // TimerTick calls ChangeText.
            RotateStatus.Instance.Init(progressLabel);
            refreshTimer.Start();

            string userInfo = string.Format(Strings.Get(51098), RegServer.USER_NAME, RegServer.USER_ID, Application.ProductVersion.Replace('.', '_'));
            // The static client info is set before the checker is constructed and initialised.
            NewVersionChecker.SetClientInfo(40000, userInfo);
            NewVersionChecker versionChecker = new NewVersionChecker(this, null);
            versionChecker.Init();

            ImePatchChecker imeChecker = new ImePatchChecker();
            imeChecker.Init();

            // Setting the flag last means the exit prompt applies only after startup has
            // completed.
            exitConfirmed = true;
            }
        #endregion


        #region 子窗口
        private void HandleChildForm(Form form)
            {
            }
        #endregion


        #region 关闭事件
        /// <summary>
        /// Closes for reasons other than UserClosing, such as a system shutdown or
        /// Application.Exit, never prompt. A declined prompt cancels the close and returns before
        /// any cleanup, so the child forms and data stay intact.
        /// </summary>
        private void MainForm_Closing(object sender, FormClosingEventArgs e)
            {
            if (e.CloseReason == CloseReason.UserClosing)//如果是程序关闭事件
                {
                if (exitConfirmed)
                    {
                    if (!Msgs.AskYesNo(string.Format(Strings.Get(51528))))
                        {
                        e.Cancel = true;
                        return;
                        }
                    }
                }
            // Cleanup order is child forms first, then the data, then the tray icon.
            CloseAllChild();
            DataMgr.ThisObj.Invalidate();//让数据失效
            trayIcon.Visible = false;//托盘图标随之撤下（Mono 退出时才回收它会出错）
            }
        #endregion


        #region 关闭所有子窗口
        /// <summary>
        /// Closes each form in the array returned by ChildForms.
        /// </summary>
        public void CloseAllChild()
            {
            Form[] frmChilds = ChildForms();
            for (int i = 0; i < frmChilds.Length; i++)
                {
                Form frm = frmChilds[i];
                frm.Close();
                }
            }
        #endregion


        #region 切换
        /// <summary>
        /// Each child form must be a DockContent, or the cast throws. The Name comparison is
        /// case-sensitive, and the first match is activated before true is returned.
        /// </summary>
        private bool IsFormOpen(string sName)
            {
            Form[] frmChilds = ChildForms();
            for (int i = 0; i < frmChilds.Length; i++)
                {
                DockContent frm;
                frm = (DockContent)frmChilds[i];
                if (frm.Name.Equals(sName))
                    {
                    frm.Activate();
                    return true;
                    }
                }
            return false;
            }
        #endregion        
        
        
        #region 右下角模块
        /// <summary>
        /// The hourly balloon fires only when a tick falls inside second zero of minute zero. A
        /// tick interval over one second can miss it, and one under a second can show it more than
        /// once.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
            {
            clockLabel.Text = CalendarInfo.Today + Strings.Get(51562) + DateTime.Now.ToString(Strings.Get(51568));

            DateTime tNow = DateTime.Now;
            if (tNow.Minute == 0
                && tNow.Second == 0)
                {
                string strMsg = string.Format(Strings.Get(51612), DateTime.Now.Hour);
                trayIcon.ShowBalloonTip(100, Launcher2.AppTitleFormat, strMsg, ToolTipIcon.Info);
                }

            RotateStatus.Instance.ChangeText();
            }
        #endregion


        #region 记录对话框
        /// <summary>
        /// Each record dialog is modal, and the data is refreshed through MainWnd only when the
        /// dialog returns OK. Cancel leaves the views untouched.
        /// </summary>
        private void ShowCashInDialog()
            {
            dlgInOutIn dlg = new dlgInOutIn();
            if (dlg.ShowDialog() == DialogResult.OK)
                {
                MainWnd.RefreshData();
                }
            }

        private void ShowCashOutDialog()
            {
            dlgInOutOut dlg = new dlgInOutOut();
            if (dlg.ShowDialog() == DialogResult.OK)
                {
                MainWnd.RefreshData();
                }
            }

        private void ShowTransferDialog()
            {
            dlgTrans dlg = new dlgTrans();
            if (dlg.ShowDialog() == DialogResult.OK)
                {
                MainWnd.RefreshData();
                }
            }

        private void ShowReceiptDialog()
            {
            dlgRecPayRec dlg = new dlgRecPayRec();
            if (dlg.ShowDialog() == DialogResult.OK)
                {
                MainWnd.RefreshData();
                }
            }

        private void ShowPaymentDialog()
            {
            dlgRecPayPay dlg = new dlgRecPayPay();
            if (dlg.ShowDialog() == DialogResult.OK)
                {
                MainWnd.RefreshData();
                }
            }
        #endregion


        #region 小项点击
        /// <summary>
        /// 点击非按钮菜单时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Panel_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
            {
            // A null Tag ends the handler with no action. A Tag that is not a string makes the
            // cast throw.
            string sName = (string)e.Link.Item.Tag;
            int sMenuIdx;
            if (sName == null)
                {
                return;
                }
            // The map is built on the first click and then reused by every later click. Its keys
            // come from the string table, so two equal strings would make the initializer throw.
            if (MenuNameMaps.Items == null)
                {
                MenuNameMaps.Items = new Dictionary<string, int>(21)
                    {
                    {Strings.Get(51248), 0},
                    {Strings.Get(51260), 1},
                    {Strings.Get(51272), 2},
                    {Strings.Get(51284), 3},
                    {Strings.Get(51296), 4},
                    {Strings.Get(51308), 5},
                    {Strings.Get(51324), 6},
                    {Strings.Get(51340), 7},
                    {Strings.Get(51354), 8},
                    {Strings.Get(51366), 9},
                    {Strings.Get(51382), 10},
                    {Strings.Get(51398), 11},
                    {Strings.Get(51414), 12},
                    {Strings.Get(51430), 13},
                    {Strings.Get(51442), 14},
                    {Strings.Get(51454), 15},
                    {Strings.Get(51466), 16},
                    {Strings.Get(51478), 17},
                    {Strings.Get(51490), 18},
                    {Strings.Get(51504), 19},
                    {Strings.Get(51516), 20},
                    };
                }
            //用字典确定标签相关的菜单

            if (MenuNameMaps.Items.TryGetValue(sName, out sMenuIdx))
                {
                // Indexes 0 to 4 open the five record dialogs. Indexes 5 to 20 call the OnMenuItem
                // handler with the same number.
                switch (sMenuIdx)
                    {
                    case 0:
                        ShowCashInDialog();
                        break;
                    case 1:
                        ShowCashOutDialog();
                        break;
                    case 2:
                        ShowTransferDialog();
                        break;
                    case 3:
                        ShowReceiptDialog();
                        break;
                    case 4:
                        ShowPaymentDialog();
                        break;
                    case 5:
                        OnMenuItem5();
                        break;
                    case 6:
                        OnMenuItem6();
                        break;
                    case 7:
                        OnMenuItem7();
                        break;
                    case 8:
                        OnMenuItem8();
                        break;
                    case 9:
                        OnMenuItem9();
                        break;
                    case 10:
                        OnMenuItem10();
                        break;
                    case 11:
                        OnMenuItem11();
                        break;
                    case 12:
                        OnMenuItem12();
                        break;
                    case 13:
                        OnMenuItem13();
                        break;
                    case 14:
                        OnMenuItem14();
                        break;
                    case 15:
                        OnMenuItem15();
                        break;
                    case 16:
                        OnMenuItem16();
                        break;
                    case 17:
                        OnMenuItem17();
                        break;
                    case 18:
                        OnMenuItem18();
                        break;
                    case 19:
                        OnMenuItem19();
                        break;
                    case 20:
                        OnMenuItem20();
                        break;
                    }
                }
            }
        #endregion


        }
    }
