using System;
using System.Data;
using VELLAVO.Class;
using Xunit;

namespace ClassLibrary.Tests
{
    public class ImportTests
    {
        // A database with one import format: tab-separated, one header line, its PLU fields from the file's columns.
        static DbClass WithFormat(int splitter = 9, int headerlines = 1)
        {
            // The splitter is a character code (9 is tab, 44 is comma). File columns are counted
            // from 1, so exteriorfieldindex 1 is a line's first cell.
            DbClass db = TestDb.Fresh();
            db.PostRows("insert into ConvertDataMain (id, caption, ext, db_type, splitterchar, headerlines) values (1, 'Text', 'txt', 0, "
                + splitter + ", " + headerlines + "), (2, 'Old', 'txp', 0, 9, 0)");
            db.PostRows("insert into ConvertDataItem (parentid, fieldindex, fieldname, exteriorfieldindex, expressions, fieldvalue, fieldtype) values "
                + "(1, 0, 'PLUNo', 1, 0, '', 'System.Int64'), (1, 1, 'name1', 2, 0, '', 'System.String'), "
                + "(1, 2, 'unitprice', 3, 0, '', 'System.Double'), (1, 3, 'weightunit', 4, 0, '', 'System.Int64'), "
                + "(1, 4, 'IngredientsNo', 5, 0, '', 'System.String'), (1, 5, 'SaleMsg', 6, 0, '', 'System.String'), (1, 6, 'ProducedDate', 7, 0, '', 'System.DateTime'), "
                + "(2, 0, 'PLUNo', 1, 0, '', 'System.Int64'), (2, 1, 'name1', 2, 0, '', 'System.String'), (2, 2, 'unitprice', 3, 0, '', 'System.Double')");
            db.PostRows("insert into Weight (WeightNo, WeightName, description) values (1, 'kg', 'kilogram'), (2, 'g', 'gram')");
            return db;
        }

        static FieldItems Format(int index)
        {
            FieldManager formats = new FieldManager();
            formats.Load();
            // Formats keep their load order: 0 is "Text" (.txt) and 1 is "Old" (.txp).
            return formats[index];
        }

        [Fact]
        public void ImportsPlusWithAFieldMapping()
        {
            DbClass db = WithFormat();
            db.PostRows("insert into PLU (PLUNo, name1) values (9, 'Old')");
            FieldManager formats = new FieldManager();
            // The filter string is built only by Load, one "caption|*.ext" pair per format.
            Assert.Equal("", formats.FilterString);
            formats.Load();
            Assert.Equal("Text|*.txt|Old|*.txp", formats.FilterString);
            Assert.Equal(7, formats[0].Count);

            // The last cell of a line is read; each line starts from the mapping, not from the line before.
            formats[0].ImportFormText(TestDb.TempFile("PLU\tName\tPrice\tUnit\r\n1\tApple\t2.50\t2\r\n2\tPear\t3.20\t\tflour\r\n3\tEgg\r\n4\tFig\t\t1\r\n"));
            DataTable plu = TestDb.Plu(db);
            // Four rows, not five: a successful import replaces the PLU table, so PLU 9 is gone.
            Assert.Equal(4, plu.Rows.Count);
            Assert.Equal(2L, plu.Rows[0]["weightunit"]);
            Assert.Equal("Pear", plu.Rows[1]["name1"]);
            Assert.Equal(3.2, plu.Rows[1]["unitprice"]);
            Assert.Equal(0L, plu.Rows[1]["weightunit"]);
            Assert.Equal("Egg", plu.Rows[2]["name1"]);
            Assert.Equal(0.0, plu.Rows[2]["unitprice"]);
            // An empty price cell keeps the Double zero, as an empty whole number keeps "0".
            Assert.Equal(0.0, plu.Rows[3]["unitprice"]);
            Assert.Equal(1L, plu.Rows[3]["weightunit"]);
        }

        [Fact]
        public void TakesTheFieldsFromATablesColumns()
        {
            DbClass db = TestDb.Fresh();
            FieldItems fields = new FieldItems();
            fields.LoadDb(db.ReadRows(new DataTable(), "select PLUNo, name1, unitprice from PLU"));
            Assert.Equal(3, fields.Count);
            Assert.Equal("System.Int64", fields.IndexOf(0).FieldType);
            Assert.Equal("name1", fields.IndexOf(1).FieldName);
            Assert.Equal("System.Double", fields.IndexOf(2).FieldType);
        }

