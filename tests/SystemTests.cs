/*
 * Drives the cash-flow app end to end against a fresh temporary database, reaching private fields
 * and handlers by reflection. Modal boxes are answered by MsgBoxCloser callbacks, which also
 * record each box's text for the asserts. Each test builds a shown Main, opens windows through
 * nav-bar link keys, menu items or buttons, and fills the named text boxes before clicking
 * buttons. It then checks the stored rows through SQL flattened by Rows and the grids reached
 * through View. Outside effects are pointed at temp files, a local python process or
 * saved-and-restored registry values.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Launcher;
using CashFlowManager;
using CashFlowManager.Data;
using CashFlowManager.SysManage;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using HomeFinancing.Basic;
using Microsoft.Win32;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using ZalneNex.Msg;
using ZalneNex.Utility;

namespace Tests
{
    // 基本资料、系统对话框、帮助、更新检查、注册与退出
    [Collection("Db")]
    public class SystemTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so every test starts on its own new database
        /// file.
        /// </summary>
        public SystemTests()
        {
            TestDb.Open();
        }

        /// <summary>
        /// Only non-public instance members match, so public or static names make the lookups below
        /// return null.
        /// </summary>
        const BindingFlags NonPublic = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// A wrong field name gives a null FieldInfo and so a NullReferenceException, not a clear
        /// lookup error.
        /// </summary>
        static object Field(object o, string name) => o.GetType().GetField(name, NonPublic).GetValue(o);
        /// <summary>
        /// Looks the method up by name alone, so an overloaded name throws AmbiguousMatchException;
        /// args must fit the parameter list exactly.
        /// </summary>
        static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, NonPublic).Invoke(o, args);
        /// <summary>
        /// Searches all descendants; Single fails when the name matches no control or several, so a
        /// renamed control breaks the test loudly.
        /// </summary>
        static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true).Single();
        /// <summary>
        /// Expects exactly one DockPanel and exactly one docked window of type T, so opening the
        /// same window twice would fail here.
        /// </summary>
        static T Content<T>(Main main) => main.Controls.OfType<DockPanel>().Single().Contents.OfType<T>().Single();
        /// <summary>
        /// Calls the nav-bar handler directly with a null sender and a link whose item Tag is the
        /// key as text, which is all the handler is given.
        /// </summary>
        static void Link(Main main, int key) => main.Panel_LinkClicked(null, new NavBarLinkEventArgs(new NavBarItemLink(new NavBarItem { Tag = key.ToString() })));
        /// <summary>
        /// Columns are joined by commas and rows by semicolons, e.g. rows (1,工资,0) and (2,餐饮,1)
        /// give "1,工资,0;2,餐饮,1"; an empty result gives "".
        /// </summary>
        static string Rows(string sql) => string.Join(";", DataMgr.ThisObj.ExecuteForTable(sql).Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));

        /// <summary>
        /// The grid view sits two private fields deep: the form's editor, then its view.
        /// </summary>
        static GridView View(Control f) => (GridView)Field(Field(f, "editor"), "view");

        /// <summary>
        /// Arguments alternate box suffix and text, e.g. ("账户名称","现金","期初余额","abc") fills
        /// textBox账户名称 and textBox期初余额; an odd count reads past the array and throws.
        /// </summary>
        static void Edit(Control f, string button, params string[] boxValues)
        {
            for (int i = 0; i < boxValues.Length; i += 2)
                Find<TextBox>(f, "textBox" + boxValues[i]).Text = boxValues[i + 1];
            Find<Button>(f, "button" + button).PerformClick();
        }

        /// <summary>
        /// The random name keeps runs apart; callers delete the folder recursively when done.
        /// </summary>
        static string TempDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        /// <summary>
        /// Shown, not just constructed, so controls have handles before the tests click them.
        /// </summary>
        static Main ShowMain() { Main main = new Main(); main.Show(); return main; }

        // 基本资料：收支项目按类型分，名称不重复；删除先问
        [Fact]
        public void BasicListsAddRenameAndDelete()
        {
            Main main = ShowMain();
            // The basic-info dialog is driven inline while it is modal; any other box, the
            // duplicate warning or the delete question, is answered Yes.
            using (MsgBoxCloser closer = new MsgBoxCloser(f =>
            {
                if (!(f is CashFlowManager.BasicInfo.dlgBasic))
                {
                    f.DialogResult = DialogResult.Yes;
                    return;
                }
                ComboBox list = f.Controls.OfType<ComboBox>().Single();
                Edit(f, "添加", "项目名称", "工资");
                // The same name under the same type is refused with the "already exists" box.
                Edit(f, "添加", "项目名称", "工资");
                list.SelectedIndex = 1;
                // After switching the list to its second type, the same name is accepted, since
                // names only need to be unique within a type.
                Edit(f, "添加", "项目名称", "工资");
                View(f).FocusedRowHandle = 0;
                // Renames that second-type row, giving the expected row 2,餐饮,1.
                Edit(f, "修改", "项目名称", "餐饮");
                // The third list entry edits the 经手人 table, checked separately below.
                list.SelectedIndex = 2;
                Edit(f, "添加", "姓名", "张三");
                Edit(f, "添加", "姓名", "李四");
                View(f).FocusedRowHandle = 0;
                Edit(f, "删除");
                f.Close();
            }))
            {
                Link(main, 51466);
                // The dialog's own title is recorded first, then the two boxes in the order they
                // appeared.
                Assert.Equal(new[] { "基本资料", "“工资”已经存在！", "确定删除“张三”吗？" }, closer.Texts);
            }
            Assert.Equal("1,工资,0;2,餐饮,1", Rows("select * from 收支项目"));
            Assert.Equal("2,李四", Rows("select * from 经手人"));
            main.Dispose();
        }

        // 账户、客户；期初余额须为数字；数据刷新重读窗口
        [Fact]
        public void AccountAndCustomerWindowsEditAndRefresh()
        {
            Main main = ShowMain();
            Link(main, 51454);
            dlgAccount account = Content<dlgAccount>(main);
            using (MsgBoxCloser closer = new MsgBoxCloser(f => f.DialogResult = DialogResult.Yes))
            {
                // A non-numeric opening balance is refused and nothing is stored.
                Edit(account, "添加", "账户名称", "现金", "期初余额", "abc");
                // Relies on the name box still holding 现金 from the refused attempt.
                Edit(account, "添加", "期初余额", "100.5");
                Edit(account, "添加", "账户名称", "银行", "期初余额", "0");
                View(account).FocusedRowHandle = 1;
                // Row 1 is 银行, so it becomes 工行 with balance 20; deleting row 0 then removes 现金,
                // leaving "2,工行,20".
                Edit(account, "修改", "账户名称", "工行", "期初余额", "20");
                View(account).FocusedRowHandle = 0;
                Edit(account, "删除");
                Link(main, 51442);
                Edit(Content<dlgCustomer>(main), "添加", "Name", "甲", "Tel", "123");
                Assert.Equal(new[] { "期初余额须为数字！", "确定删除“现金”吗？" }, closer.Texts);
            }
            Assert.Equal("2,工行,20", Rows("select * from 账户"));
            // Both changes are made behind the open windows, so only the refresh menu can bring
            // them into the grids.
            DataMgr.ThisObj.ExecuteNonQuery("update CustomerInfo set ClearPrice=80");
            DataMgr.ThisObj.ExecuteNonQuery("insert into 账户(账户名称) values('现金')");
            ((ToolStripItem)Field(main, "数据刷新ToolStripMenuItem")).PerformClick();
            // 工行 plus the newly inserted 现金 make two rows.
            Assert.Equal(2, View(account).RowCount);
            Assert.Equal(80.0, View(Content<dlgCustomer>(main)).GetDataRow(0)["ClearPrice"]);
            Assert.Contains(View(Content<dlgCustomer>(main)).Columns, c => c.FieldName == "ClearPrice" && c.Visible);
            main.Dispose();
        }

        // 改密：原密码错、两次不同都拒绝
        [Fact]
        public void PasswordChangeRefusesWrongOldAndMismatch()
        {
            Main main = ShowMain();
            // Gives the test a known starting password.
            DataMgr.ThisObj.ChangePassword("old");
            using (MsgBoxCloser closer = new MsgBoxCloser(f =>
            {
                // Only the password dialog is driven here; other boxes get no answer set.
                if (!(f is dlgPassword))
                    return;
                // Fills the three private boxes and presses OK, as a user would.
                Action<string, string, string> ok = (o, n, n2) =>
                {
                    ((TextBox)Field(f, "textBox原密码")).Text = o;
                    ((TextBox)Field(f, "textBox新密码")).Text = n;
                    ((TextBox)Field(f, "textBox确认密码")).Text = n2;
                    Find<Button>(f, "button确定").PerformClick();
                };
                ok("bad", "new", "new");
                // The confirmation differs only in letter case, so the comparison has to be
                // case-sensitive to refuse it.
                ok("old", "new", "neW");
                // After both refusals the dialog is still open and the stored password is
                // unchanged.
                Assert.Equal(DialogResult.None, f.DialogResult);
                Assert.True(DataMgr.ThisObj.CheckPassword("old"));
                ok("old", "new", "new");
            }))
            {
                ((ToolStrip)Field(main, "mainToolStrip")).Items["toolStripButtonAlterPwd"].PerformClick();
                Assert.Equal(new[] { "修改密码", "原密码错误！", "两次输入的新密码不一致！" }, closer.Texts);
            }
            Assert.True(DataMgr.ThisObj.CheckPassword("new"));
            Assert.False(DataMgr.ThisObj.CheckPassword("old"));
            main.Dispose();
        }

        // 备份、改动、还原：行回来，窗口刷新
        [Fact]
        public void BackupThenRestoreGivesBackTheRows()
        {
            Main main = ShowMain();
            // Opening a second window makes the account window the one the restore must refresh.
            Link(main, 51478);
            Link(main, 51454);
            Content<dlgBackup>(main);
            DataMgr.ThisObj.ExecuteNonQuery("insert into 账户(账户名称, 期初余额) values('现金', 5)");
            // GetTempFileName creates an empty file, which the backup then writes into.
            string file = Path.GetTempFileName();
            dlgBackup.Backup(file);
            // Both changes come after the backup, so a full restore has to undo the rename and
            // drop the TRANS row.
            DataMgr.ThisObj.ExecuteNonQuery("update 账户 set 账户名称='改过'");
            DataMgr.ThisObj.ExecuteNonQuery("insert into TRANS(类型) values(0)");
            Assert.True(dlgBackup.Restore(file));
            Assert.Equal("1,现金,5", Rows("select * from 账户"));
            Assert.Equal("0", Rows("select count(1) from TRANS"));
            // The already open account grid shows the restored name without a manual refresh.
            Assert.Equal("现金", View(Content<dlgAccount>(main)).GetDataRow(0)["账户名称"]);
            File.Delete(file);
            main.Dispose();
        }

        // 初始化：“否”不动，“是”清空流水、往来单据和往来余额
        [Fact]
        public void InitEmptiesTheBookAfterYes()
        {
            Main main = ShowMain();
            // Seeds every kind of data the reset touches: account, transaction, customer with
            // balance 80, and an 80 receivable document.
            DataMgr.ThisObj.ExecuteNonQuery(@"insert into 账户(账户名称) values('现金'); insert into TRANS(类型) values(0);
insert into CustomerInfo(Name, ClearPrice) values('甲', 80); insert into RecPayList(CostumID, AllPrice) values(1, 80)");
            // The password is expected to survive the reset.
            DataMgr.ThisObj.ChangePassword("pw");
            // Opens the customer window so the zeroed balance can be checked in its grid.
            Link(main, 51442);
            // Captured by the callback: the first press of 初始化 gets No, and the second gets Yes
            // after the flip below.
            DialogResult answer = DialogResult.No;
            using (MsgBoxCloser closer = new MsgBoxCloser(f =>
            {
                if (!(f is dlgInit))
                {
                    f.DialogResult = answer;
                    return;
                }
                Find<Button>(f, "button初始化").PerformClick();
                // After No the dialog stays open and the single transaction is still there.
                Assert.Equal(DialogResult.None, f.DialogResult);
                Assert.Equal("1", Rows("select count(1) from TRANS"));
                answer = DialogResult.Yes;
                Find<Button>(f, "button初始化").PerformClick();
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }))
            {
                Link(main, 51490);
                // Three boxes: the init dialog itself plus one confirmation for each press.
                Assert.Equal(3, closer.Count);
            }
            // Transactions and documents are gone, while the one account and the password pw
            // remain.
            Assert.Equal("0,0,1,pw", Rows("select (select count(1) from TRANS),(select count(1) from RecPayList),(select count(1) from 账户),(select Password from SysInfo)"));
            Assert.Equal(0.0, View(Content<dlgCustomer>(main)).GetDataRow(0)["ClearPrice"]);
            main.Dispose();
        }

        // 关于框；时钟；状态栏链接交给 ExecFile（无浏览器：报错框带出地址）；托盘显示；退出先问
        [Fact]
        public void MainAboutClockLinksTrayAndExits()
        {
            Main main = ShowMain();
            string about = null;
            // Reads the about label, then closes the box so the menu click returns.
            using (new MsgBoxCloser(f => { about = f.Controls["label信息"].Text; f.Close(); }))
                ((ToolStripItem)Field(main, "toolStripMenuItem2")).PerformClick();
            Assert.Contains(Launcher2.AppTitleFormat + "\r\n\r\n版本：" + DataMgr.AppVersion + "\r\n注册用户：未注册", about);
            StatusStrip status = (StatusStrip)Field(main, "statusStrip");
            ToolStripItem rotate = status.Items["toolStripStatusLabelCurrentTime"];
            Stopwatch watch = Stopwatch.StartNew();
            // Ticks the timer by hand, up to 5 seconds, until the rotating label holds a
            // StatusItem in its Tag.
            while (!(rotate.Tag is StatusItem) && watch.ElapsedMilliseconds < 5000)
            {
                Call(main, "TimerTick", null, EventArgs.Empty);
                Thread.Sleep(100);
            }
            // The product label is expected to begin with today's calendar text.
            Assert.StartsWith(ZalneNex.Dev.CalendarInfo.Today, status.Items["toolStripStatusLabelProductInfo"].Text);
            Assert.Equal(((StatusItem)rotate.Tag).Text, rotate.Text);
            string addr = ((StatusItem)rotate.Tag).Addr;
            // No callback: both boxes are left to the closer's default handling and only their
            // texts are checked.
            using (MsgBoxCloser closer = new MsgBoxCloser())
            {
                rotate.PerformClick();
                status.Items["toolStripStatusLabelHelp"].PerformClick();
                // The first box comes from the rotating link and the second from the help label.
                Assert.Contains(addr, closer.Texts[0]);
                Assert.Contains(new ZalneNex.Db.Helper().PublishLink, closer.Texts[1]);
            }

            main.Hide();
            // A left click on the tray icon brings the hidden window back.
            Call(main, "TrayIconMouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(main.Visible);

            // Answering No keeps the app and the database open.
            using (MsgBoxCloser closer = new MsgBoxCloser(f => f.DialogResult = DialogResult.No))
            {
                ((ToolStripItem)Field(main, "trayExitMenuItem")).PerformClick();
                Assert.Equal(1, closer.Count);
            }
            Assert.True(!main.IsDisposed && DataMgr.ThisObj.IsOpened);
            // Taken before exit so its disposal can be checked afterwards.
            Form ctrl = Content<dlgCtrlSet>(main);
            // Yes closes the main window, its docked windows and the database, so this test skips
            // main.Dispose.
            using (MsgBoxCloser closer = new MsgBoxCloser(f => f.DialogResult = DialogResult.Yes))
            {
                ((ToolStrip)Field(main, "mainToolStrip")).Items["toolStripButtonExit"].PerformClick();
                Assert.Equal(1, closer.Count);
            }
            Assert.True(main.IsDisposed && ctrl.IsDisposed);
            Assert.True(DataMgr.ThisObj.IsInvalid && !DataMgr.ThisObj.IsOpened);
        }

        // F1（对话框、停靠窗口）与帮助图标以其主题调用 Help.ShowHelp（Mono 运行 MONO_HELP_VIEWER）
        [Fact]
        public void F1AndHelpIconShowTheirTopics()
        {
            string dir = TempDir();
            string viewer = Path.Combine(dir, "viewer"), log = Path.Combine(dir, "log");
            // The script appends its arguments to the log, one line per help call.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" >> " + log + "\n");
            // Needs a Unix chmod so the script can run as the viewer.
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            Main main = ShowMain();
            // Sends F1 to whichever dialog the print menu opens, then closes it.
            using (new MsgBoxCloser(f => { Call(f, "OnKeyDown", new KeyEventArgs(Keys.F1)); f.Close(); }))
                Call(main, "PrintMenuItemClick", null, EventArgs.Empty);
            // A bare button registered for the 备份还原 topic shows that the help icon needs no window
            // around it.
            ToolStripButton icon = new ToolStripButton();
            HelpManager.Instance.AddClick(icon, HelpType.备份还原);
            icon.PerformClick();
            Link(main, 51454);
            TextBox box = Find<TextBox>(Content<dlgAccount>(main), "textBox账户名称");
            // 0x100 is WM_KEYDOWN, carrying F1 as its wParam.
            Message key = Message.Create(box.Handle, 0x100, (IntPtr)Keys.F1, IntPtr.Zero); // 消息循环的按键路径：先快捷键，再窗口过程
            if (!box.PreProcessMessage(ref key))
                Call(box, "WndProc", key);
            Stopwatch watch = Stopwatch.StartNew();
            // The viewer runs as a separate process, so this waits up to 5 seconds for all three
            // lines.
            while ((!File.Exists(log) || File.ReadAllLines(log).Length < 3) && watch.ElapsedMilliseconds < 5000)
                Thread.Sleep(50);
            string[] lines = File.ReadAllLines(log);
            // Cleared before the asserts, so a failure does not leave the variable set for later
            // tests.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
            Assert.Contains(lines, l => l.EndsWith("用户手册.htm#密码设置"));
            Assert.Contains(lines, l => l.EndsWith("用户手册.htm#备份还原"));
            Assert.Contains(lines, l => l.EndsWith("用户手册.htm#账户设置"));
            Directory.Delete(dir, true);
            main.Dispose();
        }

        // 更新检查经代理找替身，带客户信息；按数字比版本，新版本才提示，缺项或链接指向别处不提示；输入法补丁提示打开下载页
        [Fact]
        public void VersionCheckAgainstTheStandInAndImePrompt()
        {
            string dir = TempDir();
            // Binding port 0 lets the OS choose a free port, which is freed again for the python
            // server to take.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until a folder holding stubs is found.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            Process stand = Process.Start(new ProcessStartInfo("python3", string.Format("stubs/UpdateServer/server.py {0} {1}", port, dir))
            { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true });
            // Reads one line of server output before any request is sent.
            stand.StandardOutput.ReadLine();
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Every WebRequest now goes through the local server, whatever host its URL names.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            Environment.SetEnvironmentVariable("TEMP", Environment.GetEnvironmentVariable("TEMP") ?? Path.GetTempPath());
            // Served as the update notes shown later in the update dialog.
            File.WriteAllText(Path.Combine(dir, "CurVers.ini"), "更新说明");
            Form parent = new Form();
            // Reading Handle creates the window handle before the checker is given this form.
            IntPtr handle = parent.Handle;
            // These values are expected back in the server log at the end.
            NewVersionChecker.SetClientInfo(40000, "client");
            // Serves a new Version file, runs one check and pumps messages until the handler
            // reports a non-zero state; a timeout after 10 seconds returns 0.
            Func<string, int> check = ini =>
            {
                File.WriteAllText(Path.Combine(dir, "Version"), "[Ver]\nNewestVer=" + ini);
                int state = 0;
                NewVersionChecker checker = new NewVersionChecker(parent, null);
                checker.m_eCheckHandler += n => state = n;
                Stopwatch watch = Stopwatch.StartNew();
                for (checker.Check(); state == 0 && watch.ElapsedMilliseconds < 10000; Thread.Sleep(10))
                    Application.DoEvents();
                return state;
            };
            const string links = "\nCurrentMsg=修正\nClientLink=http://download.example/new.exe\nInfoLink=http://updates.example/info";
            try
            {
                Assert.Equal(4, check("2.79.2013.709" + links));
                Assert.Equal(4, check("2.78.2014.101" + links));
                // Parts must be compared as numbers: as text, "80" would sort after "709", and
                // "100" before "79".
                Assert.Equal(4, check("2.79.2013.80" + links));
                // A missing link, or a client link on another host, gives state 3 and no prompt.
                Assert.Equal(3, check("2.80.2014.101\nCurrentMsg=修正"));
                Assert.Equal(3, check("2.80.2014.101" + links.Replace("download.example", "d.example")));
                Assert.Empty(Application.OpenForms.OfType<dlgMsg>());
                // Only state 5 opens the prompt.
                Assert.Equal(5, check("2.100.2014.101" + links));
                dlgMsg msg = Application.OpenForms.OfType<dlgMsg>().Single();
                Assert.Contains("[2.100.2014.101].\n \n修正", msg.Controls.OfType<Label>().Single().Text);
                ((Button)Field(msg, "button查看")).PerformClick();
                dlgMsgUpdate update = Application.OpenForms.OfType<dlgMsgUpdate>().Single();
                Assert.Equal("更新说明", update.Controls.OfType<TextBox>().Single().Text);
                using (MsgBoxCloser closer = new MsgBoxCloser())
                {
                    LinkLabel download = update.Controls.OfType<LinkLabel>().First();
                    // With no browser, opening the link shows a box that carries the download
                    // address.
                    Call(download, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(download.Links[0]));
                    Assert.Contains("http://download.example/new.exe", closer.Texts.Single());
                }
                update.Dispose();
                dlgMsg.Show("title", "msg", new dlgMsgImeDownload());
                using (MsgBoxCloser closer = new MsgBoxCloser())
                {
                    ((Button)Field(Application.OpenForms.OfType<dlgMsg>().Single(), "button查看")).PerformClick();
                    Assert.Contains(new dlgMsgImeDownload().DownloadLink, closer.Texts.Single());
                }
            }
            finally
            {
                // Runs on failure too, so the proxy, the server process and the folder never
                // outlive the test.
                WebRequest.DefaultWebProxy = proxy;
                stand.Kill();
                parent.Dispose();
                Directory.Delete(dir, true);
            }
            // The server logs the client info after each request; output is read after Kill, from
            // what is already buffered.
            Assert.Contains("GET http://updates.example/count/Version HTTP/1.1\" 200 - [40000 client]", stand.StandardOutput.ReadToEnd());
        }

        // 编造、改动的序列号都不算注册；试用天数从保存的日期算；加密往返用自己的密钥
        [Fact]
        public void RegistrationRefusesMadeUpSnCountsTrialDaysAndEncryptRoundTrips()
        {
            RegServer reg = new RegServer();
            // The three values are saved and then cleared, so the checks start unregistered with
            // no trial date; finally puts them back.
            string[] keys = { reg.KEY_NAME, reg.KEY_SN, reg.KEY_DATE }, saved = new string[3];
            Action<string, string> set = (k, v) =>
            {
                // CreateSubKey opens the key, or creates it if absent; null deletes the value
                // without throwing when it is missing.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\ZalneNex\\" + reg.REG_SEC))
                    if (v == null) key.DeleteValue(k, false); else key.SetValue(k, v);
            };
            for (int i = 0; i < 3; i++)
            {
                saved[i] = null;
                Regs.ReadItem(reg.REG_SEC, keys[i], ref saved[i]);
                set(keys[i], null);
            }
            try
            {
                Assert.False(reg.IsReg());
                // With no saved date, one day is reported.
                Assert.Equal(1, reg.CanUseDays());
                // A serial made with the test's own key and IV must not count as registered.
                string sn = SLEncrypt.DESEncrypt("张三", "12345678", "abcdefgh");
                reg.SaveReg("张三", sn);
                Assert.False(reg.IsReg());
                // Changes one character at index 5, so the altered serial must be refused too.
                reg.SaveReg("张三", sn.Substring(0, 5) + (sn[5] == 'A' ? 'B' : 'A') + sn.Substring(6));
                Assert.False(reg.IsReg());
                reg.SaveReg("", sn);
                Assert.False(reg.IsReg());
                // Serials that do not decode give an empty name.
                Assert.Equal("", reg.GetNameBySN("ABCDEFGHIJKLMNO"));
                Assert.Equal("", reg.GetNameBySN(new string('!', 24)));
                set(reg.KEY_DATE, DateTime.Now.AddDays(-10).AddMinutes(1).ToString());
                Assert.Equal(20, reg.CanUseDays());
                set(reg.KEY_DATE, "not a date");
                Assert.Equal(1, reg.CanUseDays());
            }
            finally
            {
                for (int i = 0; i < 3; i++)
                    set(keys[i], saved[i]);
            }
            string plain = SLEncrypt.DESEncrypt("plain text", "k3y4test", "iv4test!");
            Assert.Equal("plain text", SLEncrypt.DESDecrypt(plain, "k3y4test", "iv4test!"));
            // The same text with a different key must not decrypt to the plain text.
            Assert.NotEqual("plain text", SLEncrypt.DESDecrypt(plain, "otherkey", "iv4test!"));
        }
    }
}
