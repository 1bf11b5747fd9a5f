// The library's example: a caller that registers a scale and sends it the PLU table.
// Run (after the build): MONO_IOMAP=all mono example/bin/Debug/net48/Example.exe [host]
using System;
using System.IO;
using System.Windows.Forms;
using VELLAVO.Class;

static class Program
{
    // The scale's callbacks, kept in fields while the library holds them.
    static readonly bkOnprogress progress = (handle, position, max) =>
    {
        // The handle is passed to device1 before anything is printed; a position of 3 of 10 prints
        // "progress 3/10".
        Pub.device1.SetProgress(handle, position, max);
        Console.WriteLine("progress " + position + "/" + max);
    };
    static readonly bkOnerror error = (handle, errid) =>
    {
        Pub.device1.SetError(handle, errid);
        // A new ErrDefines is built for every error, and the printed text is whatever its IndexOf
        // returns for the id.
        Console.WriteLine("error " + errid + ": " + new ErrDefines().IndexOf(errid));
    };
    static readonly bkOncomplete complete = (handle, ok) => Pub.device1.Setstatus(handle, ok);

    static int Main(string[] args)
    {
        // The scale's host comes from the first argument, and falls back to the loopback address
        // when none is given.
        string host = args.Length > 0 ? args[0] : "127.0.0.1";
        string file = Path.Combine(Application.StartupPath, "vellavo.db");
        // The check runs before DbClass is built, so the schema and the two sample PLU rows are
        // loaded only into a newly made file, and an existing database keeps its rows.
        bool created = !File.Exists(file);
        DbClass.connectionString = "Data Source=" + file + ";Version=3;";
        DbClass db = new DbClass();
        if (created)
        {
            db.PostRows(File.ReadAllText(Path.Combine(Application.StartupPath, "schema.sql")));
            db.PostRows("insert into PLU (PLUNo, name1, unitprice) values (1, 'Apple', 2.5), (2, 'Pear', 3.2)");
        }
        // The table is emptied before the one row is inserted, so running again replaces scale "1"
        // (UDP, port 5002) rather than adding a second one.
        db.PostRows("delete from MachineManger; insert into MachineManger (machineid, host, port, baudrate, comname, mode) values ('1', "
            + Pub.QuotedStr(host) + ", 5002, 115200, 'com1', 'UDP')");

        // The device list is refreshed after the row is written, then the scale is looked up by
        // the same id "1".
        Pub.RefreshDevice();
        devicesitem scale = Pub.device1.IndexOf("1");
        scale.open(progress, error, complete);
        if (!scale.Connection())
        {
            Console.WriteLine("scale 1 at " + host + ": no connection");
            return 1;
        }
        // The package is built for the downPlu command with null as its second argument.
        string package = new PackageData().ExecuteDownFile(QuanotraLs2Dll.tcmdname.downPlu, null);
        bool sent = scale.DownloadPLUData(package);
        Console.WriteLine("PLU table sent to scale " + scale.DeviceInfo.Mc + " (" + scale.DeviceInfo.Address + "): "
            + Pub.systemstringdefine1.IndexOf(sent ? "OK" : "Fail") + ", status " + scale.Status);
        return sent ? 0 : 1;
    }
}
