/*
 * Declares the application's main window as a Windows Forms form. Its fields hold the menu bar,
 * toolbar, status bar, tray icon and tray menu, a timer, a docking panel and a DevExpress default
 * look-and-feel component. It also holds a static reference to a Main instance and an exit flag.
 * The Dispose override releases the component container only on an explicit dispose, then hands
 * off to the base Form, which tears down the window and its child controls.
 */
#region "Using"

using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using DevExpress.LookAndFeel;

#endregion

namespace CashFlowManager
{
    public partial class Main : Form
    {
        /// <summary>
        /// Container for components tied to the form's lifetime. Anything registered in it is
        /// disposed by Dispose below. It can stay null if nothing is ever added, which Dispose
        /// guards against.
        /// </summary>
        private IContainer components;
        private StatusStrip statusStrip;
        private ToolStripMenuItem fileMenu;
        private ToolStrip mainToolStrip;
        private ToolStripButton newButton;
        private ToolStripStatusLabel statusLabel;
        private ToolStripMenuItem editMenu;
        private ToolStripButton openButton;
        private ToolStripButton saveButton;
        private ToolStripSeparator toolbarSeparator1;
        private ToolStripButton printButton;
        private ToolStripButton previewButton;
        private ToolStripSeparator toolbarSeparator2;
        private ToolStripButton cutButton;
        private ToolStripButton copyButton;
        private ToolStripSeparator toolbarSeparator3;
        private ToolStripButton pasteButton;
        private MenuStrip mainMenu;
        private ToolStripMenuItem viewMenu;
        private ToolStripMenuItem reportsMenu;
        private ToolStripMenuItem accountsMenu;
        private ToolStripMenuItem toolsMenu;
        private ToolStripStatusLabel dateLabel;
        private ToolStripButton refreshButton;
        private ToolStripSeparator toolbarSeparator4;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem helpMenu;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripMenuItem optionsMenuItem;
        private ToolStripMenuItem backupMenuItem;
        private ToolStripMenuItem importMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem printMenuItem;
        private ToolStripMenuItem undoMenuItem;
        private ToolStripMenuItem redoMenuItem;
        private ToolStripMenuItem findMenuItem;
        private ToolStripMenuItem replaceMenuItem;
        private ToolStripSeparator menuSeparator1;
        private ToolStripMenuItem windowMenu;
        private ImageList iconImages;
        private ToolStripButton helpButton;
        private ToolStripMenuItem newMenuItem;
        private ToolStripMenuItem recentFilesMenu;
        private ToolStripMenuItem clearHistoryMenuItem;
        private ToolStripSeparator menuSeparator2;
        private ToolStripSeparator menuSeparator3;
        private ToolStripMenuItem logoutMenuItem;
        private ToolStripSeparator menuSeparator4;
        private NotifyIcon trayIcon;
        private ContextMenuStrip trayContextMenu;
        private ToolStripMenuItem trayRestoreMenuItem;
        private ToolStripMenuItem trayExitMenuItem;
        private ToolStripSeparator trayMenuSeparator;
        /// <summary>
        /// With these usings this resolves to System.Windows.Forms.Timer, which raises Tick on the
        /// UI thread, so its handlers can touch the form's controls without marshalling.
        /// </summary>
        private Timer refreshTimer;
        private ToolStripStatusLabel clockLabel;
        private ToolStripMenuItem tabMenu;
        private ToolStripMenuItem closeTabMenuItem;
        private ToolStripMenuItem closeAllTabsMenuItem;
        /// <summary>
        /// DockPanel from the WeifenLuo docking library, which hosts dockable content windows
        /// inside the form.
        /// </summary>
        private DockPanel dockPanel;
        private ToolStripSeparator menuSeparator5;
        private ToolStripSeparator menuSeparator6;
        private ToolStripMenuItem layoutMenu;
        private ToolStripMenuItem resetLayoutMenuItem;
        private ToolStripSeparator menuSeparator7;
        private ToolStripSeparator menuSeparator8;
        private ToolStripMenuItem saveLayoutMenuItem;
        private ToolStripMenuItem loadLayoutMenuItem;
        private ToolStripMenuItem chartMenuItem;
        private ToolStripMenuItem ledgerMenuItem;
        private ToolStripMenuItem budgetMenuItem;
        private ToolStripMenuItem transactionsMenuItem;
        private ToolStripMenuItem categoriesMenuItem;
        private ToolStripMenuItem accountsListMenuItem;
        private ToolStripMenuItem summaryMenuItem;
        private ToolStripStatusLabel userLabel;
        private ToolStripMenuItem toolbarMenuItem;
        private ToolStripMenuItem fullScreenMenuItem;
        private ToolStripStatusLabel progressLabel;
        private ToolStripStatusLabel messageLabel;
        private ToolStripButton settingsButton;
        private ToolStripButton cashButton;
        private ToolStripSeparator toolbarSeparator5;
        private ToolStripMenuItem detachMenuItem;
        private ToolStripMenuItem loadMenuItem;
        private ToolStripMenuItem cancelMenuItem;
        private ToolStripMenuItem 数据刷新ToolStripMenuItem;
        private ToolStripMenuItem 导出ToolStripMenuItem;
        private ToolStripMenuItem 帮助ToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        /// <summary>
        /// DevExpress DefaultLookAndFeel component, which sets the default skin and paint style for
        /// DevExpress controls.
        /// </summary>
        private DefaultLookAndFeel lookAndFeel;

        /// <summary>
        /// Public static reference to a Main instance, reachable from any code that can see the
        /// class. It is null until assigned, and Dispose does not clear it, so it can still point
        /// at a disposed form.
        /// </summary>
        public static Main MainWnd;

        /// <summary>
        /// Starts as false because fields are zero-initialized.
        /// </summary>
        private bool exitConfirmed;

        /// <summary>
        /// Runs with disposing true when called through Dispose() and false on the finalizer path.
        /// Managed resources are released only in the first case, because during finalization other
        /// managed objects may already have been finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing check skips container cleanup during finalization. The null check
            // keeps an explicit dispose from throwing when the container was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called last, whatever the value of disposing, so the base Form still releases its
            // window handle and child controls.
            base.Dispose(disposing);
        }
    }
}
