/*
 * Holds application-wide static state and helpers for the forms: the current user, shared
 * language, device and string-definition objects, and a DbClass used to load device rows and
 * export query results. Grid column widths are kept as files under the startup folder, and the
 * chosen language id is kept in the [default] section of system.ini there. Other helpers quote SQL
 * text and convert between comma, CRLF and "#13" separated text. Further helpers enable or disable
 * form controls by edit mode and Tag, and write grid or query data as tab-separated text.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;

using Wisdor.DataAccessLayer;

namespace VELLAVO.Class
{
    /// <summary>
    /// Plain holder for the signed-in user's id, name and password, defaulting to 0 and empty
    /// strings.
    /// </summary>
    public class UserInfo
    {
        private int id=0;
        private string username="";
        private string password="";

        public int Id
        {
            set { id = value; }
            get { return id; }
        }

        public string UserName
        {
            set { username = value; }
            get { return username; }
        }

        public string PassWord
        {
            set { password = value; }
            get { return password; }
        }
        
    }

    public class Pub
    {
        public const string DBDateTimeFormat="yyyy-MM-dd HH:mm:ss";
    
        public static string PostErrorMsg = "Post data fail";
        /// <summary>
        /// Created when Pub is first used; its constructor swallows errors, but the ReadRows calls
        /// made here open their own connection from DbClass.connectionString at call time, so that
        /// string must be set before RefreshDevice or SaveTxt run.
        /// </summary>
        static DbClass db1 = new DbClass();
       
        /// <summary>
        /// Decides whether CurrentlyLanguage returns the PLU or the label name of a language;
        /// change it only through SetLanguageOption so the cached strings are reloaded.
        /// </summary>
        static LanguageOption LngOption = LanguageOption.loLabel;

        /// <summary>
        /// Returns the input unchanged when it parses as an int, otherwise "0": "12" stays "12",
        /// "1.5" and null give "0".
        /// </summary>
        public static string GetDefIntVal(string s)
        {
            int d;
            if (int.TryParse(s, out d)) return s;
            return "0";
        }

        /// <summary>
        /// Same idea for floats, parsed with the current culture: "1.5" stays "1.5", "abc" gives
        /// "0".
        /// </summary>
        public static string GetDefFloatVal(string s)
        {
            float d;
            if (float.TryParse(s, out d)) return s;
            return "0";
        }
        /// <summary>
        /// Writes one "name,width" line per grid column to Config\&lt;name&gt; under the startup
        /// folder, replacing any earlier file; LoadGridConfig reads the same format back.
        /// </summary>
        public static void SaveGridConfig(DataGridView g, string name)
        {
            string filename;
            filename = engendertmpfile("Config", name);
            using (FileStream t = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (StreamWriter s1 = new StreamWriter(t, System.Text.Encoding.Default))
                {
                    for (int i = 0; i < g.Columns.Count; i++)
                    {
                        string s = g.Columns[i].Name.ToString() + "," + g.Columns[i].Width.ToString();

                        s1.WriteLine(s);
                    }
                }
            }

        }

        /// <summary>
        /// A missing file is ignored, and widths are applied only to columns that still exist by
        /// name. The first comma separates name from width, so column names must not contain
        /// commas. A line without a comma, or with a non-numeric width, throws.
        /// </summary>
        public static void LoadGridConfig(DataGridView g, string name)
        {
            string filename;
            filename = engendertmpfile("Config", name);
            if (!File.Exists(filename)) return;

            using (FileStream t = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader s1 = new StreamReader(t, System.Text.Encoding.Default))
                {
                    string s = "";

                    while ((s = s1.ReadLine()) != null)
                    {
                        string[] f = s.Split(',');
                        if (g.Columns.Contains(f[0])) g.Columns[f[0]].Width = Convert.ToInt32(f[1]);
                    }
                }
            }

        }

        /// <summary>
        /// Sets the option first, then clears and reloads the string definitions, so the reload
        /// already uses the new option.
        /// </summary>
        public static void SetLanguageOption(LanguageOption option)
        {
            LngOption = option;
            systemstringdefine1.Clear();
            systemstringdefine1.LoadPLUorLab();
        }

        /// <summary>
        /// Stored as Languageid in the [default] section of system.ini in the startup folder; an
        /// absent key reads as 0, and a non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        public static int CurrentlyLanguageId
        {
            set
            {
                string systemini = Application.StartupPath + "\\" + "system.ini";
                inifiles ini = new inifiles(systemini);
                ini.IniWriteValue("default", "Languageid", value.ToString());
            }
            get
            {
                string systemini = Application.StartupPath + "\\" + "system.ini";
                inifiles ini = new inifiles(systemini);
                return Convert.ToInt32(ini.IniReadValue("default", "Languageid", "0"));
            }
        }
        
        /// <summary>
        /// Looks up the stored id in language1 and returns "" when no language matches. Otherwise
        /// it returns the PLU or label name according to LngOption. TaskItems opens the returned
        /// value as an ini file of captions.
        /// </summary>
        public static string CurrentlyLanguage
        {
            get
            { 
                string systemini = Application.StartupPath + "\\"+"system.ini";
                inifiles ini=new inifiles(systemini);
                int i=Convert.ToInt32(ini.IniReadValue("default","Languageid","0"));
                LanguageItem li = language1.IndexOf(i);
                if (li == null) return "";
                else if (LngOption == LanguageOption.loPLU) return li.LanguagePlu;
                else return li.LanguageLabel;
               
            }
        }
        public static Languages language1 = new Languages();


        /// <summary>
        /// Filled by RefreshDevice from the MachineManger table; selectdevice is a separate
        /// instance.
        /// </summary>
        public static devices device1 = new devices();

        public static devices selectdevice = new devices();

        public static TranslateLanguage translate1 = new TranslateLanguage();

        public static SystemStringDefines systemstringdefine1 = new SystemStringDefines();


        public static UserInfo CurUserInfo = new UserInfo();

        /// <summary>
        /// Returns the startup path plus dir with a trailing backslash, creating the folder if
        /// needed, so callers can append a file name directly.
        /// </summary>
        public static string engendertmpdir(string dir)
        {
            string debugdir=Application.StartupPath+"\\"+dir+"\\";
            if (!Directory.Exists(debugdir))
            {
                Directory.CreateDirectory(debugdir);
            }
            return  debugdir;    
        }

        /// <summary>
        /// Same folder handling as engendertmpdir, with name appended as given.
        /// </summary>
        public static string engendertmpfile(string dir, string name)
        {
            string debugdir = Application.StartupPath + "\\" + dir + "\\";
            if (!Directory.Exists(debugdir))
            {
                Directory.CreateDirectory(debugdir);
            }
            return debugdir +name;
        }

        /// <summary>
        /// Puts the file in the Debug folder under the startup path.
        /// </summary>
        public static string engendertmpfile(string name)
        {
            return engendertmpfile("Debug", name);
        }

        /// <summary>
        /// Loads the connection columns of every MachineManger row into device1; query errors are
        /// not caught here.
        /// </summary>
        public static  void RefreshDevice()
        {
            DataSet dt = new DataSet();
            dt = db1.ReadRows(dt, "select machineid,host,port,baudrate,comname,mode from MachineManger");

            device1.loadDevice(dt);
            
        }
        /// <summary>
        /// Wraps text in single quotes and doubles any quote inside, so it's becomes 'it''s' and
        /// null becomes ''.
        /// </summary>
        public static string QuotedStr( string s)
        {
            return "'" + (s ?? "").Replace("'", "''") + "'";
        }
       
        /// <summary>
        /// Turns a comma list into CRLF-separated lines with each item trimmed: "a, b ,c" becomes
        /// "a\r\nb\r\nc".
        /// </summary>
        public static string converttostringrn(string txt)
        {
            string[] strArray = txt.Split(',');
            string tmp1="";
            for (int i = 0; i < strArray.Count(); i++)
            {
                tmp1 += strArray[i].Trim();
                if (i < strArray.Count() - 1)
                {
                    tmp1 += "\r\n";
                }
            }
            return tmp1;

        }

        /// <summary>
        /// Reverses converttostringenter: after splitting on '#', every piece but the first loses
        /// its first two characters (the "13"). So "a#13b#13c" gives pieces "a", "13b", "13c" and
        /// the result "a\r\nb\r\nc". Math.Min keeps pieces shorter than two characters from
        /// throwing.
        /// </summary>
        public static string converttostringrntt(string txt)
        {
            string[] strArray = txt.Split('#');
            string tmp1 = "";
            for (int i = 0; i < strArray.Count(); i++)
            {
                if (i > 0)
                    tmp1 += strArray[i].Substring(Math.Min(2, strArray[i].Length)).Trim();
                else
                    tmp1 += strArray[i].Trim();
                if (i < strArray.Count() - 1)
                {
                    tmp1 += "\r\n";
                }
            }
            return tmp1;

        }

        /// <summary>
        /// Splits on '\n' and trims each line, which also drops the '\r' of CRLF, then joins with
        /// commas; the reverse of converttostringrn.
        /// </summary>
        public static string converttostringdot(string txt)
        {
            string[] strArray = txt.Split('\n');
            string tmp1 = "";
            for (int i = 0; i < strArray.Count(); i++)
            {
                tmp1 += strArray[i].Trim();
                if (i < strArray.Count() - 1)
                {
                    tmp1 += ",";
                }
            }
            return tmp1;

        }


        /// <summary>
        /// Joins trimmed lines with the literal text "#13", the form converttostringrntt reads
        /// back.
        /// </summary>
        public static string converttostringenter(string txt)
        {
            string[] strArray = txt.Split('\n');
            string tmp1 = "";
            for (int i = 0; i < strArray.Count(); i++)
            {
                tmp1 += strArray[i].Trim();
                if (i < strArray.Count() - 1)
                {
                    tmp1 += "#13";
                }
            }
            return tmp1;

        }
        public static bool IsNum(string value)
        {
            double result = 0;//返回值
            try
            {
                result = Convert.ToDouble(value);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 遍历所有可编辑控件
        /// </summary>
        /// <param name="oCtr"></param>
        /// <param name="mode"></param>
        public static void IsControlsEanbled( Control oCtr, ControlOption mode)
        {
            // Recurses down to controls with no children and only those are passed to IsEnabled,
            // so containers with children keep their own state. A child whose Tag is "99" is
            // skipped together with everything inside it.
            if (oCtr == null)
            {
                return;
            }
            if (!oCtr.HasChildren)
            {
                IsEnabled(oCtr, mode);
                return;
            }

            for (int Ctr = 0; Ctr < oCtr.Controls.Count; Ctr++)
            {
                if ((oCtr.Controls[Ctr].Tag != null))
                { 
                    if((oCtr.Controls[Ctr].Tag.ToString() == "99")  )
                    continue;
                }
                IsControlsEanbled(oCtr.Controls[Ctr], mode);
                
            }

        }

        /// <summary>
        /// 根据模式决定是否可编辑
        /// </summary>
        /// <param name="oCtr"></param>
        /// <param name="mode"></param>
        private static void IsEnabled(Control oCtr, ControlOption mode)
        {
            // bEnabled is always true, so !bEnabled means disabled. Browse, Save and Cancel
            // disable the control types listed below, and Append enables them. Edit enables them
            // unless their Tag is "1". Other control types are left as they are.
            bool bEnabled = true;
            if (oCtr is TextBox || oCtr is CheckBox || oCtr is ComboBox ||
                oCtr is DateTimePicker || oCtr is Button || oCtr is GroupBox || oCtr is RadioButton)
            {
                switch (mode)
                {
                    case ControlOption.coBrowse:
                        oCtr.Enabled = !bEnabled;
                        break;
                    case ControlOption.coAppend:
                        oCtr.Enabled = bEnabled;
                        break;
                    case ControlOption.coEdit:
                        if (oCtr.Tag != null)
                        {
                            if (oCtr.Tag.ToString() == "1")
                            {
                                oCtr.Enabled = !bEnabled;
                        
                            }
                            else
                            {
                                oCtr.Enabled = bEnabled;
                              
                            }
  
                        }
                        else
                        {
                            oCtr.Enabled = bEnabled;
                 
                        }

                        break;
                    case ControlOption.coSave:
                        oCtr.Enabled = !bEnabled;
                        break;
                    case ControlOption.coCancel:
                        oCtr.Enabled = !bEnabled;
                        break;
                }
                // Runs after the mode switch so that it wins: Tag "2" is always disabled and Tag
                // "99" always enabled, whatever the mode.
                if (oCtr.Tag != null)
                {

                    switch (oCtr.Tag.ToString())
                    {
                        case "2":
                            oCtr.Enabled = !bEnabled;
                            break;
                        case "99":
                            oCtr.Enabled = bEnabled;
                            break;

                    }
                }
                // Gives editable text and combo boxes the window colour and disabled ones the
                // inactive-caption colour, so their state is visible.
                if ((oCtr is TextBox) || (oCtr is ComboBox))
                {
                    if (oCtr.Enabled)
                    {
                        oCtr.BackColor = System.Drawing.SystemColors.Window;

                    }
                    else
                    {
                        oCtr.BackColor = System.Drawing.SystemColors.InactiveCaption;
                    }
                }
            }

        }

        /// <summary>
        /// Writes the visible grid columns as tab-separated lines and skips the new-row
        /// placeholder. For an .xls name in any case, the last three characters become "txt"
        /// (out.xls becomes out.txt). A header of DataPropertyName values is written first, and
        /// that text file is passed to QuanotraLs2Dll._ExportFileToXls. With no rows nothing is
        /// written, and both branches return true.
        /// </summary>
        public static bool SaveText(string filename, DataGridView grid)
        {
          
            bool isexcel = false;
            string stmp = "";
            if (Path.GetExtension(filename).ToUpper()==".XLS")
            {
                isexcel = true;
                filename = filename.Substring(0, filename.Length - 3);
                filename += "txt";

            }

            if (grid.RowCount > 0)
            {
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(filename,
                false,
                System.Text.Encoding.Default))
                {
                    
                    if (isexcel)
                    {
                        for (int Ctr = 0; Ctr < grid.ColumnCount; Ctr++)
                        {
                            if (grid.Columns[Ctr].Visible)
                                stmp += grid.Columns[Ctr].DataPropertyName.ToString() + '\t';
                        }
                        // Drops the tab added after the last visible column.
                        if (stmp.Length > 0) stmp = stmp.Substring(0, stmp.Length - 1);
                        file.WriteLine(stmp);
                    }
                    for (int i = 0; i < grid.RowCount; i++)
                    {
                        if (grid.Rows[i].IsNewRow) continue;
                        stmp = "";
                        for (int j = 0; j < grid.ColumnCount; j++)
                        {
                            if (grid.Columns[j].Visible)
                                stmp += Convert.ToString(grid.Rows[i].Cells[j].Value) + '\t';
                        }
                        if (stmp.Length > 0) stmp = stmp.Substring(0, stmp.Length - 1);
                        file.WriteLine(stmp);

                    }
                }

                if (isexcel)
                    QuanotraLs2Dll._ExportFileToXls(filename);


                return true;
            }
            return true;
        }

        /// <summary>
        /// Writes each row of the query result as tab-separated text, keeping a tab after the last
        /// column, with boolean columns written as 1 or 0. An empty result deletes any existing
        /// file instead, so old output does not linger; true is returned either way.
        /// </summary>
        public static bool SaveTxt(string filename,string sql)
        {
            DataTable dt = new DataTable();
            dt = db1.ReadRows(dt, sql);
            if (dt.Rows.Count > 0)
            {
                
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(filename,
                false,
                System.Text.Encoding.Default))
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        string stmp = "";
                        for(int j=0;j<dt.Columns.Count;j++)
                        {
                           
                                // Boolean columns map to case 2, all other types to the default
                                // case.
                                switch (dt.Columns[j].DataType == System.Type.GetType("System.Boolean") ? 2 : 0)
                                {
                                    case 2:
                                        if (dr[j].ToString().ToUpper() == "TRUE")
                                        {
                                            stmp += "1" + '\t';
                                        }
                                        else
                                        {
                                            stmp += "0" + '\t';
                                        }
                                        break;

                                    default:
                                        stmp += dr[j].ToString() + '\t';

                                        break;
                                }

                        }
                        file.WriteLine(stmp);
                     }
                   file.Close();
                }
              

               
            }
            else if (File.Exists(filename)) File.Delete(filename);
            return true ;
        }



    }

   
}
