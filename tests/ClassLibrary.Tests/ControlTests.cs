/*
 * Exercises the toolbar control, the hotkey panel, the grid save helpers and the editor-enabling
 * helper without any real user input. Toolbar items are clicked through PerformClick, and mouse
 * and key input is fed in by invoking the controls' protected On handlers through reflection.
 * Tests that touch data start from TestDb.Fresh. The panel test also passes state through the
 * keyboard file written under the program's temporary folder and through the Hotkey table filled
 * by a restore.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VELLAVO.Class;
using Xunit;

namespace ClassLibrary.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Looks the item up by name in the bar's first child, which the tests treat as its
        /// ToolStrip; an unknown name yields null, so a misspelt name fails at the caller's cast or
        /// call.
        /// </summary>
        static ToolStripItem Button(controlbar bar, string name)
        {
            return ((ToolStrip)bar.Controls[0]).Items[name];
        }

        // Raises a protected event handler of a control, as Windows Forms does for mouse and key input.
        static void Raise(Control control, string handler, EventArgs e)
        {
            // The method is looked up on Control, but Invoke dispatches virtually, so an override
            // such as PanelLayout's runs.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Presses at (x1, y1), moves with the left button held to (x2, y2) and releases there, all
        /// in the panel's client coordinates; only the press and release count one click.
        /// </summary>
        static void Drag(PanelLayout panel, int x1, int y1, int x2, int y2)
        {
            Raise(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            Raise(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
            Raise(panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
        }

        [Fact]
        public void ControlbarButtonsRaiseTheirEvents()
        {
            controlbar bar = new controlbar();
            string raised = "";
            // Each handler appends the sender item's Name and a space, so the string records the
            // click order, which the assertion below compares.
            EventHandler note = (sender, e) => raised += ((ToolStripItem)sender).Name + " ";
            bar.OnRefresh += note; bar.OnAppend += note; bar.OnEdit += note; bar.OnSave += note; bar.OnCancel += note;
            bar.OnDelete += note; bar.OnFirst += note; bar.OnPrevious += note; bar.OnNext += note; bar.OnLast += note;
            bar.OnSend += note; bar.OnClose += note; bar.OnDetect += note; bar.OnOpen += note; bar.OnSetting += note;
            bar.OnSaveAs += note;
            Keys searched = Keys.None;
            bar.OnMyKeyDown += (sender, e) => searched = e.KeyCode;

            // The last four follow the append lock seen in the next test: newbtn enables savebtn
            // and Cancelbtn, and editbtn is clicked only after Cancelbtn frees it again.
            string[] names = { "refreshbtn", "firstbtn", "previousbtn", "nextbtn", "lastbtn", "sendbtn", "deletebtn", "detectbutton",
                "openBtn", "settingbtn", "SaveAsBtn", "closebtn", "newbtn", "savebtn", "Cancelbtn", "editbtn" };
            // PerformClick fires only for an available item, so openBtn, which starts hidden here,
            // is shown before the loop.
            Button(bar, "openBtn").Visible = true;
            foreach (string name in names) Button(bar, name).PerformClick();
            Assert.Equal(string.Join(" ", names) + " ", raised);

            // Keys go to the inner TextBox; a letter leaves searched at None and only Enter
            // reaches OnMyKeyDown.
            ToolStripTextBox search = (ToolStripTextBox)Button(bar, "searchentryedt1");
            Raise(search.TextBox, "OnKeyDown", new KeyEventArgs(Keys.A));
            Assert.Equal(Keys.None, searched);
            Raise(search.TextBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal(Keys.Enter, searched);
        }

        [Fact]
        public void AppendAndEditLockTheBarAndItsGridUntilCancelOrSave()
        {
            controlbar bar = new controlbar();
            gridcontrol grid = new gridcontrol();
            bar.GridControl = grid;
            bar.OnAppend += delegate { };
            bar.OnEdit += delegate { };
            bar.OnCancel += delegate { };

            // Appending sets IsAppend, disables the linked grid, editbtn and closebtn, and enables
            // savebtn.
            Button(bar, "newbtn").PerformClick();
            Assert.True(bar.IsAppend);
            Assert.False(grid.Enabled);
            Assert.False(Button(bar, "editbtn").Enabled);
            Assert.False(Button(bar, "closebtn").Enabled);
            Assert.True(Button(bar, "savebtn").Enabled);

            // Cancel undoes all of it: IsAppend clears, the grid and editbtn come back and savebtn
            // is disabled again.
            Button(bar, "Cancelbtn").PerformClick();
            Assert.False(bar.IsAppend);
            Assert.True(grid.Enabled);
            Assert.True(Button(bar, "editbtn").Enabled);
            Assert.False(Button(bar, "savebtn").Enabled);

            // Edit locks the grid like append but leaves IsAppend false; SaveOk ends the edit and
            // re-enables the grid and newbtn.
            bar.Edit();
            Assert.False(bar.IsAppend);
            Assert.False(grid.Enabled);
            bar.SaveOk();
            Assert.True(grid.Enabled);
            Assert.True(Button(bar, "newbtn").Enabled);
        }

        [Fact]
        public void ControlbarShowsWhatItsSwitchesSayInItsLanguage()
        {
            // The bar sits on a shown form because Visible reads false for any control whose
            // parents are not shown, so the true assertions need it.
            using (Form form = new Form())
            {
                controlbar bar = new controlbar();
                form.Controls.Add(bar);
                form.Show();
                Assert.False(bar.VisibleSearch);
                bar.VisibleSearch = true;
                bar.SendVisible = false;
                bar.IsDetect = false;
                Assert.True(bar.VisibleSearch);
                Assert.False(bar.SendVisible);
                Assert.False(Button(bar, "detectbutton").Visible);
                Assert.True(bar.EditVisible);

                // After Loadlanguage, newbtn's text is whatever systemstringdefine1 holds for
                // "newbtn.Text", while the search label gets its built-in caption.
                bar.Loadlanguage();
                Assert.Equal(Pub.systemstringdefine1.IndexOf("newbtn.Text"), Button(bar, "newbtn").Text);
                Assert.Equal("搜索", Button(bar, "searchentrylbl1").Text);
            }
        }

        [Fact]
        public void PanelLayoutLoadsDrawsAndSelectsItsKeys()
        {
            DbClass db = TestDb.Fresh();
            // One PLU, number 1, lets the hotkey restore below find a product for code 000001.
            db.PostRows("insert into PLU (PLUNo, name1, unitprice) values (1, 'Apple', 2.5)");
            File.WriteAllText(Pub.engendertmpfile("Hotkeyfile.txt"), "0;8;14\n");
            PackageData package = new PackageData();
            // The first line fills key index 0 with PLU 1; the second names code 000000, which has
            // no PLU, so key index 1 stays empty.
            Assert.True(package.RestoreDb(QuanotraLs2Dll.tcmdname.U_UploadHotkey, TestDb.TempFile("1\t000001\t0\n2\t000000\t0\n")));

            DataTable hotkeys = db.ReadRows(new DataTable(), "select * from Hotkey");
            // 8 rows by 14 columns give the 112 keys that both the Hotkey table and the panel
            // hold.
            Assert.Equal(112, hotkeys.Rows.Count);
            PanelLayout panel = new PanelLayout { RowsCount = 8, ColumnsCount = 14 };
            Assert.Equal(112, panel.Buttons.Count);
            panel.LoadFormDb(hotkeys);
            Assert.Equal("Apple", panel.Buttons[0].UpCaption);
            Assert.Equal(2.5, panel.Buttons[0].UpPrice);
            Assert.False(panel.Buttons[0].IsLine);
            Assert.Equal("", panel.Buttons[1].UpCaption);

            // The download file has two lines per key, 2 × 112 = 224.
            string[] lines = File.ReadAllLines(package.ExecuteDownFile(QuanotraLs2Dll.tcmdname.downHotkey, hotkeys));
            Assert.Equal(224, lines.Length);
            Assert.Equal("0\t1\t0", lines[0]);

            panel.Size = new Size(800, 500);
            // The drag from (60, 10) to (110, 60) selects the keys it crosses; the pixel at (60,
            // 20) is painted in the selection colour, while (10, 20) keeps white.
            Drag(panel, 60, 10, 110, 60);
            using (Bitmap bmp = new Bitmap(800, 500))
            {
                panel.DrawToBitmap(bmp, new Rectangle(0, 0, 800, 500));
                Assert.Equal(Color.LightSteelBlue.ToArgb(), bmp.GetPixel(60, 20).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(10, 20).ToArgb());
            }

            // A code with no PLU behind it is not saved, and the keyboard file keeps all its lines.
            package.RestoreDb(QuanotraLs2Dll.tcmdname.U_UploadHotkey, TestDb.TempFile("1\t000009\t0\n"));
            Assert.Equal(113, File.ReadAllLines(Pub.engendertmpfile("Hotkeyfile.txt")).Length);
        }

        [Fact]
        public void DragSelectsTheKeysItCrosses()
        {
            // Keys are placed in the control's own coordinates, wherever the control stands.
            PanelLayout panel = new PanelLayout { Location = new Point(40, 20), RowsCount = 2, ColumnsCount = 3 };
            // A drag along y = 10 from x = 10 to 60 crosses two keys of the top row; Buttons[3],
            // first of the second row, stays unselected.
            Drag(panel, 10, 10, 60, 10);
            Assert.Equal(2, panel.SelectedButtons.Count);
            Assert.True(panel.Buttons[1].Selected);
            Assert.False(panel.Buttons[3].Selected);

            // A new drag replaces the old selection and may run from bottom-right to top-left; it
            // covers columns 1 and 2 of both rows, listed in index order 1, 2, 4, 5.
            Drag(panel, 120, 70, 60, 10);
            Assert.Equal(new[] { panel.Buttons[1], panel.Buttons[2], panel.Buttons[4], panel.Buttons[5] }, panel.SelectedButtons);
            // Moving with no button held neither starts nor changes a selection.
            Raise(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
            Assert.Equal(4, panel.SelectedButtons.Count);
        }

        [Fact]
        public void PreprintDrawsTheKeysAndTheOutline()
        {
            PanelLayout panel = new PanelLayout { RowsCount = 2, ColumnsCount = 2 };
            panel.Buttons[3].UpBackColor = Color.Red;
            using (Bitmap bmp = new Bitmap(400, 400))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Key 3, the bottom-right one of the 2 × 2 grid, comes out red at (118, 118), key
                // 0's area is white, (100, 39) is on the black outline, and (250, 250) lies
                // outside everything drawn, so it keeps a new Bitmap's alpha of 0.
                panel.Preprint(g, 10, 10, 50, 50, 0, 0, 20, 20, 0, false);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(118, 118).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(60, 60).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(100, 39).ToArgb());
                Assert.Equal(0, bmp.GetPixel(250, 250).A);
            }
        }

        [Fact]
        public void InvalidKeysAreNotValid()
        {
            PanelLayout panel = new PanelLayout();
            // GetValidIndex gives 0 for a usable key and -1 for one listed in the comma-separated
            // InvalidVal; "3,5" rejects 5 but not 4, and an empty list rejects nothing.
            Assert.Equal(0, panel.GetValidIndex(0));
            panel.InvalidVal = "3,5";
            Assert.Equal(-1, panel.GetValidIndex(5));
            Assert.Equal(0, panel.GetValidIndex(4));
            panel.InvalidVal = "";
            Assert.Equal(0, panel.GetValidIndex(5));
        }

        static DataGridView Grid()
        {
            // AllowUserToAddRows is off, so the grid holds just the two rows added below, with no
            // empty new-entry row.
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add("no", "No.");
            grid.Columns.Add("name", "Name");
            grid.Columns.Add("hidden", "Hidden");
            grid.Columns[0].DataPropertyName = "PLUNo";
            grid.Columns[1].DataPropertyName = "name1";
            grid.Columns[2].Visible = false;
            grid.Rows.Add(1, "Apple", "x");
            grid.Rows.Add(2, "Pear", "y");
            return grid;
        }

        [Fact]
        public void GridHelpersSaveColumnsRowsAndQueries()
        {
            DataGridView grid = Grid();
            grid.Columns[1].Width = 170;
            // Widths are restored by column even after the hidden column is removed, so the saved
            // config does not need the grid's exact column set.
            Pub.SaveGridConfig(grid, "plu.grid");
            grid.Columns[1].Width = 20;
            grid.Columns.Remove("hidden");
            Pub.LoadGridConfig(grid, "plu.grid");
            Assert.Equal(170, grid.Columns[1].Width);

            string txt = Path.GetTempFileName() + ".txt";
            // A .txt save writes only visible columns, tab-separated and with no header.
            Assert.True(Pub.SaveText(txt, grid));
            Assert.Equal(new[] { "1\tApple", "2\tPear" }, File.ReadAllLines(txt));
            string xls = Path.GetTempFileName() + ".xls";
            // An .xls save also writes a .txt beside it; both begin with a header built from the
            // DataPropertyName values.
            Assert.True(Pub.SaveText(xls, grid));
            Assert.Equal(new[] { "PLUNo\tname1", "1\tApple", "2\tPear" }, File.ReadAllLines(xls.Replace(".xls", ".txt")));
            Assert.Equal("PLUNo\tname1", File.ReadAllLines(xls)[0]);
            // An empty cell is written empty; the row for a new entry is left out.
            grid.AllowUserToAddRows = true;
            grid.Rows[1].Cells[1].Value = null;
            Assert.True(Pub.SaveText(txt, grid));
            Assert.Equal(new[] { "1\tApple", "2\t" }, File.ReadAllLines(txt));

            DbClass db = TestDb.Fresh();
            db.PostRows("create table Flags (no INTEGER, on_ BOOLEAN); insert into Flags values (1, 1), (2, 0)");
            string flags = Path.GetTempFileName();
            // SaveTxt writes each cell followed by a tab, so every line ends in a tab; the BOOLEAN
            // column comes out as 1 and 0.
            Assert.True(Pub.SaveTxt(flags, "select no, on_ from Flags order by no"));
            Assert.Equal(new[] { "1\t1\t", "2\t0\t" }, File.ReadAllLines(flags));

            GridColumnItems columns = new GridColumnItems { Id = 1, TableName = "PLU" };
            columns.Add(0, "PLUNo", "No.", true);
            columns.Add(1, "name1", "Name", true);
            GridColumnItems departments = new GridColumnItems { Id = 2, TableName = "DepartMent" };
            departments.Add(0, "DepartmentName", "Department", true);
            GridColumnManager manager = new GridColumnManager();
            manager.Save(columns);
            manager.Save(departments);
            manager.Load();
            // Lookup by table name ignores case, since "plu" finds the PLU set, and columns are
            // found by caption; a table with no saved set gives an empty list rather than null.
            Assert.Equal("name1", manager.IndexOf("plu").IndexOf("Name").FieldName);
            Assert.Single(manager.IndexOf("DepartMent"));
            Assert.Empty(manager.IndexOf("Group"));
        }

        [Fact]
        public void EditorsFollowTheModeAndTheirTags()
        {
            Panel form = new Panel();
            TextBox plain = new TextBox(), key = new TextBox { Tag = "1" }, fixedBox = new TextBox { Tag = "2" };
            Panel kept = new Panel { Tag = "99" };
            TextBox inKept = new TextBox();
            kept.Controls.Add(inKept);
            form.Controls.AddRange(new Control[] { plain, key, fixedBox, kept });

            // In edit mode, tag "1" editors are disabled and shaded InactiveCaption, and tag "2"
            // editors are disabled too.
            Pub.IsControlsEanbled(form, ControlOption.coEdit);
            Assert.True(plain.Enabled);
            Assert.False(key.Enabled);
            Assert.False(fixedBox.Enabled);
            Assert.Equal(SystemColors.InactiveCaption, key.BackColor);

            // Append mode frees tag "1" editors and gives them the Window colour, while tag "2"
            // stays disabled.
            Pub.IsControlsEanbled(form, ControlOption.coAppend);
            Assert.True(key.Enabled);
            Assert.False(fixedBox.Enabled);
            Assert.Equal(SystemColors.Window, key.BackColor);

            // Browse disables the plain editors, but the panel tagged "99" is passed over, so its
            // child keeps Enabled.
            Pub.IsControlsEanbled(form, ControlOption.coBrowse);
            Assert.False(plain.Enabled);
            Assert.False(key.Enabled);
            Assert.True(inKept.Enabled);
        }
    }
}
