/*
 * Checks the built-in lists: tasks, system flags, label elements, property lists, label files,
 * reference lists filled from the database, font and picture catalogues, the log and Pub's text
 * and path helpers. Tests that read or write data start from TestDb.Fresh, and those that edit
 * shipped or temporary files put them back or write into the program's own folders.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using VELLAVO.Class;
using Xunit;
using tcmdname = VELLAVO.Class.QuanotraLs2Dll.tcmdname;

namespace ClassLibrary.Tests
{
    public class ListTests
    {
        [Fact]
        public void TaskItemsFindTheirCommands()
        {
            TaskItems tasks = new TaskItems();
            Assert.Equal(117, tasks.IndexOf(tcmdname.U_UploadAccount).Id);
            Assert.Equal(ControlTaskOption.doUploaddata, tasks.IndexOf(tcmdname.U_UploadAccount).Option);
            Assert.Equal(ControlTaskOption.doDownloadlabel, tasks.IndexOf(tcmdname.D_downloadLabelBakMap).Option);
            Assert.Equal("Weight Unit", tasks.IndexOf(tcmdname.D_DOWNLOADWEIGHTUNIT).Caption);
            // A command with no task behind it gives null.
            Assert.Null(tasks.IndexOf(tcmdname.C_BACKUP));
        }

        [Fact]
        public void SystemFlagsSaveAndLoadTheirValues()
        {
            DbClass db = TestDb.Fresh();
            SystemflagItems flags = new SystemflagItems();
            // Flag 22 offers 251 display choices, and flag 14 is edited as a password.
            Assert.Equal(251, flags.Find(f => f.Id == 22).Displays.Count);
            Assert.Equal(EditControlOption.ecoPassWordText, flags.Find(f => f.Id == 14).Option);
            flags.Find(f => f.Id == 9).ItemValue = 2;
            // Save writes one Systemflag row per flag; flag 9's value is found under adr 12.
            flags.Save();
            Assert.Equal(flags.Count, db.ReadRows("select * from Systemflag"));
            Assert.Equal("2", db.GetStr("select itemvalue from Systemflag where adr = 12"));

            db.PostRows("update Systemflag set itemvalue = 5 where id = 1");
            SystemflagItems loaded = new SystemflagItems();
            // Load reads each stored value back by flag id.
            loaded.Load();
            Assert.Equal(5, loaded.Find(f => f.Id == 1).ItemValue);
            Assert.Equal(2, loaded.Find(f => f.Id == 9).ItemValue);
            Assert.Equal(1, loaded.Find(f => f.Id == 3).ItemValue); // a stored 0 gives the flag its default

            // A save the database refuses keeps the flags stored before.
            db.PostRows("create trigger refuse before insert on Systemflag when new.id = 29 begin select raise(abort, 'refused'); end");
            flags.Find(f => f.Id == 9).ItemValue = 1;
            // Save reports false, and the rows from the earlier save remain whole, with flag 9
            // still at 2.
            Assert.False(flags.Save());
            Assert.Equal(flags.Count, db.ReadRows("select * from Systemflag"));
            Assert.Equal("2", db.GetStr("select itemvalue from Systemflag where adr = 12"));
        }

        [Fact]
        public void ElementsComeFromLabelIniAndSurviveASaveAndALoad()
        {
            Element element = new Element();
            // IndexOfItems returns the group that holds an item number, the same object
            // IndexOfName finds by the group's type name.
            Assert.Equal(ElementLabelType.eltWeight, element.IndexOfItems(2003).Type);
            Assert.Same(element.IndexOfItems(2003), element.IndexOfName(ElementLabelType.eltWeight.ToString()));
            Assert.Equal("Ice content", element.IndexOf(2003).Caption);
            Assert.Equal(DateFormatOption.YYMMDD, element.IndexOf(4001).DateFormat);
            Assert.Equal(TimeFormatOption.hhmm, element.IndexOf(5002).TimeFormat);
            Assert.True(element.IndexOf(3001).PrintUnit);
            Assert.Null(element.IndexOf(12345));
            foreach (ElementItems group in element)
                foreach (ElementItem item in group)
                    Assert.NotNull(item.Property);

            ElementItems weight = element.IndexOfName(ElementLabelType.eltWeight.ToString());
            // A group's Row, Index, X and Y are saved with it; after a load from the file, the
            // weight group has them and group 1001 keeps its own row of 4.
            weight.Row = 9; weight.Index = 2; weight.X = 30; weight.Y = 40;
            string file = Path.GetTempFileName();
            element.SaveToFile(file);
            Element loaded = new Element();
            loaded.LoadFormFile(file);
            ElementItems back = loaded.IndexOfItems(2001);
            Assert.Equal(new[] { 9, 2, 30, 40 }, new[] { back.Row, back.Index, back.X, back.Y });
            Assert.Equal(4, loaded.IndexOfItems(1001).Row);
        }

        [Fact]
        public void ASwitchAtZeroLeavesItsElementOut()
        {
            string ini = Application.StartupPath + "/ini/label.ini";
            string shipped = File.ReadAllText(ini);
            // Weight1 set to 0 removes item 2002, and dropping the Weight3 line removes item 2004.
            File.WriteAllText(ini, shipped.Replace("Weight1=1", "Weight1=0").Replace("Weight3=1", ""));
            try
            {
                Element element = new Element();
                Assert.Null(element.IndexOf(2002));
                Assert.NotNull(element.IndexOf(2003));
                Assert.Null(element.IndexOf(2004)); // as does a missing switch
            }
            finally
            {
                // The shipped label.ini is restored even on failure, because other tests build
                // Element from it.
                File.WriteAllText(ini, shipped);
            }
        }

        [Fact]
        public void PropertyListsAndOldLabelElements()
        {
            PropertyPeriodBars bars = new PropertyPeriodBars();
            Assert.Contains("DateFormat,1", bars.IndexOf(ElementLabelType.eltDate).Items);
            Assert.Contains("ImageNo,1", bars.IndexOf(ElementLabelType.eltImage).Items);
            Assert.NotNull(bars.IndexOf(ElementLabelType.eltOLDLabel5));
            // Not every old-label type has a property list; eltOLDLabel6 gives null.
            Assert.Null(bars.IndexOf(ElementLabelType.eltOLDLabel6));

            LabelAntithesess antitheses = new LabelAntithesess();
            Assert.Equal(2001, antitheses.IndexOf(OldElementLabelOption.tpnWeight).Id);
            Assert.Null(antitheses.IndexOf(OldElementLabelOption.tpnNull));
            // An old element's number is its jtype in Element: Shelflife's is 25.
            Assert.Equal(6001, antitheses.IndexOf((OldElementLabelOption)new Element().IndexOf(90028).JType).Id);
        }

        [Fact]
        public void LabelFilesListTheLabelFolder()
        {
            string dir = Pub.engendertmpdir("Label");
            // The folder is emptied first so the count covers only the four files written here.
            foreach (string f in Directory.GetFiles(dir)) File.Delete(f);
            foreach (string name in new[] { "a.tbl", "b.GZ", "c.tbz", "d.txt" }) File.WriteAllText(dir + name, "");
            LabelFiles labels = new LabelFiles();
            labels.Execute();
            // Files ending .tbl, .GZ and .tbz are listed and .txt is not; the caption keeps the
            // file name as written.
            Assert.Equal(3, labels.Count);
            Assert.Contains(labels, l => l.LabelCaption == "b.GZ");
            Assert.DoesNotContain(labels, l => l.LabelCaption == "d.txt");
        }

        [Fact]
        public void ReferenceListsLoad()
        {
            DbClass db = TestDb.Fresh();
            db.PostRows("insert into KeyEvents values (7, 1, 2, 'Zero', 'Sets zero')");
            KeyEvents keys = new KeyEvents();
            keys.Load();
            // The inserted columns are read in table order, so 2 lands in Par_L and 'Sets zero' in
            // Description.
            Assert.Equal("Sets zero", keys[0].Description);
            Assert.Equal(2, keys[0].Par_L);

            db.PostRows("insert into Weight (WeightNo, WeightName) values (1, 'kg'), (2, ''), (3, 'g'), (4, 'lb'), (5, 'oz'), (6, 'a'), (7, 'b'), (8, 'c'), (9, 'd'), (10, 'e'), (11, 'f'), (12, 'x')");
            UnitWeightItems units = new UnitWeightItems();
            units.Load();
            // Of the 12 rows, the one with an empty name is skipped and the list stops at ten, so
            // units[1] is WeightNo 3.
            Assert.Equal(10, units.Count);
            Assert.Equal(3, units[1].Id);

            NutritionElementItems elements = new NutritionElementItems();
            elements.Execute(db.ReadRows(new DataTable(), "select 1 id, 'Energy' Caption union select 2, 'Fat'"));
            // Elements are found by caption; an unknown caption gives null.
            Assert.Equal(2, elements.IndexOf("Fat").Id);
            Assert.Null(elements.IndexOf("Salt"));

            db.PostRows("insert into plunutritionitem (id, PLUNo, elementid, val, per, nextTblIdx, Unit, Caption) values (1, 1, 5, 10.5, 3, 0, 'g', 'Fat'), (2, 1, 6, 1, 1, 0, 'g', 'Salt')");
            Nutritionitems items = new Nutritionitems();
            items.Load(db.ReadRows(new DataTable(), "select * from plunutritionitem"));
            // Adjust overwrites the value and NextTblIdx of the matching elementid (6) only;
            // element 5 keeps 10.5, and an unknown id gives null.
            items.Adjust(db.ReadRows(new DataTable(), "select 6 elementid, 2.5 val, 4 per, 1 nextTblIdx"));
            Assert.Equal(10.5, items.IndexOf(5).Value);
            Assert.Equal(2.5, items.IndexOf(6).Value);
            Assert.Equal(1, items.IndexOf(6).NextTblIdx);
            Assert.Null(items.IndexOf(7));
        }

        [Fact]
        public void FontAndPictureCatalogs()
        {
            string fonts = TestDb.TempFile("[0]\n9901=font8x16.bin\n9903=font16x32.bin\n[1]\n9905=chinese.bin\n");
            FontManagers managers = new FontManagers();
            // Each section number becomes a manager index, and each key is read as hex, so 9903
            // gives 0x9903; entries keep file order.
            managers.LoadToFile(fonts);
            Assert.Equal(2, managers.Count);
            Assert.Equal(0x9903, managers.IndexOf(0)[1].Command);
            Assert.Equal("font16x32.bin", managers.IndexOf(0)[1].FileName);
            Assert.Equal("chinese.bin", managers.IndexOf(1)[0].FileName);
            Assert.Null(managers.IndexOf(2));

            pictureManagers pictures = new pictureManagers();
            // Only the numbered lines present are listed, so count=3 still yields ids 1 and 3.
            pictures.loadtopics(TestDb.TempFile("[info]\ncount=3\n1=a.bmp\n3=c.bmp\n"));
            Assert.Equal(new[] { 1, 3 }, pictures.ConvertAll(p => p.Id));
            Assert.Equal("c.bmp", pictures[1].Picname);
        }

        [Fact]
        public void LogWritesItsLinesIntoTheLogFolder()
        {
            TLog log = new TLog();
            log.addLog("hello");
            // addLogBuf writes bytes as lowercase hex, each preceded by a space.
            log.addLogBuf(new byte[] { 1, 0xAB });
            // The count limits the frame to its first 2 bytes, written in uppercase hex, each
            // followed by a space, with the line ended by CRLF.
            log.addLog("frame", new byte[] { 1, 0xAB, 7 }, 2);
            log.Closefs();

            FileInfo newest = null;
            // The file written last is taken as this log's, by its write time.
            foreach (FileInfo f in new DirectoryInfo(Application.StartupPath + "/Log").GetFiles())
                if (newest == null || f.LastWriteTime >= newest.LastWriteTime) newest = f;
            string text = File.ReadAllText(newest.FullName);
            Assert.Contains(":hello", text);
            Assert.Contains(": 1 ab", text);
            Assert.Contains(":frame 01 AB \r\n", text);

            // A closed log opens a new file for its next line.
            log.addLog("again");
            log.Closefs();
        }

        [Fact]
        public void TextHelpers()
        {
            // QuotedStr doubles embedded quotes and turns null into an empty quoted string.
            Assert.Equal("'O''Brien'", Pub.QuotedStr("O'Brien"));
            Assert.Equal("''", Pub.QuotedStr(null));
            // Commas split the items and spaces around them are trimmed; in the next helper "#13"
            // becomes CRLF, as does a trailing "#".
            Assert.Equal("a\r\nb\r\nc", Pub.converttostringrn("a, b ,c"));
            Assert.Equal("a\r\nb\r\nc", Pub.converttostringrntt("a#13b#13c"));
            Assert.Equal("a\r\n", Pub.converttostringrntt("a#"));
            Assert.Equal("a,b", Pub.converttostringdot("a \n b"));
            Assert.Equal("a#13b", Pub.converttostringenter("a\nb"));
            Assert.True(Pub.IsNum("1.5"));
            Assert.False(Pub.IsNum("x"));
            // GetDefIntVal and GetDefFloatVal give "0" for text that is not of their kind, so
            // "1.5" fails as an integer.
            Assert.Equal("12", Pub.GetDefIntVal("12"));
            Assert.Equal("0", Pub.GetDefIntVal("1.5"));
            Assert.Equal("1.5", Pub.GetDefFloatVal("1.5"));
            Assert.Equal("0", Pub.GetDefFloatVal("x"));

            string dir = Pub.engendertmpdir("Tmp");
            Assert.True(Directory.Exists(dir));
            // engendertmpdir creates the folder and returns it with a trailing separator; with one
            // argument, engendertmpfile uses the Debug folder.
            Assert.Equal(dir + "a.txt", Pub.engendertmpfile("Tmp", "a.txt"));
            Assert.Equal(Pub.engendertmpdir("Debug") + "b.txt", Pub.engendertmpfile("b.txt"));
        }
    }
}
