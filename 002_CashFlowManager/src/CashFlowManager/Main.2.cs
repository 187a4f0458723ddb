/*
 * Builds the maximized MDI main window's menus, toolbar, status bar, tray icon and docking panel,
 * and wires their handlers.
 */
namespace CashFlowManager
{
    using System.Windows.Forms;

    public partial class Main : Form
    {
        /// <summary>
        /// Layout stays suspended until every control is configured and added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.editMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.iconImages = new System.Windows.Forms.ImageList(this.components);
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.trayRestoreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trayMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.trayExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.dateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.userLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.messageLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.clockLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.openButton = new System.Windows.Forms.ToolStripButton();
            this.settingsButton = new System.Windows.Forms.ToolStripButton();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.toolbarSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printButton = new System.Windows.Forms.ToolStripButton();
            this.refreshButton = new System.Windows.Forms.ToolStripButton();
            this.toolbarSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cashButton = new System.Windows.Forms.ToolStripButton();
            this.toolbarSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cutButton = new System.Windows.Forms.ToolStripButton();
            this.copyButton = new System.Windows.Forms.ToolStripButton();
            this.toolbarSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.helpButton = new System.Windows.Forms.ToolStripButton();
            this.toolbarSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.pasteButton = new System.Windows.Forms.ToolStripButton();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFilesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.clearHistoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.数据刷新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.backupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transactionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ledgerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.budgetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.categoriesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accountsListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.summaryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accountsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.undoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.detachMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.closeTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllTabsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.findMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.windowMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newButton = new System.Windows.Forms.ToolStripButton();
            this.lookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.trayContextMenu.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // billCheckToolStripMenuItem
            // 
            this.fileMenu.Name = "billCheckToolStripMenuItem";
            this.fileMenu.Size = new System.Drawing.Size(41, 20);
            this.fileMenu.Text = "票据";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(161, 17);
            this.statusLabel.Text = "statusLabel";
            // 
            // editMenu
            // 
            this.editMenu.Name = "editMenu";
            this.editMenu.Size = new System.Drawing.Size(152, 22);
            this.editMenu.Text = "editMenu";
            // 
            // imageListIcon
            // 
            this.iconImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.iconImages.TransparentColor = System.Drawing.Color.Transparent;
            this.iconImages.Images.SetKeyName(0, "Plugin.ico");
            this.iconImages.Images.SetKeyName(1, "bill_add.ico");
            this.iconImages.Images.SetKeyName(2, "bill_backAuth.ico");
            this.iconImages.Images.SetKeyName(3, "bill_change.ico");
            this.iconImages.Images.SetKeyName(4, "cash_add.ico");
            this.iconImages.Images.SetKeyName(5, "cash_backAuth.ico");
            this.iconImages.Images.SetKeyName(6, "cash_logoff.ico");
            this.iconImages.Images.SetKeyName(7, "Grant.ico");
            this.iconImages.Images.SetKeyName(8, "PatchPackage.ico");
            this.iconImages.Images.SetKeyName(9, "Plugin.ico");
            this.iconImages.Images.SetKeyName(10, "Print.ico");
            this.iconImages.Images.SetKeyName(11, "Start.ico");
            // 
            // notifyIconSystemTray
            // 
            this.trayIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.trayIcon.BalloonTipText = "Cash Manager";
            this.trayIcon.BalloonTipTitle = "Cash Manager";
            this.trayIcon.ContextMenuStrip = this.trayContextMenu;
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconSystemTray.Icon")));
            this.trayIcon.Text = "Cash Manager";
            this.trayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TrayIconMouseClick);
            // 
            // contextMenuStripSystemTray
            // 
            this.trayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trayRestoreMenuItem,
            this.trayMenuSeparator,
            this.trayExitMenuItem});
            this.trayContextMenu.Name = "contextMenuStrip";
            this.trayContextMenu.Size = new System.Drawing.Size(113, 54);
            // 
            // toolStripMenuItemSystemTrayShow
            // 
            this.trayRestoreMenuItem.Name = "toolStripMenuItemSystemTrayShow";
            this.trayRestoreMenuItem.Size = new System.Drawing.Size(112, 22);
            this.trayRestoreMenuItem.Text = "显示主窗口";
            this.trayRestoreMenuItem.Click += new System.EventHandler(this.TrayRestoreMenuItemClick);
            // 
            // toolStripSeparator8
            // 
            this.trayMenuSeparator.Name = "toolStripSeparator8";
            this.trayMenuSeparator.Size = new System.Drawing.Size(109, 6);
            // 
            // toolStripMenuItemSystemTrayExit
            // 
            this.trayExitMenuItem.Name = "toolStripMenuItemSystemTrayExit";
            this.trayExitMenuItem.Size = new System.Drawing.Size(112, 22);
            this.trayExitMenuItem.Text = "退出系统";
            this.trayExitMenuItem.Click += new System.EventHandler(this.TrayExitMenuItemClick);
            // 
            // timerMisc
            // 
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.TimerTick);
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.Location = new System.Drawing.Point(0, 75);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.ShowDocumentIcon = true;
            this.dockPanel.Size = new System.Drawing.Size(842, 426);
            this.dockPanel.TabIndex = 4;
            // 
            // statusStrip
            // 
            this.statusStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusStrip.BackgroundImage")));
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateLabel,
            this.userLabel,
            this.messageLabel,
            this.progressLabel,
            this.clockLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 501);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(842, 22);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabelLinker
            // 
            this.dateLabel.BackColor = System.Drawing.Color.Transparent;
            this.dateLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.dateLabel.Name = "toolStripStatusLabelLinker";
            this.dateLabel.Size = new System.Drawing.Size(57, 17);
            this.dateLabel.Text = "当前用户:";
            // 
            // toolStripStatusLabelUserName
            // 
            this.userLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.userLabel.Name = "toolStripStatusLabelUserName";
            this.userLabel.Size = new System.Drawing.Size(87, 17);
            this.userLabel.Text = "--------------";
            // 
            // toolStripStatusLabelHelp
            // 
            this.messageLabel.AutoToolTip = true;
            this.messageLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.messageLabel.IsLink = true;
            this.messageLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.messageLabel.Name = "toolStripStatusLabelHelp";
            this.messageLabel.Size = new System.Drawing.Size(117, 17);
            this.messageLabel.Text = "插播播放器下载";
            this.messageLabel.ToolTipText = "插播播放器下载";
            this.messageLabel.Click += new System.EventHandler(this.MessageLabelClick);
            // 
            // toolStripStatusLabelCurrentTime
            // 
            this.progressLabel.AutoToolTip = true;
            this.progressLabel.IsLink = true;
            this.progressLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.progressLabel.Name = "toolStripStatusLabelCurrentTime";
            this.progressLabel.Size = new System.Drawing.Size(233, 17);
            this.progressLabel.Text = "                                ";
            this.progressLabel.ToolTipText = "                                ";
            // 
            // toolStripStatusLabelProductInfo
            // 
            this.clockLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.clockLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.clockLabel.Name = "toolStripStatusLabelProductInfo";
            this.clockLabel.Size = new System.Drawing.Size(302, 17);
            this.clockLabel.Spring = true;
            this.clockLabel.Text = "              ****演示版只能搜索30条记录";
            this.clockLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripMain
            // 
            this.mainToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripMain.BackgroundImage")));
            this.mainToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openButton,
            this.settingsButton,
            this.saveButton,
            this.toolbarSeparator1,
            this.printButton,
            this.refreshButton,
            this.toolbarSeparator4,
            this.cashButton,
            this.toolbarSeparator2,
            this.cutButton,
            this.copyButton,
            this.toolbarSeparator3,
            this.helpButton,
            this.toolbarSeparator5,
            this.pasteButton});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 24);
            this.mainToolStrip.Name = "toolStripMain";
            this.mainToolStrip.Size = new System.Drawing.Size(842, 51);
            this.mainToolStrip.TabIndex = 1;
            // 
            // toolStripButtonOutCash
            // 
            this.openButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOutCash.Image")));
            this.openButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.openButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openButton.Name = "toolStripButtonOutCash";
            this.openButton.Size = new System.Drawing.Size(57, 48);
            this.openButton.Text = "现金支出";
            this.openButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.openButton.Click += new System.EventHandler(this.OpenButtonClick);
            // 
            // toolStripButtonBill
            // 
            this.settingsButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBill.Image")));
            this.settingsButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.settingsButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.settingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.settingsButton.Name = "toolStripButtonBill";
            this.settingsButton.Size = new System.Drawing.Size(57, 48);
            this.settingsButton.Text = "票据管理";
            this.settingsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.settingsButton.Click += new System.EventHandler(this.SettingsButtonClick);
            // 
            // toolStripButtonGrantCashOut
            // 
            this.saveButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGrantCashOut.Image")));
            this.saveButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.saveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveButton.Name = "toolStripButtonGrantCashOut";
            this.saveButton.Size = new System.Drawing.Size(57, 48);
            this.saveButton.Text = "现金授权";
            this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparatorMain
            // 
            this.toolbarSeparator1.Name = "toolStripSeparatorMain";
            this.toolbarSeparator1.Size = new System.Drawing.Size(6, 51);
            // 
            // toolStripButtonMainCashIn
            // 
            this.printButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMainCashIn.Image")));
            this.printButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.printButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printButton.Name = "toolStripButtonMainCashIn";
            this.printButton.Size = new System.Drawing.Size(57, 48);
            this.printButton.Text = "主面板";
            this.printButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.printButton.Click += new System.EventHandler(this.PrintButtonClick);
            // 
            // toolStripButtonExit
            // 
            this.refreshButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExit.Image")));
            this.refreshButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.refreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshButton.Name = "toolStripButtonExit";
            this.refreshButton.Size = new System.Drawing.Size(57, 48);
            this.refreshButton.Text = "退出";
            this.refreshButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.refreshButton.Click += new System.EventHandler(this.RefreshButtonClick);
            // 
            // toolStripSeparatorControl
            // 
            this.toolbarSeparator4.Name = "toolStripSeparatorControl";
            this.toolbarSeparator4.Size = new System.Drawing.Size(6, 51);
            // 
            // toolStripButtonCash
            // 
            this.cashButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCash.Image")));
            this.cashButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cashButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cashButton.Name = "toolStripButtonCash";
            this.cashButton.Size = new System.Drawing.Size(36, 48);
            this.cashButton.Text = "现金";
            this.cashButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cashButton.ToolTipText = "现金";
            this.cashButton.Click += new System.EventHandler(this.CashButtonClick);
            // 
            // toolStripSeparator2
            // 
            this.toolbarSeparator2.Name = "toolStripSeparator2";
            this.toolbarSeparator2.Size = new System.Drawing.Size(6, 51);
            // 
            // toolStripButtonDataQuery
            // 
            this.cutButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDataQuery.Image")));
            this.cutButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutButton.Name = "toolStripButtonDataQuery";
            this.cutButton.Size = new System.Drawing.Size(36, 48);
            this.cutButton.Text = "查询";
            this.cutButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cutButton.Click += new System.EventHandler(this.CutButtonClick);
            // 
            // toolStripButtonAlterPwd
            // 
            this.copyButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAlterPwd.Image")));
            this.copyButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.copyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyButton.Name = "toolStripButtonAlterPwd";
            this.copyButton.Size = new System.Drawing.Size(36, 48);
            this.copyButton.Text = "改密";
            this.copyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.copyButton.Click += new System.EventHandler(this.CopyButtonClick);
            // 
            // toolStripSeparator5
            // 
            this.toolbarSeparator3.Name = "toolStripSeparator5";
            this.toolbarSeparator3.Size = new System.Drawing.Size(6, 51);
            // 
            // toolStripbuttonMinimal
            // 
            this.helpButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripbuttonMinimal.Image")));
            this.helpButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.helpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpButton.Name = "toolStripbuttonMinimal";
            this.helpButton.Size = new System.Drawing.Size(36, 48);
            this.helpButton.Text = "最小化";
            this.helpButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.helpButton.Click += new System.EventHandler(this.HelpButtonClick);
            // 
            // toolStripSeparatorMinimal
            // 
            this.toolbarSeparator5.Name = "toolStripSeparatorMinimal";
            this.toolbarSeparator5.Size = new System.Drawing.Size(6, 51);
            // 
            // toolStripbuttonRestoreWindow
            // 
            this.pasteButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripbuttonRestoreWindow.Image")));
            this.pasteButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pasteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteButton.Name = "toolStripbuttonRestoreWindow";
            this.pasteButton.Size = new System.Drawing.Size(36, 48);
            this.pasteButton.Text = "还原";
            this.pasteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.pasteButton.Click += new System.EventHandler(this.PasteButtonClick);
            // 
            // menuStrip
            // 
            this.mainMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuStrip.BackgroundImage")));
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.viewMenu,
            this.saveLayoutMenuItem,
            this.reportsMenu,
            this.accountsMenu,
            this.tabMenu,
            this.exitMenuItem,
            this.toolsMenu,
            this.帮助ToolStripMenuItem});
            this.mainMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.MdiWindowListItem = this.exitMenuItem;
            this.mainMenu.Name = "menuStrip";
            this.mainMenu.Size = new System.Drawing.Size(842, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // systemToolStripMenuItem
            // 
            this.newMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logoutMenuItem,
            this.menuSeparator4,
            this.recentFilesMenu,
            this.数据刷新ToolStripMenuItem,
            this.导出ToolStripMenuItem,
            this.menuSeparator2,
            this.clearHistoryMenuItem});
            this.newMenuItem.Name = "systemToolStripMenuItem";
            this.newMenuItem.Size = new System.Drawing.Size(59, 20);
            this.newMenuItem.Text = "系统";
            // 
            // userRightMgtToolStripMenuItem
            // 
            this.logoutMenuItem.Name = "userRightMgtToolStripMenuItem";
            this.logoutMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.logoutMenuItem.Size = new System.Drawing.Size(129, 22);
            this.logoutMenuItem.Text = "用户权限";
            // 
            // toolStripSeparator4
            // 
            this.menuSeparator4.Name = "toolStripSeparator4";
            this.menuSeparator4.Size = new System.Drawing.Size(126, 6);
            // 
            // dbOptToolStripMenuItem
            // 
            this.recentFilesMenu.Name = "dbOptToolStripMenuItem";
            this.recentFilesMenu.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.recentFilesMenu.Size = new System.Drawing.Size(129, 22);
            this.recentFilesMenu.Text = "数据库管理";
            this.recentFilesMenu.Click += new System.EventHandler(this.RecentFilesMenuClick);
            // 
            // toolStripSeparator5
            // 
            this.menuSeparator2.Name = "toolStripSeparator5";
            this.menuSeparator2.Size = new System.Drawing.Size(126, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.clearHistoryMenuItem.Name = "exitToolStripMenuItem";
            this.clearHistoryMenuItem.Size = new System.Drawing.Size(129, 22);
            this.clearHistoryMenuItem.Text = "退出";
            this.clearHistoryMenuItem.Click += new System.EventHandler(this.ClearHistoryMenuItemClick);
            // 
            // 数据刷新ToolStripMenuItem
            // 
            this.数据刷新ToolStripMenuItem.Name = "数据刷新ToolStripMenuItem";
            this.数据刷新ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.数据刷新ToolStripMenuItem.Text = "数据刷新";
            this.数据刷新ToolStripMenuItem.Click += new System.EventHandler(this.数据刷新ToolStripMenuItem_Click);
            // 
            // 导出ToolStripMenuItem
            // 
            this.导出ToolStripMenuItem.Name = "导出ToolStripMenuItem";
            this.导出ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.导出ToolStripMenuItem.Text = "导出";
            this.导出ToolStripMenuItem.Click += new System.EventHandler(this.导出ToolStripMenuItem_Click_1);
            // 
            // viewMenu
            // 
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpMenu,
            this.aboutMenuItem,
            this.menuSeparator7,
            this.optionsMenuItem,
            this.menuSeparator8,
            this.backupMenuItem,
            this.resetLayoutMenuItem});
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.Size = new System.Drawing.Size(83, 20);
            this.viewMenu.Text = "View";
            // 
            // backAuthorityToolStripMenuItem
            // 
            this.helpMenu.Name = "backAuthorityToolStripMenuItem";
            this.helpMenu.Size = new System.Drawing.Size(154, 22);
            this.helpMenu.Text = "授权回收";
            // 
            // backAuthBillToolStripMenuItem
            // 
            this.aboutMenuItem.Name = "backAuthBillToolStripMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(154, 22);
            this.aboutMenuItem.Text = "授权票据回收";
            // 
            // toolStripSeparator3
            // 
            this.menuSeparator7.Name = "toolStripSeparator3";
            this.menuSeparator7.Size = new System.Drawing.Size(151, 6);
            // 
            // BillChangeToolStripMenuItem
            // 
            this.optionsMenuItem.Name = "BillChangeToolStripMenuItem";
            this.optionsMenuItem.Size = new System.Drawing.Size(154, 22);
            this.optionsMenuItem.Text = "票据更正";
            // 
            // toolStripSeparator4
            // 
            this.menuSeparator8.Name = "toolStripSeparator4";
            this.menuSeparator8.Size = new System.Drawing.Size(151, 6);
            // 
            // CashCheckToolStripMenuItem
            // 
            this.backupMenuItem.Name = "CashCheckToolStripMenuItem";
            this.backupMenuItem.Size = new System.Drawing.Size(154, 22);
            this.backupMenuItem.Text = "现金查看";
            this.backupMenuItem.Click += new System.EventHandler(this.BackupMenuItemClick);
            // 
            // CashLogoffToolStripMenuItem
            // 
            this.resetLayoutMenuItem.Name = "CashLogoffToolStripMenuItem";
            this.resetLayoutMenuItem.Size = new System.Drawing.Size(154, 22);
            this.resetLayoutMenuItem.Text = "现金注销";
            // 
            // CashInToolStripMenuItem
            // 
            this.saveLayoutMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadLayoutMenuItem,
            this.chartMenuItem,
            this.transactionsMenuItem,
            this.ledgerMenuItem,
            this.budgetMenuItem,
            this.categoriesMenuItem,
            this.accountsListMenuItem,
            this.summaryMenuItem});
            this.saveLayoutMenuItem.Name = "CashInToolStripMenuItem";
            this.saveLayoutMenuItem.Size = new System.Drawing.Size(83, 20);
            this.saveLayoutMenuItem.Text = "现金收入管理";
            // 
            // loadLayoutMenuItem
            // 
            this.loadLayoutMenuItem.Name = "loadLayoutMenuItem";
            this.loadLayoutMenuItem.Size = new System.Drawing.Size(160, 22);
            this.loadLayoutMenuItem.Text = "Load layout";
            // 
            // newCashOutToolStripMenuItem_View
            // 
            this.chartMenuItem.Name = "newCashOutToolStripMenuItem_View";
            this.chartMenuItem.Size = new System.Drawing.Size(160, 22);
            this.chartMenuItem.Text = "新增现金支出";
            this.chartMenuItem.Click += new System.EventHandler(this.ChartMenuItemClick);
            // 
            // checkBillToolStripMenuItem1
            // 
            this.transactionsMenuItem.Name = "checkBillToolStripMenuItem1";
            this.transactionsMenuItem.Size = new System.Drawing.Size(160, 22);
            this.transactionsMenuItem.Text = "票据查看";
            this.transactionsMenuItem.Click += new System.EventHandler(this.TransactionsMenuItemClick);
            // 
            // invokeBackAuthorityToolStripMenuItem
            // 
            this.ledgerMenuItem.Name = "invokeBackAuthorityToolStripMenuItem";
            this.ledgerMenuItem.Size = new System.Drawing.Size(160, 22);
            this.ledgerMenuItem.Text = "撤回授权";
            // 
            // logoffCashToolStripMenuItem_View
            // 
            this.budgetMenuItem.Name = "logoffCashToolStripMenuItem_View";
            this.budgetMenuItem.Size = new System.Drawing.Size(160, 22);
            this.budgetMenuItem.Text = "现金收入注销";
            // 
            // CashGrantToolStripMenuItem
            // 
            this.categoriesMenuItem.Name = "CashGrantToolStripMenuItem";
            this.categoriesMenuItem.Size = new System.Drawing.Size(160, 22);
            this.categoriesMenuItem.Text = "授权";
            // 
            // BillPrintToolStripMenuItem
            // 
            this.accountsListMenuItem.Name = "BillPrintToolStripMenuItem";
            this.accountsListMenuItem.Size = new System.Drawing.Size(160, 22);
            this.accountsListMenuItem.Text = "票据打印";
            this.accountsListMenuItem.Click += new System.EventHandler(this.AccountsListMenuItemClick);
            // 
            // BillVoidToolStripMenuItem
            // 
            this.summaryMenuItem.Name = "BillVoidToolStripMenuItem";
            this.summaryMenuItem.Size = new System.Drawing.Size(160, 22);
            this.summaryMenuItem.Text = "票据作废";
            // 
            // CashOutToolStripMenuItem
            // 
            this.reportsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportMenuItem,
            this.menuSeparator5,
            this.importMenuItem,
            this.printMenuItem});
            this.reportsMenu.Name = "CashOutToolStripMenuItem";
            this.reportsMenu.Size = new System.Drawing.Size(83, 20);
            this.reportsMenu.Text = "现金支出管理";
            // 
            // backupDbToolStripMenuItem
            // 
            this.exportMenuItem.Name = "backupDbToolStripMenuItem";
            this.exportMenuItem.Size = new System.Drawing.Size(136, 22);
            this.exportMenuItem.Text = "备份数据库";
            this.exportMenuItem.Click += new System.EventHandler(this.ExportMenuItemClick);
            // 
            // toolStripSeparator3
            // 
            this.menuSeparator5.Name = "toolStripSeparator3";
            this.menuSeparator5.Size = new System.Drawing.Size(133, 6);
            // 
            // compactDatabaseToolStripMenuItem
            // 
            this.importMenuItem.Name = "compactDatabaseToolStripMenuItem";
            this.importMenuItem.Size = new System.Drawing.Size(136, 22);
            this.importMenuItem.Text = "压缩数据库";
            this.importMenuItem.Click += new System.EventHandler(this.ImportMenuItemClick);
            // 
            // changePwdToolStripMenuItem
            // 
            this.printMenuItem.Name = "changePwdToolStripMenuItem";
            this.printMenuItem.Size = new System.Drawing.Size(136, 22);
            this.printMenuItem.Text = "修改密码";
            this.printMenuItem.Click += new System.EventHandler(this.PrintMenuItemClick);
            // 
            // createDbToolStripMenuItem
            // 
            this.accountsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoMenuItem,
            this.redoMenuItem,
            this.menuSeparator6,
            this.detachMenuItem});
            this.accountsMenu.Name = "createDbToolStripMenuItem";
            this.accountsMenu.Size = new System.Drawing.Size(83, 20);
            this.accountsMenu.Text = "新建数据库";
            // 
            // attachDbToolStripMenuItem
            // 
            this.undoMenuItem.Name = "attachDbToolStripMenuItem";
            this.undoMenuItem.Size = new System.Drawing.Size(142, 22);
            this.undoMenuItem.Text = "附加数据库";
            // 
            // upgradeDbToolStripMenuItem
            // 
            this.redoMenuItem.Name = "upgradeDbToolStripMenuItem";
            this.redoMenuItem.Size = new System.Drawing.Size(142, 22);
            this.redoMenuItem.Text = "数据库升级";
            // 
            // toolStripSeparator1
            // 
            this.menuSeparator6.Name = "toolStripSeparator1";
            this.menuSeparator6.Size = new System.Drawing.Size(139, 6);
            // 
            // detachDbToolStripMenuItem
            // 
            this.detachMenuItem.Name = "detachDbToolStripMenuItem";
            this.detachMenuItem.Size = new System.Drawing.Size(142, 22);
            this.detachMenuItem.Text = "清除附加数据库";
            // 
            // cashToolStripMenuItem
            // 
            this.tabMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeTabMenuItem,
            this.closeAllTabsMenuItem});
            this.tabMenu.Name = "cashToolStripMenuItem";
            this.tabMenu.Size = new System.Drawing.Size(59, 20);
            this.tabMenu.Text = "现金";
            // 
            // telInterceptToolStripMenuItem
            // 
            this.closeTabMenuItem.Name = "telInterceptToolStripMenuItem";
            this.closeTabMenuItem.Size = new System.Drawing.Size(124, 22);
            this.closeTabMenuItem.Text = "电话侦听拦截";
            // 
            // logToolStripMenuItem
            // 
            this.closeAllTabsMenuItem.Name = "logToolStripMenuItem";
            this.closeAllTabsMenuItem.Size = new System.Drawing.Size(124, 22);
            this.closeAllTabsMenuItem.Text = "日志";
            // 
            // CashOutCheckToolStripMenuItem_View
            // 
            this.exitMenuItem.Name = "CashOutCheckToolStripMenuItem_View";
            this.exitMenuItem.Size = new System.Drawing.Size(59, 20);
            this.exitMenuItem.Text = "支出查看";
            // 
            // CashOutGrantToolStripMenuItem_View
            // 
            this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findMenuItem,
            this.loadMenuItem,
            this.fullScreenMenuItem,
            this.cancelMenuItem,
            this.menuSeparator1,
            this.windowMenu});
            this.toolsMenu.Name = "CashOutGrantToolStripMenuItem_View";
            this.toolsMenu.Size = new System.Drawing.Size(59, 20);
            this.toolsMenu.Text = "授权";
            // 
            // loadDbToolStripMenuItem
            // 
            this.findMenuItem.Name = "loadDbToolStripMenuItem";
            this.findMenuItem.Size = new System.Drawing.Size(166, 22);
            this.findMenuItem.Text = "载入数据库";
            // 
            // loadOutCashToolStripMenuItem_View
            // 
            this.loadMenuItem.Name = "loadOutCashToolStripMenuItem_View";
            this.loadMenuItem.Size = new System.Drawing.Size(166, 22);
            this.loadMenuItem.Text = "载入借款";
            this.loadMenuItem.Click += new System.EventHandler(this.LoadMenuItemClick);
            // 
            // CashOutToolStripMenuItem_View
            // 
            this.fullScreenMenuItem.Name = "CashOutToolStripMenuItem_View";
            this.fullScreenMenuItem.Size = new System.Drawing.Size(166, 22);
            this.fullScreenMenuItem.Text = "现金支出";
            this.fullScreenMenuItem.Click += new System.EventHandler(this.FullScreenMenuItemClick);
            // 
            // cashOutLogoffToolStripMenuItem_View
            // 
            this.cancelMenuItem.Name = "cashOutLogoffToolStripMenuItem_View";
            this.cancelMenuItem.Size = new System.Drawing.Size(166, 22);
            this.cancelMenuItem.Text = "现金支出注销";
            // 
            // toolStripSeparator2
            // 
            this.menuSeparator1.Name = "toolStripSeparator2";
            this.menuSeparator1.Size = new System.Drawing.Size(163, 6);
            // 
            // invokeBackCashOutToolStripMenuItem
            // 
            this.windowMenu.Name = "invokeBackCashOutToolStripMenuItem";
            this.windowMenu.Size = new System.Drawing.Size(166, 22);
            this.windowMenu.Text = "撤回授权";
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.帮助ToolStripMenuItem.Text = "帮助";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem2.Text = "关于";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.ToolStripMenuItem2_Click);
            // 
            // newButton
            // 
            this.newButton.Image = ((System.Drawing.Image)(resources.GetObject("newButton.Image")));
            this.newButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(33, 32);
            this.newButton.Text = "newButton";
            this.newButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // defaultLookAndFeelMain
            // 
            this.lookAndFeel.LookAndFeel.SkinName = "Blue";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(842, 523);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mainMenu;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_Closing);
            this.trayContextMenu.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
