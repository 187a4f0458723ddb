/*
 * Wraps the program's SQLite file. Opening a file with no tables creates the schema, and a closed
 * database makes ExecuteForTable return null. The helpers run SQL with positional ? parameters,
 * and one shared instance lives in ThisObj after CreateInstance. Rows in TRANS are typed by
 * OperType, whose order must match the integer codes in HistorySelect's CASE. Deleting a row
 * removes both halves of a transfer and returns settled amounts to the linked voucher's debt.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CashFlowManager.Data
{
    /// <summary>
    /// 数据管理：本程序的数据库
    /// </summary>
    public class DataMgr : ZalneNex.Db.Sqlite
    {
        /// <summary>
        /// 流水类型（TRANS.类型）
        /// </summary>
        public enum OperType { 收入, 支出, 转入, 转出, 应收入账, 应付入账 }

        public static string AppVersion = "2.79.2013.709";

        /// <summary>
        /// Shared instance used across the program; it is null until CreateInstance runs.
        /// </summary>
        public static DataMgr ThisObj;

        /// <summary>
        /// 建库脚本：文件中还没有表时执行
        /// </summary>
        public const string Schema = @"
CREATE TABLE 账户(ID INTEGER PRIMARY KEY AUTOINCREMENT, 账户名称 TEXT NOT NULL, 期初余额 REAL NOT NULL DEFAULT 0);
CREATE TABLE 收支项目(ID INTEGER PRIMARY KEY AUTOINCREMENT, 项目名称 TEXT NOT NULL, 类型 INTEGER NOT NULL DEFAULT 0);
CREATE TABLE 经手人(ID INTEGER PRIMARY KEY AUTOINCREMENT, 姓名 TEXT NOT NULL);
CREATE TABLE CustomerInfo(ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT NOT NULL, Tel TEXT, ClearPrice REAL NOT NULL DEFAULT 0);
CREATE TABLE RecPayList(ID INTEGER PRIMARY KEY AUTOINCREMENT, PriceDate TEXT, CostumID INTEGER, AllPrice REAL NOT NULL DEFAULT 0,
  Debts REAL NOT NULL DEFAULT 0, PLID INTEGER, RPType INTEGER, BZ TEXT);
CREATE TABLE TRANS(ID INTEGER PRIMARY KEY AUTOINCREMENT, TRANSDATE TEXT, ADDTIME TEXT, 类型 INTEGER NOT NULL, ACCOUNTID INTEGER,
  ITEMID INTEGER, HANDLERID INTEGER, RECEIVE REAL NOT NULL DEFAULT 0, PAYMENT REAL NOT NULL DEFAULT 0,
  TRANSINMONEY REAL NOT NULL DEFAULT 0, TRANSOUTMONEY REAL NOT NULL DEFAULT 0, TRANSFEE REAL NOT NULL DEFAULT 0,
  RPID INTEGER, RKEY INTEGER, REMARK TEXT, INSERTTIME TEXT, VALIDATION TEXT);
CREATE TABLE SysInfo(ID INTEGER PRIMARY KEY, Password TEXT NOT NULL DEFAULT '');
INSERT INTO SysInfo(ID, Password) VALUES(1, '');";

        /// <summary>
        /// 流水明细的字段（历史明细、当日明细共用），后接 WHERE 与排序
        /// </summary>
        public const string HistorySelect = @"SELECT T.ID, T.类型, T.TRANSDATE, T.ADDTIME, A.账户名称 AS ACCOUNTNAME,
 I.项目名称 AS ACCOUNTITEMSNAME, T.REMARK,
 CASE T.类型 WHEN 0 THEN '收入' WHEN 1 THEN '支出' WHEN 2 THEN '转入' WHEN 3 THEN '转出' WHEN 4 THEN '应收入账' ELSE '应付入账' END AS TRANSTYPE,
 T.PAYMENT, T.RECEIVE, T.TRANSINMONEY, T.TRANSOUTMONEY, T.TRANSFEE, T.INSERTTIME, T.RKEY, T.VALIDATION, T.ACCOUNTID, T.ITEMID,
 T.HANDLERID, T.RPID
FROM TRANS T LEFT JOIN 账户 A ON A.ID = T.ACCOUNTID LEFT JOIN 收支项目 I ON I.ID = T.ITEMID ";

        /// <summary>
        /// Set by Invalidate and cleared only when OpenDb succeeds.
        /// </summary>
        private bool m_bInvalid;

        public static void CreateInstance()
        {
            ThisObj = new DataMgr();
        }

        //数据是否已失效（关闭后）
        public bool IsInvalid
        {
            get { return m_bInvalid; }
        }

        //让数据失效：关闭数据库
        public void Invalidate()
        {
            m_bInvalid = true;
            CloseDb();
        }

        //打开数据库，新文件建表；打不开返回假
        public override bool OpenDb(string strPath)
        {
            // The base result is ignored; IsOpened decides whether the open worked.
            base.OpenDb(strPath);
            if (!IsOpened)
                return false;
            // SQLite returns count(1) as a 64-bit integer, so anything that is not a long, such as
            // null after a failed query, counts as failure.
            object obj = ExecuteScale("select count(1) from sqlite_master where type='table'");
            if (!(obj is long))
                return false;
            // Zero tables means a new file, so the whole schema is created; a negative result from
            // the batch counts as failure and leaves m_bInvalid unchanged.
            if ((long)obj == 0 && ExecuteNonQuery(Schema) < 0)
                return false;
            m_bInvalid = false;
            return true;
        }

        //带 ? 参数的查询，出错返回 null
        public DataTable ExecuteForTable(string strSql, params object[] pars)
        {
            if (!IsOpened)
                return null;
            try
            {
                using (SQLiteCommand cmd = m_instanceConnection.CreateCommand())
                {
                    cmd.CommandText = strSql;
                    // Parameters are unnamed and added in order, so the nth ? receives pars[n].
                    foreach (object item in pars)
                        cmd.Parameters.Add(new SQLiteParameter { Value = item });
                    DataTable dt = new DataTable();
                    new SQLiteDataAdapter(cmd).Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                // The error is shown with the method and the SQL, and the caller gets null just as
                // it does when the database is closed.
                ZalneNex.PublicFunc.ShowExceptionErr(ex, System.Reflection.MethodBase.GetCurrentMethod(), strSql);
            }
            return null;
        }

        //登录密码是否正确
        public bool CheckPassword(string strPass)
        {
            // A null password is compared as an empty string, which matches the row a new database
            // starts with.
            object obj = ExecuteScale("select count(1) from SysInfo where ID=1 and Password=?", strPass ?? "");
            return obj is long && (long)obj > 0;
        }

        //修改登录密码
        public bool ChangePassword(string strPass)
        {
            // Returns true only when SysInfo row 1 exists and was updated.
            return ExecuteNonQuery("update SysInfo set Password=? where ID=1", strPass) > 0;
        }

        //按给定的列分组
        public static void SetGroupColumns(GridView view, params GridColumn[] columns)
        {
            // Grouping levels follow argument order: the first column gets GroupIndex 0 and
            // becomes the outermost group.
            for (int i = 0; i < columns.Length; i++)
                columns[i].GroupIndex = i;
        }

        //用表中某字段的值填充交易账户下拉框
        public static void InitTradingAccountComboBox(ComboBox combo, string strTable, string strField)
        {
            combo.Items.Clear();
            // The combo is cleared first, so a failed query leaves it empty; the values are listed
            // sorted by the field itself.
            DataTable dt = GetDistinctValue(strTable, strField, "", string.Format("order by {0}", strField));
            if (dt == null)
                return;
            foreach (DataRow row in dt.Rows)
                combo.Items.Add(row[0].ToString());
        }

        //编辑对话框从 Tag 读取要编辑的行
        public static void LoadRowToDialog(Form dlg, DataRow row)
        {
            // Edit dialogs read this Tag in their OnLoad; dlgTrans replaces it with the outbound
            // row of the pair.
            dlg.Tag = row;
        }

        //删除一条流水；转账的两条（转出、转入）一起删除；应收、应付入账的金额加回往来单据的欠额
        public bool DeleteRecord(DataRow row)
        {
            // 类型 comes back from SQLite as a long and is then cast to the enum.
            OperType type = (OperType)(long)row["类型"];
            if (type == OperType.转入 || type == OperType.转出)
                return ExecuteNonQuery("delete from TRANS where RKEY=?", row["RKEY"]) > 0;
            // For 应收入账 and 应付入账 (4 and 5), RECEIVE+PAYMENT is added back to the linked voucher's
            // Debts; for example, a row with RECEIVE 200 raises Debts by 200. The result of this
            // update does not affect the return value.
            if (type >= OperType.应收入账)
                ExecuteNonQuery("update RecPayList set Debts=Debts+? where ID=?", (double)row["RECEIVE"] + (double)row["PAYMENT"], row["RPID"]);
            return ExecuteNonQuery("delete from TRANS where ID=?", row["ID"]) > 0;
        }
    }
}
