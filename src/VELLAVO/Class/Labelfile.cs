/*
 * Builds a numbered list of the label files in the directory returned by
 * Pub.engendertmpdir("Label"). Execute is the public entry point and reloads the list each time it
 * is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace VELLAVO.Class
{
    public class LabelItem
    {
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string LabelName
        {
            get { return labelname; }
            set { labelname = value; }
        }

        public string LabelCaption
        {
            get { return labelcaption; }
            set { labelcaption = value; }
        }
        private int id = 0;
        private string labelname = String.Empty;
        private string labelcaption = string.Empty;
    };

    public class LabelFiles : List<LabelItem>
    {
        private void AddLabel(int id, string labelname, string labelcaption)
        {
            LabelItem item = new LabelItem();
            item.LabelCaption = labelcaption;
            item.LabelName = labelname;
            item.Id = id;
            this.Add(item);
        }

        /// <summary>
        /// Reads only the top level of the directory, and files keep the order GetFiles returns.
        /// The extensions .tbl, .gz and .tbz match in any case.
        /// </summary>
        private void LoadLabelFiles()
        {
            string path = Pub.engendertmpdir("Label");
            Clear();
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);
            System.IO.FileInfo[] fifiles = di.GetFiles();
            // Numbering counts only matching files, so a.tbl, b.txt and c.GZ yield ids 1 and 2.
            // LabelName holds the full path and LabelCaption the bare file name.
            int number = 1;
            for (int i = 0; i < fifiles.Length; i++)
            {
                if ((fifiles[i].Extension.ToUpper() == ".TBL") 
                || (fifiles[i].Extension.ToUpper() == ".GZ") 
                || (fifiles[i].Extension.ToUpper() == ".TBZ"))
                {
                    AddLabel(number, fifiles[i].FullName, fifiles[i].Name);
                    number++;
                }
            }
        }
        public void Execute()
        {
            LoadLabelFiles();
        }
        public LabelFiles():base()
        {
        }
    }
}
