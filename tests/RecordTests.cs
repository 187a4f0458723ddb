/*
 * Drives the bookkeeping dialogs and Main's docked windows the way a user would, then checks the
 * database through SQL. Each test starts from the rows the constructor inserts. It reaches private
 * controls with F<T> and the Set, Pick, Save and Click helpers, then compares query results that
 * Rows flattens into one string. Forms that the code opens modally are handled by MsgBoxCloser:
 * its act fills and saves them from inside the modal loop, and its Count tallies the message boxes
 * that refuse bad input. The Db collection keeps these tests from running in parallel with the
 * others in it, since they all share the database.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CashFlowManager;
using CashFlowManager.CashManager;
using CashFlowManager.Data;
using CashFlowManager.Report;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WeifenLuo.WinFormsUI.Docking;
using ZalneNex.Base;
using Xunit;

namespace Tests
{
    // 记账对话框、往来单据与历史明细窗口
    [Collection("Db")]
    public class RecordTests
    {
        /// <summary>
        /// Uses the same yyyy-MM-dd text as the stored TRANSDATE, so it can be compared with the
        /// string Scalar returns and inserted as a date.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
        /// <summary>
        /// Lists customer IDs with their ClearPrice, which the assertions expect to follow the
        /// AllPrice of each customer's bills. For example, a 100 bill for 甲 gives 1,100;2,0.
        /// </summary>
        const string Clear = "select ID,ClearPrice from CustomerInfo";

        // 两个账户、收入与支出项目各一、两个经手人、两个客户
        public RecordTests()
        {
            // The database is opened before the inserts. The expected values below read the new
            // rows as IDs 1 and 2 in insertion order: 现金 1, 银行 2, 工资 1 (type 0), 餐饮 2 (type 1), 张三
            // 1, 李四 2, 甲 1, 乙 2.
            TestDb.Open();
            Exec("insert into 账户(账户名称) values('现金'),('银行')");
            Exec("insert into 收支项目(项目名称, 类型) values('工资', 0),('餐饮', 1)");
            Exec("insert into 经手人(姓名) values('张三'),('李四')");
            Exec("insert into CustomerInfo(Name) values('甲'),('乙')");
        }

        static void Exec(string sql, params object[] pars)
        {
            // Fails the test unless the statement changes at least one row. Parameters fill the ?
            // placeholders in order.
            Assert.True(DataMgr.ThisObj.ExecuteNonQuery(sql, pars) > 0);
        }

        static object Scalar(string sql, params object[] pars)
        {
            return DataMgr.ThisObj.ExecuteScale(sql, pars);
        }

        static string Rows(params string[] sqls)
        {
            // Flattens results with fields joined by ',', rows by ';' and queries by '|'. A NULL
            // field prints as empty text, which is where the trailing comma in '1,1,2,1,0,45.5,'
            // comes from.
            return string.Join("|", sqls.Select(sql =>
                string.Join(";", DataMgr.ThisObj.ExecuteForTable(sql).Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)))));
        }

        // 控件是非公开字段：按字段名取
        static T F<T>(object o, string name)
        {
            // Walks up the base types because GetField does not return private fields declared in
            // a base class, so controls declared on a parent form would otherwise be missed. A
            // wrong T throws InvalidCastException, and a name found on no type throws
            // MissingFieldException.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static void Set(object f, string box, string text) { F<TextBox>(f, box).Text = text; }
        static void Pick(object f, string combo, int index) { F<ComboBox>(f, combo).SelectedIndex = index; }
        /// <summary>
        /// PerformClick clicks only a button that can be selected, which needs its form shown; Open
        /// and the callers therefore show each form first.
        /// </summary>
        static void Save(object f) { F<Button>(f, "button保存").PerformClick(); }
        static void Click(object f, string item) { F<ToolStripMenuItem>(f, item).PerformClick(); }

        static DataRow History(long id)
        {
            // Rows[0] throws when no TRANS row has this ID.
            return DataMgr.ThisObj.ExecuteForTable(DataMgr.HistorySelect + "WHERE T.ID=?", id).Rows[0];
        }

        // 新增（id 为 0）或按历史明细的行修改
        static T Open<T>(T f, long id) where T : dlgInOutIn
        {
            f.RecordID = id;
            if (id != 0)
                DataMgr.LoadRowToDialog(f, History(id));
            // Show is non-modal, so Open returns at once and the test can keep driving the form,
            // then read the outcome of Save from DialogResult.
            f.Show();
            return f;
        }

        static string Sum(object f, string column)
        {
            // Reads the footer text the grid computes from its visible rows, such as '350.00'.
            return (string)typeof(GridColumn).GetField("SummaryText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(F<GridColumn>(f, column));
        }

        [Fact]
        public void IncomeAndExpenseAreSavedAndEdited()
        {
            dlgInOutIn dIn = Open(new dlgInOutIn(), 0);
            // Index 1 is 银行 (ID 2). The remark holds a quote that must be stored exactly as typed.
            Pick(dIn, "comboBox账户", 1);
            Set(dIn, "textBox金额", "300");
            Set(dIn, "textBox备注", "it's");
            Save(dIn);
            Assert.Equal(DialogResult.OK, dIn.DialogResult);
            // The expense keeps its default selections, which the expected row reads as account 1,
            // item 2 (餐饮) and handler 1. Its remark stays empty.
            dlgInOutOut dOut = Open(new dlgInOutOut(), 0);
            Set(dOut, "textBox金额", "45.5");
            Save(dOut);
            Assert.Equal("0,2,1,1,300,0,it's;1,1,2,1,0,45.5,", Rows("select 类型,ACCOUNTID,ITEMID,HANDLERID,RECEIVE,PAYMENT,REMARK from TRANS order by ID"));
            // The date defaults to today.
            Assert.Equal(Today, Scalar("select TRANSDATE from TRANS where ID=2"));

            // 修改：对话框读 Tag 的行，保存同一条
            dOut = Open(new dlgInOutOut(), 2);
            // A loaded amount is shown with two decimals, so 45.5 appears as 45.50.
            Assert.Equal("45.50", F<TextBox>(dOut, "textBox金额").Text);
            Pick(dOut, "comboBox经手人", 1);
            Set(dOut, "textBox金额", "50");
            Save(dOut);
            Assert.Equal("1,1,2,2,0,50", Rows("select 类型,ACCOUNTID,ITEMID,HANDLERID,RECEIVE,PAYMENT from TRANS where ID=2"));
            // There are still two rows, so the edit updated TRANS ID 2 instead of inserting a new
            // one.
            Assert.Equal(2L, Scalar("select count(1) from TRANS"));
        }

        [Fact]
        public void TransferWritesTwoRowsWithFeeAndEditsBoth()
        {
            dlgTrans dlg = Open(new dlgTrans(), 0);
            // On this dialog, comboBox项目 picks the receiving account: index 1 is 银行, and the
            // paying side stays 现金.
            Pick(dlg, "comboBox项目", 1);
            Set(dlg, "textBox金额", "100");
            Set(dlg, "textBox手续费", "2");
            Save(dlg);
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            // 转出（现金）带手续费，转入（银行）；RKEY 都是转出行的 ID
            const string sql = "select ID,类型,ACCOUNTID,TRANSINMONEY,TRANSOUTMONEY,TRANSFEE,RKEY from TRANS order by ID";
            Assert.Equal("1,3,1,0,100,2,1;2,2,2,100,0,0,1", Rows(sql));

            // 从转入行打开也修改这一对
            dlg = Open(new dlgTrans(), 2);
            Assert.Equal("银行", F<ComboBox>(dlg, "comboBox项目").Text);
            Assert.Equal("2.00", F<TextBox>(dlg, "textBox手续费").Text);
            Set(dlg, "textBox金额", "80");
            Save(dlg);
            Assert.Equal("1,3,1,0,80,2,1;2,2,2,80,0,0,1", Rows(sql));
        }

        // 金额空或不是数、手续费不是数：提示，不保存，对话框不关
        [Fact]
        public void RecordDialogsRefuseABadAmount()
        {
            dlgInOutIn dIn = Open(new dlgInOutIn(), 0);
            dlgTrans dTrans = Open(new dlgTrans(), 0);
            // Both dialogs stay open side by side. Each refused Save shows one message box, which
            // the closer dismisses: one for an empty amount, one for 'abc' and one for a fee of
            // 'x', three in all.
            using (MsgBoxCloser closer = new MsgBoxCloser())
            {
                Save(dIn);
                Set(dIn, "textBox金额", "abc");
                Save(dIn);
                Set(dTrans, "textBox金额", "5");
                Set(dTrans, "textBox手续费", "x");
                Save(dTrans);
                Assert.Equal(3, closer.Count);
            }
            // None means no handler set a result, so neither form would close.
            Assert.Equal(DialogResult.None, dIn.DialogResult);
            Assert.Equal(DialogResult.None, dTrans.DialogResult);
            Assert.Equal(0L, Scalar("select count(1) from TRANS"));
        }

        // CheckInput：金额须大于 0，须选客户（也可由“选择”选）和经手人
        [Fact]
        public void ReceivableChecksItsInput()
        {
            dlgRecPayRec dlg = new dlgRecPayRec();
            dlg.Show();
            using (MsgBoxCloser closer = new MsgBoxCloser())
            {
                // Three refusals in turn: an empty amount, 0, then 10 with no customer chosen yet.
                Save(dlg);
                Set(dlg, "textBox应收应付金额", "0");
                Save(dlg);
                Set(dlg, "textBox应收应付金额", "10");
                Save(dlg);
                Assert.Equal(3, closer.Count);
            }
            // buttonSelete opens a modal picker whose only ListBox lists the customers. Choosing
            // index 1 and returning OK puts 乙 in the customer box.
            using (new MsgBoxCloser(d => { d.Controls.OfType<ListBox>().Single().SelectedIndex = 1; d.DialogResult = DialogResult.OK; }))
                F<Button>(dlg, "buttonSelete").PerformClick();
            Assert.Equal("乙", F<ComboBox>(dlg, "comboBox客户名称").Text);
            using (MsgBoxCloser closer = new MsgBoxCloser())
            {
                // Even with the customer chosen, Save is refused once more, and nothing reaches
                // RecPayList.
                Save(dlg);
                Assert.Equal(1, closer.Count);
            }
            Assert.Equal(DialogResult.None, dlg.DialogResult);
            Assert.Equal(0L, Scalar("select count(1) from RecPayList"));
        }

        // 往来单据：新增应收、改客户（撤销原客户的金额）、入账（减欠额）、删除
        [Fact]
        public void RecPayWindowAddsEditsPostsAndDeletes()
        {
            Main main = new Main();
            main.Show();
            // Single throws unless Main docks exactly one DockPanel holding one dlgRecPay and one
            // dlgDetailHistory.
            DockPanel dock = main.Controls.OfType<DockPanel>().Single();
            dlgRecPay rp = dock.Contents.OfType<dlgRecPay>().Single();
            dlgDetailHistory hist = dock.Contents.OfType<dlgDetailHistory>().Single();
            ToolStrip bar = rp.Controls.OfType<ToolStrip>().Single();
            GridView view = (GridView)rp.Controls.OfType<GridControl>().Single().MainView;

            // Toolbar item 0 opens the add dialog modally, and the act enters a total of 100,
            // received 20, customer 甲 and handler 李四 (ID 2).
            using (new MsgBoxCloser(d =>
            {
                Set(d, "textBox应收应付金额", "100");
                Set(d, "textBox已收金额", "20");
                Pick(d, "comboBox客户名称", 0);
                Pick(d, "comboBox经手人", 1);
                Save(d);
            }))
                bar.Items[0].PerformClick();
            Assert.Equal(1, view.RowCount);
            // Debts is 100 − 20 = 80, PLID holds 李四's ID 2, and 甲's ClearPrice rises to 100 while
            // 乙's stays 0.
            Assert.Equal("1,100,80,2,5|1,100;2,0", Rows("select CostumID,AllPrice,Debts,PLID,RPType from RecPayList", Clear));

            view.FocusedRowHandle = 0;
            // Item 2 edits the focused bill. Moving the bill to 乙 at 120 must take the 100 back
            // off 甲, giving 1,0;2,120, and Debts becomes 120 − 20 = 100.
            using (new MsgBoxCloser(d =>
            {
                Assert.True(((dlgRecPayRec)d).m_bIsEdit);
                Assert.Equal("80.00", F<TextBox>(d, "textBox欠额").Text);
                Pick(d, "comboBox客户名称", 1);
                Set(d, "textBox应收应付金额", "120");
                Save(d);
            }))
                bar.Items[2].PerformClick();
            Assert.Equal("2,120,100|1,0;2,120", Rows("select CostumID,AllPrice,Debts from RecPayList", Clear));

            // 入账：金额缺省为欠额，经手人为单据的经手人；历史明细也刷新
            view.FocusedRowHandle = 0;
            // Item 4 posts a receipt against the bill. The receipt dialog is a dlgInOutInRec; it
            // shows the bill's customer and proposes the 100 still owed, and 70 is paid.
            using (new MsgBoxCloser(d =>
            {
                Assert.IsType<dlgInOutInRec>(d);
                Assert.Equal("乙", F<ComboBox>(d, "comboBox项目").Text);
                Assert.Equal("100.00", F<TextBox>(d, "textBox金额").Text);
                Set(d, "textBox金额", "70");
                Save(d);
            }))
                bar.Items[4].PerformClick();
            // The receipt is a type 4 row on account 1 by handler 2, with RPID 1 pointing at the
            // bill. Debts drops to 100 − 70 = 30, and both windows show the change.
            Assert.Equal("4,1,2,70,1", Rows("select 类型,ACCOUNTID,HANDLERID,RECEIVE,RPID from TRANS"));
            Assert.Equal(30.0, Scalar("select Debts from RecPayList"));
            Assert.Equal(1, F<GridView>(hist, "detailView").RowCount);
            Assert.Equal(30.0, view.GetDataRow(0)["Debts"]);

            // 从历史明细改入账金额：欠额随之改；删除入账把金额加回欠额
            dlgInOutInRec post = Open(new dlgInOutInRec(), 1);
            // Editing the receipt to 60 recomputes Debts as 100 − 60 = 40, and deleting the
            // receipt restores the full 100.
            Set(post, "textBox金额", "60");
            Save(post);
            Assert.Equal(40.0, Scalar("select Debts from RecPayList"));
            Assert.True(DataMgr.ThisObj.DeleteRecord(History(1)));
            Assert.Equal(100.0, Scalar("select Debts from RecPayList"));

            main.RefreshData();
            view.FocusedRowHandle = 0;
            // Item 3 deletes the bill once the confirmation gets Yes, and both customers'
            // ClearPrice return to 0.
            using (new MsgBoxCloser(d => d.DialogResult = DialogResult.Yes))
                bar.Items[3].PerformClick();
            Assert.Equal(0, view.RowCount);
            Assert.Equal("1,0;2,0", Rows(Clear));
            main.Dispose();
        }

        // 历史明细：合计、账户与复选框过滤、右键菜单的修改/删除/新增、导出、高级查询
        [Fact]
        public void HistoryListsFiltersEditsDeletesAndQueries()
        {
            const string ins = "insert into TRANS(TRANSDATE,类型,ACCOUNTID,ITEMID,RECEIVE,PAYMENT,TRANSINMONEY,TRANSOUTMONEY,TRANSFEE,RKEY,REMARK) values(?,?,?,?,?,?,?,?,?,?,?)";
            // Five rows dated today: income 300 and expense 60 on 现金; a transfer of 20 from 现金
            // (row 3, fee 1) to 银行 (row 4), linked by RKEY 3; and income 50 on 银行 with a quoted
            // remark.
            Exec(ins, Today, 0, 1, 1, 300, 0, 0, 0, 0, null, "a");
            Exec(ins, Today, 1, 1, 2, 0, 60, 0, 0, 0, null, "b");
            Exec(ins, Today, 3, 1, null, 0, 0, 0, 20, 1, 3, "t");
            Exec(ins, Today, 2, 2, null, 0, 0, 20, 0, 0, 3, "t");
            Exec(ins, Today, 0, 2, 1, 50, 0, 0, 0, 0, null, "it's");
            Main main = new Main();
            main.Show();
            dlgDetailHistory hist = main.Controls.OfType<DockPanel>().Single().Contents.OfType<dlgDetailHistory>().Single();
            GridView view = F<GridView>(hist, "detailView");
            // The grid shows the DataTable's DefaultView, so the filter the window builds can be
            // read back from RowFilter.
            DataView rows = ((DataTable)F<GridControl>(hist, "dataGrid").DataSource).DefaultView;
            Func<string, CheckEdit> check = name => F<CheckEdit>(hist, name);
            Assert.Equal(5, view.RowCount);
            // The footer adds the receipts of the visible rows: 300 + 50 = 350.00.
            Assert.Equal("350.00", Sum(hist, "categoryColumn"));

            // 账户与复选框的条件用 AND 连接
            ComboBox account = F<ComboBox>(hist, "comboBox交易账户");
            account.SelectedIndex = account.Items.IndexOf("银行");
            // 银行 keeps rows 4 and 5, and only row 5 has a receipt, so the sum falls to 50.00.
            Assert.Equal(2, view.RowCount);
            Assert.Equal("50.00", Sum(hist, "categoryColumn"));
            check("optionCheck5").Checked = false;
            // Checks only that the account condition and the checkbox condition are joined with
            // AND; the date bound that follows is not compared.
            Assert.StartsWith("(ACCOUNTNAME = '银行') AND (类型 NOT IN (0,1) AND TRANSDATE >= '", rows.RowFilter);
            // Each count is asserted right after a checkbox changes, so the filter must be rebuilt
            // on every change.
            Assert.Equal(1, view.RowCount);
            check("optionCheck1").Checked = false;
            Assert.Equal(2, view.RowCount);
            check("optionCheck2").Checked = false;
            Assert.Equal(1, view.RowCount);
            check("optionCheck5").Checked = check("optionCheck2").Checked = true;
            check("optionCheck3").Checked = check("optionCheck4").Checked = false;
            Assert.Equal(3, view.RowCount);
            check("optionCheck3").Checked = check("optionCheck4").Checked = check("optionCheck7").Checked = true;
            Assert.Equal(2, view.RowCount);
            check("optionCheck7").Checked = false;
            Assert.Equal(5, view.RowCount);

            // 右键菜单按设计器的连线：“报表设为默认”修改，“复制选中行”删除，“导出到Excel”新增收入
            view.FocusedRowHandle = 0;
            // Row 0 is TRANS ID 1. Raising its 300 to 310 moves the sum to 360.00.
            using (new MsgBoxCloser(d => { Assert.Equal(1L, ((dlgInOutIn)d).RecordID); Set(d, "textBox金额", "310"); Save(d); }))
                Click(hist, "refreshMenuItem");
            Assert.Equal("360.00", Sum(hist, "categoryColumn"));
            view.FocusedRowHandle = 2;
            // Deleting focused row 2 after a Yes drops the count from 5 to 3, so two rows go with
            // that single delete.
            using (new MsgBoxCloser(d => d.DialogResult = DialogResult.Yes))
                Click(hist, "filterMenuItem");
            Assert.Equal(3, view.RowCount);
            // Saving an income of 5 from the new-income dialog adds a fourth visible row.
            using (new MsgBoxCloser(d => { Set(d, "textBox金额", "5"); Save(d); }))
                Click(hist, "copyMenuItem");
            Assert.Equal(4, view.RowCount);

            string file = Path.GetTempFileName();
            Assert.True(GridOutput.ExportCsv(view, file));
            // The CSV has one line more than the four visible rows.
            Assert.Equal(5, File.ReadAllLines(file).Length);

            // 高级查询：备注里的引号被转义；金额范围
            using (new MsgBoxCloser(d => { Set(d, "textBox备注", "it's"); F<Button>(d, "button确定").PerformClick(); }))
                F<Button>(hist, "buttonQuery").PerformClick();
            Assert.Equal(1, view.RowCount);
            using (new MsgBoxCloser(d => { Set(d, "textBox最小金额", "55"); Set(d, "textBox最大金额", "400"); F<Button>(d, "button确定").PerformClick(); }))
                F<Button>(hist, "buttonQuery").PerformClick();
            Assert.Equal(2, view.RowCount);
            main.Dispose();
        }
    }
}
