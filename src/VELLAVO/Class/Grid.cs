/*
 * Keeps per-table grid column settings in memory and in two database tables: a header table with
 * one row per table name and a child table with one row per column. GridColumnManager.Load
 * rebuilds the whole list from both tables, while Save rewrites the header row and every column
 * row of a single table. Lookups by table name or by FieldNameEx ignore case and return the first
 * match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace VELLAVO.Class
{
    /// <summary>
    /// One grid column, with empty strings, zero and false as its defaults.
    /// </summary>
    public class GridColumnItem
    {
        public string FieldNameEx
        {
            get { return fieldnameex; }
            set { fieldnameex = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string FieldName
        {
            get { return fieldname; }
            set { fieldname = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
        private int id = 0;
        private string fieldname = "";
        private string fieldnameex = "";
        private bool visible = false;
    };

    /// <summary>
    /// The columns of one table, tied to its header row by Id and TableName.
    /// </summary>
    public class GridColumnItems : List<GridColumnItem>
    {
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string TableName
        {
            get { return tablename; }
            set { tablename = value; }
        }

        /// <summary>
        /// Appends without checking for duplicates, so IndexOf returns the earliest of two equal
        /// FieldNameEx values.
        /// </summary>
        public void Add(int id, string fieldname, string fieldnameex, bool visible)
        {
            GridColumnItem gridItem = new GridColumnItem();
            gridItem.Visible = visible;
            gridItem.Id = id;
            gridItem.FieldName = fieldname;
            gridItem.FieldNameEx = fieldnameex;
            base.Add(gridItem);
        }

        /// <summary>
        /// Compares upper-cased FieldNameEx, not FieldName, so "price" finds an item whose
        /// FieldNameEx is "PRICE". It returns null when nothing matches, and fieldname must not be
        /// null.
        /// </summary>
        public GridColumnItem IndexOf(string fieldname)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].FieldNameEx.ToUpper() == fieldname.ToUpper())
                {
                    return this[i];
                }
            }
            return null;
        }

        private int id = 0;
        private string tablename = "";
    }


    public class GridColumnManager: List<GridColumnItems>
    {
        /// <summary>
        /// The list is added to the manager before it is filled, so a table with no column rows
        /// still gets an empty entry. Every loaded column starts hidden.
        /// </summary>
        private void LoadGridColumnItems(int id, string tablename, DataTable tb)
        {
            GridColumnItems gridColumnItems = new GridColumnItems();
            gridColumnItems.Id = id;
            gridColumnItems.TableName = tablename;
            this.Add(gridColumnItems);
            for (int i = 0; i < tb.Rows.Count; i++)
            {
                DataRow dr = tb.Rows[i];
                gridColumnItems.Add(Convert.ToInt32(dr["id"].ToString(), 10),
                    dr["FieldName"].ToString(),
                    dr["FieldNameEx"].ToString(),false);
            }
        }

        /// <summary>
        /// Unlike GridColumnItems.IndexOf, this never returns null: an unknown name yields a new,
        /// empty list with Id 0 that is not added to the manager.
        /// </summary>
        public GridColumnItems IndexOf(string tablename)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].TableName.ToUpper() == tablename.ToUpper())
                {
                    return this[i];
                }
            }
            GridColumnItems g = new GridColumnItems();
            g.TableName = tablename;
            return g;
        }
        public void Load()
        {
            // Clearing first makes a second Load replace the list rather than append to it.
            this.Clear();
            DataTable dt = new DataTable();
            dt = db1.ReadRows(dt, "select * from GridColumnItems order by id");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                int id = Convert.ToInt32(dr["id"].ToString(),10);
                string tablename = dr["tablename"].ToString();

                DataTable dt1 = new DataTable();
                // Column rows are matched to the header by table name, not by header id, and are
                // read in id order.
                dt1 = db1.ReadRows(dt1, "select * from GridColumnItem where tablename = " + Pub.QuotedStr(tablename) + " order by id");
                LoadGridColumnItems(id, tablename, dt1);
            }
        }
        public void Save(GridColumnItems e)
        {
            db1.DeleteRows("delete from GridColumnItems where tablename = " + Pub.QuotedStr(e.TableName));
            db1.PostRow("insert into GridColumnItems (id,tablename) Values(" 
                + e.Id.ToString() + "," + Pub.QuotedStr(e.TableName) + ")");

            db1.DeleteRows("delete from GridColumnItem where tablename = " + Pub.QuotedStr(e.TableName));
            // Each column row gets its list position as id, so three saved columns are stored with
            // ids 0, 1 and 2 whatever ids they had; pid carries the owner's Id.
            for (int i = 0; i < e.Count; i++)
            {
                GridColumnItem gc = e[i];
                db1.PostRow("insert into GridColumnItem (id,tablename,FieldName,FieldNameEx,Visible,pid) Values("
                    + i.ToString() + "," +
                    Pub.QuotedStr(e.TableName) + "," +
                    Pub.QuotedStr(gc.FieldName) + "," +
                    Pub.QuotedStr(gc.FieldNameEx) + ", 0 ," +
                    e.Id.ToString() + ")");
            }
        }

        DbClass db1 = new DbClass();
    }


}
