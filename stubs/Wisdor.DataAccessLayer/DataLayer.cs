// Stand-in for Wisdor.DataAccessLayer, the data access library VELLAVO was built with (no registry
// serves it). It keeps the members the library calls and does their work through Mono.Data.Sqlite.
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace Wisdor.DataAccessLayer
{
    public enum DatabaseTypes
    {
        Sql
    }

    public interface IDataLayer : IDisposable
    {
        DataSet ExecuteDataSet(string queryString);
        DataTable ExecuteDataTable(string queryString);
        bool ExecuteNonQuery(string queryString);
        void BeginTransaction();
        void CommitTransaction();
        void RollbackTransaction();
    }

    public class DataLayer : IDataLayer
    {
        private readonly string connectionString;
        private SqliteConnection connection;
        private SqliteTransaction transaction;

        private DataLayer(string connectionString)
        {
            this.connectionString = connectionString;
        }

        // Each call gets a layer of its own, with its own connection; the third argument is not used.
        public static IDataLayer GetInstance(DatabaseTypes type, string connectionString, bool shared)
        {
            return new DataLayer(connectionString);
        }

        private SqliteConnection Connection()
        {
            if (connection == null)
            {
                connection = new SqliteConnection(connectionString);
                connection.Open();
            }
            return connection;
        }

        private SqliteCommand Command(string queryString)
        {
            return new SqliteCommand(queryString, Connection(), transaction);
        }

        // Several statements in one string run in turn; the rows of those that return rows fill the tables.
        public DataSet ExecuteDataSet(string queryString)
        {
            DataSet ds = new DataSet();
            using (SqliteCommand cmd = Command(queryString))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
            {
                adapter.Fill(ds);
            }
            return ds;
        }

        public DataTable ExecuteDataTable(string queryString)
        {
            DataSet ds = ExecuteDataSet(queryString);
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        public bool ExecuteNonQuery(string queryString)
        {
            using (SqliteCommand cmd = Command(queryString))
            {
                cmd.ExecuteNonQuery();
            }
            return true;
        }

        public void BeginTransaction()
        {
            if (transaction == null) transaction = Connection().BeginTransaction();
        }

        // With no transaction open, a commit or a rollback does nothing.
        public void CommitTransaction()
        {
            if (transaction == null) return;
            transaction.Commit();
            transaction = null;
        }

        public void RollbackTransaction()
        {
            if (transaction == null) return;
            transaction.Rollback();
            transaction = null;
        }

        public void Dispose()
        {
            RollbackTransaction();
            if (connection != null) connection.Dispose();
            connection = null;
        }
    }
}
