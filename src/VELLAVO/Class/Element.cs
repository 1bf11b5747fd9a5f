/*
 * Builds the catalogue of label fields a label editor can place. An Element is a list of
 * ElementItems groups (barcode, weight, price, date, time, number, text, image, nutrition, barcode
 * text, machine info and six old-format groups), and each group holds ElementItem entries
 * identified by a numeric Id. The constructor fills the catalogue and adds most optional fields
 * only when ini\label.ini under the application startup folder sets their switch to 1. Callers can
 * then look fields up by Id or by group type name, and replace captions from the current language
 * file with LoadLanguage. They can also save and restore each group's Row, Index, X and Y through
 * SaveToFile and LoadFormFile, which share a one-line-per-group comma format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing;

namespace VELLAVO.Class
{
    /// <summary>
    /// Each entry is a group of fields that share one ElementLabelType. A group is itself indexable
    /// and counted, so the lookups below walk two levels, groups then items. Groups keep the order
    /// in which the constructor adds them, and every search returns the first match in that order.
    /// </summary>
    public class Element : List<ElementItems>//列表单元
    {
        //默认打印单元
        // 通用 0-999
        // 条形码 1000-1999
        // 重量 2000-2999
        // 价格 3000-3999
        // 重量价格通用 3200-3400
        // 日期 4000-4999
        // 时间 5000-5999
        // 数字 6000-6999
        // 文字 7000-7999
        // 其他文本 7031（自定义文本）
        // 图像 8000-8999
        // 营养信息 9000-9099
        // 条形码文本 9100-9199
        // 机器信息 9200-9299
        // 21-30 ver2.1.1-2.1.5

        private ElementItems Add(ElementLabelType mode,string cap,int row,int idx,LabelVersion lversion = LabelVersion.lvM3Label)
        {
            // Group factory used by the constructor. It wraps the type, caption, row and index in
            // a new group and stamps the label version, which is M3 unless the caller passes
            // lvOLDLabel as the six old-format groups do. It then appends the group to this list
            // and returns it so the caller can add items straight away.
            ElementItems items = new ElementItems(mode,cap,row,idx);
            items.LVersion = lversion;
            base.Add(items);
            return items;
        }

        /// <summary>
        /// Finds a group by the text of its Type enum, such as "eltWeight", not by its caption, so
        /// captions changed by LoadLanguage do not affect it. The comparison is exact and
        /// case-sensitive, and an unknown name returns null. LoadFormFile relies on this to match
        /// saved lines back to groups.
        /// </summary>
        public ElementItems IndexOfName(String id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Type.ToString() == id)
                    return this[i];
            }
            return null;
        }
        
        /// <summary>
        /// Scans every group in order and returns the first item whose Id matches, or null when no
        /// group holds it. The Nutrition0 switch adds two items with Id 9001, so a lookup of 9001
        /// then yields the one captioned "Nutritional". Optional fields switched off in label.ini
        /// are absent, so callers must handle null.
        /// </summary>
        public ElementItem IndexOf(int id)
        {
            for (int i = 0; i < this.Count; i++) {
                for (int j = 0; j < this[i].Count; j++)
                {
                    if (this[i][j].Id == id)
                        return this[i][j];
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same two-level scan as IndexOf but returns the containing group instead of the
        /// item. For example, 2001 gives the weight group when Weight0 is enabled. It returns null
        /// when the Id is not present.
        /// </summary>
        public ElementItems IndexOfItems(int id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < this[i].Count; j++)
                {
                    if (this[i][j].Id == id)
                        return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Writes one line per group in list order, holding only group-level layout: type name,
        /// Row, Index, X and Y, separated by commas. Item positions and captions are not written.
        /// FileMode.Create replaces any existing file. Encoding.Default ties the file to the
        /// machine's default code page, which is the same encoding LoadFormFile reads with.
        /// </summary>
        public void SaveToFile(String filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                {
                    for (int i = 0; i < this.Count; i++)
                    {
                        // Type is an enum, so concatenation writes its name, as in
                        // "eltPrice,4,0,12,30". That name is the string IndexOfName matches on
                        // reload.
                        String info = this[i].Type + "," + this[i].Row + "," +
                        this[i].Index + "," + this[i].X + "," + this[i].Y;

                        sw.WriteLine(info);
                    }
                }
            }   
        }

        /// <summary>
        /// Restores Row, Index, X and Y for the groups named in a file written by SaveToFile.
        /// FileMode.Open throws if the file does not exist, and FileShare.None keeps other opens
        /// out until the reader is disposed. Groups absent from the file keep their current values.
        /// Example: "eltDate,5,0,40,80" sets the date group to Row 5, Index 0, X 40, Y 80.
        /// </summary>
        public void LoadFormFile(String filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                {
                    String line = "";
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Each line must have at least five comma-separated fields. A shorter line
                        // makes the reads of arr[1] to arr[4] throw, and a non-numeric field makes
                        // Convert.ToInt32 throw. Either way the load stops, with earlier lines
                        // already applied.
                        String[] arr = line.Split(',');
                        // Matching by type name means a saved line still applies after captions
                        // change. A line whose first field names no group is skipped silently.
                        ElementItems item = IndexOfName(arr[0]);
                        if (item != null)
                        {
                            item.Row = Convert.ToInt32(arr[1], 10);
                            item.Index = Convert.ToInt32(arr[2], 10);
                            item.X = Convert.ToInt32(arr[3], 10);
                            item.Y = Convert.ToInt32(arr[4], 10);
                         }
                        
                    }
                }
            }
        }

        //加载文本语言
        public void LoadLanguage()
        {
            // Opens inifiles on Pub.CurrentlyLanguage and relabels every group and item. Group
            // captions come from section "Elements" and item captions from section "Element". Both
            // reads pass the current caption as the fallback argument.
            inifiles f = new inifiles(Pub.CurrentlyLanguage);
            for(int i=0;i<Count;i++)
            {
                ElementItems ei = this[i];
                // The key here is the numeric enum value, not its name as in SaveToFile, so
                // language files and layout files identify groups differently.
                int j = (int) ei.Type;
                ei.Caption = f.IniReadValue("Elements", j.ToString(), ei.Caption);
                for(int b=0;b<ei.Count;b++)
                {
                    ElementItem itm = ei[b];
                    // An item caption is replaced only when the value read is not blank after
                    // trimming, so an empty entry leaves the built-in caption in place. The group
                    // caption above is assigned without that check.
                    string v = f.IniReadValue("Element", itm.Id.ToString(), itm.Caption);
                    if (v.Trim() != "") itm.Caption = v;
                }
            }
        }

        /// <summary>
        /// Static, so one value is shared by every Element instance rather than belonging to the
        /// catalogue being built.
        /// </summary>
        public static bool hide { get; set; }
        /// <summary>
        /// This field initialiser runs before the constructor body, so it is ready for every
        /// ppbar1.IndexOf call there. Each item receives the value IndexOf returns for a group
        /// type.
        /// </summary>
        PropertyPeriodBars ppbar1 = new PropertyPeriodBars();
        public Element()
        {
            ElementItems ei;
            ElementItem it;
            // Application.StartupPath makes label.ini resolve against the executable's folder, not
            // the working directory. Every switch below passes "0" as the fallback, and only the
            // exact value 1 adds a field. A non-numeric value makes Convert.ToInt32 throw out of
            // the constructor.
            inifiles f = new inifiles(System.Windows.Forms.Application.StartupPath+ "\\ini\\label.ini"); //读取配置文件

            //条形码
            ei = this.Add(ElementLabelType.eltBarcode, "Code", 4, 0); //添加标签
            // Item 1000 is added regardless of label.ini, with an empty caption and sample text
            // and the last argument false. The barcode group therefore always holds at least this
            // one item.
            it = ei.Add(1000, 0, 0, "", "", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50, LabelDataOption.ldoNULL, false);

            // Each switch maps key BarcodeN to a fixed Id, and the Ids do not follow the key
            // numbers. For example, Barcode5 adds 1010 and Barcode6 adds 1009. Item order in the
            // group follows key order, not Id order.
            int showIt = Convert.ToInt32(f.IniReadValue("Barcode","Barcode0", "0"));
            if (showIt == 1)
            { //如果 配置文件中显示 则添加标签中的内容
                it = ei.Add(1001, 1, 1, "Barcode(1)", "201001100090000", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50, LabelDataOption.ldoNULL);
            }
            
            showIt = Convert.ToInt32(f.IniReadValue("Barcode", "Barcode1", "0"));
            if (showIt == 1)
            {
                it = ei.Add(1002, 1, 2, "Barcode(2)", "201001100090000", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50, LabelDataOption.ldoNULL);
            }
            

            showIt = Convert.ToInt32(f.IniReadValue("Barcode", "Barcode2", "0"));
            if (showIt == 1)
            {
                it = ei.Add(1003, 1, 3, "PCode", "AS11332652", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50, LabelDataOption.ldoNULL);
            }
            

            showIt = Convert.ToInt32(f.IniReadValue("Barcode", "Barcode3", "0"));
            if (showIt == 1)
            {
                it = ei.Add(1004, 1, 4, "LFCode", "123456", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50, LabelDataOption.ldoNULL);
            }
            

            showIt = Convert.ToInt32(f.IniReadValue("Barcode", "Barcode4", "0"));
            if (showIt == 1)
            {
                it = ei.Add(1005, 1, 5, "Code", "123456", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50, LabelDataOption.ldoNULL);
            }
           

            showIt = Convert.ToInt32(f.IniReadValue("Barcode", "Barcode5", "0"));
            if (showIt == 1)
            {
                it = ei.Add(1010, 1, 10, "SaleMessage", "123456", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50, LabelDataOption.ldoNULL);
            }

            showIt = Convert.ToInt32(f.IniReadValue("Barcode", "Barcode6", "0"));
            if (showIt == 1)
            {
                it = ei.Add(1009, 1, 9, "Ingredients", "123456", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50, LabelDataOption.ldoNULL);
            }
            

            showIt = Convert.ToInt32(f.IniReadValue("Barcode", "Barcode7", "0"));
            if (showIt == 1)
            {
                it = ei.Add(1013, 1, 13, "NOTE3", "123456", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50, LabelDataOption.ldoNULL);
            }

            showIt = Convert.ToInt32(f.IniReadValue("Barcode", "Barcode8", "0"));
            if (showIt == 1)
            {
                it = ei.Add(1014, 1, 14, "NOTE4", "123456", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50, LabelDataOption.ldoNULL);
            }

            showIt = Convert.ToInt32(f.IniReadValue("Barcode", "Barcode9", "0"));
            if (showIt == 1)
            {
                // Unlike the other barcode entries, this call stops after the size arguments. The
                // data option and trailing flag therefore take whatever ElementItems.Add uses when
                // they are omitted.
                it = ei.Add(1017, 1, 17, "Advertisement", "123456", 0, ppbar1.IndexOf(ElementLabelType.eltBarcode), true, 233, 50);
            }

            // Weight group: keys Weight0 to Weight4 add Ids 2001 to 2005, all with the same sample
            // value. Each group below opens its own inifiles on the same label.ini path, so all
            // switches read one file.
            ei = this.Add(ElementLabelType.eltWeight, "Weight", 4, 0); //重量
            inifiles f1 = new inifiles(System.Windows.Forms.Application.StartupPath + "\\ini\\label.ini"); //读取配置文件

            showIt = Convert.ToInt32(f1.IniReadValue("Weight", "Weight0", "0"));
            if (showIt == 1)
            {
                it = ei.Add(2001, 2, 1, "Weight", "9999999.999kg", 0, ppbar1.IndexOf(ElementLabelType.eltWeight), true, 50, 30);
            }

            showIt = Convert.ToInt32(f1.IniReadValue("Weight", "Weight1", "0"));
            if (showIt == 1)
            {
                it = ei.Add(2002, 2, 2, "Tare", "9999999.999kg", 0, ppbar1.IndexOf(ElementLabelType.eltWeight), true, 50, 30);
            }

            showIt = Convert.ToInt32(f1.IniReadValue("Weight", "Weight2", "0"));
            if (showIt == 1)
            {
                it = ei.Add(2003, 2, 3, "Ice content", "9999999.999kg", 0, ppbar1.IndexOf(ElementLabelType.eltWeight), true, 50, 30);
            }

            showIt = Convert.ToInt32(f1.IniReadValue("Weight", "Weight3", "0"));
            if (showIt == 1)
            {
                it = ei.Add(2004, 2, 4, "Ice content Net weight", "9999999.999kg", 0, ppbar1.IndexOf(ElementLabelType.eltWeight), true, 50, 30);
            }

            showIt = Convert.ToInt32(f1.IniReadValue("Weight", "Weight4", "0"));
            if (showIt == 1)
            {
                it = ei.Add(2005, 2, 5, "Gross Weight", "9999999.999kg", 0, ppbar1.IndexOf(ElementLabelType.eltWeight), true, 50, 30);
            }

            // InitProperty runs after the switches have added the group's items. In this
            // constructor only the weight, price, date and time groups get it.
            ei.InitProperty();

            // Price group: keys Price0 to Price3 add Ids 3001 to 3004. The sample text of 3002 has
            // no "/kg" suffix, unlike the other three.
            ei = this.Add(ElementLabelType.eltPrice, "Price", 4, 0); //价格
            inifiles f2 = new inifiles(System.Windows.Forms.Application.StartupPath + "\\ini\\label.ini"); //读取配置文件

            showIt = Convert.ToInt32(f2.IniReadValue("Price", "Price0", "0"));
            if (showIt == 1)
            {
                it = ei.Add(3001, 3, 1, "Price", "9999999.99/kg", 0, ppbar1.IndexOf(ElementLabelType.eltPrice), true, 50, 30);
            }

            showIt = Convert.ToInt32(f2.IniReadValue("Price", "Price1", "0"));
            if (showIt == 1)
            {
                it = ei.Add(3002, 3, 2, "Total price", "9999999.99", 0, ppbar1.IndexOf(ElementLabelType.eltPrice), true, 50, 30);
            }

            showIt = Convert.ToInt32(f2.IniReadValue("Price", "Price2", "0"));
            if (showIt == 1)
            {
                it = ei.Add(3003, 3, 3, "Non-discout price", "9999999.99/kg", 0, ppbar1.IndexOf(ElementLabelType.eltPrice), true, 50, 30);
            }
            
            showIt = Convert.ToInt32(f2.IniReadValue("Price", "Price3", "0"));
            if (showIt == 1)
            {
                it = ei.Add(3004, 3, 4, "Total non-discout price", "9999999.99/kg", 0, ppbar1.IndexOf(ElementLabelType.eltPrice), true, 50, 30);
            }

            ei.InitProperty();

            // Date group: keys are read in the order Date0, Date2, Date3, Date4, Date1, Date5.
            // With every switch on, the items therefore sit as 4001, 4003, 4004, 4005, 4002, 4006,
            // and code that walks the group by position sees this order.
            ei = this.Add(ElementLabelType.eltDate, "Date", 5, 0); //日期

            inifiles f3 = new inifiles(System.Windows.Forms.Application.StartupPath + "\\ini\\label.ini"); //读取配置文件

            showIt = Convert.ToInt32(f3.IniReadValue("Date", "Date0", "0"));
            if (showIt == 1)
            {
                it = ei.Add(4001, 4, 1, "Produce date", "2012-06-12", 0, ppbar1.IndexOf(ElementLabelType.eltDate), true, 50, 30);
            }

            showIt = Convert.ToInt32(f3.IniReadValue("Date", "Date2", "0"));
            if (showIt == 1)
            {
                it = ei.Add(4003, 4, 3, "Package date", "2012-06-12", 0, ppbar1.IndexOf(ElementLabelType.eltDate), true, 50, 30);
            }

            showIt = Convert.ToInt32(f3.IniReadValue("Date", "Date3", "0"));
            if (showIt == 1)
            {
                it = ei.Add(4004, 4, 4, "Antistaling agent date", "2012-06-12", 0, ppbar1.IndexOf(ElementLabelType.eltDate), true, 50, 30);
            }

            showIt = Convert.ToInt32(f3.IniReadValue("Date", "Date4", "0"));
            if (showIt == 1)
            {
                it = ei.Add(4005, 4, 5, "Term of validity)", "2012-06-12", 0, ppbar1.IndexOf(ElementLabelType.eltDate), true, 50, 30);
            }

            showIt = Convert.ToInt32(f3.IniReadValue("Date", "Date1", "0"));
            if (showIt == 1)
            {
                it = ei.Add(4002, 4, 2, "Sale date", "2012-06-12", 0, ppbar1.IndexOf(ElementLabelType.eltDate), true, 50, 30);
            }

            showIt = Convert.ToInt32(f3.IniReadValue("Date", "Date5", "0"));
            if (showIt == 1)
            {
                it = ei.Add(4006, 4, 6, "Current date", "2012-06-12", 0, ppbar1.IndexOf(ElementLabelType.eltDate), true, 50, 30);
            }

            // Dates are initialised with no time format and a YYMMDD date format, the mirror of
            // the time group's call below.
            ei.InitProperty(false,TimeFormatOption.NULL,DateFormatOption.YYMMDD);

            // Time group: keys are read in the same order as the date group. With every switch on,
            // the items are 5001, 5003, 5004, 5005, 5002, 5006.
            ei = this.Add(ElementLabelType.eltTime, "Time", 5, 0); //时间

            inifiles f4 = new inifiles(System.Windows.Forms.Application.StartupPath + "\\ini\\label.ini"); //读取配置文件

            showIt = Convert.ToInt32(f4.IniReadValue("Time", "Time0", "0"));
            if (showIt == 1)
            {
                it = ei.Add(5001, 5, 1, "Produce time", "0 0  :  0 0", 0, ppbar1.IndexOf(ElementLabelType.eltTime), true, 50, 30);
            }

            showIt = Convert.ToInt32(f4.IniReadValue("Time", "Time2", "0"));
            if (showIt == 1)
            {
                it = ei.Add(5003, 5, 3, "Package time", "0 0  :  0 0", 0, ppbar1.IndexOf(ElementLabelType.eltTime), true, 50, 30);
            }
            
            showIt = Convert.ToInt32(f4.IniReadValue("Time", "Time3", "0"));
            if (showIt == 1)
            {
                it = ei.Add(5004, 5, 4, "Antistaling agent time", "0 0  :  0 0", 0, ppbar1.IndexOf(ElementLabelType.eltTime), true, 50, 30);
            }

            showIt = Convert.ToInt32(f4.IniReadValue("Time", "Time4", "0"));
            if (showIt == 1)
            {
                it = ei.Add(5005, 5, 5, "Quality time", "0 0  :  0 0", 0, ppbar1.IndexOf(ElementLabelType.eltTime), true, 50, 30);
            }

            showIt = Convert.ToInt32(f4.IniReadValue("Time", "Time1", "0"));
            if (showIt == 1)
            {
                it = ei.Add(5002, 5, 2, "Sale time", "0 0  :  0 0", 0, ppbar1.IndexOf(ElementLabelType.eltTime), true, 50, 30);
            }

            showIt = Convert.ToInt32(f4.IniReadValue("Time", "Time5", "0"));
            if (showIt == 1)
            {
                it = ei.Add(5006, 5, 6, "Current time", "0 0  :  0 0", 0, ppbar1.IndexOf(ElementLabelType.eltTime), true, 50, 30);
            }

            // Times get the hhmm format and no date format.
            ei.InitProperty(false, TimeFormatOption.hhmm,DateFormatOption.NULL);

            // Number group: keys Number0 to Number4 add Ids 6001 to 6005. No InitProperty call is
            // made for this group or any group after it.
            ei = this.Add(ElementLabelType.eltNumber, "Number", 5, 0); //数字
            inifiles f11 = new inifiles(System.Windows.Forms.Application.StartupPath + "\\ini\\label.ini"); //读取配置文件

            showIt = Convert.ToInt32(f11.IniReadValue("Number", "Number0", "0"));
            if (showIt == 1)
            {
                it = ei.Add(6001, 6, 1, "Antistaling agent day", "5/Day", 0, ppbar1.IndexOf(ElementLabelType.eltNumber), true, 50, 30);
            }

            showIt = Convert.ToInt32(f11.IniReadValue("Number", "Number1", "0"));
            if (showIt == 1)
            {
                it = ei.Add(6002, 6, 2, "Quality day", "5/Day", 0, ppbar1.IndexOf(ElementLabelType.eltNumber), true, 50, 30);
            }

            showIt = Convert.ToInt32(f11.IniReadValue("Number", "Number2", "0"));
            if (showIt == 1)
            {
                it = ei.Add(6003, 6, 3, "Label No.", "1", 0, ppbar1.IndexOf(ElementLabelType.eltNumber), true, 50, 30);
            }

            // Online sell status (6004) is offered only when Pub.CurrentlyLanguageId is 0. For any
            // other language id the Number3 key is never read, so the field is absent whatever
            // label.ini says.
            if (Pub.CurrentlyLanguageId == 0)
            {
                showIt = Convert.ToInt32(f11.IniReadValue("Number", "Number3", "0"));
                if (showIt == 1)
                {
                    it = ei.Add(6004, 6, 4, "Online sell status", "1", 0, ppbar1.IndexOf(ElementLabelType.eltNumber), true, 50, 30);
                }
            }

            showIt = Convert.ToInt32(f11.IniReadValue("Number", "Number4", "0"));
            if (showIt == 1)
            {
                it = ei.Add(6005, 6, 5, "Department", "1", 0, ppbar1.IndexOf(ElementLabelType.eltNumber), true, 50, 30);
            }

            // Text group: fifteen switches, Text0 to Text14. The Ids stop following the key
            // numbers after Text4: Text5 adds 7039, Text6 adds 7043, Text13 adds 7041 and Text14
            // adds 7042. The third argument also repeats (7004 and 7006 both pass 4, 7005 and 7007
            // both pass 5), so the Id is what tells these fields apart.
            ei = this.Add(ElementLabelType.eltText, "Text", 6, 0); //文本 名称
            inifiles f22 = new inifiles(System.Windows.Forms.Application.StartupPath + "\\ini\\label.ini"); //读取配置文件

            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text0", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7001, 7, 1, "Name(1)", "Apple01", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }

            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text1", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7002, 7, 2, "Name(2)", "Apple02", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }

            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text2", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7003, 7, 3, "Name(3)", "Apple03", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }
            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text3", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7004, 7, 4, "Sale message", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }
            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text4", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7005, 7, 5, "Material message", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }
            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text5", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7039, 7, 42, "Nutrition information"," Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }
            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text6", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7043, 7, 46, "NOTE4", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }

            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text7", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7006, 7, 4, "Sale message", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }
            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text8", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7007, 7, 5, "Material message", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }
            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text9", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7032, 7, 39, "Advertisement", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }
            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text10", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7022, 7, 22, "Head message", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }

            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text11", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7023, 7, 23, "Tail message", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }

            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text12", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7024, 7, 24, "Country of origin", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }

            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text13", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7041, 7, 44, "Message 1", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }

            showIt = Convert.ToInt32(f22.IniReadValue("Text", "Text14", "0"));
            if (showIt == 1)
            {
                it = ei.Add(7042, 7, 45, "Message 2", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltText), true, 50, 30);
            }

            // The custom text field 7031 is always present and is the group's only item. It is
            // marked ldoText and its third argument is 255.
            ei = this.Add(ElementLabelType.eltMltOther, "Other text", 6, 0);
            it = ei.Add(7031, 7,255,"Text", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltMltOther), true, 50, 30, LabelDataOption.ldoText);

            //图像  241为Element实际jtype +1
            ei = this.Add(ElementLabelType.eltImage, "Image", 6, 0);
            // The image group holds a single, always-present item, 8001, marked ldoImage.
            it = ei.Add(8001, 241, 1, "backImage", "backImage", 0, ppbar1.IndexOf(ElementLabelType.eltImage), true, 50, 30, LabelDataOption.ldoImage);

            //营养信息
            ei = this.Add(ElementLabelType.eltNutrition, "Nutrition", 7, 0);
            // Nutrition group: only the Nutrition0 switch is optional, and it adds two items that
            // share Id 9001. Everything from 9002 onward is added unconditionally, so the group
            // always has at least 84 items.
            inifiles f17 = new inifiles(System.Windows.Forms.Application.StartupPath + "\\ini\\label.ini"); //读取配置文件
            showIt = Convert.ToInt32(f17.IniReadValue("Nutrition", "Nutrition0", "0"));
            if (showIt == 1)
            {
                it = ei.Add(9001, 10, 1, "Nutritional", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
                it = ei.Add(9001, 10, 1, "营养信息(系统默认的打印表)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            }
            // Ids 9002 to 9004 are the table header, serving size and servings per container.
            // After that, each of twenty nutrients takes four consecutive Ids for name, NRV,
            // content and NRV%. Nutrient n starts at 9005 + 4 × (n − 1), so nutrient 3 uses 9013
            // to 9016 and nutrient 20 uses 9081 to 9084. The third argument equals the Id minus
            // 9000 throughout.
            it = ei.Add(9002, 10, 2, "营养信息表头(depict)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9003, 10, 3, "供应大小(serving size)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9004, 10, 4, "供应容量(serving per container)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9005, 10, 5, "营养成分1名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9006, 10, 6, "营养成分1每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9007, 10, 7, "营养成分1含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9008, 10, 8, "营养成分1占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            
            it = ei.Add(9009, 10, 9, "营养成分2名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9010, 10, 10, "营养成分2每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9011, 10, 11, "营养成分2含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9012, 10, 12, "营养成分2占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            
            it = ei.Add(9013, 10, 13, "营养成分3名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9014, 10, 14, "营养成分3每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9015, 10, 15, "营养成分3含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9016, 10, 16, "营养成分3占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            
            it = ei.Add(9017, 10, 17, "营养成分4名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9018, 10, 18, "营养成分4每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9019, 10, 19, "营养成分4含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9020, 10, 20, "营养成分4占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            
            it = ei.Add(9021, 10, 21, "营养成分5名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9022, 10, 22, "营养成分5每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9023, 10, 23, "营养成分5含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9024, 10, 24, "营养成分5占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            
            it = ei.Add(9025, 10, 25, "营养成分6名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9026, 10, 26, "营养成分6每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9027, 10, 27, "营养成分6含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9028, 10, 28, "营养成分6占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            
            it = ei.Add(9029, 10, 29, "营养成分7名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9030, 10, 30, "营养成分7每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9031, 10, 31, "营养成分7含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9032, 10, 32, "营养成分7占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            
            it = ei.Add(9033, 10, 33, "营养成分8名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9034, 10, 34, "营养成分8每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9035, 10, 35, "营养成分8含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9036, 10, 36, "营养成分8占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9037, 10, 37, "营养成分9名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9038, 10, 38, "营养成分9每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9039, 10, 39, "营养成分9含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9040, 10, 40, "营养成分9占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            
            it = ei.Add(9041, 10, 41, "营养成分10名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9042, 10, 42, "营养成分10每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9043, 10, 43, "营养成分10含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9044, 10, 44, "营养成分10占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9045, 10, 45, "营养成分11名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9046, 10, 46, "营养成分11每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9047, 10, 47, "营养成分11含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9048, 10, 48, "营养成分11占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9049, 10, 49, "营养成分12名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9050, 10, 50, "营养成分12每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9051, 10, 51, "营养成分12含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9052, 10, 52, "营养成分12占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9053, 10, 53, "营养成分13名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9054, 10, 54, "营养成分13每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9055, 10, 55, "营养成分13含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9056, 10, 56, "营养成分13占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9057, 10, 57, "营养成分14名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9058, 10, 58, "营养成分14每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9059, 10, 59, "营养成分14含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9060, 10, 60, "营养成分14占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9061, 10, 61, "营养成分15名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9062, 10, 62, "营养成分15每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9063, 10, 63, "营养成分15含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9064, 10, 64, "营养成分15占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9065, 10, 65, "营养成分16名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9066, 10, 66, "营养成分16每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9067, 10, 67, "营养成分16含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9068, 10, 68, "营养成分16占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9069, 10, 69, "营养成分17名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9070, 10, 70, "营养成分17每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9071, 10, 71, "营养成分17含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9072, 10, 72, "营养成分17占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9073, 10, 73, "营养成分18名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9074, 10, 74, "营养成分18每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9075, 10, 75, "营养成分18含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9076, 10, 76, "营养成分18占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9077, 10, 77, "营养成分19名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9078, 10, 78, "营养成分19每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9079, 10, 79, "营养成分19含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9080, 10, 80, "营养成分19占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            it = ei.Add(9081, 10, 81, "营养成分20名称", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9082, 10, 82, "营养成分20每日摄取量(NRV)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9083, 10, 83, "营养成分20含量(content)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);
            it = ei.Add(9084, 10, 84, "营养成分20占日摄取量%(NRV%)", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            // The reference nutrition entry closes the group at 9085, right after nutrient 20's
            // last Id.
            it = ei.Add(9085, 10, 85, "参照营养信息", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltNutrition), true, 50, 30);

            //条形码文本
            ei = this.Add(ElementLabelType.eltTextCode, "TextCode", 6, 0);
            // Barcode text group: TextCode0 and TextCode1 add 9101 and 9102. TextCode2 and
            // TextCode3 then add 9106 and 9107 before TextCode4 adds 9103, so the group's order is
            // not Id order.
            inifiles f19 = new inifiles(System.Windows.Forms.Application.StartupPath + "\\ini\\label.ini");//读取配置文件
            showIt = Convert.ToInt32(f19.IniReadValue("TextCode", "TextCode0", "0"));
            if (showIt == 1)
            {
                it = ei.Add(9101, 9, 1, "LFCode", "100100", 0, ppbar1.IndexOf(ElementLabelType.eltTextCode), true, 50, 30);
            }

            showIt = Convert.ToInt32(f19.IniReadValue("TextCode", "TextCode1", "0"));
            if (showIt == 1)
            {
                it = ei.Add(9102, 9, 2, "Code", "100100", 0, ppbar1.IndexOf(ElementLabelType.eltTextCode), true, 50, 30);
            }

            showIt = Convert.ToInt32(f19.IniReadValue("TextCode", "TextCode2", "0"));
            if (showIt == 1)
            {
                it = ei.Add(9106, 9, 6, "BarCode1", "1001000000000", 0, ppbar1.IndexOf(ElementLabelType.eltTextCode), true, 50, 30);
            }

            showIt = Convert.ToInt32(f19.IniReadValue("TextCode", "TextCode3", "0"));
            if (showIt == 1)
            {
                it = ei.Add(9107, 9, 7, "BarCode2", "1001000000000", 0, ppbar1.IndexOf(ElementLabelType.eltTextCode), true, 50, 30);
            }

            showIt = Convert.ToInt32(f19.IniReadValue("TextCode", "TextCode4", "0"));
            if (showIt == 1)
            {
                it = ei.Add(9103, 9, 3, "PCode", "100100", 0, ppbar1.IndexOf(ElementLabelType.eltTextCode), true, 50, 30);
            }

            //机器信息
            ei = this.Add(ElementLabelType.eltHardwareInfo, "hardware info", 6, 0);
            // The machine info group has one switch, read from section "hardware info" with key
            // "hardware info1", which adds Id 9203. The section and key names contain spaces and
            // must match label.ini exactly.
            inifiles f20 = new inifiles(System.Windows.Forms.Application.StartupPath + "\\ini\\label.ini");//读取配置文件
            showIt = Convert.ToInt32(f20.IniReadValue("hardware info", "hardware info1", "0"));
            if (showIt == 1)
            {
                it = ei.Add(9203, 11, 3, "机器号", "12345678", 0, ppbar1.IndexOf(ElementLabelType.eltHardwareInfo), true, 50, 30);
            }

            //21-30 ver2.1.1-2.1.5

        ei = this.Add(ElementLabelType.eltOLDLabel1, "Code", 8, 0, LabelVersion.lvOLDLabel);
            // The old-format groups (lvOLDLabel, rows 8 to 13) are built without consulting
            // label.ini, so all their items, Ids 90000 to 90031, always exist. Here 90000 and
            // 90001 pass false where later entries pass true. 90000 also repeats the trailing
            // false seen on item 1000.
            it = ei.Add(90000, 0, 0, "", "", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel1), false, 233, 50, LabelDataOption.ldoNULL, false);
            it = ei.Add(90001, 1, 0, "Barcode", "20365821000023532", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel1), false, 233, 50,LabelDataOption.ldoNULL);
            it = ei.Add(90002, 10, 0, "LFCode", "123456", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel1), true, 50, 30);
            it = ei.Add(90003, 15, 0, "Number", "1234567890", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel1), true, 50, 30);
            it = ei.Add(90004, 16, 0, "Ascend", "Code:123456", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel1), true, 50, 30);
            it = ei.Add(90005, 17, 0, "Salenub", "1", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel1), true, 50, 30);
            it = ei.Add(90006, 27, 0, "Clerknum", "No.1", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel1), true, 50, 30);
            // Old name group. 90031 sits here, out of Id sequence, as its custom-text entry, with
            // ldoText and a second argument of 240.
            ei = this.Add(ElementLabelType.eltOLDLabel2, "Name", 9, 0,LabelVersion.lvOLDLabel);
            it = ei.Add(90007, 2, 0, "Name", "Apple", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel2), true, 50, 30);
            it = ei.Add(90008, 8, 0, "Message1", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel2), true, 50, 30);
            it = ei.Add(90009, 9, 0, "Message2", "ABC", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel2), true, 50, 30);
            it = ei.Add(90010, 11, 0, "Head", "Head", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel2), true, 50, 30);
            it = ei.Add(90011, 12, 0, "Bottom", "Bottom", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel2), true, 50, 30);
            it = ei.Add(90031,240, 0, "Other text", "Text", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel2), true, 50, 30, LabelDataOption.ldoText);
            // Old price group, Ids 90012 to 90015; 90015 carries the discount sample value rather
            // than a price.
            ei = this.Add(ElementLabelType.eltOLDLabel3, "Price", 10, 0, LabelVersion.lvOLDLabel);
            it = ei.Add( 90012, 3, 0, "Unit Price", "99.99", 0,ppbar1.IndexOf(ElementLabelType.eltOLDLabel3) , true, 50, 30);
            it = ei.Add(90013, 5, 0, "Price", "99.99", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel3), true, 50, 30);
            it = ei.Add(90014, 14, 0, "UnitPriceRebate", "99.99", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel3), true, 50, 30);
            it = ei.Add(90015, 13, 0, "Rebate", "10", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel3), true, 50, 30);
            // Old weight group. 90019 is the only item in it that passes the trailing false flag.
            ei = this.Add(ElementLabelType.eltOLDLabel4, "Weight", 11, 0, LabelVersion.lvOLDLabel);
            it = ei.Add(90016, 4, 0, "Weight", "1.000Kg", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel4), true, 50, 30);
            it = ei.Add(90017, 19, 0, "Tare", "1.000Kg", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel4), true, 50, 30);
            it = ei.Add(90018, 20, 0, "Gross", "1.000Kg", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel4), true, 50, 30);
            it = ei.Add(90019, 21, 0, "Infortep", "1.000Kg", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel4), true, 50, 30,LabelDataOption.ldoNULL,false);
            it = ei.Add(90020, 22, 0, "IceWeight", "1.000Kg", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel4), true, 50, 30);
            it = ei.Add(90021, 28, 0, "NetWeight", "1.000Kg", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel4), true, 50, 30);
            // The old date group mixes dates, times and day counts (90022 to 90029). 90029 passes
            // the trailing false flag.
            ei = this.Add(ElementLabelType.eltOLDLabel5, "Date", 12, 0, LabelVersion.lvOLDLabel);
            it = ei.Add(90022, 6, 0, "Valid Date", "2012-01-01", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel5), true, 50, 30);
            it = ei.Add(90023, 7, 0, "Package Date", "2012-01-01", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel5), true, 50, 30);
            it = ei.Add(90024, 18, 0, "Date", "2012-01-01", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel5), true, 50, 30);
            it = ei.Add(90025, 29, 0, "ProductionDate", "2012-01-01", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel5), true, 50, 30);
            it = ei.Add(90026, 23, 0, "AvaTime", "00:00", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel5), true, 50, 30);
            it = ei.Add(90027, 24, 0, "PackTime", "00:00", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel5), true, 50, 30);
            it = ei.Add(90028, 25, 0, "Shelflife", "5/Day", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel5), true, 50, 30);
            it = ei.Add(90029, 26, 0, "fabricateDate", "5/Day", 0, ppbar1.IndexOf(ElementLabelType.eltOLDLabel5), true,50,30,LabelDataOption.ldoNULL,false);
            ei = this.Add(ElementLabelType.eltOLDLabel6, "Image", 13, 0,LabelVersion.lvOLDLabel);
            // The single old image item, 90030, is marked ldoImage and has an empty sample value.
            it = ei.Add(90030, 30, 0, "traceImage", "", 0,ppbar1.IndexOf(ElementLabelType.eltOLDLabel5),true, 50, 30, LabelDataOption.ldoImage);
        }
    }
}
