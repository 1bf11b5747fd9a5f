/*
 * Checks DbClass against a fresh database from TestDb.Fresh: writes report the rows they touch,
 * reads return tables, counts or a single string, transactions run through DataLayer1, and an SQL
 * error shows up differently in PostRows and PostRow.
 */
using System.Data;
using VELLAVO.Class;
using Xunit;

namespace ClassLibrary.Tests
{
    public class DbClassTests
    {
        [Fact]
        public void WritesRowsAndReadsThemBack()
        {
            DbClass db = TestDb.Fresh();
            // PostRows and PostRow both return the number of rows the statement affected.
            Assert.Equal(1, db.PostRows("insert into Weight (WeightNo, WeightName, description) values (1, 'kg', 'kilogram')"));
            Assert.Equal(1, db.PostRow("insert into Weight (WeightNo, WeightName) values (2, 'g')"));

            DataTable dt = db.ReadRows(new DataTable(), "select WeightNo, WeightName from Weight order by WeightNo");
            Assert.Equal(2, dt.Rows.Count);
            // SQLite hands back INTEGER columns as long.
            Assert.Equal(typeof(long), dt.Columns["WeightNo"].DataType);
            Assert.Equal("g", dt.Rows[1]["WeightName"]);
            Assert.Equal(2, db.ReadRows("select * from Weight"));
            Assert.Equal("kilogram", db.GetStr("select description from Weight where WeightNo = 1"));
            // A fresh database already holds eight TextMsgMaintbl rows.
            Assert.Equal(8, db.ReadRows(new DataSet(), "select * from TextMsgMaintbl").Tables[0].Rows.Count);

            Assert.Equal(1, db.DeleteRows("delete from Weight where WeightNo = 2"));
            Assert.Equal(1, db.ReadRows("select * from Weight"));
        }

        [Fact]
        public void TransactionsRollBackAndACommitWithNoneOpenDoesNothing()
        {
            DbClass db = TestDb.Fresh();
            db.DataLayer1.BeginTransaction();
            db.PostRow("insert into Weight (WeightNo) values (1)");
            db.DataLayer1.RollbackTransaction();
            // After the rollback no transaction is open, so this commit does nothing and the
            // insert stays undone.
            db.DataLayer1.CommitTransaction();
            Assert.Equal(0, db.ReadRows("select * from Weight"));

            db.DataLayer1.BeginTransaction();
            db.PostRow("insert into Weight (WeightNo) values (2); insert into Weight (WeightNo) values (3)");
            db.DataLayer1.CommitTransaction();
            db.DataLayer1.RollbackTransaction();
            Assert.Equal(2, db.ReadRows("select * from Weight"));
        }

        [Fact]
        public void AnSqlErrorFailsTheWrite()
        {
            DbClass db = TestDb.Fresh();
            // PostRows reports a failing statement as -1, PostRow lets the exception through, and
            // GetStr returns an empty string when no row matches.
            Assert.Equal(-1, db.PostRows("insert into NoSuchTable values (1)"));
            Assert.ThrowsAny<System.Exception>(() => db.PostRow("insert into NoSuchTable values (1)"));
            Assert.Equal("", db.GetStr("select WeightName from Weight"));
        }
    }
}
