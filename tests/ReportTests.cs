/*
 * Checks the report forms against a small seeded database. Each test opens the schema through
 * TestDb and usually seeds known accounts, items, entries and customer records. It then shows a
 * form so that its load step computes the grid data, and compares selected columns as joined text.
 * Open returns the single grid's DataTable, View gives its GridView for row counts, and Rows
 * flattens the chosen fields. The last test reaches the same forms through the main window's
 * navigation links and the bill toolbar, then edits and deletes on the in/out list.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CashFlowManager;
using CashFlowManager.CashManager;
using CashFlowManager.Data;
using CashFlowManager.Report;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    // 报表：打开时从数据库计算，RefreshData 重算
    [Collection("Db")]
    public class ReportTests
    {
        /// <summary>
        /// Fixed once when the class is first used; the yyyy-MM-dd form matches the literal
        /// 2020-03-05 date in Seed, so recent and old entries are written the same way.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts by opening the test
        /// database; EmptyDatabaseGivesEmptyReports relies on it holding no report data at this
        /// point.
        /// </summary>
        public ReportTests()
        {
            TestDb.Open();
        }

        static void Exec(string sql, params object[] pars)
        {
            // Every seed statement must touch exactly one row, so a failed insert stops the test
            // here instead of showing up later as a wrong report total.
            Assert.Equal(1, DataMgr.ThisObj.ExecuteNonQuery(sql, pars));
        }

        static void AddTrans(string date, DataMgr.OperType type, long account, long? item, double receive, double payment,
            double transIn = 0, double transOut = 0, double fee = 0)
        {
            // Nine placeholders are bound by position; transfer entries pass a null item, and for
            // them only the transfer amounts and the fee are non-zero.
            Exec("insert into TRANS(TRANSDATE, 类型, ACCOUNTID, ITEMID, RECEIVE, PAYMENT, TRANSINMONEY, TRANSOUTMONEY, TRANSFEE) values(?,?,?,?,?,?,?,?,?)",
                date, (int)type, account, item, receive, payment, transIn, transOut, fee);
        }

        // 两个账户、三个项目；今天：工资 300，餐饮 60，交通 40，现金转银行 20 手续费 1；2020 年餐饮 15
        static void Seed()
        {
            Exec("insert into 账户(ID, 账户名称, 期初余额) values(?,?,?)", 1, "现金", 100.0);
            Exec("insert into 账户(ID, 账户名称, 期初余额) values(?,?,?)", 2, "银行", 50.0);
            Exec("insert into 收支项目(ID, 项目名称, 类型) values(?,?,?)", 1, "工资", 0);
            Exec("insert into 收支项目(ID, 项目名称, 类型) values(?,?,?)", 2, "餐饮", 1);
            Exec("insert into 收支项目(ID, 项目名称, 类型) values(?,?,?)", 3, "交通", 1);
            // Income and expense go through RECEIVE and PAYMENT; the cash-to-bank transfer is
            // stored as two entries, an outgoing one on account 1 that carries the fee and an
            // incoming one on account 2.
            AddTrans(Today, DataMgr.OperType.收入, 1, 1, 300, 0);
            AddTrans(Today, DataMgr.OperType.支出, 1, 2, 0, 60);
            AddTrans(Today, DataMgr.OperType.支出, 2, 3, 0, 40);
            AddTrans(Today, DataMgr.OperType.转出, 1, null, 0, 0, 0, 20, 1);
            AddTrans(Today, DataMgr.OperType.转入, 2, null, 0, 0, 20);
            // Lies outside the current day, month and year, so among the reports tested here it
            // shows up only in the account balance.
            AddTrans("2020-03-05", DataMgr.OperType.支出, 1, 2, 0, 15);
            Exec("insert into CustomerInfo(ID, Name, ClearPrice) values(?,?,?)", 1, "甲", 140.0);
            Exec("insert into CustomerInfo(ID, Name, ClearPrice) values(?,?,?)", 2, "乙", 10.0);
            // RPType 5 rows appear as 应收 and RPType 6 rows as 应付 in the customer reports; customer
            // 甲 ends with 100 receivable and 40 payable, customer 乙 with 10 receivable.
            Exec("insert into RecPayList(PriceDate, CostumID, AllPrice, Debts, RPType) values(?,?,?,?,?)", Today, 1, 100.0, 30.0, 5);
            Exec("insert into RecPayList(PriceDate, CostumID, AllPrice, Debts, RPType) values(?,?,?,?,?)", Today, 1, 40.0, 40.0, 6);
            Exec("insert into RecPayList(PriceDate, CostumID, AllPrice, Debts, RPType) values(?,?,?,?,?)", Today, 2, 10.0, 0.0, 5);
        }

        static GridView View(Form f)
        {
            // Each report form holds exactly one GridControl; Single throws if a form has none or
            // several.
            return (GridView)f.Controls.OfType<GridControl>().Single().MainView;
        }

        // 打开（载入时计算）并返回表格的数据
        static DataTable Open(Form f)
        {
            // Showing the form raises its load handler, which computes the data; the cast assumes
            // each report binds a DataTable.
            f.Show();
            return (DataTable)f.Controls.OfType<GridControl>().Single().DataSource;
        }

        static string Rows(DataTable dt, params string[] fields)
        {
            // Fields are joined by commas and rows by semicolons, in the table's row order;
            // numbers go through Convert.ToString, so 300.0 becomes "300" and the expected strings
            // carry no decimals.
            return string.Join(";", dt.Rows.Cast<DataRow>().Select(r => string.Join(",", fields.Select(x => Convert.ToString(r[x])))));
        }

        [Fact]
        public void EmptyDatabaseGivesEmptyReports()
        {
            Form[] forms = { new dlgDetailToday(), new dlgCollect(), new dlgCustomerInOut(), new dlgTransHistory(),
                new dlgPie(), new dlgHistogram(), new dlgAccountStat(), new dlgInOut() };
            // The closer counts message boxes shown while it is alive, so an error box from any
            // report load fails the final check instead of blocking the run.
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            {
                foreach (Form f in forms)
                {
                    Assert.Equal(0, Open(f).Rows.Count);
                    f.Refresh(); // 图表区在空表上也能画
                    f.Dispose();
                }
                // Lets pending messages run so that a box posted during loading is counted before
                // the assert.
                Application.DoEvents();
                Assert.Equal(0, boxes.Count);
            }
        }

        [Fact]
        public void TodayListsTodaysEntriesAndRefreshes()
        {
            Seed();
            dlgDetailToday f = new dlgDetailToday();
            // Only today's five entries appear, in the order they were seeded; the 2020 expense is
            // left out, and only the income has a non-zero RECEIVE.
            Assert.Equal("收入,300;支出,0;支出,0;转出,0;转入,0", Rows(Open(f), "TRANSTYPE", "RECEIVE"));
            Assert.Equal(5, View(f).RowCount);
            AddTrans(Today, DataMgr.OperType.收入, 2, 1, 5, 0);
            // RefreshData recomputes from the database, so the entry added after opening raises
            // the count from 5 to 6.
            f.RefreshData(null, EventArgs.Empty);
            Assert.Equal(6, View(f).RowCount);
            f.Dispose();
        }

        [Fact]
        public void CollectTotalsPerItemInTheRange()
        {
            Seed();
            dlgCollect f = new dlgCollect();
            // Transfers have no item and the 2020 expense lies outside the default range, so 餐饮
            // shows 60, not 75.
            Assert.Equal("工资,300,0;交通,0,40;餐饮,0,60", Rows(Open(f), "ITEMNAME", "RECEIVE", "PAYMENT"));
            f.Dispose();
        }

        [Fact]
        public void CustomerInOutListsTheChosenCustomerWithBalance()
        {
            Seed();
            dlgCustomerInOut f = new dlgCustomerInOut();
            // Customer 甲 is selected first; its RPType 6 row shows as payable with the debt
            // negated (40 becomes -40), and the balance label reads 100 − 40 = 60.
            Assert.Equal("应收,100,0,30;应付,0,40,-40", Rows(Open(f), "类别", "RECEIVABLE", "PAYABLE", "DEBTS"));
            ToolStrip bar = f.Controls.OfType<ToolStrip>().Single();
            Assert.Equal("余额(应收−应付)：60.00", bar.Items[2].Text);
            ComboBox combo = (ComboBox)((ToolStripControlHost)bar.Items[1]).Control;
            Assert.Equal(new[] { "甲", "乙" }, combo.Items.Cast<object>().Select(o => o.ToString()));
            combo.SelectedIndex = 1;
            f.RefreshData(null, EventArgs.Empty); // 刷新保留选中的客户
            // Customer 乙 has a single receivable of 10, so both the grid and the balance label
            // follow the new selection.
            Assert.Equal("应收,10", Rows(View(f).GridControl.DataSource as DataTable, "类别", "RECEIVABLE"));
            Assert.Equal("余额(应收−应付)：10.00", bar.Items[2].Text);
            f.Dispose();
        }

        [Fact]
        public void TransHistoryTotalsPerCustomer()
        {
            Seed();
            dlgTransHistory f = new dlgTransHistory();
            // For 甲, receivable 100 and payable 40 give balance 60 and debts 30 − 40 = -10; 乙 has
            // 10, 0, 10 and 0.
            Assert.Equal("甲,100,40,60,-10;乙,10,0,10,0", Rows(Open(f), "CUSTOMERNAME", "RECEIVABLE", "PAYABLE", "BALANCE", "DEBTS"));
            f.Dispose();
        }

        [Fact]
        public void PieSharesExpensePerItem()
        {
            Seed();
            dlgPie f = new dlgPie();
            // Only expense items in range count, for a total of 60 + 40 = 100, so SHARE gives each
            // PAYMENT as a percentage: 60 and 40.
            Assert.Equal("餐饮,60,60;交通,40,40", Rows(Open(f), "ITEMNAME", "PAYMENT", "SHARE"));
            f.Dispose();
        }

        [Fact]
        public void HistogramSumsPerMonthOfTheYear()
        {
            Seed();
            // A January 1 income of 7 in the current year adds a second month, unless the current
            // month is January itself.
            AddTrans(DateTime.Today.Year + "-01-01", DataMgr.OperType.收入, 1, 1, 7, 0);
            dlgHistogram f = new dlgHistogram();
            string month = DateTime.Today.Month + "月,";
            // In January both incomes fall in 1月 (300 + 7 = 307); otherwise 1月 has 7 and this
            // month has 300, and payments are 60 + 40 = 100 with the 2020 expense left out.
            Assert.Equal(DateTime.Today.Month == 1 ? "1月,307,100" : "1月,7,0;" + month + "300,100",
                Rows(Open(f), "MONTH", "RECEIVE", "PAYMENT"));
            f.Dispose();
        }

        [Fact]
        public void AccountStatBalancesFromEntries()
        {
            Seed();
            dlgAccountStat f = new dlgAccountStat();
            // 现金 100 + 300 − 60 − 15 − 20 − 1；银行 50 − 40 + 20
            Assert.Equal("现金,304;银行,30", Rows(Open(f), "ACCOUNTNAME", "BALANCE"));
            f.Dispose();
        }

        // 控制台链接打开各报表（账户统计、账户统计图同一窗口），工具条“票据管理”打开收支单据
        [Fact]
        public void ReportsOpenFromNavLinksAndInOutEditsAndDeletes()
        {
            Seed();
            Main main = new Main();
            main.Show();
            DockPanel dock = main.Controls.OfType<DockPanel>().Single();
            // Each pair holds a navigation item Tag and the form type it should dock; two of the
            // tags lead to dlgAccountStat.
            var links = new[] { Tuple.Create("51324", typeof(dlgDetailToday)), Tuple.Create("51340", typeof(dlgCollect)),
                Tuple.Create("51366", typeof(dlgAccountStat)), Tuple.Create("51382", typeof(dlgCustomerInOut)),
                Tuple.Create("51398", typeof(dlgPie)), Tuple.Create("51414", typeof(dlgHistogram)),
                Tuple.Create("51430", typeof(dlgTransHistory)), Tuple.Create("51516", typeof(dlgAccountStat)) };
            foreach (var link in links)
            {
                main.Panel_LinkClicked(null, new NavBarLinkEventArgs(new NavBarItemLink(new NavBarItem { Tag = link.Item1 })));
                // Last picks the most recently docked form of the expected type, and a non-empty
                // grid shows that it loaded the seeded data.
                Assert.True(View((Form)dock.Contents.Last(c => c.GetType() == link.Item2)).RowCount > 0);
            }

            // ToolStrip.Items returns null for an unknown key, so First finds the strip that holds
            // the bill button.
            main.Controls.OfType<ToolStrip>().Select(t => t.Items["toolStripButtonBill"]).First(b => b != null).PerformClick();
            dlgInOut f = dock.Contents.OfType<dlgInOut>().Single();
            GridView view = View(f);
            // The in/out list shows four rows for the seeded data.
            Assert.Equal(4, view.RowCount);
            ToolStrip bar = f.Controls.OfType<ToolStrip>().Single();

            // 编辑：对话框带行号与行
            view.FocusedRowHandle = 2;
            DataRow row = view.GetDataRow(2);
            // Index 2 on the toolbar opens the editor, which must receive the focused row's ID and
            // that same DataRow as its Tag; the callback closes it so PerformClick returns.
            using (MsgBoxCloser closer = new MsgBoxCloser(d =>
            {
                Assert.Equal(typeof(dlgInOutOut), d.GetType());
                Assert.Equal((long)row["ID"], ((dlgInOutOut)d).RecordID);
                Assert.Same(row, d.Tag);
                d.Close();
            }))
            {
                bar.Items[2].PerformClick();
                Assert.Equal(1, closer.Count);
            }

            // 删除：先问，答“否”不删，答“是”删除并刷新
            using (new MsgBoxCloser(d => d.DialogResult = DialogResult.No))
                bar.Items[3].PerformClick();
            // Answering No leaves all four rows in place.
            Assert.Equal(4, view.RowCount);
            using (new MsgBoxCloser(d => d.DialogResult = DialogResult.Yes))
                bar.Items[3].PerformClick();
            // Answering Yes deletes the focused row from TRANS and reloads the grid down to three
            // rows.
            Assert.Equal(3, view.RowCount);
            Assert.Equal(0L, DataMgr.ThisObj.ExecuteScale("select count(1) from TRANS where ID=?", row["ID"]));
            main.Dispose();
        }
    }
}
