/*
 * Exercises the Sqlite wrapper on a throwaway file. Each test gets a fresh temporary folder with
 * tables T and U and works through the instance db and the static helpers, which act on whatever
 * database db has opened. Errors are reported through message boxes, which the closer counts.
 * AssertBoxes records how many boxes a test expects, and Dispose fails the test if the count
 * differs. Teardown disposes the closer, closes the database and removes the folder.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;
using ZalneNex.Db;

namespace Tests
{
    [Collection("Db")]
    public class SqliteTests : IDisposable
    {
        /// <summary>
        /// A random folder name per instance means tests never share a file; Dispose deletes the
        /// folder with its contents.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string file;
        readonly Sqlite db = new Sqlite();
        readonly MsgBoxCloser boxes = new MsgBoxCloser(); // a stray error box fails the test, never hangs it
        /// <summary>
        /// Number of boxes the test has declared through AssertBoxes; it stays 0 for tests that
        /// expect none.
        /// </summary>
        int shown;

        public SqliteTests()
        {
            file = Path.Combine(Directory.CreateDirectory(dir).FullName, "a.db");
            db.OpenDb(file);
            db.ExecuteNonQuery("create table T(ID integer primary key, Name text, Kind int, No text)");
            db.ExecuteNonQuery("create table U(ID integer primary key, No text)");
        }

        public void Dispose()
        {
            // The database is closed before its folder is removed, and the box count is checked
            // last, so cleanup has already run when that assert fails.
            boxes.Dispose();
            db.CloseDb();
            Directory.Delete(dir, true);
            Assert.Equal(shown, boxes.Count);
        }

        void AssertBoxes(int n) { Assert.Equal(n, boxes.Count); shown = n; }

        /// <summary>
        /// The default filter "1" is always true, so Count() counts every row; ExecuteScale returns
        /// the SQLite integer as a long.
        /// </summary>
        long Count(string where = "1") { return (long)db.ExecuteScale("select count(*) from T where " + where); }
        static string[] Col(DataTable dt) { return dt.Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray(); }
        /// <summary>
        /// values is raw SQL text such as "(1,'a',1),(2,'b',1)", which inserts several rows in one
        /// statement.
        /// </summary>
        void Add(string values) { db.ExecuteNonQuery("insert into T(ID, Name, Kind) values" + values); }

        [Fact]
        public void OpenAndClose()
        {
            Assert.True(db.IsOpened);
            Add("(1,'a',1)");
            // OpenDb on an already open file succeeds, and the data is still there.
            Assert.True(db.OpenDb(file)); // reopening while open
            Assert.Equal(1L, Count());
            db.CloseDb();
            Assert.False(db.IsOpened);
            // Once the database is closed, calls fail quietly: 0 affected rows, null results and
            // no message box.
            Assert.Equal(0, db.ExecuteNonQuery("delete from T"));
            Assert.Null(db.ExecuteScale("select 1"));
            Assert.Null(db.ExecuteForTable("select 1"));
            // The folder "no" does not exist, so opening fails, shows one box and leaves db
            // closed.
            Assert.False(db.OpenDb(Path.Combine(dir, "no", "b.db")));
            AssertBoxes(1);
            Assert.False(db.IsOpened);
        }

        [Fact]
        public void ExecuteNonQuery_BindsValuesAndParameters()
        {
            Assert.Equal(1, db.ExecuteNonQuery("insert into T(Name, Kind) values(?, ?)", "a", 2));
            // Named parameters bind by name, so @k may be passed before @n.
            Assert.Equal(1, db.ExecuteNonQuery("insert into T(Name, Kind) values(@n, @k)",
                new SQLiteParameter("@k", 3), new SQLiteParameter("@n", "b")));
            Assert.Equal(1L, Count("Name='a' and Kind=2"));
            Assert.Equal(1L, Count("Name='b' and Kind=3"));
            // Returns the number of changed rows, here both inserted rows.
            Assert.Equal(2, db.ExecuteNonQuery("update T set Kind=?", 5));
        }

        [Fact]
        public void FailedStatements_ShowErrorAndReturnFailure()
        {
            // Each failed call shows one box and returns its own failure value: -1, null, null and
            // false.
            Assert.Equal(-1, db.ExecuteNonQuery("insert into Nope values(1)"));
            Assert.Null(db.ExecuteScale("select x from Nope"));
            Assert.Null(db.ExecuteForTable("select x from Nope"));
            Assert.False(Sqlite.DeleteRecordByID("Nope", 1));
            AssertBoxes(4);
            Assert.Contains("Sqlite.ExecuteNonQuery", boxes.Texts[0]);
            Assert.Contains("no such table", boxes.Texts[0]);
        }

        [Fact]
        public void Transaction_RollbackUndoesAndCommitKeeps()
        {
            db.BeginTrans();
            Assert.Equal(1, db.ExecuteNonQueryEx("insert into T(Name) values(?)", "a"));
            // ExecuteNonQueryEx rethrows the SQLite error but still shows a box.
            Assert.ThrowsAny<SQLiteException>(() => db.ExecuteNonQueryEx("insert into Nope values(1)"));
            AssertBoxes(1);
            // Rollback ends the transaction and undoes the insert made before the failure.
            db.Rollback();
            Assert.False(db.IsInTrans);
            Assert.Equal(0L, Count());
            db.BeginTrans();
            Add("(1,'b',1)");
            db.Commit();
            Assert.False(db.IsInTrans);
            // Reopening the file confirms that the committed row was written.
            db.OpenDb(file);
            Assert.Equal(1L, Count("Name='b'"));
        }

        [Fact]
        public void ExecuteScale()
        {
            Add("(1,'a',1),(2,'b',1)");
            // SQLite returns count(*) as a long and a text column as a string.
            Assert.Equal(2L, db.ExecuteScale("select count(*) from T where Name<>?", "c"));
            Assert.Equal("b", db.ExecuteScale("select Name from T where ID=@id", new SQLiteParameter("@id", 2)));
        }

        [Fact]
        public void ExecuteForTable()
        {
            Add("(1,'a',1),(2,'b',1)");
            DataTable dt = db.ExecuteForTable("select Name, ID from T order by ID desc");
            Assert.Equal(new[] { "b", "a" }, Col(dt));
            Assert.Equal(2L, dt.Rows[0]["ID"]);
        }

        [Fact]
        public void GetMaxID()
        {
            // An empty table gives 0.
            Assert.Equal(0, Sqlite.GetMaxID("T"));
            Add("(7,'a',1),(3,'b',1)");
            // The result is the largest ID, not the last one inserted.
            Assert.Equal(7, Sqlite.GetMaxID("T"));
        }

        [Fact]
        public void IsExistToAdd()
        {
            Add("(1,'a',1),(2,'b',2),(3,'',3)");
            Assert.True(Sqlite.IsExistToAdd("T", "Name", "a"));
            Assert.False(Sqlite.IsExistToAdd("T", "Name", "c"));
            Assert.True(Sqlite.IsExistToAdd("T", "Name", "b", "Kind=2"));
            // The extra condition narrows the search: 'a' exists, but only with Kind 1.
            Assert.False(Sqlite.IsExistToAdd("T", "Name", "a", "Kind=2"));
            Assert.True(Sqlite.IsExistToAdd("T", "Name", null)); // null counts as ""
        }

        [Fact]
        public void IsExistToEdit()
        {
            Add("(1,'a',1),(2,'b',2)");
            // The record's own ID is excluded: record 1 already holding 'a' is no clash, record 2
            // taking 'a' is one, unless the filter Kind=2 leaves the 'a' row out.
            Assert.False(Sqlite.IsExistToEdit("T", 1, "Name", "a"));
            Assert.True(Sqlite.IsExistToEdit("T", 2, "Name", "a"));
            Assert.False(Sqlite.IsExistToEdit("T", 2, "Name", "a", "Kind=2"));
        }

        [Fact]
        public void DeleteRecordByID()
        {
            Add("(1,'a',1),(2,'b',1)");
            Assert.True(Sqlite.DeleteRecordByID("T", 1));
            // Deleting an ID that no longer exists returns false without showing a box.
            Assert.False(Sqlite.DeleteRecordByID("T", 1));
            Assert.Equal(1L, Count("ID=2"));
            Assert.Equal(1L, Count());
        }

        [Fact]
        public void GetRecordID()
        {
            Add("(5,'a',1)");
            Assert.Equal(5, Sqlite.GetRecordID("T", "Name", "a"));
            // A missing value gives 0.
            Assert.Equal(0, Sqlite.GetRecordID("T", "Name", "z"));
        }

        [Fact]
        public void GetDistinctValue()
        {
            Add("(1,'a',1),(2,'b',1),(3,'a',1),(4,'c',2)");
            // The distinct names among Kind 1 are a and b, returned in the given descending order;
            // a null filter with an empty order lists all three names.
            Assert.Equal(new[] { "b", "a" }, Col(Sqlite.GetDistinctValue("T", "Name", "Kind=1", "order by Name desc")));
            Assert.Equal(3, Sqlite.GetDistinctValue("T", "Name", null, "").Rows.Count);
        }

        [Fact]
        public void GetRowValue()
        {
            Add("(1,'b',1),(2,'a',1),(3,'c',2)");
            // The first row after ordering comes back as a DataRow; no match gives null.
            Assert.Equal("a", Sqlite.GetRowValue("T", "Kind=1", "order by Name")["Name"]);
            Assert.Equal(3L, Sqlite.GetRowValue("T", null, "order by ID desc")["ID"]);
            Assert.Null(Sqlite.GetRowValue("T", "Kind=9", ""));
        }

        [Fact]
        public void GetNewFlowNo()
        {
            var day = new DateTime(2024, 3, 5);
            // The number is the prefix, then yyyyMMdd, then a serial of the given width that
            // starts at 1 when no number exists for that day.
            Assert.Equal("SO20240305001", Sqlite.GetNewFlowNo("SO", day, 3, "No", "T", "U"));
            db.ExecuteNonQuery("insert into T(No) values('SO20240305007'),('SO20240306050'),('SO202403059998')");
            db.ExecuteNonQuery("insert into U(No) values('SO20240305041')");
            // Across T and U the highest three-digit serial for the day is 041, so the result is
            // 042; the other day's 050 and the longer SO202403059998 do not count.
            Assert.Equal("SO20240305042", Sqlite.GetNewFlowNo("SO", day, 3, "No", "T", "U"));
            // T alone tops out at 007.
            Assert.Equal("SO20240305008", Sqlite.GetNewFlowNo("SO", day, 3, "No", "T"));
            // With width 4 only SO202403059998 matches, giving 9999.
            Assert.Equal("SO202403059999", Sqlite.GetNewFlowNo("SO", day, 4, "No", "T", "U"));
            db.ExecuteNonQuery("insert into T(No) values('SO20240305999')");
            // Once 999 is used, the three-digit serial is exhausted and an empty string comes
            // back, whatever the order of the tables.
            Assert.Equal("", Sqlite.GetNewFlowNo("SO", day, 3, "No", "U", "T"));
            db.CloseDb();
            // With the database closed, the result is null.
            Assert.Null(Sqlite.GetNewFlowNo("SO", day, 3, "No", "T"));
        }

        [Fact]
        public void ShrinkDb()
        {
            // A 200000-character row, once deleted, leaves free space in the file that ShrinkDb
            // gives back.
            db.ExecuteNonQuery("insert into T(Name) values(?)", new string('x', 200000));
            db.ExecuteNonQuery("delete from T");
            long before = new FileInfo(file).Length;
            db.ShrinkDb();
            Assert.True(new FileInfo(file).Length < before);
        }
    }
}
