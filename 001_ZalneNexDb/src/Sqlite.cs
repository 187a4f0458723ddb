/*
 * Wraps one System.Data.SQLite connection with helpers to open a database file, run commands with
 * values bound to ? placeholders, read tables and single values, and hold one transaction at a
 * time. Instance methods use the object's own connection and transaction and copy them into the
 * static Connection and Trans fields. The static helpers all go through m_instance, so an instance
 * must be created or set before any of them runs. Most failures are passed to
 * PublicFunc.ShowExceptionErr and come back as false, -1 or null instead of an exception;
 * ExecuteNonQueryEx rethrows. The static lookups put table, field and where text straight into the
 * SQL and bind only the compared value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Reflection;

namespace ZalneNex.Db
{
    public class Sqlite
    {
        /// <summary>
        /// The shared object every static helper calls; the parameterless constructor, the Instance
        /// setter and SetInstance all assign it.
        /// </summary>
        protected static Sqlite m_instance;
        /// <summary>
        /// Static copy of the connection last assigned by a constructor; instance methods read
        /// m_instanceConnection instead.
        /// </summary>
        public static SQLiteConnection Connection;
        /// <summary>
        /// Static copy of m_instanceTrans, kept in step by BeginTrans, Commit and Rollback.
        /// </summary>
        public static SQLiteTransaction Trans;
        /// <summary>
        /// Each instance starts with its own unopened connection; OpenDb gives it a connection
        /// string.
        /// </summary>
        public SQLiteConnection m_instanceConnection = new SQLiteConnection();
        /// <summary>
        /// Non-null only while a transaction is open; IsInTrans reads this field.
        /// </summary>
        public SQLiteTransaction m_instanceTrans;
        /// <summary>
        /// Registers itself as the shared instance, so the last object built this way is the one
        /// the static helpers use.
        /// </summary>
        public Sqlite()
        {
            m_instance = this;
            Connection = m_instanceConnection;
        }

        /// <summary>
        /// Takes over an existing connection but does not register as the shared instance; use
        /// SetInstance or the Instance setter for that.
        /// </summary>
        public Sqlite(SQLiteConnection conn)
        {
            Connection = conn;
            m_instanceConnection = conn;
        }

        /// <summary>
        /// Creates an instance on first read; the result of new is not kept here because the
        /// constructor stores itself in m_instance.
        /// </summary>
        public static Sqlite Instance
        {
            get
            {
                if (m_instance == null)
                    new Sqlite();
                return m_instance;
            }
            set { m_instance = value; }
        }

        /// <summary>
        /// Every execute method checks this first and does nothing when the connection is not open.
        /// </summary>
        public virtual bool IsOpened
        {
            get
            {
                return m_instanceConnection.State == System.Data.ConnectionState.Open;
            }
        }
        public virtual bool IsInTrans
        {
            get
            {
                return m_instanceTrans != null;
            }
        }

        //--------------数据库命令操作
        public virtual bool OpenDb(string strPath)
        {
            // Closes any current connection first, so the same object can be reopened on another
            // file.
            m_instanceConnection.Close();
            // The path is placed as is into the connection string.
            string strDBPath = 
                string.Format("Data Source={0};New=False;Compress=True;Synchronous=Off;UTF8Encoding=True;Version=3", strPath);
            m_instanceConnection.ConnectionString = strDBPath;
            try
            {
                m_instanceConnection.Open();
            }
            catch (Exception ex)
            {
                // Open errors are reported and give false.
                PublicFunc.ShowExceptionErr(ex, MethodBase.GetCurrentMethod(), strDBPath);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same steps as the one-argument OpenDb, but sets the password before opening, so the
        /// provider can open a password-protected file.
        /// </summary>
        public virtual bool OpenDb(string strPath, string strPass)
        {
            m_instanceConnection.Close();
            string strDBPath =
                string.Format("Data Source={0};New=False;Compress=True;Synchronous=Off;UTF8Encoding=True;Version=3", strPath);
            m_instanceConnection.ConnectionString = strDBPath;
            m_instanceConnection.SetPassword(strPass);
            try
            {
                m_instanceConnection.Open();
            }
            catch (Exception ex)
            {
                PublicFunc.ShowExceptionErr(ex, MethodBase.GetCurrentMethod(), strDBPath);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always returns true; the close is skipped when the connection is not open.
        /// </summary>
        public virtual bool CloseDb()
        {
            if (m_instanceConnection.State == System.Data.ConnectionState.Open)
                m_instanceConnection.Close();
            return true;
        }

        //收缩数据库
        public virtual void ShrinkDb()
        {
            // SQLite's VACUUM rebuilds the file to reclaim free pages; because it goes through
            // ExecuteNonQuery, an error is reported and gives -1, not an exception.
            this.ExecuteNonQuery("vacuum;");
        }
        //执行Sql语句，返回受影响的行数，失败返回-1
        public virtual int ExecuteNonQuery(string strSql, params object[] pars)
        {
            // Stays 0 when the connection is closed, so a closed database and a statement that
            // changes no rows look the same.
            int nRet = 0;
            if (IsOpened)
            {
                try
                {
                    using (SQLiteCommand cmd = m_instanceConnection.CreateCommand())
                    {
                        // Without this the command would run outside the open transaction.
                        if (IsInTrans)
                            cmd.Transaction = m_instanceTrans;
                        cmd.CommandText = strSql;
                        // If the first argument is an SQLiteParameter, every argument is added as
                        // is; otherwise each value is wrapped in an unnamed parameter, bound in
                        // order to the ? marks, e.g. ("update T set A=? where ID=?", "x", 5) binds
                        // "x" then 5.
                        if (pars.Length > 0 && pars[0] is SQLiteParameter)
                            cmd.Parameters.AddRange(pars);
                        else
                        {
                            foreach (object item in pars)
                            {
                                SQLiteParameter par = new SQLiteParameter();
                                par.Value = item;
                                cmd.Parameters.Add(par);
                            }
                        }
                        nRet = cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    PublicFunc.ShowExceptionErr(ex, MethodBase.GetCurrentMethod(), strSql);
                    // -1 marks failure, distinct from 0 affected rows.
                    nRet = -1;
                }
            }
            return nRet;
        }

        /// <summary>
        /// Same as ExecuteNonQuery except that, after reporting, the exception reaches the caller;
        /// a closed connection still gives 0.
        /// </summary>
        public virtual int ExecuteNonQueryEx(string strSql, params object[] pars)
        {
            int nRet = 0;
            if (IsOpened)
            {
                try
                {
                    using (SQLiteCommand cmd = m_instanceConnection.CreateCommand())
                    {
                        if (IsInTrans)
                            cmd.Transaction = m_instanceTrans;
                        cmd.CommandText = strSql;
                        if (pars.Length > 0 && pars[0] is SQLiteParameter)
                            cmd.Parameters.AddRange(pars);
                        else
                        {
                            foreach (object item in pars)
                            {
                                SQLiteParameter par = new SQLiteParameter();
                                par.Value = item;
                                cmd.Parameters.Add(par);
                            }
                        }
                        nRet = cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    PublicFunc.ShowExceptionErr(ex, MethodBase.GetCurrentMethod(), strSql);
                    throw ex;
                }
            }
            return nRet;
        }

        /// <summary>
        /// Takes no parameters, so values must already be in the SQL text; the adapter is not given
        /// m_instanceTrans. Gives null when closed or on error, otherwise a table that may have no
        /// rows.
        /// </summary>
        public virtual DataTable ExecuteForTable(string strSql)
        {
            if (IsOpened)
            {
                try
                {
                    using (SQLiteDataAdapter adpter = new SQLiteDataAdapter(strSql, m_instanceConnection))
                    {
                        DataTable dt = new DataTable();
                        adpter.Fill(dt);
                        return dt;
                    }
                }
                catch (Exception ex)
                {
                    PublicFunc.ShowExceptionErr(ex, MethodBase.GetCurrentMethod(), strSql);
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the first column of the first row; null when closed, on error or when no row comes
        /// back, and DBNull for an SQL NULL. The callers below test "is long", which turns all of
        /// these away.
        /// </summary>
        public virtual object ExecuteScale(string strSql, params object[] pars)
        {
            if (IsOpened)
            {
                try
                {
                    using (SQLiteCommand cmd = m_instanceConnection.CreateCommand())
                    {
                        if (IsInTrans)
                            cmd.Transaction = m_instanceTrans;
                        cmd.CommandText = strSql;
                        if (pars.Length > 0 && pars[0] is SQLiteParameter)
                            cmd.Parameters.AddRange(pars);
                        else
                        {
                            foreach (object item in pars)
                            {
                                SQLiteParameter par = new SQLiteParameter();
                                par.Value = item;
                                cmd.Parameters.Add(par);
                            }
                        }
                        return cmd.ExecuteScalar();
                    }
                }
                catch (Exception ex)
                {
                    PublicFunc.ShowExceptionErr(ex, MethodBase.GetCurrentMethod(), strSql);
                }
            }
            return null;
        }


        //--------------数据库事务操作
        //开始新事务
        public virtual void BeginTrans()
        {
            // Later commands from ExecuteNonQuery, ExecuteNonQueryEx and ExecuteScale join this
            // transaction until Commit or Rollback clears it.
            m_instanceTrans = m_instanceConnection.BeginTransaction();
            Trans = m_instanceTrans;
        }
        //提交事务
        public virtual void Commit()
        {
            // Does nothing without an open transaction, so a second Commit or Rollback is
            // harmless.
            if (m_instanceTrans == null)
                return;
            m_instanceTrans.Commit();
            // Clearing the field makes IsInTrans false, so later commands run outside a
            // transaction.
            m_instanceTrans = null;
            Trans = m_instanceTrans;
        }
        //回滚事务
        public virtual void Rollback()
        {
            if (m_instanceTrans == null)
                return;
            m_instanceTrans.Rollback();
            m_instanceTrans = null;
            Trans = m_instanceTrans;
        }

        #region 静态方法


        //----------------以下是静态方法\
        /// <summary>
        /// 设置实例
        /// </summary>
        public static void SetInstance(Sqlite instance)
        {
            // Same effect as the Instance setter.
            m_instance = instance;
        }

        //得取最大ID
        public static long GetMaxID(string strTable)
        {
            // Unlike the Instance getter, this reads m_instance directly and does not create it
            // when it is null.
            if (m_instance.IsOpened)
            {
                string strSql = string.Format(@"select max(ID) from {0}", strTable);
                object obj = m_instance.ExecuteScale(strSql);
                // max(ID) of an empty table is NULL and comes back as DBNull, so the result is 0;
                // SQLite integers come back as long, e.g. IDs 3 and 7 give 7.
                if (obj is long)
                    return (long)obj;
            }
            return 0;
        }

        /// <summary>
        /// 数据库中是否已存在指定字段值的记录，用于在增加一条新记录时判断
        /// </summary>
        /// <param name="strTable">表名</param>
        /// <param name="strField">要判断的字段名</param>
        /// <param name="strValue">要判断的字段值</param>
        public static bool IsExistToAdd(string strTable, string strField, string strValue)
        {
            return IsExistToAdd(strTable, strField, strValue, "");
        }

        /// <summary>
        /// 数据库中是否已存在指定字段值的记录，用于在增加一条新记录时判断
        /// </summary>
        /// <param name="strTable">表名</param>
        /// <param name="strField">要判断的字段名</param>
        /// <param name="strValue">要判断的字段值</param>
        /// <param name="strWhere">Where条件（不带where）</param>
        public static bool IsExistToAdd(string strTable, string strField, string strValue, string strWhere)
        {
            if (m_instance.IsOpened)
            {
                string strWhereTxt = "";
                // The extra condition is joined with "and", so it must be a bare expression
                // without "where".
                if (strWhere != "")
                    strWhereTxt = string.Format("and {0}", strWhere);
                // E.g. table Users, field Name, where "Kind=1" gives "select count(1) from Users
                // where Name=? and Kind=1".
                string strSql = string.Format(@"select count(1) from {0} where {1}=? {2}",
                    strTable, strField, strWhereTxt);
                // A null value is compared as an empty string.
                // A failed query (null) counts as existing, so no duplicate slips through.
                object obj = m_instance.ExecuteScale(strSql, strValue ?? "");
                return !(obj is long) || (long)obj > 0;
            }
            return false;
        }

        /// <summary>
        /// 数据库中是否已存在指定字段值的记录，用于在修改已经存在记录时判断
        /// </summary>
        /// <param name="strTable">表名</param>
        /// <param name="strField">要判断的字段名</param>
        /// <param name="strValue">要判断的字段值</param>
        public static bool IsExistToEdit(string strTable, long nID, string strField, string strValue)
        {
            return IsExistToEdit(strTable, nID, strField, strValue, "");
        }

        /// <summary>
        /// 数据库中是否已存在指定字段值的记录，用于在修改已经存在记录时判断
        /// </summary>
        /// <param name="strTable">表名</param>
        /// <param name="strField">要判断的字段名</param>
        /// <param name="strValue">要判断的字段值</param>
        /// <param name="strWhere">Where条件（不带where）</param>
        public static bool IsExistToEdit(string strTable, long nID, string strField, string strValue, string strWhere)
        {
            if (m_instance.IsOpened)
            {
                string strWhereTxt = "";
                if (strWhere != "")
                    strWhereTxt = string.Format("and {0}", strWhere);
                // Leaves out the record being edited, so keeping its own value is not counted as a
                // duplicate.
                string strSql = string.Format(@"select count(1) from {0} where {1}=? and ID <>{2} {3}",
                    strTable, strField, nID, strWhereTxt);
                // A failed query (null) counts as existing, so no duplicate slips through.
                object obj = m_instance.ExecuteScale(strSql, strValue ?? "");
                return !(obj is long) || (long)obj > 0;
            }
            return false;
        }

        //根据ID删除记录
        public static bool DeleteRecordByID(string tableName, long nID)
        {
            if (m_instance.IsOpened)
            {
                // True only when a row was removed; a missing ID, a closed database and a failed
                // delete (-1) all give false.
                string strDel = string.Format(@"delete from {0} where ID={1}", tableName, nID);
                return m_instance.ExecuteNonQuery(strDel) > 0;
            }
            return false;
        }

        //根据关键字查询该关键字的ID号，参数为一表名，一个字段名，和一个唯一标识的字段名
        //根据value表的name1关键字为strText，查询该表的ID
        public static long GetRecordID(string strTable, string strField, string strText)
        {
            if (m_instance.IsOpened)
            {
                long ID = 0;
                string strSql;
                // With several matches the first returned ID is used; no match, a closed database
                // or an error all give 0.
                strSql = string.Format(@"select ID from {0} where {1}=?", strTable, strField);
                object objID = m_instance.ExecuteScale(strSql, strText ?? "");
                if (objID is long)
                {
                    ID = (long)objID;
                }
                return ID;
            }
            return 0;
        }

        //从表中得到某字段去重的记录
        public static DataTable GetDistinctValue(string strTable, string strField,
            string strWhere, string strOther)
        {
            if (m_instance.IsOpened)
            {
                // strOther is added verbatim after the optional where, e.g. an order by clause;
                // the trailing spaces keep the parts apart.
                string strSql = string.Format("select distinct {0} from {1} ", strField, strTable);
                if (!string.IsNullOrEmpty(strWhere))
                    strSql += string.Format("where {0} ", strWhere);
                strSql += strOther;
                return m_instance.ExecuteForTable(strSql);
            }
            return null;
        }

        //从表中得到某字段的记录
        public static DataRow GetRowValue(string strTable,
            string strWhere, string strOther)
        {
            // Gives only the first row, still part of its DataTable; null when nothing matches,
            // the read fails or the database is closed.
            if (m_instance.IsOpened)
            {
                string strSql = string.Format("select * from {0} ", strTable);
                if (!string.IsNullOrEmpty(strWhere))
                    strSql += string.Format("where {0} ", strWhere);
                strSql += strOther;
                DataTable dt = m_instance.ExecuteForTable(strSql);
                if (dt != null && dt.Rows.Count > 0)
                    return dt.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// 得到新的流水号
        /// </summary>
        /// <param name="strPrefix">流水号前缀</param>
        /// <param name="dtNo">指定的日期</param>
        /// <param name="nNoLen">流水号长度，不包括前缀</param>
        /// <param name="strField">流水号字段名</param>
        /// <param name="strTables">要查询的表名（注意表都必须存在流水号字段）</param>
        public static string GetNewFlowNo(string strPrefix, DateTime dtNo, long nNoLen, string strField,
           params string[] strTables)
        {
            // Returns null when the database is closed or the query fails, but an empty string when
            // the day's numbers run out; callers must check for both.
            if (!m_instance.IsOpened)
                return null;
            // The yyyyMMdd date is joined to the prefix, so numbering restarts for each date:
            // prefix P gives P plus eight digits.
            strPrefix += dtNo.ToString("yyyyMMdd");
            string strNoLike = "";
            // Each _ in LIKE matches exactly one character, so only values of exactly prefix plus
            // date plus nNoLen characters match.
            for (int i = 0; i < nNoLen; i++)
            {
                strNoLike += "_";
            }
            List<object> likePars = new List<object>();
            string strSql = string.Format(@"select {0} from {1} where {0} like ?",
                strField, strTables[0]);
            likePars.Add(strPrefix + strNoLike);
            // One select per table joined by union all, each with its own bound pattern;
            // strTables[0] is always read, so at least one table name is needed.
            for (int i = 1; i < strTables.Length; i++)
            {
                strSql += string.Format("\r\nunion all\r\nselect {0} from {1} where {0} like ?",
                    strField, strTables[i]);
                likePars.Add(strPrefix + strNoLike);
            }
            // The outer Max takes the highest value over all tables; text comparison works because
            // every match has the same prefix and length.
            strSql = string.Format("\r\nselect Max({1}) from \r\n(\r\n\t{0}\r\n) as A\r\n", strSql, strField);
            object objMax = m_instance.ExecuteScale(strSql, likePars.ToArray());
            // A failed query gives null too, rather than numbering from 1 again.
            if (objMax == null)
                return null;
            // When nothing matches, Max is DBNull, so strMax is null and nMax stays 0 and
            // numbering starts at 1; TryParse failure also leaves 0.
            string strMax = objMax as string;
            int nMax = 0;
            if (strMax != null)
            {
                strMax = strMax.Remove(0, strPrefix.Length);
                int.TryParse(strMax, out nMax);
            }
            // Builds the largest number with nNoLen digits, e.g. 3 gives 999.
            int nMaxNo = 9;
            for (int i = 1; i < nNoLen; i++)
            {
                nMaxNo = nMaxNo * 10 + 9;
            }
            // An empty string means every number for the day is used.
            if (nMax >= nMaxNo)
                return "";
            // For nNoLen 3 this builds "{0}{1:000}", which pads with zeros: a stored maximum
            // ending 007 gives nMax 7 and a new number ending 008.
            string strNoFormat = "{0}{1:";
            for (int i = 0; i < nNoLen; i++)
            {
                strNoFormat += "0";
            }
            strNoFormat += "}";
            string strNewText = string.Format(strNoFormat, strPrefix, (nMax + 1));
            return strNewText;
        }
        #endregion
    }
}
