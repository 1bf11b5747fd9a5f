/*
 * Reads every row of the ConvertDataMain table into this list of FieldItems import formats and
 * builds a file-dialog filter string from them. Load passes each row to AddFieldItems, which
 * parses the numeric columns with Convert.ToInt32, has the item load its own data by the parsed
 * id, then appends it. Load does not clear the list first, so a second call appends the rows
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace VELLAVO.Class
{
    public class FieldManager : List<FieldItems> 
    {
        DbClass db1 = new DbClass();

        private void AddFieldItems(DataRow row)
        {
            FieldItems v = new FieldItems();
            v.Id = Convert.ToInt32(row["id"].ToString());
            v.Db_type = Convert.ToInt32(row["db_type"].ToString());
            v.SplitterChar = Convert.ToInt32(row["splitterchar"].ToString());
            v.HeaderLines = Convert.ToInt32(row["headerlines"].ToString());
            v.Caption = row["caption"].ToString();
            v.Ext = row["ext"].ToString();
            v.LoadDb(v.Id);
            base.Add(v);
        }

        public void Load()
        {
            DataTable dt = new DataTable();
            dt = db1.ReadRows(dt, "select * from ConvertDataMain");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow v = dt.Rows[i];
                AddFieldItems(v);
            }
        }
        //---------格式串-------
        public string FilterString
        {
            get
            {
                string filterStr = "";
                for (int i = 0; i < this.Count; i++)
                {
                    FieldItems fi = this[i];
                    filterStr += fi.Caption + "|*." +fi.Ext + "|";
                }
                // Drops the trailing "|": formats A/txt and B/csv give "A|*.txt|B|*.csv"; with no
                // formats the string stays empty and is returned as is.
                if (filterStr.Length > 0) filterStr = filterStr.Substring(0, filterStr.Length - 1);
                return filterStr;
                
            }

        }
    }
}
