/*
 * Imports PLU records into the database from a delimited text file or an Excel workbook, using
 * this list of field mappings to decide which source column fills which PLU column. The mapping
 * list is filled by one of the LoadDb overloads. ImportFormText then reads the file and opens a
 * transaction. It empties the PLU, Ingredients and SaleMessage tables and passes each data row to
 * one of the two ImportToData overloads. Each overload builds an INSERT … SELECT … WHERE NOT
 * EXISTS statement, plus side inserts into Ingredients and SaleMessage, and runs them through the
 * shared DbClass instance. The FieldValue of each mapping acts as the default value when the
 * source column is blank. Progress is reported through OnPosition, whose ref flag lets the
 * listener stop the import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Globalization;

namespace VELLAVO.Class
{
    /// <summary>
    /// An ordered list of field mappings. The list order sets the column order of the generated
    /// INSERT, and each item's FieldValue holds its default value between rows.
    /// </summary>
    public class FieldItems : List<FieldItem>
    {
        /// <summary>
        /// Every read, insert, delete and transaction call in this class goes through this one
        /// instance, so the side inserts and the PLU insert all share its transaction.
        /// </summary>
        DbClass db1 = new DbClass();
        ExpressionsManager em1 = new ExpressionsManager();
        private int id=0;
        private int db_type = 0;
        private int splitterchar = 0;
        private int headerlines = 0;
        private string caption="";
        private string ext="";

        /// <summary>
        /// Called once per imported row with the row position, the row total and a ref flag.
        /// Setting the flag to true ends the row loop, and the rows already written are still
        /// committed.
        /// </summary>
        private OnEventPosition onposition = null;
        /// <summary>
        /// While true, ImportFormText treats the file as old fixed-width data, whatever its
        /// extension. ImportFormText clears the flag when it finishes, so it applies to one import
        /// only.
        /// </summary>
        public bool oldDataTxt = false;//兼容老格式Txt
        public event OnEventPosition OnPosition
        {
            add { onposition += value; }
            remove { onposition -= value; }
        }
        public bool OldDataTxt
        {
            get { return oldDataTxt; }
            set { oldDataTxt = value; }
        }
        public string Ext
        {
            get { return ext; }
            set { ext= value; }
        }
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public int HeaderLines
        {
            get { return headerlines; }
            set { headerlines = value; }
        }
        /// <summary>
        /// Holds a character code, not a character, and is cast to char wherever rows are split or
        /// joined. For example, 9 splits on tabs.
        /// </summary>
        public int SplitterChar
        {
            get { return splitterchar; }
            set { splitterchar = value; }
        }
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public int Db_type
        {
            get { return db_type; }
            set { db_type = value; }
        }
        //--------------新添加的数据--------------
        public void AddFieldItem(  int fieldindex
                                ,  string fieldname
                                ,  int exteriorfieldindex
                                ,  string exteriorfieldname
                                ,  ExpressionsOption expressions
                                ,  string fieldvalue
                                ,  string fieldtype )
        {
            // The FieldValue stored here serves later as the default that ImportToData falls back
            // on when the source column is blank.
            FieldItem v = new FieldItem ();
            v.FieldIndex = fieldindex;
            v.FieldName = fieldname;
            v.ExteriorFieldIndex = exteriorfieldindex;
            v.ExteriorFieldName = exteriorfieldname;
            v.Expressions = expressions;
            v.FieldValue = fieldvalue;
            v.FieldType = fieldtype;
           
            base.Add(   v);
        }
        //-----------通过字段索引查找子里表-------------------
        public FieldItem IndexOf(int FieldIndex)
		{
			// Linear search that returns the first item whose FieldIndex matches, or null if none
			// does. It takes an int, unlike List.IndexOf, which takes an item and returns a
			// position.
			for (int i = 0; i<this.Count ; i++)
			{
				if (this[i].FieldIndex == FieldIndex)
				{
					return this[i];
				}
			}
			return null;
		}
        //-----------加载PLU数据--------------
        public void LoadDb(DataTable dt)
        {

            // Appends one mapping per column without clearing the list first, so calling this
            // twice duplicates the entries. Each mapping gets ExteriorFieldIndex 0 and a blank
            // default. The type string comes from DataType.ToString(), for example "System.String"
            // or "System.Int64", which are the names the import switches compare against.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string fieldname = dt.Columns[i].ToString();
                AddFieldItem(i, fieldname, 0, "", ExpressionsOption.eoNull, "", dt.Columns[i].DataType.ToString());
            }

        }
        public void LoadDb(int id)
        {
            // Clears first, so the list holds only the mappings stored under this parent id. Each
            // numeric column goes through Convert.ToInt32 on its text, and a blank or non-numeric
            // value throws out of this method.
            this.Clear();

            DataTable dt = new DataTable();
            dt = db1.ReadRows(dt, "select * from ConvertDataItem where parentid = " + id.ToString());
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow v = dt.Rows[i];
                AddFieldItem(
                    Convert.ToInt32(v["fieldindex"].ToString()),
                    v["fieldname"].ToString(),
                    Convert.ToInt32(v["exteriorfieldindex"].ToString()),
                    "",
                    (ExpressionsOption)Convert.ToInt32(v["expressions"].ToString()),
                    v["fieldvalue"].ToString(),
                    v["fieldtype"].ToString()
                    );


            }
        }
        /// <summary>
        /// Converts an old fixed-width line into tab-separated text. A line that already holds a
        /// tab or a comma is returned unchanged. The check uses IndexOf &gt; 0, so a tab or comma
        /// at the very first position does not count.
        /// </summary>
        string ConvTxpStr(string valStr)
        {
            if (valStr.IndexOf("\t") > 0)
            {
                return valStr;
            }
            else if (valStr.IndexOf(",") > 0)
            {
                return valStr;
            }
            else
            {
                // Eighteen field widths in bytes, taken in order from the start of the line. They
                // total 125 bytes, so a shorter line throws IndexOutOfRangeException, which
                // ImportToData catches and turns into a return of 0.
                int[] arry = new int[] { 4, 37, 7, 11, 3, 9, 2, 3, 7, 4, 2, 7, 3, 4, 4, 10, 4, 4 };//为了兼容原来的数据格式
                string listcalc = "";

                int offset = 0;
                // The widths are counted in bytes of the system default encoding, not in
                // characters. A multi-byte character can therefore be split across two fields.
                byte[] bytest = Encoding.Default.GetBytes(valStr);
                for (int i = 0; i < arry.Length; i++)
                {
                    int thislen = arry[i];
                    byte[] TempBytes = new byte[thislen];
                    for (int j = 0; j < thislen; j++)
                    {
                        TempBytes[j] = bytest[offset + j];
                    }
                    offset += thislen;
                    // Each slice is trimmed and followed by a tab. For example, the first 4 bytes
                    // "12  " become "12\t".
                    listcalc += Encoding.Default.GetString(TempBytes).Trim() + '\t';
                }
                // Removes the trailing tab that the last field added.
                listcalc = listcalc.Substring(0, listcalc.Length - 1);
                return listcalc;
            }
        }
        //--------------数值文本转为SQL数值--------
        private static string SqlNumber(string valStr)
        {
            // Normalises a decimal comma before parsing. For example, " 12,50 " becomes "12.50"
            // and is returned as "12.50", because decimal keeps the scale. Blank text throws, and
            // so does text with both separators: "1,234.5" becomes "1.234.5", which does not
            // parse.
            decimal d = decimal.Parse(valStr.Trim().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture);
            return d.ToString(CultureInfo.InvariantCulture);
        }
        //--------------以字符串导入数据--------
        int ImportToData(string val, bool bOldData,UnitWeightItems unitweight)
        {
            //数据字符串是有顺序的，指字段定义的先后。
            string[] mapping = new string[this.Count];
            // Saves every default so the finally block can restore them. The loop below overwrites
            // FieldValue on the shared items with this row's data, and without the restore the
            // next row would see the previous row's values as its defaults.
            for (int i = 0; i < this.Count; i++) mapping[i] = this[i].FieldValue;
            try
            {
                string plu_sql = "insert into PLU (";

				string newVal = val;
                // Old data is first converted to tab-separated text. The split below still uses
                // SplitterChar.
                if (bOldData)
                {
                    newVal = ConvTxpStr(val);
                }

                // Source columns are found by position: ExteriorFieldIndex is 1-based, so 3 reads
                // vals[2], and 0 means the column never comes from the row.
                string[] vals = newVal.Split((char)splitterchar);
                for (int i = 0; i < this.Count; i++)
                {
                    FieldItem fl = this[i];
					// Blank defaults are first replaced per type: "0" for integer types and "0.00"
					// for Double.
					switch (fl.FieldType.Trim())
					{
						case "System.Integer":
						case "System.Int64":
							if (fl.FieldValue.Trim() == "") fl.FieldValue = "0";
							break;
						case "System.String":
							if (fl.FieldValue.Trim() == "") fl.FieldValue = "";
							break;
						case "System.Double":
							if (fl.FieldValue.Trim() == "") fl.FieldValue = "0.00";
							break;
						case "System.DateTime":
							DateTime dt = new DateTime();
							try
							{
								// Uses the mapped source column if it is in range and not blank,
								// and otherwise the default. If parsing fails, the current time is
								// used instead.
								dt = Convert.ToDateTime(fl.ExteriorFieldIndex > 0 && fl.ExteriorFieldIndex <= vals.Length && vals[fl.ExteriorFieldIndex - 1].Trim() != "" ? vals[fl.ExteriorFieldIndex - 1] : fl.FieldValue);
							}
							catch
							{
								dt = System.DateTime.Now;
							}

							// Writes the date as a four-digit year, comma, two-digit month, comma,
							// two-digit day, then a space and HH:mm.
							fl.FieldValue = string.Format("{0,4:0000}", dt.Year) + ","
								+ string.Format("{0,2:00}", dt.Month) + ","
								+ string.Format("{0,2:00}", dt.Day)
								+ " " + string.Format("{0,2:00}", dt.Hour) + ":"
								+ string.Format("{0,2:00}", dt.Minute);
							// Skips the source-column assignment below, because the date has
							// already been taken from the row and formatted.
							continue;
						default:        //字符串
							break;
					}
					//设置一下等于0的时候不赋值
					//设置字段等于某个值得时候不赋值
					if (fl.ExteriorFieldIndex > 0)
					{
						if (fl.ExteriorFieldIndex <= vals.Length)
						{
							string s = vals[fl.ExteriorFieldIndex - 1];
							// A non-blank source value always wins. A blank one still replaces the
							// default, except when the default is "0", or "0.00" on a Double
							// field. For example, a blank source over a String default "N/A" gives
							// "", but a blank over an Int64 default "0" keeps "0".
							if (s.Trim() != "" || (fl.FieldValue != "0" && (fl.FieldValue != "0.00" || fl.FieldType.Trim() != "System.Double")))
							{
								fl.FieldValue = s;
							}
						}
					}
                }

                // Position of the PLUNO mapping. It stays 0 if no field is named PLUNO, and then
                // the first field serves as the record key.
                int j2 = 0; //代码
                for (int i = 0; i < this.Count; i++)
                {
                    plu_sql += this[i].FieldName+",";
                    if (this[i].FieldName.Trim().ToUpper() == "PLUNO") j2 = i;
                }
                // The statement takes the form INSERT … SELECT v1,v2,… WHERE NOT EXISTS, so the
                // values are appended below in the same field order as this column list.
                plu_sql = plu_sql.Substring(0, plu_sql.Length - 1) + ") SELECT ";
                for (int i = 0; i < this.Count; i++)
                {
                    FieldItem fi = this[i];

                    // The ingredient text goes into its own table, keyed by the PLU number. The
                    // line count is the number of '\n'-separated parts, so "a\nb" stores 2 lines
                    // and a length of 3.
                    if (fi.FieldName.Trim().ToUpper() == "INGREDIENTSNO")
                    {
                        string msg1;
                        string s1 = fi.FieldValue.Trim();
                        // Commas and single quotes are removed from the stored text before it is
                        // quoted.
                        s1 = s1.Replace(",", "");
                        s1 = s1.Replace("'", "");
                        msg1 = "insert into Ingredients (llfcode,line,totallen,Msg,id) Select ";
                        string s;
                        s = msg1 + Pub.QuotedStr(this[j2].FieldValue) + ","
                                 + Convert.ToString(s1.Split('\n').Length) + ","
                                 + Convert.ToString(s1.Length) + ","
                                 + Pub.QuotedStr(s1)
                                 + ",0 WHERE NOT EXISTS(SELECT * FROM Ingredients WHERE llfcode="
                                 + SqlNumber(this[j2].FieldValue)
                                 + ")";
                        try
                        {
                            // A failure of this side insert is ignored and does not stop the PLU
                            // insert. The insert also runs before the PLU insert, and it is
                            // skipped when a row for this PLU number already exists.
                            db1.PostRow(s);
                        }
                        catch
                        {
                        }
                    }
                    //接口添加
                    if (fi.FieldName.Trim().ToUpper() == "SALEMSG")
                    {
                        string msg;
                        string s2 = fi.FieldValue.Trim();
                        s2 = s2.Replace(",", "");
                        s2 = s2.Replace("'", "");
                        msg = "insert into SaleMessage (llfcode,lines,totallen,caption,idx) Select ";
                        string s;
                        s = msg + Pub.QuotedStr(this[j2].FieldValue) + ","
                                 + Convert.ToString(s2.Split('\n').Length) + ","
                                 + Convert.ToString(s2.Length) + ","
                                 + Pub.QuotedStr(s2)
                                 + ",0 WHERE NOT EXISTS(SELECT * FROM SaleMessage WHERE llfcode="
                                 + SqlNumber(this[j2].FieldValue)
                                 + ")";
                        try
                        {
                            db1.PostRow(s);
                        }
                        catch
                        {
                        }
                    }
                    //整数类型不需要''
                    switch (fi.FieldType.Trim())
                    {
                        case "System.Int64":
                        case "System.Double":
                            if (fi.FieldName.Trim().ToUpper() == "UNITPRICE")
                            {
                                if (bOldData)
                                {
                                    // Old data stores the price in hundredths, so "1250" becomes
                                    // 12.5. The current-culture decimal comma is then replaced
                                    // with a dot.
                                    decimal deval = Convert.ToDecimal(fi.FieldValue) / 100;
                                    plu_sql += deval.ToString().Replace(",", ".") + ",";
                                }
                                else
                                {
                                    plu_sql +=  SqlNumber(fi.FieldValue) + ",";
                                }
                            }
                            else if (fi.FieldName.Trim().ToUpper() == "WEIGHTUNIT")
                            {
                                int ii = 0;
                                // A single hex letter from A to F, in either case, is turned into
                                // its number from 10 to 15, and the digits 0 to 9 are kept.
                                switch (fi.FieldValue)
                                {
                                    case "0":break;
                                    case "1":break;
                                    case "2": break;
                                    case "3": break;
                                    case "4": break;
                                    case "5": break;
                                    case "6": break;
                                    case "7": break;
                                    case "8": break;
                                    case "9": break;
                                    case "A":
                                    case "a": fi.FieldValue = "10"; break;
                                    case "B":
                                    case "b": fi.FieldValue = "11"; break;
                                    case "C":
                                    case "c": fi.FieldValue = "12"; break;
                                    case "D":
                                    case "d": fi.FieldValue = "13"; break;
                                    case "E":
                                    case "e": fi.FieldValue = "14"; break;
                                    case "F":
                                    case "f": fi.FieldValue = "15"; break;
                                }
                                // The value is then matched against the unit captions. If a unit's
                                // caption equals it, that unit's Id is written. For example, "B"
                                // becomes "11", and a unit captioned "11" supplies its Id.
                                for (ii = 0; ii < unitweight.Count;ii++ )
                                {
                                    if (unitweight[ii].Caption.ToUpper() == fi.FieldValue.ToUpper())
                                    {
                                        plu_sql += unitweight[ii].Id.ToString().Replace(",", ".") + ",";
                                        break;
                                    }

                                }
                                // When the loop ran to the end without a match, ii equals Count,
                                // and the value itself is written as a number.
                                if (ii == unitweight.Count) plu_sql += SqlNumber(fi.FieldValue) + ",";

                            }
                            else
                            {
                                plu_sql += SqlNumber(fi.FieldValue) + ",";
                            }
                            break;
                        case "System.String":
                        case "System.DateTime":
                            plu_sql += Pub.QuotedStr(fi.FieldValue.Trim()) +",";
                            break;
                    }

                }
                // The PLU number is rendered through SqlNumber, so a blank or non-numeric PLU
                // number throws and the row returns 0. A PLU number that already exists is
                // skipped, so the first occurrence in the file is the one kept.
                plu_sql = plu_sql.Substring(0, plu_sql.Length - 1)
                        + " WHERE NOT EXISTS(SELECT * FROM PLU WHERE PLUNO ="
                        + SqlNumber(this[j2].FieldValue)
                        + ")";
                // Returns what PostRow reports. ImportFormText treats 1 as an imported row when
                // deciding whether to report progress.
                return db1.PostRow(plu_sql);
            }
            catch (Exception)
            {
                // Any failure, such as a short fixed-width line or an unparsable number, rejects
                // just this row with 0. The surrounding transaction is not rolled back.
                return 0;
            }
            finally
            {
                // Restores the saved defaults even after a failure, so the next row starts from
                // the configured values.
                for (int i = 0; i < this.Count; i++) this[i].FieldValue = mapping[i];
            }

        }
        //--------------以逗号分离字符串导入数据--------
        int ImportToData(string val, string fieldcaption, bool bOldData, UnitWeightItems unitweight1)
        {
            //数据字符串是有顺序的，指字段定义的先后。
            try
            {
                // A working list built for this row only. AddFieldItem creates new items, so the
                // values changed below never touch this list's stored defaults and need no
                // restore.
                FieldItems fis = new FieldItems();
                string plu_sql = "insert into PLU (";

                string newVal = val;
                string newStr = fieldcaption;
                if (bOldData)
                {
                    newStr = ConvTxpStr(fieldcaption);
                    newVal = ConvTxpStr(val);
                }

                // The header row decides the column order. Each header cell is matched, ignoring
                // case, against a mapping's trimmed FieldName, and header cells with no matching
                // mapping are left out of fis.
                string[] strs = newStr.Split((char)splitterchar);//区分了列数量则为准确
                string[] vals = newVal.Split((char)splitterchar);

                for (int i1 = 0; i1 < strs.Length; i1++)
                {
                    for (int j1 = 0; j1 < this.Count; j1++)
                    {
                        FieldItem fi = this[j1];
                        if (fi.FieldName.Trim().ToUpper() == strs[i1].ToUpper())
                        {
                            // Both FieldIndex and ExteriorFieldIndex are set to the header
                            // position, so fis keeps the header order.
                            fis.AddFieldItem(i1, fi.FieldName, i1, this[j1].ExteriorFieldName, this[j1].Expressions, this[j1].FieldValue, this[j1].FieldType);
                            break;
                        }
                    }
                }

                int index = 0;

                // Walks index along the row's cells, taking the value whose header matches this
                // mapping. If the header at index differs, index moves on and the same mapping is
                // tried again. For example, with headers PLUNO,X,NAME, NAME skips X and takes the
                // third cell.
                for (int i = 0; i < fis.Count; i++)//PLU表列合并
                {
                    FieldItem fl = fis[i];
                    // If the column position lies past the end of the row, the default is kept. If
                    // the cells run out first, the value becomes blank.
                    if (fl.ExteriorFieldIndex < vals.Length)
                    {
                        if (index < vals.Length)
                        {
                            if (strs[index].ToUpper() == fl.FieldName.ToUpper())
                            {
                                fl.FieldValue = vals[index];
                                index++;
                            }
                            else
                            {
                                index++;
                                i--;
                                continue; 
                            }

                        }
                        else
                        {
                            fl.FieldValue = "";
                        }
                    }

                    switch (fl.FieldType.Trim())
                    {
                        case "System.Integer":
                        case "System.Int64":
                            if (fl.FieldValue.Trim() == "") fl.FieldValue = "0";
                            break;
                        case "System.String":
                            if (fl.FieldValue.Trim() == "") fl.FieldValue = "";
                            break;
                        case "System.Double":
                            if (fl.FieldValue.Trim() == "") fl.FieldValue = "0.00";
                            break;
                        case "System.DateTime":
                            DateTime dt = new DateTime();
                            try
                            {
                                // Here the date comes only from the cell value, and unparsable
                                // text becomes the current time. The result then takes the same
                                // year,month,day HH:mm form.
                                dt = Convert.ToDateTime(fl.FieldValue);
                            }
                            catch
                            {
                                dt = System.DateTime.Now;
                            }

                            fl.FieldValue = string.Format("{0,4:0000}", dt.Year) + ","
                                + string.Format("{0,2:00}", dt.Month) + ","
                                + string.Format("{0,2:00}", dt.Day)
                                + " " + string.Format("{0,2:00}", dt.Hour) + ":"
                                + string.Format("{0,2:00}", dt.Minute);
                            break;
                        default:        //字符串
                            break;
                    }//switch

                }//for

                // Same statement building as the positional overload, but it reads the
                // header-matched list. If no header matched, fis is empty, the fis[j2] lookup
                // throws, and the row returns 0.
                int j2 = 0; //代码
                for (int i = 0; i < fis.Count; i++)
                {
                    plu_sql += fis[i].FieldName + ",";
                    if (fis[i].FieldName.Trim().ToUpper() == "PLUNO") j2 = i;
                }
                plu_sql = plu_sql.Substring(0, plu_sql.Length - 1) + ") SELECT ";
                for (int i = 0; i < fis.Count; i++)
                {
                    FieldItem fi = fis[i];

                    if (fi.FieldName.Trim().ToUpper() == "INGREDIENTSNO")
                    {
                        string msg1;
                        string s1 = fi.FieldValue.Trim();
                        s1 = s1.Replace(",", "");
                        s1 = s1.Replace("'", "");
                        msg1 = "insert into Ingredients (llfcode,line,totallen,Msg,id) Select ";
                        string s;
                        s = msg1 + Pub.QuotedStr(fis[j2].FieldValue) + ","
                                 + Convert.ToString(s1.Split('\n').Length) + ","
                                 + Convert.ToString(s1.Length) + ","
                                 + Pub.QuotedStr(s1)
                                 + ",0 WHERE NOT EXISTS(SELECT * FROM Ingredients WHERE llfcode="
                                 + SqlNumber(fis[j2].FieldValue)
                                 + ")";
                        try
                        {
                            db1.PostRow(s);
                        }
                        catch
                        {
                        }
                    }
                    //接口添加
                    if (fi.FieldName.Trim().ToUpper() == "SALEMSG")
                    {
                        string msg;
                        string s2 = fi.FieldValue.Trim();
                        s2 = s2.Replace(",", "");
                        s2 = s2.Replace("'", "");
                        msg = "insert into SaleMessage (llfcode,lines,totallen,caption,idx) Select ";
                        string s;
                        s = msg + Pub.QuotedStr(fis[j2].FieldValue) + ","
                                 + Convert.ToString(s2.Split('\n').Length) + ","
                                 + Convert.ToString(s2.Length) + ","
                                 + Pub.QuotedStr(s2)
                                 + ",0 WHERE NOT EXISTS(SELECT * FROM SaleMessage WHERE llfcode="
                                 + SqlNumber(fis[j2].FieldValue)
                                 + ")";
                        try
                        {
                            db1.PostRow(s);
                        }
                        catch
                        {
                        }
                    }
                    //整数类型不需要''
                    switch (fi.FieldType.Trim())
                    {
                        case "System.Int64":
                        case "System.Double":
                            if (fi.FieldName.Trim().ToUpper() == "UNITPRICE")
                            {
                                if (bOldData)
                                {
                                    decimal deval = Convert.ToDecimal(fi.FieldValue) / 100;
                                    plu_sql += deval.ToString().Replace(",", ".") + ",";
                                }
                                else
                                {
                                    plu_sql +=  SqlNumber(fi.FieldValue) + ",";
                                }
                            }
                            else if (fi.FieldName.Trim().ToUpper() == "WEIGHTUNIT")
                            {
                                int ii = 0;

                                // Unlike the positional overload, this one does no hex-letter
                                // mapping. The cell text is compared directly with the unit
                                // captions, and the value is written as a number if nothing
                                // matches.
                                for (ii = 0; ii < unitweight1.Count; ii++)
                                {
                                    if (unitweight1[ii].Caption.ToUpper() == fi.FieldValue.ToUpper())
                                    {
                                        plu_sql += unitweight1[ii].Id.ToString().Replace(",", ".") + ",";
                                        break;
                                    }
                                }
                                if (ii == unitweight1.Count) plu_sql += SqlNumber(fi.FieldValue) + ",";
                            }
                            else
                            {
                                plu_sql += SqlNumber(fi.FieldValue) + ",";
                            }
                            break;
                        case "System.String":
                        case "System.DateTime":
                            plu_sql += Pub.QuotedStr(fi.FieldValue.Trim()) + ",";
                            break;
                    }

                }
                plu_sql = plu_sql.Substring(0, plu_sql.Length - 1) + " WHERE NOT EXISTS(SELECT * FROM PLU WHERE PLUNO =" + SqlNumber(fis[j2].FieldValue) + ")";
                return db1.PostRow(plu_sql);
            }
            catch (Exception)
            {
                return 0;
            }
        }


        // excel 数据导入
        private DataSet LoadDataFromExcel(string filePath)
        {
            try
            {
                // Excel is started only to read the name of the first worksheet, and it is closed
                // before the data is read through OLE DB.
                Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
                if (app == null)
                {
                    return null;
                }
                app.Visible = false;
                Microsoft.Office.Interop.Excel.Workbook book = app.Workbooks.Open(filePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                Microsoft.Office.Interop.Excel.Worksheet sheet = book.Sheets[1];

                string tableName = sheet.Name;

                book.Close(Missing.Value, Missing.Value, Missing.Value);
                app.Quit();
                app = null;

                string strConn;
                // .xlsx files use the ACE provider with the first row as headers. Other files use
                // Jet with HDR=False, under which the provider names the columns F1, F2 and so on
                // and returns the header row as data.
                if (Path.GetExtension(filePath).ToUpper() == ".XLSX")
                    strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filePath + ";Extended Properties=\"Excel 12.0;HDR=YES\"";
                else
                    strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + ";Extended Properties='Excel 8.0;HDR=False;IMEX=1'";

                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(strConn);

                try
                {
                    conn.Open();
                }
                catch
                {
                    // If the first provider fails to open, the ACE provider is tried with headers
                    // on. A second failure is shown to the user and returns null.
                    strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filePath + ";Extended Properties=\"Excel 12.0;HDR=YES\"";
                    conn = new System.Data.OleDb.OleDbConnection(strConn);
                    try
                    {
                        conn.Open();
                    }
                    catch(Exception exx)
                    {
                        MessageBox.Show(exx.Message);
                        return null;
                    }

                }
                

                // Reads every used cell of the first sheet, whose name was taken from Excel above.
                string strExcel = "SELECT * FROM  [" + tableName + "$]";
                System.Data.OleDb.OleDbDataAdapter odda = new System.Data.OleDb.OleDbDataAdapter(strExcel, conn);
                DataSet ds = new DataSet();
                odda.Fill(ds, tableName);
                conn.Close();
                return ds;
            }
            catch (Exception ex)
            {
                // Any other failure is shown in a message box and returns null. The caller then
                // fails on ds.Tables and rolls back.
                MessageBox.Show("Data bind Excel fail!fail reason：" + ex.Message, "Error Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
        }
        //--------------以逗号导入TXT数据--------
        public void ImportFormText(string filename, DataTypeOption ext = DataTypeOption.dtoText)
        {
            bool bOldData = false;
            // A name ending in TXP, in any case, marks old fixed-width data. A file name shorter
            // than three characters throws here.
            if (filename.Substring(filename.Length - 3, 3).ToUpper() == "TXP") bOldData = true;
            if (this.oldDataTxt) bOldData = true;//兼容老格式Txt

            switch (ext)
            {
                case DataTypeOption.dtoExcel:
                    {
                        bool stoploadtxt = false;

                        // The three tables are emptied inside the transaction, so a rollback also
                        // restores the rows that were deleted.
                        db1.DataLayer1.BeginTransaction();
                        try
                        {
                            db1.PostRow("delete from PLU");
                            db1.PostRow("delete from Ingredients");
                            db1.PostRow("delete from SaleMessage");
                            UnitWeightItems unitweight = new UnitWeightItems();
                            unitweight.Load();

                            DataSet ds = LoadDataFromExcel(filename);
                            DataTable dt = ds.Tables[0];
                            string fieldcaption = "";
                            //引入字段
                            for (int j = 0; j < dt.Columns.Count; j++)
                            {
                                // Header captions and cell values are joined with SplitterChar and
                                // a trailing separator. The header-matching ImportToData overload
                                // then splits them back into cells.
                                fieldcaption += dt.Columns[j].Caption + ((char)splitterchar);
                            }

                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                string val = "";
                                //引入列
                                for (int j = 0; j < dt.Columns.Count; j++)
                                {
                                    val += dt.Rows[i][j].ToString() + ((char)splitterchar);
                                }
                                string[] list = val.Split((char)splitterchar);
                                // Rows whose first cell is empty are skipped and do not report
                                // progress. Rows that ImportToData rejects still report progress,
                                // because its result is not checked here.
                                if (list[0] == "")
                                {
                                }
                                else
                                {
                                    ImportToData(val, fieldcaption, bOldData, unitweight);


                                    //调用委托
                                    if (onposition != null)
                                    {
                                        //调用进度条
                                        onposition(i + 1, dt.Rows.Count, ref stoploadtxt);
                                        if (stoploadtxt == true)
                                        {
                                            break;
                                        }
                                    }
                                }

                            }
                            db1.DataLayer1.CommitTransaction();
                        }
                        catch
                        {
                            // Any exception in the Excel path, including a null DataSet from
                            // LoadDataFromExcel, rolls back the whole import, deletes included.
                            db1.DataLayer1.RollbackTransaction();
                        }
                        finally
                        {
                            // These run after the commit or rollback. They remove records whose
                            // key ended up 0, for example where a blank integer PLU number was
                            // filled with "0".
                            db1.PostRows("delete from PLU WHERE PLUNO=0");
                            db1.PostRows("delete from Ingredients WHERE llfcode=0");
                            db1.PostRows("delete from SaleMessage WHERE llfcode=0");
                        }

                        break;
                    }
                case DataTypeOption.dtoText:
                    {
                        StreamReader s = new StreamReader(filename, System.Text.Encoding.Default);
                        try
                        {
                            int itCount = 0;
                            bool stoploadtxt = false;

                            string filebody = s.ReadToEnd();

                            // "\r\n" is turned into "\r" first, so a Windows line break gives one
                            // entry, not an empty one between. For example, "a\r\nb\r\n" splits
                            // into "a", "b" and "".
                            string[] filebodyList = filebody.Replace("\r\n", "\r").Split('\r', '\n');

                            db1.DataLayer1.BeginTransaction();
                            try
                            {
                                db1.PostRow("delete from PLU");
                                db1.PostRow("delete from Ingredients");
                                db1.PostRow("delete from SaleMessage");
                                UnitWeightItems unitweight = new UnitWeightItems();
                                unitweight.Load();

                                // The first HeaderLines entries are skipped, and the index stays
                                // 0-based over the whole file.
                                for (int i = this.headerlines; i < filebodyList.Length; i++)                    //行循环，当前循环行下面的循环列
                                {

                                    itCount = i;

                                    string val = filebodyList[i];
                                    if (val.IndexOf('\n') >= 0) val = val.Substring(val.IndexOf('\n') + 1);
                                    if (val == "")
                                    {
                                    }
                                    else if (ImportToData(val, bOldData, unitweight) == 1)
                                    {
                                        //调用委托
                                        if (onposition != null)
                                        {
                                            //调用进度条
                                            onposition(i + 1, filebodyList.Length, ref stoploadtxt);
                                            if (stoploadtxt == true)
                                            {
                                                break;
                                            }
                                        }
                                    }

                                }
                                db1.DataLayer1.CommitTransaction();
                            }
                            catch (Exception ex)
                            {
                                // The index of the line being processed is shown with the error
                                // before the rollback.
                                MessageBox.Show("[" + itCount.ToString() + "]" + ex.Message);
                                db1.DataLayer1.RollbackTransaction();
                            }
                            finally
                            {
                                db1.PostRows("delete from PLU WHERE PLUNO=0");
                                db1.PostRows("delete from Ingredients WHERE llfcode=0");
                                db1.PostRows("delete from SaleMessage WHERE llfcode=0");
                            }
                        }
                        finally
                        {//无论正确或异常都执行
                            // The reader is closed whether or not the import succeeded.
                            s.Dispose();
                        }
                        break;
                    }
            }
            // The old-format override is cleared after every import, even if it failed, so the
            // next call goes back to detecting the format from the extension.
            if (this.oldDataTxt)
            {
                this.oldDataTxt = false;
            }

        }

    }
}
