/*
 * Holds the in-memory lists the program fills from INI files, DataTables and database queries,
 * plus an importer that turns tab-separated text files into SQL statements. Picture groups are
 * read from the numbered keys of INI section "info", and each numeric INI section becomes one font
 * list. Nutrition, key-event and weight lists are rebuilt from DataTable rows, and each of their
 * Load or Execute methods clears the list first. Importtxts maps tab-split columns to table fields
 * in the order AddField was called and runs each import inside one DataLayer1 transaction. Any
 * exception inside that transaction rolls the whole import back and makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Globalization;

namespace VELLAVO.Class
{
    //图片单项类
    public class picitem
    {
        private int id = 0;
        private String picname = "";

        public picitem(Int32 d, String f)
        {
            id = d;
            picname = f;
        }

        //编号
        public int Id
        {
            set { id = value; }
            get { return (id); }
        }

        //图片文件名
        public String Picname
        {
            set { picname = value; }
            get { return (picname); }
        }
    }

    //字体条目
    public class FontItem
    {
        private int id = 0;
        private String filename = "";
        private int command = 0;

        public FontItem(Int32 d, String f, Int32 cmd)
        {
            id = d;
            filename = f;
            command = cmd;
        }

        public Int32 Command
        {
            set { command = value; }
            get { return (command); }
        }

        //编号
        public Int32 Id
        {
            set { id = value; }
            get { return (id); }
        }

        public String FileName
        {
            set { filename = value; }
            get { return (filename); }
        }
    }

    //图片集合类,继承自List<picitem>，并添加一些属性和辅助函数
    public class pictures : List<picitem>
    {
        private int pictureid = 0;
        private String picname = "";

        //图片组名
        public String Picname
        {
            set { picname = value; }
            get { return (picname); }
        }

        //图片组ID
        public int Pictureid
        {
            set { pictureid = value; }
            get { return (pictureid); }
        }

        /// <summary>
        /// Wraps the id and file name in a new picitem and appends it; duplicate ids are not
        /// checked.
        /// </summary>
        public void addpic(int id, string filename)
        {
            picitem pic = new picitem(id, filename);
            Add(pic);
        }       
    }

    //多级字体集合类
    public class Fonts : List<FontItem>
    {
       /// <summary>
       /// Numeric INI section the list was built from; FontManagers.IndexOf matches on this value.
       /// </summary>
       private Int32 countryid = 0; 
       private String caption = "";

        //多级字体集合
        public Fonts(Int32 id, String cap){
            countryid = id;
            caption = cap;
        }

       public String Caption{
            set { caption = value; }
            get { return (caption); }
       }

       public Int32 CountryId
       {
           set { countryid = value; }
           get { return (countryid); }
       }

       public void AddFont(Int32 id,String filename,Int32 cmd)
       {
           FontItem pic = new FontItem(id, filename,cmd);
           Add(pic);
       }

    }

    //图片管理组集合类
    public class pictureManagers : List<picitem>
    {
        private int pictureid = 0;
        private String picname = "";

        //图片组名
        public String Picname
        {
            set { picname = value; }
            get { return (picname); }
        }

        //图片组ID
        public int Pictureid
        {
            set { pictureid = value; }
            get { return (pictureid); }
        }

        /// <summary>
        /// Reads the key named by the decimal id from section "info" and adds an item only when the
        /// value is non-empty, so numbering gaps leave no entry and list positions need not equal
        /// Id. Example: count=3 with key "2" missing gives items with Id 1 and 3.
        /// </summary>
        private void loadpicture(int id, inifiles e)
        {
            String str1;
            str1 = e.IniReadValue("info", id.ToString(), "");
            if (!String.IsNullOrEmpty(str1))
            {
                picitem pi = new picitem(id, str1);
                Add(pi);
            }
        }
 
        /// <summary>
        /// Clears first, then reads keys 1..count inclusive; a missing count defaults to "0" and
        /// loads nothing, while a non-numeric count makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public void loadtopics(string filename)
        {
            this.Clear();
            inifiles ifi = new inifiles(filename);
            int c = Convert.ToInt32(ifi.IniReadValue("info", "count", "0"), 10);
            for (int i = 1; i <= c; i++)
            {
                loadpicture(i, ifi);
            }
        }
    }

    //字体管理组
    public class FontManagers : List<Fonts>
    {
 
      /// <summary>
      /// Builds one Fonts per section with an empty caption. Each key becomes a FontItem whose Id
      /// is its 0-based position in Idents, whose FileName is the key's value, and whose Command is
      /// the key name parsed as hexadecimal, e.g. key "1A" gives 26. A key that is not valid hex
      /// throws.
      /// </summary>
      void NewLoadFonts(Int32 id, String section, String[] Idents, inifiles e)
      {
            Fonts fonts = new Fonts(id, "");
            for (int i = 0; i < Idents.Length; i++)
            {
                String f = e.IniReadValue(id.ToString(), Idents[i], "");
                fonts.AddFont(i, f, Convert.ToInt32(Idents[i],16));
            }
            this.Add(fonts);
      }

        /// <summary>
        /// Returns the first Fonts whose CountryId matches, or null; unlike List.IndexOf it returns
        /// the element itself, not a position.
        /// </summary>
        public Fonts IndexOf(int countryid)
        {
            for (int i = 0; i < this.Count; ++i)
            {
               if(this[i].CountryId== countryid){
                    return this[i] ;
               }
            }
 
                return null;
        }


        /// <summary>
        /// Clears, then builds one Fonts per section in the order GetSects returns them; a section
        /// name that is not a decimal integer after Trim makes Convert.ToInt32 throw and stops the
        /// load part-way.
        /// </summary>
        public void LoadToFile(String filename)
        {
            this.Clear();
            inifiles ifi = new inifiles(filename);

            String[] sectArr = ifi.GetSects();
            for (int i = 0; i < sectArr.Length; i++)
            {
                String[] Idents = ifi.GetIdents(sectArr[i].Trim());
                NewLoadFonts(Convert.ToInt32(sectArr[i].Trim()),sectArr[i].Trim(),Idents,ifi);
            }
        }
    }

    public class NutritionElementItem
    {
        public int Id
        {
            get
            {
                return id;
            }
        }

        public string Caption
        {
            get
            {
                return caption;
            }
        }

        int id = 0;
        string caption = "";

        public NutritionElementItem(System.Int32 d, System.String cap)
        {
            id = d;
            caption = cap;
        }
    }

    public class NutritionElementItems: List<NutritionElementItem>
    {
        void AddItem(int id, string cap)
        {
            NutritionElementItem item = new NutritionElementItem(id, cap);
            this.Add(item);
        }
        /// <summary>
        /// Exact, case-sensitive string comparison; returns the first match or null.
        /// </summary>
        public NutritionElementItem IndexOf(string caption)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                if (this[i].Caption == caption)
                {
                    return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Clears, then adds one item per row in table order, taking the "id" column parsed as a
        /// base-10 integer and the "Caption" column as text.
        /// </summary>
        public void Execute(DataTable tb)
        {
            this.Clear();
            for (int i = 0; i < tb.Rows.Count; i++)
            {
                DataRow dr = tb.Rows[i];
                AddItem(Convert.ToInt32(dr["id"].ToString(), 10), dr["Caption"].ToString());
            }
        }
    }

public class Nutritionitem
{
   private int id =0;
   private int elementid=0;
   private double val=0;
   private double per=0;
   /// <summary>
   /// Unit reads "&lt;None&gt;" until a loader assigns one.
   /// </summary>
   private string unit="<None>";
   private int nextTblIdx = 0;   
   private String caption="";
   private Int32 decimaldot = 0;

   public Int32 DecimalDot
   {
       get { return decimaldot; }
       set { decimaldot = value; }
   }

  public String Caption
   {
       get { return caption; }
       set { caption = value; }
   }


  public string Unit
  {
      set { unit = value; }
      get { return unit; }
  }

   public double Value
  {
      set { val = value; }
      get { return val; }
  }

   public int ElementId
  {
      set { elementid = value; }
      get { return elementid; }
  }

   public int Id
  {
      set { id = value; }
      get { return id; }
  }
   public double Per
   {
       set { per = value; }
       get { return per; }
   }
   public int NextTblIdx
   {
       set { nextTblIdx = value; }
       get { return nextTblIdx; }
   }
}

//营养成分表
   public class Nutritionitems: List<Nutritionitem>{
      private int id =0;
      private String caption="";
      private Int32 sharecnt = 0; 
      private string des = "";
      private int pluno = 0;

      public int PLUNo
      {
         set{pluno = value;}
         get {return pluno ;}
      }

      public string Caption
      {
          set { caption = value; }
          get { return caption; }
      }
      
      public string Description
      {
          set { des = value; }
          get { return des; }
      }

       public Int32 ShareCount
      {
          set { sharecnt = value; }
          get { return sharecnt; }
      }

      public Int32 Id
      {
         set{id = value;}
         get {return id ;}
      }

      /// <summary>
      /// Reads columns id, caption, elementid, per, nextTblIdx, val and Unit from the row.
      /// nextTblIdx goes through Convert.ToInt16, so a value outside -32768..32767 throws
      /// OverflowException. The double columns are parsed with the current culture, and DecimalDot
      /// is always reset to 0.
      /// </summary>
      void AddNutritionitem(DataRow row)
      {
         Nutritionitem item = new  Nutritionitem();
         item.Id= Convert.ToInt32(row["id"].ToString());
         item.Caption = row["caption"].ToString();
         item.ElementId = Convert.ToInt32(row["elementid"].ToString());
         item.Per  = Convert.ToDouble(row["per"].ToString());
         item.NextTblIdx = Convert.ToInt16(row["nextTblIdx"].ToString());
         item.Value  = Convert.ToDouble(row["val"].ToString());
         item.Unit = row["Unit"].ToString(); 
         item.DecimalDot = 0; 
         Add(item);
      }

      /// <summary>
      /// Linear search returning the first item with this element id, or null; a later item with
      /// the same id is never reached.
      /// </summary>
      public Nutritionitem IndexOf(int elementid)
      {
          for (int i =0;i < Count ;++i)
          {
             if(this[i].ElementId== elementid){
                  return this[i] ;
             }
          }
 
          return null;
      }

      /// <summary>
      /// Updates matching items in place and never adds: rows whose elementid has no item are
      /// ignored, and Caption, Unit and Id stay as loaded.
      /// </summary>
      public void Adjust(DataTable tb)
      {
         for (int i=0;i< tb.Rows.Count ;++i)
         {
            DataRow row = tb.Rows[i];
            Nutritionitem item=  IndexOf(Convert.ToInt32(row["elementid"].ToString()));
            if(item != null){
               item.ElementId= Convert.ToInt32(row["elementid"].ToString());
               item.Value  = Convert.ToDouble(row["val"].ToString());
               item.Per  = Convert.ToDouble(row["per"].ToString());
               item.NextTblIdx = Convert.ToInt16(row["nextTblIdx"].ToString());
            }
         }
      }
      /// <summary>
      /// Clears, then adds one item per row in table order; an unparsable cell throws and leaves
      /// the list partly filled.
      /// </summary>
      public void Load(DataTable tb)
      {
         this.Clear();
         for (int i=0;i<tb.Rows.Count ;++i)
         {
            AddNutritionitem( tb.Rows[i]);
         }
      }
   }
   public class Importtxt
   {
      private int textid=0;
      private string fieldname="";
      /// <summary>
      /// fsoNULL values go through NumericSqlValue; fsoString values are always quoted.
      /// </summary>
      private FieldStyleOption fieldoption= FieldStyleOption.fsoNULL;

      public FieldStyleOption Option
      {
         set{fieldoption = value;}
         get {return fieldoption ;}
      }

      public int TextId
      {
         set{textid = value;}
         get {return textid ;}
      }
      public string FieldName
      {
         set{fieldname = value;}
         get {return fieldname ;}
      }
   }

   public class Importtxts: List< Importtxt>{
      private string tablename="";
      /// <summary>
      /// Each instance opens its own DbClass, and every import method brackets its statements with
      /// this object's DataLayer1 transaction.
      /// </summary>
      private DbClass db1 = new DbClass();

      public event EventOnprogress OnProgress;
      public string TableName
      {
         set{tablename= value;}
         get {return tablename ;}
      }

      public Importtxts(string tbName)
      {
          tablename = tbName;
      }
 
   /// <summary>
   /// id is the zero-based column index in a tab-split line; the order of AddField calls fixes the
   /// field order in the generated SQL.
   /// </summary>
   public void AddField(int id,string field,FieldStyleOption option=FieldStyleOption.fsoNULL)
   {
      Importtxt item = new Importtxt();
      item.TextId = id;
      item.FieldName = field;
      item.Option = option;
      Add(item);
   }
      //数值原样写入，其它内容按字符串写入
      private static string NumericSqlValue(String value)
      {
          // Null or whitespace becomes unquoted NULL. A trimmed value that parses as an
          // invariant-culture decimal with NumberStyles.Float is written bare, e.g. " 3.50 " gives
          // 3.50 and "1e3" gives 1e3. Anything else, such as "3,5" or "1,000" (Float allows no
          // thousands separator), is quoted untrimmed through Pub.QuotedStr.
          if (String.IsNullOrWhiteSpace(value)) return "NULL";
          decimal d;
          string v = value.Trim();
          if (decimal.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
          {
              return v;
          }
          return Pub.QuotedStr(value);
      }
      /// <summary>
      /// Splits the line on tabs and appends "field," and "value," for each registered field, then
      /// drops the trailing commas. Example: fields (0,"a",fsoNULL) and (2,"b",fsoString) with line
      /// "5\tx\ty" give insert into T (a,b) Values(5,&lt;quoted y&gt;). A TextId beyond the column
      /// count throws IndexOutOfRangeException, and at least one field is needed or the
      /// trailing-comma Substring throws.
      /// </summary>
      private string EngenderInsertSqlText(String text)
      {
          string[] textArray;
          int i;
          textArray = text.Split('\t');

          string strfield,strValue;
          strfield ="";
          strValue = "";
          for (i = 0; i< this.Count; i++)
          {
              strfield = strfield + this[i].FieldName+",";

              switch (this[i].Option)
              {
                  case  FieldStyleOption.fsoNULL:
                      strValue = strValue+ NumericSqlValue(textArray[this[i].TextId])+",";
                      break;
                  case FieldStyleOption.fsoString:
                      strValue = strValue + Pub.QuotedStr(textArray[this[i].TextId]) + ",";
                      break;
              }
      
          }
          //去掉最后的字符
          strfield = strfield.Substring(0, strfield.Length - 1);
          strValue = strValue.Substring(0, strValue.Length - 1);

          return "insert into "+tablename+" ("+strfield+ ") Values("+strValue+")";

      }
      /// <summary>
      /// Builds "field=value" pairs the same way as the insert text. The statement has no where
      /// clause, so it sets these columns on every row of tablename.
      /// </summary>
      private string EngenderUpdateSqlText(String text)
      {
          string[] textArray;
          textArray = text.Split('\t');
          string strSql;
          strSql = "";
          for (int i = 0; i < this.Count; i++)
          {
              strSql = strSql + this[i].FieldName + "=";

              switch (this[i].Option)
              {
                  case FieldStyleOption.fsoNULL:
                      strSql = strSql + NumericSqlValue(textArray[this[i].TextId]) + ",";
                      break;
                  case FieldStyleOption.fsoString:
                      strSql = strSql + Pub.QuotedStr(textArray[this[i].TextId]) + ",";
                      break;
              }
          }
          //去掉最后的字符
          strSql = strSql.Substring(0, strSql.Length - 1);
          return "update " + tablename + " set " + strSql;
      }
      /// <summary>
      /// Raises OnProgress with this collection as sender; every caller here passes 0 as Max.
      /// </summary>
      private void PrintOnProgress(Int32 Position, Int32 Max)
      {
        if (OnProgress != null)
        {
            OnProgress(this, Position, Max);                
        }
      }
 
      /// <summary>
      /// The StreamReader is opened with Encoding.Default before the try, so a missing file throws
      /// instead of returning false. Inside the transaction all rows of tablename are deleted
      /// first, so on success the table holds only the imported lines, and on any failure the
      /// rollback restores the old rows too.
      /// </summary>
      public Boolean Execute(String filename, Int32 datacount)
      {
   
        String sl="";
        StreamReader textstream = new StreamReader(filename, Encoding.Default);
        try
        {
	        db1.DataLayer1.BeginTransaction();
	        db1.PostRow("delete from "+ tablename);
	        int i = 0;
	        while ((sl = textstream.ReadLine()) != null)
	        {
                // Blank lines are skipped and do not count toward datacount.
                if (sl == "") continue;
                String sql = EngenderInsertSqlText(sl); 
	            // A datacount of 0 or less imports every line. Otherwise the loop stops at the
	            // first non-blank line beyond the cap, e.g. datacount=2 inserts two rows.
	            if (i >= datacount && datacount >0) break;
	                db1.PostRow(sql);
	                i++;
                    PrintOnProgress(i, 0);
	        }
            db1.DataLayer1.CommitTransaction();
        }
        catch
        {
            db1.DataLayer1.RollbackTransaction();
            return false;
        }
        finally
        {
            textstream.Close();        
        }
	
	   return true;
  }
  /// <summary>
  /// With multiLine true, one update runs per line, and reading stops at the first empty line
  /// rather than skipping it. With multiLine false, the whole file yields one update statement.
  /// Both update every row, as EngenderUpdateSqlText builds no filter.
  /// </summary>
  public Boolean UpdateExecute(String filename, Int32 datacount, Boolean multiLine)
  {
      String sl = "";
      StreamReader textstream = new StreamReader(filename, Encoding.Default);
      try
      {

          db1.DataLayer1.BeginTransaction();
          int i = 0;
          if (multiLine == true)
          {
              while ((sl = textstream.ReadLine()) != null)
              {
                  // Unlike Execute, an empty line ends the loop, so later lines are never applied.
                  if (sl == "") break;
                  String sql = EngenderUpdateSqlText(sl);
                  if (i >= datacount && datacount > 0) break;
                  db1.PostRow(sql);
                  i++;
                  PrintOnProgress(i, 0);
              }
          }
          else
          {
               string sAll = textstream.ReadToEnd();
               // Splitting on '\r' and joining the pieces removes carriage returns but keeps '\n',
               // so "1\t2\r\n" becomes "1\t2\n" and the last column carries the newline; datacount
               // is not consulted in this branch.
               string[] lineArray = sAll.Split('\r');

               foreach (string str in lineArray)
               {
                  sl += str;   
               }
               String sql = EngenderUpdateSqlText(sl);
               db1.PostRow(sql);                       
          }
          db1.DataLayer1.CommitTransaction();

      }
      catch
      {
          db1.DataLayer1.RollbackTransaction();
          return false;
      }
      finally
      {
          textstream.Close();
      }

      return true;
  }

     /// <summary>
     /// Reads the whole file and handles at most the first eight '\r'-separated lines; the Math.Min
     /// with the text length only lowers that for files under eight characters. Line k (0-based)
     /// sets headmsg of TextMsgMaintbl row k+1 from column 1, and its later columns set the item
     /// messages. Column 0 is never written, and a line with fewer than two columns throws, rolling
     /// back all earlier updates.
     /// </summary>
     public Boolean UpdateTextExecute(String filename, Int32 datacount, Boolean multiLine)
     {
         StreamReader textstream = new StreamReader(filename, Encoding.Default);
         try
         {
             String sql = "";
             db1.DataLayer1.BeginTransaction();
             string sAll = textstream.ReadToEnd();
             int i = Math.Min( 8,sAll.Length );
             string[] lineArray = sAll.Split('\r');            
             for (int k = 0; k < i && k < lineArray.Length; k++)
             {
                 string[] str = lineArray[k].Split('\t');
                 
                     sql = "update TextMsgMaintbl set headmsg=" + Pub.QuotedStr(str[1])
                                         + " where id=" + (k + 1).ToString();
                     db1.PostRow(sql);

                 // Column n+1 becomes itemid n for n = 1..32, stopping once the line runs out of
                 // columns. Example: a line with 5 columns updates items 1 to 3.
                 for (Int32 n = 1; n < 33; n++)
                 {
                     if (n + 1 >=str.Length) break;
                     sql = "update TextMsgItemtbl set msg=" + Pub.QuotedStr(str[n + 1])
                                         + " where id=" + (k + 1).ToString() + " and itemid=" + n.ToString();
                     db1.PostRow(sql);
                 }
             }
             db1.DataLayer1.CommitTransaction();
         }
         catch
         {
             db1.DataLayer1.RollbackTransaction();
             return false;
         }
         finally
         {
             textstream.Close();
         }

         return true;
     }

     /// <summary>
     /// Each line is "adr&lt;tab&gt;itemvalue" and updates that Systemflag row, with both sides
     /// passed through NumericSqlValue so numbers stay unquoted. Reading stops at the first empty
     /// line, and a line without a tab throws and rolls back every earlier update.
     /// </summary>
     public Boolean UpdateSystemFlagExecute(String filename, Int32 datacount)
     {
         StreamReader textstream = new StreamReader(filename, Encoding.Default);
         try
         {
             Int32 i = 0;
             String sl = "";
             String sql = "";
             db1.DataLayer1.BeginTransaction();
             while ((sl = textstream.ReadLine()) != null)
             {
                 if (sl == "") break;
                 string[] str = sl.Split('\t');                 
                   sql = "update Systemflag set itemvalue=" + NumericSqlValue(str[1]) + " where adr=" + NumericSqlValue(str[0]);
                 
                 db1.PostRow(sql);
                 i++;
                 PrintOnProgress(i, 0);
             }
             db1.DataLayer1.CommitTransaction();
         }
         catch
         {
             db1.DataLayer1.RollbackTransaction();
             return false;
         }
         finally
         {
             textstream.Close();
         }

         return true;
     }

  }

    public  class KeyEvent
    {
      
      private int key_event =0;
      private int par_H=0;
      private int par_L=0;
      private string caption="";
      private string description="";


      public  int Key_Event
      {
          get { return key_event; }
          set { key_event = value; }
      }

      public  int Par_H
      {
          get { return par_H; }
          set { par_H = value; }
      }


      public int Par_L
      {
          get { return par_L; }
          set { par_L = value; }
       }

      public string Caption
      {
          get { return caption; }
          set { caption = value; }
      }


      public string Description
      {
          get { return description; }
          set { description = value; }
      }
    }

    public class KeyEvents : List<KeyEvent>
    {
        /// <summary>
        /// Copies the five values into a new KeyEvent and appends it; duplicates are not checked.
        /// </summary>
        public void AddKeys(Int32 key_event, Int32 par_H, Int32 par_L, String caption, string description)
        {
            KeyEvent key = new KeyEvent();
            key.Caption = caption; key.Description = description;
            key.Key_Event = key_event;key.Par_H = par_H;key.Par_L = par_L;
            Add(key);
        }

        /// <summary>
        /// Clears, then adds one entry per row, parsing event, par_H and par_L as base-10 integers;
        /// a non-numeric cell throws and leaves the list partly filled.
        /// </summary>
        public void Load(DataTable dt)
        {
            this.Clear();
            for (Int32 i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                Int32 ke = Convert.ToInt32(dr["event"].ToString(), 10);
                Int32 pH = Convert.ToInt32(dr["par_H"].ToString(), 10);
                Int32 pL = Convert.ToInt32(dr["par_L"].ToString(), 10);
                String cap = dr["caption"].ToString();
                String desc = dr["description"].ToString();

                AddKeys(ke, pH, pL, cap, desc);
            }
        }
        /// <summary>
        /// Reads every row of table KeyEvents through this list's own DbClass and hands the result
        /// to Load(DataTable).
        /// </summary>
        public void Load()
        {
            DataTable dt = new DataTable();
            dt = db1.ReadRows(dt, "select * from KeyEvents");
            Load(dt);
        }
        /// <summary>
        /// Field initializers run before any constructor body, so db1 is ready in Load even though
        /// it is declared after it.
        /// </summary>
        DbClass db1 =new DbClass();

    }

    public  class UnitWeightItems  : List<UnitWeightItem>
    {
         
        void AddItems(Int32 id,String caption,String description)
        {
            UnitWeightItem it = new UnitWeightItem();
            it.Id = id; it.Caption = caption; it.Description =description;
            Add(it);
        }
        /// <summary>
        /// Clears, then reads at most 11 rows of table Weight. Rows whose WeightName is blank after
        /// Trim are skipped, so the list can hold fewer than 11 items and Id follows WeightNo
        /// rather than list position.
        /// </summary>
        public  void Load()
        {
            this.Clear();
            DataTable dt = new DataTable();
            dt = db1.ReadRows(dt, "select * from Weight limit 11");       
            for (Int32 i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                Int32 unitid = Convert.ToInt32(dr["WeightNo"].ToString());
                String caption = dr["WeightName"].ToString();
                String desc = dr["description"].ToString();
                if (caption.Trim() != "")
                {
                    AddItems(unitid, caption, desc);
                }
            }
        }
        DbClass db1 = new DbClass();
    }   
}
