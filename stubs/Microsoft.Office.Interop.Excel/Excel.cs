// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host program, not rebuilt here): the
// members FieldItems.cs calls; it reads no file.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public bool Visible { get; set; }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>
        /// Does nothing in this stub, whereas Excel's Quit closes the Excel application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Open(string filename, params object[] options)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        private readonly Sheets sheets = new Sheets();

        public Sheets Sheets
        {
            get { return sheets; }
        }

        public void Close(params object[] options)
        {
        }
    }

    // The stand-in's workbook holds one sheet, whatever the number asked for (Excel counts from 1).
    public class Sheets
    {
        private readonly Worksheet first = new Worksheet("Sheet1");

        public Worksheet this[int index]
        {
            get { return first; }
        }
    }

    public class Worksheet
    {
        public Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
