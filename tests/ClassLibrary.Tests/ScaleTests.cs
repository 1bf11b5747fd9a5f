/*
 * Tests the scale layer against a scale reached at localhost, each test starting from a new
 * database built by TestDb.Fresh. OpenScale registers one scale row, reloads Pub.device1 and opens
 * the scale with the static callbacks, so Pub.device1 receives progress, error and completion
 * reports. Packages are built from database tables by PackageData, sent with a Download method,
 * and taken back with the matching Upload method. SyncItems then writes them into the database on
 * its own thread, driven by Sync. The state shared across tests is Pub.device1, the callbacks and
 * the Machines list.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using VELLAVO.Class;
using Xunit;
using tcmdname = VELLAVO.Class.QuanotraLs2Dll.tcmdname;

namespace ClassLibrary.Tests
{
    public class ScaleTests
    {
        // The callbacks a form joins to Pub.device1, kept alive while the DLL holds them.
        static readonly bkOnprogress progress = (h, position, max) => Pub.device1.SetProgress(h, position, max);
        /// <summary>
        /// Error reports from the DLL go to Pub.device1.SetError with the scale handle and error
        /// id.
        /// </summary>
        static readonly bkOnerror error = (h, errid) => Pub.device1.SetError(h, errid);
        /// <summary>
        /// Completion goes to Pub.device1.Setstatus, the same call ComScaleIsReachedThroughItsPort
        /// makes by hand to release a port.
        /// </summary>
        static readonly bkOncomplete complete = (h, ok) => Pub.device1.Setstatus(h, ok);
        /// <summary>
        /// Collects the machines reported through ondevice; being static, it keeps entries from
        /// every earlier test.
        /// </summary>
        static readonly Machines found = new Machines();
        /// <summary>
        /// Each device line reported by detection is handed to found.AddMachine.
        /// </summary>
        static readonly bkOnDevice ondevice = line => found.AddMachine(line);

        // A database with one registered scale, loaded and opened as the program does.
        static devicesitem OpenScale(DbClass db, string mode = "UDP")
        {
            // The first 8 hex digits of a new GUID give every test's scale its own machine id, so
            // IndexOf finds only this scale.
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            // The mode column is what sets the scale's Mode: "UDP" gives doUDP and "COM" gives
            // doCOM, as the first two tests check.
            db.PostRows("insert into MachineManger (machineid, host, port, baudrate, comname, mode) values ('" + id + "', 'localhost', 5002, 9600, 'ttyS1', '" + mode + "')");
            // The row must be inserted before RefreshDevice reloads the device list, or IndexOf
            // would not find the new id.
            Pub.RefreshDevice();
            devicesitem scale = Pub.device1.IndexOf(id);
            scale.open(progress, error, complete);
            return scale;
        }

        // Runs SyncItems on its own thread, as the program does, until its items are done.
        static void Sync(SyncItems sync)
        {
            // Execute runs until Abort is called, so it needs its own thread or the test would
            // block.
            Thread thread = new Thread(sync.Execute);
            thread.Start();
            // Waits at most 100 × 100 ms, about 10 seconds, and stops early once every item has
            // been taken off the list.
            for (int i = 0; i < 100 && sync.Count > 0; i++) Thread.Sleep(100);
            // Abort ends Execute; the join must then finish within 5 seconds, and no item may be
            // left unprocessed.
            sync.Abort();
            Assert.True(thread.Join(5000));
            Assert.Empty(sync);
        }

        static string TempPath()
        {
            // Only a path is made, no file, so tests use it as an upload target or as a file that
            // does not exist.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void RegistersConnectsAndFindsScales()
        {
            DbClass db = TestDb.Fresh();
            devicesitem scale = OpenScale(db);
            Assert.Equal(deviceoption.doUDP, scale.Mode);
            Assert.Same(scale, Pub.device1.IndexOf(scale.Handle));
            Assert.True(scale.IsUse);

            // Connection fills DeviceInfo, whose machine id and address are checked next.
            Assert.True(scale.Connection());
            Assert.Equal(scale.MachineId, scale.DeviceInfo.Mc);
            Assert.Equal("localhost", scale.DeviceInfo.Address);

            // Ping answers with an object for a real host and null when the host is empty.
            Assert.NotNull(Pub.device1.Ping("localhost", "", 9600, deviceoption.doUDP));
            Assert.Null(Pub.device1.Ping("", "", 9600, deviceoption.doUDP));

            // The callback is registered before detection is turned on, so the scale found by
            // detection reaches the found list.
            QuanotraLs2Dll._DeviceConfig(ondevice);
            QuanotraLs2Dll._Detectenable(true);
            Assert.Equal("localhost", found.IndexOf(scale.MachineId).Address);
            scale.Cancel();
        }

        [Fact]
        public void ComScaleIsReachedThroughItsPort()
        {
            DbClass db = TestDb.Fresh();
            devicesitem scale = OpenScale(db, "COM");
            Assert.Equal(deviceoption.doCOM, scale.Mode);
            Assert.True(scale.Connection());
            Assert.Equal("ttyS1", scale.DeviceInfo.Address);

            // A scale in use holds its port until the DLL reports completion.
            Assert.True(Pub.device1.IndexOfPortName("ttyS1"));
            Assert.False(Pub.device1.IndexOfPortName("ttyS0"));
            Assert.Equal(1, Pub.device1.UseCnt);
            // Calling Setstatus as the completion callback would frees ttyS1, which
            // IndexOfPortName then no longer reports.
            Pub.device1.Setstatus(scale.Handle, true);
            Assert.False(Pub.device1.IndexOfPortName("ttyS1"));
        }

        [Fact]
        public void SendsThePluTable()
        {
            DbClass db = TestDb.Fresh();
            db.PostRows("insert into PLU (PLUNo, name1, unitprice) values (1, 'Apple', 2.5), (2, 'Pear', 3.2)");
            devicesitem scale = OpenScale(db);

            // A null table is passed; the PLU package is built from the two rows inserted above.
            string file = new PackageData().ExecuteDownFile(tcmdname.downPlu, null);
            Assert.True(scale.DownloadPLUData(file));
            Assert.Equal(devicestatusoption.dtoOK, scale.Status);
            // A finished download leaves Position equal to Max.
            Assert.Equal(scale.Max, scale.Position);

            string back = Path.GetTempFileName();
            Assert.True(scale.UploadPLUData(back));
            string[] lines = File.ReadAllLines(back);
            Assert.Equal(2, lines.Length);
            // Each PLU row comes back as one tab-separated line; the second line starts with PLU
            // number 2 and has its name, Pear, in the fifth field.
            Assert.StartsWith("2\t0\t0\t\tPear\t", lines[1]);
        }

        [Fact]
        public void TakesThePluTableBack()
        {
            DbClass db = TestDb.Fresh();
            // Text5 and packageprice are set on PLU 2 so their round trip is checked at the end.
            db.PostRows("insert into PLU (PLUNo, name1, unitprice, Text5, packageprice) values (1, 'Apple', 2.5, 0, 0), (2, 'Pear', 3.2, 7, 4.75)");
            devicesitem scale = OpenScale(db);
            PackageData package = new PackageData();
            Assert.True(scale.DownloadPLUData(package.ExecuteDownFile(tcmdname.downPlu, null)));
            // The table is emptied after the download, so every row found later must have come
            // back from the scale.
            db.PostRows("delete from PLU");

            // ExecuteUpFile gives the path for this upload kind; the same path is filled by the
            // upload and then restored by SyncItems.
            string file = package.ExecuteUpFile(tcmdname.U_UploadPLUData);
            Assert.True(scale.UploadPLUData(file));
            SyncItems sync = new SyncItems();
            sync.AddItem(tcmdname.U_UploadPLUData, file);
            Sync(sync);

            DataTable plu = TestDb.Plu(db);
            Assert.Equal(2, plu.Rows.Count);
            Assert.Equal("Pear", plu.Rows[1]["name1"]);
            Assert.Equal(3.2, plu.Rows[1]["unitprice"]);
            // With only a query, ReadRows returns the number of matching rows.
            Assert.Equal(1, db.ReadRows("select * from PLU where PLUNo = 2 and Text5 = 7 and packageprice = 4.75"));
        }

        [Fact]
        public void TakesAccountsBackupsAndLabelMaps()
        {
            DbClass db = TestDb.Fresh();
            devicesitem scale = OpenScale(db);
            string total = TempPath(), items = TempPath(), pay = TempPath();
            Assert.True(scale.UploadAccount(total, items, pay));
            // All three account files exist after the upload and are empty for a fresh database.
            Assert.Equal("", File.ReadAllText(total) + File.ReadAllText(items) + File.ReadAllText(pay));

            string map = TestDb.TempFile("map");
            Assert.True(scale.DownloadLabelBakMap(2, map));
            Assert.True(scale.DownloadLabelBakMapData(2, TestDb.TempFile("map data")));
            // After map 2 is sent, UploadLabelMap answers "2", and its data comes back unchanged.
            Assert.Equal("2", scale.UploadLabelMap());
            string data = TempPath();
            Assert.True(scale.UploadLabelBakMapData(2, data));
            Assert.Equal("map data", File.ReadAllText(data));

            string backup = TempPath();
            Assert.True(scale.BackUp(backup));
            // The backup holds a [labelmap-2] section followed by the map's content.
            Assert.Contains("[labelmap-2]\nmap", File.ReadAllText(backup));
        }

        // Each download command's package, sent and taken back again through its upload.
        [Fact]
        public void SendsAndTakesBackEveryKind()
        {
            DbClass db = TestDb.Fresh();
            // Every table listed in sqlite_master gets one default row, because a package of an
            // empty table writes no file, as PackageOfAnEmptyTableWritesNoFile shows.
            foreach (DataRow table in db.ReadRows(new DataTable(), "select name from sqlite_master where type = 'table'").Rows)
                db.PostRows("insert into " + table[0] + " default values");
            // These values are what the assertions after the sync look for once the tables have
            // been cleared and restored.
            db.PostRows("update SaleMessage set llfcode = 1; update Ingredients set llfcode = 1; update LP1_Config set scale_sel = 1; update Discount set id = 1;"
                + "update DepartMent set DeptNo = 3, DepartmentName = 'Bakery'; update Taretbl set TareNo = 5, name = 'Box', Tareweight = 0.25;"
                + "update Systemflag set adr = 7, itemvalue = 3; update TextMsgMaintbl set HeadMsg = 'Message ' || id where id <= 2;"
                + "update Traceability set BornCountryTblIdx = 1, BredCountryTblIdx = 2, SlaughterhouseTblIdx = 3, CuttingHallTblIdx = 4");
            devicesitem scale = OpenScale(db);
            PackageData package = new PackageData();
            Directory.Delete(Pub.engendertmpdir("Debug"), true);

            DataTable hotkeys = db.ReadRows(new DataTable(), "select * from Hotkey");
            // Walks the command enum from downPlu to D_DownScale; && binds tighter than ||, so the
            // range between down_Ch_Trace and D_DownCheckScale is skipped, as are the two clear
            // commands.
            for (tcmdname cmd = tcmdname.downPlu; cmd <= tcmdname.D_DownScale; cmd++)
            {
                if (cmd > tcmdname.down_Ch_Trace && cmd < tcmdname.D_DownCheckScale || cmd == tcmdname.ClearPLUData || cmd == tcmdname.ClearMessageData)
                    continue;
                string file = package.ExecuteDownFile(cmd, hotkeys);
                Assert.True(File.Exists(file), cmd.ToString());
                Assert.True(scale.Download(cmd, file), cmd.ToString());
            }

            // Each upload command is paired with the scale method that fetches that kind.
            var uploads = new System.Collections.Generic.Dictionary<tcmdname, Func<string, bool>>
            {
                { tcmdname.U_UploadPLUData, scale.UploadPLUData }, { tcmdname.U_UploadDiscount, scale.UploadDiscount },
                { tcmdname.U_UploadDepartment, scale.UploadDepartment }, { tcmdname.U_UploadGroup, scale.UploadGroup },
                { tcmdname.U_UploadCountry, scale.UploadCountry }, { tcmdname.U_UploadSlaughterHouse, scale.UploadSlaughterHouse },
                { tcmdname.U_UploadCuttinghall, scale.UploadCuttinghall }, { tcmdname.U_UploadOrigin, scale.UploadOrigin },
                { tcmdname.U_UploadTraceability, scale.UploadTraceability }, { tcmdname.U_UploadTaretbl, scale.UploadTaretbl },
                { tcmdname.U_UploadSalemessage, scale.UploadSalemessage }, { tcmdname.U_UploadTextmessage, scale.UploadTextmessage },
                { tcmdname.U_UploadIngredients, scale.UploadIngredients }, { tcmdname.U_UploadSystem, scale.UploadSystem },
                { tcmdname.U_UploadNutrition, scale.UploadNutrition }, { tcmdname.U_UploadNutritionInfo, scale.UploadNutritionInfo },
                { tcmdname.U_UploadHotkey, scale.UploadHotkey }, { tcmdname.U_UploadLabAd, scale.UploadLabAd },
                { tcmdname.U_UploadHead, scale.UploadHead }, { tcmdname.U_UploadFoot, scale.UploadFoot },
                { tcmdname.U_UploadScale, scale.LP1_UploadScale },
            };
            SyncItems sync = new SyncItems();
            foreach (var upload in uploads)
            {
                string file = package.ExecuteUpFile(upload.Key);
                Assert.True(upload.Value(file), upload.Key.ToString());
                // The scale gives back the one column LP1_ScalePackage sent; a scale type needs three, so it is refused.
                Assert.True(package.RestoreDb(upload.Key, file) == (upload.Key != tcmdname.U_UploadScale), upload.Key.ToString());
                // Every fetched file is queued so one sync restores them all in the order of this
                // dictionary.
                sync.AddItem(upload.Key, file);
            }
            // Clears the rows set above, so each check below passes only if the sync brought them
            // back.
            db.PostRows("delete from Discount; delete from DepartMent; delete from Taretbl; delete from Traceability; update Systemflag set itemvalue = 0; update TextMsgMaintbl set HeadMsg = ''");
            Sync(sync);
            Assert.Equal(1, db.ReadRows("select * from Discount where id = 1"));
            // The department comes back with DeptNo 1, not the 3 it was sent with, and the tare
            // likewise with TareNo 1 instead of 5.
            Assert.Equal(1, db.ReadRows("select * from DepartMent where DeptNo = 1 and DepartmentName = 'Bakery'"));
            Assert.Equal(1, db.ReadRows("select * from Taretbl where TareNo = 1 and name = 'Box' and Tareweight = 0.25"));
            Assert.Equal(1, db.ReadRows("select * from Systemflag where adr = 7 and itemvalue = 3"));
            // Both messages with id up to 2 get back their own 'Message ' || id text.
            Assert.Equal(2, db.ReadRows("select * from TextMsgMaintbl where HeadMsg = 'Message ' || id"));
            Assert.Equal(1, db.ReadRows("select * from Traceability where BornCountryTblIdx = 1 and BredCountryTblIdx = 2 and SlaughterhouseTblIdx = 3 and CuttingHallTblIdx = 4"));
            // The custom barcode package, values 1 to 24 in its columns 1-24, reads back column by column.
            db.PostRows("delete from custombarcode; insert into custombarcode values (151, " + string.Join(", ", System.Linq.Enumerable.Range(1, 24)) + ")");
            string barcodes = package.CustombarcodePackage();
            db.PostRows("delete from custombarcode");
            Assert.True(package.ImportCustombarcodeFormText(barcodes));
            // Two columns are checked by their values, 10 and 24, after clearing the table and
            // importing the package text.
            Assert.Equal(1, db.ReadRows("select * from custombarcode where customtype4 = 10 and customshift8 = 24"));
        }

        [Fact]
        public void SendsLabelsFontsProgrammeImagesAndPictures()
        {
            DbClass db = TestDb.Fresh();
            devicesitem scale = OpenScale(db);
            string file = TestDb.TempFile("data");
            // One small file is sent under each kind; only the reported success is checked.
            Assert.True(scale.DownloadLabelFormat(1, file));
            Assert.True(scale.DownloadFont(tcmdname.D_Font8x16, file));
            Assert.True(scale.Downloadprogramme(file));
            Assert.True(scale.DownloadAdvertising(file));
            Assert.True(scale.DownloadLP1Config(file, tcmdname.D_DownCheckScale));
            Assert.True(scale.DownloadChinaTrace(file));

            string image = Pub.engendertmpdir("Image");
            // A file placed in the Image temp directory is what DownloadImageDir is given to send.
            File.WriteAllText(image + "logo.bmp", "image");
            Assert.True(scale.DownloadImageDir(""));

            Assert.True(scale.DownloadPLUData(file));
            Assert.True(scale.DownloadSalemessage(file));
            // After the clears, the PLU and message uploads fail, since the scale has nothing of
            // those kinds to give back.
            Assert.True(scale.ClearPLUData());
            Assert.True(scale.ClearMessageData());
            Assert.False(scale.UploadPLUData(TempPath()));
            Assert.False(scale.UploadSalemessage(TempPath()));

            string bmp = TempPath() + ".bmp";
            // A 3×2 bitmap gives a real image file for DownLoadPicture to work on.
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(3, 2)) b.Save(bmp);
            Assert.True(scale.DownLoadPicture(bmp, tcmdname.D_DownPicture, "7", "logo.bmp"));
            string picture = Application.StartupPath + "/picture/data/logo";
            // The picture file written under the startup path begins with the "7" passed in, and
            // its .gz copy is not empty.
            Assert.StartsWith("7", File.ReadAllText(picture));
            Assert.True(new FileInfo(picture + ".gz").Length > 0);
            Assert.Equal(devicestatusoption.dtoOK, scale.Status);
            // The progress maximum for a picture equals the size of the compressed .gz file.
            Assert.Equal(new FileInfo(picture + ".gz").Length, scale.Max);
        }

        [Fact]
        public void DownloadOfAMissingFileReportsAnError()
        {
            devicesitem scale = OpenScale(TestDb.Fresh());
            Assert.False(scale.DownloadDiscount(TempPath()));
            // A missing source file makes the download fail with error id 19 and leaves the status
            // dtoFail.
            Assert.Equal(19, scale.ErrorId);
            Assert.Equal(devicestatusoption.dtoFail, scale.Status);
        }

        [Fact]
        public void UploadOfAKindNeverSentFails()
        {
            devicesitem scale = OpenScale(TestDb.Fresh());
            string file = TempPath();
            Assert.False(scale.UploadHotkey(file));
            Assert.Equal(devicestatusoption.dtoFail, scale.Status);
            // A failed upload leaves no file at the target path.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void PackageOfAnEmptyTableWritesNoFile()
        {
            DbClass db = TestDb.Fresh();
            devicesitem scale = OpenScale(db);
            db.PostRows("insert into Discount (id) values (1)");
            // With one Discount row the package file exists; after the delete the path is still
            // returned, but no file is written there.
            Assert.True(File.Exists(new PackageData().ExecuteDownFile(tcmdname.downDiscount, null)));
            db.PostRows("delete from Discount");
            string file = new PackageData().ExecuteDownFile(tcmdname.downDiscount, null);
            Assert.False(File.Exists(file));
            Assert.False(scale.DownloadDiscount(file));
            // The hotkey package reads from the table it is passed, so with null it returns an
            // empty string.
            Assert.Equal("", new PackageData().ExecuteDownFile(tcmdname.downHotkey, null));
        }

        // A kind taken back replaces what is stored only when all its lines are taken.
        [Fact]
        public void TakingBackAKindIsAllOrNothing()
        {
            DbClass db = TestDb.Fresh();
            db.PostRows("insert into Taretbl (TareNo, name) values (1, 'Box'); update TextMsgMaintbl set HeadMsg = 'Old';"
                + "insert into Systemflag (id, adr, itemvalue) values (1, 7, 3), (2, 8, 4)");
            PackageData package = new PackageData();
            // The second line, "Cup", has too few fields, so the whole restore is refused and Box
            // stays.
            Assert.False(package.RestoreDb(tcmdname.U_UploadTaretbl, TestDb.TempFile("Bag\t0\t0\t0.1\r\nCup\r\n")));
            Assert.False(package.RestoreDb(tcmdname.U_UploadTextmessage, TestDb.TempFile("1\tNew\r\nbroken\r\n")));
            Assert.False(package.RestoreDb(tcmdname.U_UploadSystem, TestDb.TempFile("7\t5\r\n8\r\n")));
            Assert.Equal(1, db.ReadRows("select * from Taretbl where name = 'Box'"));
            // All eight message rows of the schema still hold 'Old' after the refused restore.
            Assert.Equal(8, db.ReadRows("select * from TextMsgMaintbl where HeadMsg = 'Old'"));
            Assert.Equal("3", db.GetStr("select itemvalue from Systemflag where adr = 7"));

            // An empty number is stored as no value.
            Assert.True(package.RestoreDb(tcmdname.U_UploadTaretbl, TestDb.TempFile("Bag\t\t0\t0.1\r\n")));
            // Bag replaced Box even though its second field was empty.
            Assert.Equal("Bag", db.GetStr("select name from Taretbl"));
        }

        [Fact]
        public void SyncItemsRestoreInOrderAndEndOnAbort()
        {
            DbClass db = TestDb.Fresh();
            SyncItems sync = new SyncItems();
            int progress = 0;
            // Counts progress calls: one for each line restored.
            sync.OnProgress = (sender, position, max) => progress++;
            sync.AddItem(tcmdname.U_UploadDepartment, TestDb.TempFile("Fruit\n"));
            sync.AddItem(tcmdname.U_UploadDepartment, TestDb.TempFile("Meat\nFish\n"));
            sync.AddItem(tcmdname.U_UploadDepartment, TempPath());
            // The item is kept before Sync runs, because Sync leaves the list empty.
            SyncItem missing = sync[2];
            Sync(sync);
            DataTable dt = db.ReadRows(new DataTable(), "select DepartmentName from DepartMent order by DeptNo");
            Assert.Equal(2, dt.Rows.Count);
            // The second item replaced the first item's department rather than adding to it, so
            // only Meat and Fish remain.
            Assert.Equal("Fish", dt.Rows[1][0]);
            // One progress call a line; a file that is not there is a failure.
            Assert.Equal(3, progress);
            Assert.Equal((int)devicestatusoption.dtoFail, missing.Status);
        }
    }
}
