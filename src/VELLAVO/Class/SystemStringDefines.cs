/*
 * Builds the table of UI captions that callers look up by field name. The constructor calls
 * LoadPLUorLab, which registers built-in captions under numeric ids and then under control-text
 * ids, and afterwards overlays captions from two sections of the current language ini file.
 * IndexOf matches field names case-insensitively and falls back to the field name itself, so a
 * missing entry still yields readable text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace VELLAVO.Class
{
    public class SystemStringDefines : List<SystemStringDefine>
    {
        /// <summary>
        /// Stores the id as decimal text, so 12 becomes "12", which is also the key LoadLanguage
        /// looks up.
        /// </summary>
        public void AddDefine(int id, string caption, string fieldname)
        {
            AddDefine(id.ToString(), caption, fieldname);
        }

        public void AddDefine(string id, string caption, string fieldname)
        {
            SystemStringDefine n = new SystemStringDefine();
            n.Id = id;
            n.Caption = caption;
            n.FieldName = fieldname;

            Add(n);

        }

        /// <summary>
        /// Both sides are upper-cased, so "ok" and "OK" both match the entry registered as "OK".
        /// The first match wins. When nothing matches, the field name itself is returned, never ""
        /// or null. A null argument throws NullReferenceException at ToUpper.
        /// </summary>
        public string IndexOf(string fieldname)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].FieldName.ToUpper() == fieldname.ToUpper())
                {
                    return this[i].Caption;
                }
            }

            return fieldname;
        }

        public string IndexOf(string fieldname, string section)
        {
            return IndexOf(fieldname);
        }

        /// <summary>
        /// Looks up each entry's Id as a key in the given ini section and replaces the caption only
        /// when the value is non-blank. Because it runs once per section, a key present in both
        /// sections ends with the value from the later call.
        /// </summary>
        private void LoadLanguage(string section)
        {
            inifiles ini = new inifiles(Pub.CurrentlyLanguage);

            for (int i = 0; i < Count; i++)
            {
                SystemStringDefine d = this[i];
                string s = ini.IniReadValue(section, d.Id.ToString(), "");
                if (s.Trim() != "")
                {
                    d.Caption = s;
                }
            }

        }

        /// <summary>
        /// All AddDefine calls must come before the two LoadLanguage calls, since only existing
        /// entries are translated. The constructor already runs this method, so calling it again
        /// appends a second copy of every entry; IndexOf then still returns the first copy.
        /// </summary>
        public void LoadPLUorLab()
        {
            AddDefine(0, "成功", "OK");
            AddDefine(1, "失败", "Fail");
            AddDefine(2, "同步", "Sync");
            AddDefine(3, "退出", "exit");
            AddDefine(4, "任务进行中...", "tasking");
            AddDefine(5, "正在删除单品数据...", "Delete plu data...");
            AddDefine(6, "正在下载程序...", "Download programme...");
            AddDefine(7, "测试通讯...", "Ping...");
            AddDefine(8, "导入", "Import");
            AddDefine(9, "正在导入单品数据...", "Import plu data...");
            AddDefine(10, "是", "Yes");
            AddDefine(11, "否", "No");


            // The numeric ids double as ini keys, so renumbering an entry changes which translated
            // line it picks up.
            AddDefine(12, "新秤(M3)", "lvM3Label");
            AddDefine(13, "旧秤(3.3V,5V)", "lvOLDLabel");
            AddDefine(14, "0度", "Eddy0");
            AddDefine(15, "90度", "Eddy90");
            AddDefine(16, "180度", "Eddy180");
            AddDefine(17, "270度", "Eddy270");
            AddDefine(18, "默认", "doNULL");
            AddDefine(19, "设计模式", "doDesign");
            AddDefine(20, "左对齐", "hoLeft");
            AddDefine(21, "居中", "hoCenter");
            AddDefine(22, "右对齐", "hoRight");
            AddDefine(23, "按坐标对齐", "hoCoordinate");
            AddDefine(24, "上对齐", "hoTop");
            AddDefine(25, "下对齐", "hoBottom");

            // Two entries can share a caption (ids 18 and 26) without conflict, because lookups go
            // by field name, not by caption.
            AddDefine(26, "默认", "foNULL");
            AddDefine(27, "边框", "foLine");
            AddDefine(28, "柜形", "Rectangle");
            AddDefine(29, "椭圆形", "Ellipse");

            AddDefine(30, "黙认", "None");
            AddDefine(31, "填充", "Fill");


            AddDefine(32, "请选择设备?", "SelectDevice");
            AddDefine(33, "登陆失败", "Loginfail");
            AddDefine(34, "密码错误", "passwordfail");
            AddDefine(35, "密码修改成功", "changepasswordok");
            AddDefine(36, "密码修改失败", "changepasswordfail");
            AddDefine(37, "重新程序才能生效?", "resetapp");

            AddDefine(38, "宽", "WidthInt");
            AddDefine(39, "窄", "NarrowInt");



            AddDefine(40, "数字", "Monthformat1");
            AddDefine(41, "两位英文", "Monthformat2");
            AddDefine(42, "三位英文", "Monthformat3");
            AddDefine(43, "四位英文", "Monthformat4");


            AddDefine(44, "不分隔", "tstoNULL");
            AddDefine(45, "每4位分隔", "tsto4C");
            AddDefine(46, "每5位分隔", "tsto5C");
            AddDefine(47, "每6位分隔", "tsto6C");
            AddDefine(48, "4-6-分隔", "tsto4_6_C");


            AddDefine(49, "粗体", "fpbBold");
            AddDefine(50, "细体", "fpbNormal");


            AddDefine(51, "正常", "fprNormal");
            AddDefine(52, "反白", "fprReverse");

            AddDefine(53, "固定高度", "fhFixHeight");
            AddDefine(54, "动态高度", "fhUnFixHeight");
            AddDefine(55, "高度不能大于140mm", "MaxHeight");
            AddDefine(56, "宽度不能大于56mm", "MaxWidth");

            AddDefine(57, "向上", "Top");
            AddDefine(58, "向右", "Right");
            AddDefine(59, "向下", "Bottom");
            AddDefine(60, "向左", "Left");

            AddDefine(61, "默认条码", "DefaultBarcode");
            AddDefine(62, "EAN13", "EAN13");
            AddDefine(63, "二维码", "PlanarCode");

            AddDefine(64, "128码", "EAN128");
            AddDefine(65, "EN8", "EN8");
            AddDefine(66, "交差25码", "INT25");


            AddDefine(67, "条码高度", "BarcodeHeight");
            AddDefine(68, "条码高度0", "barcode_height0");
            AddDefine(69, "条码高度1", "barcode_height1");
            AddDefine(70, "条码高度2", "barcode_height2");
            AddDefine(71, "条码高度3", "barcode_height3");
            AddDefine(72, "条码高度4", "barcode_height4");
            AddDefine(73, "条码高度5", "barcode_height5");
            AddDefine(74, "条码高度6", "barcode_height6");
           
            // From here on, the id equals the field name, so the ini key for these entries is the
            // control text itself, such as "newbtn.Text".
            AddDefine("newbtn.Text", "新建", "newbtn.Text");      
            AddDefine("editbtn.Text", "编辑", "editbtn.Text");
            AddDefine("savebtn.Text", "保存", "savebtn.Text");
            AddDefine("deletebtn.Text", "删除", "deletebtn.Text");
            AddDefine("Cancelbtn.Text", "取消", "Cancelbtn.Text");

            AddDefine("refreshbtn.Text", "刷新", "refreshbtn.Text");
            AddDefine("firstbtn.Text", "第一条", "firstbtn.Text");
            AddDefine("nextbtn.Text", "下一条", "nextbtn.Text");
            AddDefine("previousbtn.Text", "上一条", "previousbtn.Text");
            AddDefine("lastbtn.Text", "最后一条", "lastbtn.Text");

            AddDefine("sendbtn.Text", "发送", "sendbtn.Text");
            AddDefine("closebtn.Text", "关闭", "closebtn.Text");

            AddDefine("openBtn.Text", "打开", "openBtn.Text");

            AddDefine("detectbutton.Text", "检测", "detectbutton.Text");

            AddDefine("SaveAsBtn.Text", "另存为", "SaveAsBtn.Text");

            AddDefine("settingbtn.Text", "设置", "settingbtn.Text");

            AddDefine("searchentrylbl1.Text", "搜索", "searchentrylbl1.Text");

            LoadLanguage("SystemStringDefines");
            // Runs after the "SystemStringDefines" section, so for any key present in both, the
            // "ControlBar" value is the one kept.
            LoadLanguage("ControlBar");
        }

        public SystemStringDefines()
        {
            LoadPLUorLab();
        }
    }
}
