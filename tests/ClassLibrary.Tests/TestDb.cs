/*
 * Gives each test a new SQLite database built from schema.sql, together with helpers that read the
 * PLU table and write temporary text files. Fresh changes the static DbClass.connectionString,
 * which is why parallel test runs are turned off for the assembly.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using VELLAVO.Class;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClassLibrary.Tests
{
    // A new database from the shipped schema, for one test; DbClass.connectionString points at it.
    static class TestDb
    {
        public static DbClass Fresh()
        {
            string file = Path.Combine(Path.GetTempPath(), "vellavo-test-" + Guid.NewGuid().ToString("N") + ".db");
            // Every DbClass made after this point, including those inside the scale code, uses the
            // new file.
            DbClass.connectionString = "Data Source=" + file + ";Version=3;";
            DbClass db = new DbClass();
            // schema.sql is read from the startup directory and run as one batch.
            db.PostRows(File.ReadAllText(Path.Combine(Application.StartupPath, "schema.sql")));
            return db;
        }

        public static DataTable Plu(DbClass db)
        {
            // Ordering by PLUNo lets tests read rows by index in number order.
            return db.ReadRows(new DataTable(), "select PLUNo, name1, unitprice, weightunit from PLU order by PLUNo");
        }

        public static string TempFile(string text)
        {
            string file = Path.Combine(Path.GetTempPath(), "vellavo-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, text);
            return file;
        }

        // Runs code that shows a message box, closing each box it shows.
        public static void ClosingMessageBoxes(Action action)
        {
            // This is a Windows Forms timer, so its Tick runs while a message box pumps messages,
            // and each tick closes the first open form.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) => { if (Application.OpenForms.Count > 0) Application.OpenForms[0].Close(); };
                timer.Start();
                action();
            }
        }
    }
}