        [Fact]
        public void ImportsOldFixedWidthLinesWithThePriceInCents()
        {
            DbClass db = WithFormat();
            // 18 fixed-width fields, 125 bytes: PLU number, name, unit price in cents, ...
            string line = "  12" + "Apple".PadRight(37) + "    250" + new string(' ', 125 - 48);
            string txp = System.IO.Path.GetTempFileName() + ".txp";
            System.IO.File.WriteAllText(txp, line + "\r\n");
            // The .txp extension alone is enough for the line to be read as fixed-width. "    250"
            // is in cents, so the price is 2.5. The name starts after the 4-character number and
            // fills 37 characters: 4 + 37 + 7 = 48.
            Format(1).ImportFormText(txp);
            Assert.Equal(2.5, TestDb.Plu(db).Rows[0]["unitprice"]);

            FieldItems old = Format(1);
            old.OldDataTxt = true;
            // Setting OldDataTxt reads a file with another extension the same way. Only PLU 13 is
            // left, because this import replaced the table as well.
            old.ImportFormText(TestDb.TempFile(line.Replace("  12", "  13") + "\r\n"));
            DataTable plu = TestDb.Plu(db);
            Assert.Equal(13L, plu.Rows[0]["PLUNo"]);
            Assert.Equal("Apple", plu.Rows[0]["name1"]);
            Assert.Equal(2.5, plu.Rows[0]["unitprice"]);
            // The import clears OldDataTxt again, so it has to be set before each old-format file.
            Assert.False(old.OldDataTxt);
        }

        [Fact]
        public void AddsIngredientsAndSaleMessageRows()
        {
            DbClass db = WithFormat();
            // The Ingredients and SaleMessage rows are linked by llfcode to the PLU number, 3.
            Format(0).ImportFormText(TestDb.TempFile("header\r\n3\tBread\t1.10\t1\tflour\tfresh today\t2024-01-05 08:03\r\n"));
            Assert.Equal("flour", db.GetStr("select Msg from Ingredients where llfcode = 3"));
            Assert.Equal("fresh today", db.GetStr("select caption from SaleMessage where llfcode = 3"));
            // The date is stored with commas between year, month and day.
            Assert.Equal("2024,01,05 08:03", db.GetStr("select ProducedDate from PLU where PLUNo = 3"));
        }

        [Fact]
        public void MapsAWeightUnitGivenByName()
        {
            DbClass db = WithFormat();
            // "g" is looked up by WeightName and becomes WeightNo 2, while a number is kept as it
            // is.
            Format(0).ImportFormText(TestDb.TempFile("header\r\n4\tSalt\t0.90\tg\t\t\t\r\n5\tRice\t1.90\t1\t\t\t\r\n"));
            DataTable plu = TestDb.Plu(db);
            Assert.Equal(2L, plu.Rows[0]["weightunit"]);
            Assert.Equal(1L, plu.Rows[1]["weightunit"]);
        }

        [Fact]
        public void StopsWhenTheProgressHandlerSaysSo()
        {
            DbClass db = WithFormat(44, 0);
            FieldItems format = Format(0);
            int calls = 0;
            // The handler stops the import after the first line. The row already read is still
            // saved.
            format.OnPosition += (int position, int max, ref bool stop) => { calls++; stop = true; };
            format.ImportFormText(TestDb.TempFile("1,Apple,2.50,1,,,\r\n2,Pear,3.20,1,,,\r\n"));
            Assert.Equal(1, calls);
            Assert.Equal(1, TestDb.Plu(db).Rows.Count);
        }

        [Fact]
        public void AFailedImportKeepsTheOldPlus()
        {
            DbClass db = WithFormat();
            db.PostRows("insert into PLU (PLUNo, name1) values (9, 'Old')");
            FieldItems format = Format(0);
            // A throwing handler fails the whole import. Its message boxes are closed by the test,
            // and the PLU table stays as it was.
            format.OnPosition += (int position, int max, ref bool stop) => { throw new InvalidOperationException("stopped"); };
            TestDb.ClosingMessageBoxes(() => format.ImportFormText(TestDb.TempFile("header\r\n1\tApple\t2.50\t1\r\n")));
            Assert.Equal("Old", db.GetStr("select name1 from PLU where PLUNo = 9"));
            Assert.Equal(1, TestDb.Plu(db).Rows.Count);
        }

        [Fact]
        public void DoesNotInsertAPluNumberTwice()
        {
            DbClass db = WithFormat();
            // When a PLU number comes twice, the first line wins and the second is dropped.
            Format(0).ImportFormText(TestDb.TempFile("header\r\n1\tApple\t2.50\t1\t\t\t\r\n1\tPear\t3.20\t1\t\t\t\r\n"));
            DataTable plu = TestDb.Plu(db);
            Assert.Equal(1, plu.Rows.Count);
            Assert.Equal("Apple", plu.Rows[0]["name1"]);
        }
    }
}
