/*
 * Defines the fields a barcode can be built from, each with a command byte, a maximum length and
 * flags, and builds the fixed table of them in the barcodeitems constructor. Once the table is
 * built, each caption is replaced by any text the current language file holds for that item's id.
 * CurValue and CurShift start at zero and are left for callers to fill.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VELLAVO.Class;

namespace VELLAVO.Class
{
    /// <summary>
    /// One barcode field. Its constructor takes the default value before the checksum flag, which
    /// is the reverse of AddItem's parameter order.
    /// </summary>
    public class barcodeitem
    {
        private int id = 0;
        private byte command = 0;
        private int maxlen = 0;
        private bool isuse = false;
        private bool isshift = false;
        private bool ischecksum = false;
        private string caption = "";
        private byte valuedef = 0;
        private int curvalue = 0;
        private int curshift = 0;
        public barcodeitem(int idx, byte cmd, int mlen, bool used, bool shifted, string cap, byte val, bool chksum)
        {
            id = idx;
            command = cmd;
            maxlen = mlen;
            isuse = used;
            isshift = shifted;
            caption = cap;
            valuedef = val;
            ischecksum = chksum;
        }
        public int CurShift
        {
            get{return this.curshift;}
            set{this.curshift = value;}
        }

        public int CurValue
        {
            get{return this.curvalue;}
            set{this.curvalue = value;}
        }

        public byte Valuedef
        {
            get { return this.valuedef; }
            set { this.valuedef = value; }
        }

        public int ID
        {
            get { return this.id; }
            set { this.id = value; }
        }
        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; }
        }

        public byte Command
        {
            get { return this.command; }
            set { this.command = value; }
        }

        public int Maxlen
        {
            get { return this.maxlen; }
            set { this.maxlen = value; }
        }
        public bool IsChecksum
        {
            get { return this.ischecksum; }
            set { this.ischecksum = value; }
        }
 
        public bool IsUse
        {
            get { return this.isuse; }
            set { this.isuse = value; }
        }
        public bool IsShift
        {
            get { return this.isshift; }
            set { this.isshift = value; }
        }
    }

    public class barcodeitems : List<barcodeitem>
    {
        /// <summary>
        /// Reads the "barcodeitems" section of the file named by Pub.CurrentlyLanguage, using the
        /// item's ID as the key. A result that is empty or only whitespace keeps the built-in
        /// English caption, so a missing translation falls back instead of blanking the field.
        /// </summary>
        private void LoadLanguage()
        {
            string filename = Pub.CurrentlyLanguage;
            inifiles f1 = new inifiles(filename);
            for (int i = 0; i < this.Count; i++)
            {
                barcodeitem item = this[i];
                string caption = f1.IniReadValue("barcodeitems", item.ID.ToString(), "");
                if (caption.Trim() != "")
                {
                    item.Caption = caption;
                }
            }
        }

        /// <summary>
        /// Ids run from 0 to 29 in the order they are added, so an item's ID equals its list
        /// position and this[id] finds it. The command byte is 255 for item 0 and 0 for item 1,
        /// then runs from 4 upward, one per item, ending at 31.
        /// </summary>
        public barcodeitems(): base()
        {
            // Called with six arguments, so AddItem's defaults leave IsChecksum false and Valuedef
            // 0.
            AddItem(0, 255, 0, true, false, "NULL");
            // Number/Weight is the only item with IsShift set, and items 1, 4 and 5 are the only
            // ones with IsChecksum set.
            AddItem(1, 0, 6, true, true, "Number/Weight", true, 0);
            AddItem(2, 4, 2, true, false, "Deptment", false, 0);
            AddItem(3, 5, 10, true, false, "PLU Code",false,0);
            AddItem(4, 6, 11, true, false, "Total price", true, 0);
            AddItem(5, 7, 11, true, false, "Price", true, 0);
            // Items 6, 7, 10, 11, 12 and 29 start with IsUse false; every other item starts with
            // it true.
            AddItem(6, 8, 2, false, false, "Constant 2", false, 0);
            AddItem(7, 9, 1, false, false, "Barcode chksum", false, 0);
            AddItem(8, 10, 6, true, false, "LFCode", false, 0);
            {
                AddItem(9, 11, 2, true, false, "Discount", false, 0);
                AddItem(10, 12, 1, false, false, "Constant 1", false, 0);
                AddItem(11, 13, 1, false, false, "Turkey chksum", false, 0);
                AddItem(12, 14, 1, false, false, "Mesaure way", false, 0);
            }
            AddItem(13, 15, 5, true, false, "Serial No.", false, 0);
            AddItem(14, 16, 24, true, false, "Shelf Date", false, 0);
            AddItem(15, 17, 24, true, false, "Produced Date", false, 0);
            AddItem(16, 18, 24, true, false, "Packed Date", false, 0);
            AddItem(17, 19, 24, true, false, "Sale Date", false, 0);
            AddItem(18, 20, 24, true, false, "Valid Date", false, 0);
            AddItem(19, 21, 6, true, false, "Shelf Time", false, 0);
            AddItem(20, 22, 6, true, false, "Produced Time", false, 0);
            AddItem(21, 23, 6, true, false, "Packed Time", false, 0);
            AddItem(22, 24, 6, true, false, "Sale Time", false, 0);
            AddItem(23, 25, 6, true, false, "Valid Days", false, 0);
            AddItem(24, 26, 3, true, false, "Valid Days/Hour", false, 0);
            AddItem(25, 27, 3, true, false, "Shelf Days/Hour", false, 0);
            AddItem(26, 28, 50, true, false, "PLU NAME2", false, 0);
            AddItem(27, 29, 50, true, false, "PLU NAME3", false, 0);
            AddItem(28, 30, 1, true, false, "13Barcode checksum", false, 0);
            AddItem(29, 31, 2, false, false, "Group", false, 0);
            // Runs last so translations override the captions set above.
            LoadLanguage();
        }
        /// <summary>
        /// Passes ischecksum and val to the constructor in swapped positions to fit its order, and
        /// returns the new item so a caller can adjust it further.
        /// </summary>
        public barcodeitem AddItem(int idx, byte cmd, int mlen, bool used, bool shifted, string cap,
            bool ischecksum=false, byte val=0)
        {
            barcodeitem b = new barcodeitem(idx, cmd, mlen, used, shifted, cap, val, ischecksum);
            this.Add(b);
            return b;
        }
    }
}
