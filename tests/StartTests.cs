/*
 * Covers program start-up: schema creation and login against a fresh test database, the layout of
 * the main window, the cross-process single-instance lock, and refusal of a file that is not a
 * database. The first and last tests work inside this process, while the second starts the built
 * program under mono and inspects its lock from outside.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App.Launcher;
using CashFlowManager;
using CashFlowManager.CashManager;
using CashFlowManager.Data;
using CashFlowManager.Report;
using CashFlowManager.SysManage;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using ZalneNex.Utility;

namespace Tests
{
    [Collection("Db")]
    public class StartTests
    {
        // 启动：新文件建表，登录检查密码，主窗口载入后停靠控制台、历史明细和往来单据
        [Fact]
        public void StartCreatesSchemaLogsInAndLoadsMain()
        {
            TestDb.Open();
            // A freshly created schema holds one SysInfo row with an empty password; setting it to
            // "pw" gives the login something to check.
            Assert.Equal(1L, DataMgr.ThisObj.ExecuteScale("select count(1) from SysInfo where Password=''"));
            DataMgr.ThisObj.ExecuteNonQuery("update SysInfo set Password=? where ID=1", "pw");

            dlgLogin login = new dlgLogin();
            login.Show();
            TextBox pass = (TextBox)login.Controls["textBox密码"];
            Button ok = (Button)login.Controls["button确定"];
            using (MsgBoxCloser closer = new MsgBoxCloser())
            {
                pass.Text = "wrong";
                ok.PerformClick();
                // A wrong password shows one box and leaves DialogResult at None, so the dialog
                // stays open.
                Application.DoEvents();
                Assert.Equal(1, closer.Count);
                Assert.Equal(DialogResult.None, login.DialogResult);
            }
            pass.Text = "pw";
            ok.PerformClick();
            Assert.Equal(DialogResult.OK, login.DialogResult);
            login.Dispose();

            Main main = new Main();
            main.Show();
            // Showing Main registers it as the static MainWnd and sets the title from the
            // launcher's format string.
            Assert.Same(main, Main.MainWnd);
            Assert.Equal(Launcher2.AppTitleFormat, main.Text);
            DockPanel dock = main.Controls.OfType<DockPanel>().Single();
            Assert.NotNull(dock.Theme);
            Assert.Contains(dock.Contents, c => c is dlgCtrlSet && c.DockHandler.DockState == DockState.DockLeft);
            Assert.Contains(dock.Contents, c => c is dlgDetailHistory && c.DockHandler.DockState == DockState.Document);
            Assert.Contains(dock.Contents, c => c is dlgRecPay && c.DockHandler.DockState == DockState.Document);
            main.Dispose();
        }

        // 单实例：另一进程从同一目录启动时已存在（锁跨进程），别的目录不受影响，进程结束即释放
        [Fact]
        public void SecondCopyFromTheSameFolderIsRefused()
        {
            // The trailing slash is trimmed so the lock is checked against a plain folder path;
            // the file is deleted first so that its appearance marks the new process getting under
            // way.
            string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'), db = Path.Combine(dir, "94208");
            File.Delete(db);
            Process first = Process.Start(new ProcessStartInfo("mono", "CashFlowManager.exe") { WorkingDirectory = dir, UseShellExecute = false });
            // Polls every 50 ms for up to 20 seconds; a timeout ends the wait without error and
            // leaves the outcome to the lock check.
            for (Stopwatch watch = Stopwatch.StartNew(); !File.Exists(db) && watch.ElapsedMilliseconds < 20000; )
                Thread.Sleep(50);
            Assert.True(AppSingle.IsMutextExist(dir));
            // A different folder has its own lock, so none is reported for it.
            Assert.False(AppSingle.IsMutextExist(dir + "2"));
            first.Kill();
            // The check waits for exit, since the lock is released only once the process is gone.
            first.WaitForExit();
            Assert.False(AppSingle.IsMutextExist(dir));
            File.Delete(db);
        }

        // 不是数据库的文件：OpenDb 报错并返回假，程序就此结束
        [Fact]
        public void OpenDbRefusesAFileThatIsNoDatabase()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "this is no database, only some plain text that fills a page");
            // CreateInstance sets up DataMgr.ThisObj before OpenDb is called on it.
            DataMgr.CreateInstance();
            using (MsgBoxCloser closer = new MsgBoxCloser())
            {
                Assert.False(DataMgr.ThisObj.OpenDb(path));
                Assert.True(closer.Count > 0);
            }
        }
    }
}
