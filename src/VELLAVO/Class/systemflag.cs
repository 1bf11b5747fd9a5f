/*
 * Models a fixed set of device settings. Each SystemflagItem has an id, a caption, an address, a
 * current value and a list of display choices, and the SystemflagItems constructor builds the
 * whole set. Captions and choice texts can then be replaced from the current language file. Load
 * copies stored values from the Systemflag table onto items by id, and Save rewrites that table
 * inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VELLAVO.Class
{
    public class SystemflagItem
    {
        /// <summary>
        /// Replaces any earlier choices, and a null array leaves the list empty. When the first
        /// string holds ".." after at least one character, it is read as an inclusive integer range
        /// and the other strings are ignored: "0..32" gives 33 entries, "0" to "32". Otherwise
        /// every string is copied as it is.
        /// </summary>
        public void AddDisplay(string[] strs)
        {
            displays.Clear();
            if (strs==null) return;
            if (strs[0].IndexOf("..") > 0)
            {
                int pos = strs[0].IndexOf("..");
                // Both bounds go through Convert.ToInt16, so each must lie in -32768..32767. A
                // range whose minimum is above its maximum adds nothing.
                int minv = Convert.ToInt16(strs[0].Substring(0, pos));
                int maxv = Convert.ToInt16(strs[0].Substring(pos + 2, strs[0].Length - pos - 2));
                for (int i = minv; i <= maxv; i++)
                    displays.Add(i.ToString());
            }
            else
            {
                for (int i=0;i<strs.Length;i++)
                {
                    displays.Add(strs[i]);
                }
            }
        }
        public List<string> Displays
        {
            get { return displays; }
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }
        public int Check
        {
            get { return check; }
            set { check = value; }
        }

        public EditControlOption Option
        {
            get { return option; }
            set { option = value; }
        }

        public int DefaultIndex
        {
            get { return defaultindex; }
            set { defaultindex = value; }
        }
        public int ItemValue
        {
            get { return itemvalue; }
            set { itemvalue = value; }
        }

        public int Adr
        {
            get { return adr; }
            set { adr = value; }
        }
       
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        int id = 0;
        string caption = "";
        int adr = 0;
        int itemvalue = 0;
        int defaultindex = 0;
        EditControlOption option = EditControlOption.ecoCombobox;
        int length = 0;
        List<string> displays = new List<string>();
        /// <summary>
        /// Check defaults to 1 and Option to ecoCombobox, the same defaults SystemflagItems.Add
        /// uses.
        /// </summary>
        int check = 1;
    }

    public class SystemflagItems : List<SystemflagItem>
    {
        /// <summary>
        /// Reads the "SystemflagItems" section, keyed by item id, and splits each value on commas.
        /// The first part becomes the caption, and each later part replaces the display at the same
        /// position. For "Paper,Label,Receipt", Caption becomes "Paper", Displays[0] "Label" and
        /// Displays[1] "Receipt", and any later displays keep their text. A blank value changes
        /// nothing.
        /// </summary>
        private void LoadLanguage()
        {
            string filename = Pub.CurrentlyLanguage;
            inifiles f1 = new inifiles(filename);
            for (int i = 0; i < this.Count; i++)
            {
                string caption = f1.IniReadValue("SystemflagItems", base[i].Id.ToString(), "");
                if (caption.Trim() != "")
                {
                    string[] items = caption.Split(',');
                    SystemflagItem item = base[i];
                    item.Caption = items[0];
                    for (int j = 1; j < items.Length; j++)
                    {
                        item.Displays[j -1] = items[j];
                    }
                }
            }
        }

        private DbClass db1 = new DbClass();

        /// <summary>
        /// Unless stated otherwise, the optional arguments give a combobox with length 1 and check
        /// 1. The display list is built by AddDisplay.
        /// </summary>
        public void Add(int id, string caption, int adr, int itemvalue, string[] strs, int defindex, EditControlOption option = EditControlOption.ecoCombobox, int length = 1, int check = 1)
        {
            SystemflagItem item = new SystemflagItem();
            item.Id = id;
            item.Caption = caption;
            item.Adr = adr;
            item.ItemValue = itemvalue;
            item.DefaultIndex = defindex;
            item.Option = option;
            item.Length = length;
            item.Check = check;
            item.AddDisplay(strs);
            base.Add(item);
        }
        /// <summary>
        /// Sets ItemValue on every item whose Id matches the row's id, and ignores rows with an
        /// unknown id. A stored 0 means "use DefaultIndex": for item 3, whose DefaultIndex is 1, a
        /// row with itemvalue 0 gives ItemValue 1.
        /// </summary>
        private void Adjustdata(System.Data.DataRow row)
        {
            int id = Convert.ToInt32(row["id"].ToString(), 10);
            int itemvalue = Convert.ToInt32(row["itemvalue"].ToString(), 10);
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Id == id)
                {
                    if (itemvalue == 0) this[i].ItemValue = this[i].DefaultIndex;
                    else this[i].ItemValue = itemvalue;
                }
            }
        }
        /// <summary>
        /// Uses only id and itemvalue from each row; items that have no row keep their current
        /// ItemValue.
        /// </summary>
        public void Load()
        {
            System.Data.DataTable tmp = new System.Data.DataTable();
            tmp = db1.ReadRows(tmp, "select * from Systemflag");
            for (int i = 0; i < tmp.Rows.Count; i++)
            {
                Adjustdata(tmp.Rows[i]);
            }
        }

        /// <summary>
        /// Deletes every row and inserts them again inside one transaction; any exception rolls it
        /// back and returns false. Option, Check, DefaultIndex and Displays are not written, and
        /// the caption stored is whichever one is in memory, translated or not.
        /// </summary>
        public bool Save()
        {
            try
            {
                db1.DataLayer1.BeginTransaction();
                db1.PostRow("delete from Systemflag");
                for (int i = 0; i < this.Count; i++)
                {
                    SystemflagItem item = this[i];
                    string s = "insert into Systemflag (id,caption,adr,itemvalue,length) Values("
                        + item.Id.ToString() + "," +
                        Pub.QuotedStr(item.Caption) + "," +
                        item.Adr.ToString() + "," +
                        item.ItemValue.ToString() + "," +
                        item.Length.ToString() + ")";
                    db1.PostRow(s);
                }
                db1.DataLayer1.CommitTransaction();
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Items are added out of id order, so lookups must go by Id, not by list position. Ids 14,
        /// 15, 16, 17 and 24 are password fields with length 2 and a single "0000" display, and ids
        /// 22 and 29 use the range form of AddDisplay.
        /// </summary>
        public SystemflagItems():base()
        {
            Add(1, "纸张类型", 11, 0, new string[] { "标签纸", "收据纸","高粘纸","无底纸标签纸","收据纸打标签" }, 0);
            Add(3, "零重打印", 81, 0, new string[] { "手动打印", "不打印","自动打印" }, 1);
            Add(5, "零单价是否打印", 142, 0, new string[] { "Yes", "No"}, 1);
            Add(6, "预打印开关", 69, 0, new string[] { "Yes", "No" }, 1);
            Add(8, "四合五入", 36, 0, new string[] { "1: 2.445->2.5&2.444->2.4", "2~4: 保留", "5: 2.45->2.5&2.44->2.4", "6: 2.46->2.5&2.45->2.4", "7: 2.47->2.5&2.46->2.4", "8: 2.48->2.5&2.47->2.4", "9: 2.49->2.5&2.48->2.4", "10: 全部舍掉" }, 0);
            Add(9, "显示日期格式", 12, 0, new string[] { "DDMMYY", "MMDDYY","YYMMDD" }, 0);
            Add(10, "（出纸）对齐值", 9, 0, new string[] { "-8","-7","-6","-5","-4","-3","-2","-1","0","1","2","3","4","5","6","7","8" }, 0);
            Add(12, "是否进吐纸", 63, 0, new string[] { "No","Yes" }, 0);
            Add(13, "联网销售", 97, 0, new string[] { "No", "Yes" }, 0);
     
            Add(25, "系统参数功能锁定", 21, 0, new string[] { "No", "Yes" }, 0);
            Add(14, "系统参数密码", 27, 0, new string[] { "0000" }, 0, EditControlOption.ecoPassWordText, 2);
            Add(26, "会计功能锁定", 22, 0, new string[] { "No", "Yes" }, 0);
            Add(15, "会计功能密码", 29, 0, new string[] { "0000" }, 0, EditControlOption.ecoPassWordText, 2);
            Add(27, "折扣功能锁定", 23, 0, new string[] { "No", "Yes" }, 0);
            Add(16, "折扣功能密码", 31, 0, new string[] { "0000" }, 0, EditControlOption.ecoPassWordText, 2);
            Add(28, "单品编辑功能锁定", 24, 0, new string[] { "No", "Yes" }, 0);
            Add(17, "单品编辑密码", 33, 0, new string[] { "0000" }, 0, EditControlOption.ecoPassWordText, 2);
            
            Add(23, "快速变价功能锁定", 41, 0, new string[] { "No", "Yes" }, 0);
            Add(24, "快速变价密码", 42, 0, new string[] { "0000" }, 0, EditControlOption.ecoPassWordText, 2);
            
            Add(19, "单价格式", 17, 0, new string[] { "N", "N.N","N.NN","N.NNN" }, 0);
            Add(18, "总价格式", 25, 0, new string[] { "N.N0", "N.NN","N.N" }, 0);
            Add(20, "溯源查找方式", 80, 0, new string[] { "按生鲜码", "按分组号" }, 0);
            Add(21, "定重定价包装模式", 45, 0, new string[] { "打印重量", "打印个数" }, 0);
            Add(22, "默认条码类型", 150, 0, new string[] { "0..250" }, 0);
            Add(29, "缺省标签类型", 149, 0, new string[] { "0..32" }, 0);
            // Runs after every item exists, so translated captions and choices override the
            // built-in ones.
            LoadLanguage();
        }
    }
}
