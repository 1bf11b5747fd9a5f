/*
 * Keeps the list of device tasks, each pairing a numeric id and caption with a QuanotraLs2Dll
 * command and a ControlTaskOption saying whether it downloads data, uploads data or downloads
 * label material. The constructor registers a fixed set of 49 tasks and then replaces their
 * English captions with translations read from the current language's ini file. IndexOf finds a
 * task by its command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VELLAVO.Class
{
    using tcmdname = QuanotraLs2Dll.tcmdname;

    public class TaskItems : List<TaskItem> 
    {
        /// <summary>
        /// Builds the task, sets its option and appends it, returning it so the caller can adjust
        /// it further; duplicate ids or commands are not checked.
        /// </summary>
        public TaskItem AddItem(int d, string cap, tcmdname cmd, ControlTaskOption option = ControlTaskOption.doDownloaddata)
        {
            TaskItem task = new TaskItem(d,cap, cmd);
            task.Option = option;
            Add(task);
            return task; 
        }

        /// <summary>
        /// Linear search returning the first task with the given command, or null when none
        /// matches; unlike List's own IndexOf it returns the item, not a position.
        /// </summary>
        public TaskItem IndexOf(tcmdname cmd)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Command == cmd)
                {
                    return this[i];
                }
            }
            return null;
        }
        
     
        /// <summary>
        /// Ids 1 to 25 are downloads, 101 to 122 without 118 are uploads, and 201 to 203 are label
        /// downloads. The ids, not the captions, tell tasks apart, since captions such as "PLU"
        /// repeat across groups. List order follows the AddItem order.
        /// </summary>
        public TaskItems()
            
            
        {
            // download data 
            AddItem(1, "PLU", tcmdname.downPlu, ControlTaskOption.doDownloaddata);
            AddItem(2, "Discount", tcmdname.downDiscount, ControlTaskOption.doDownloaddata);
            AddItem(3, "Department", tcmdname.downDepart, ControlTaskOption.doDownloaddata);
            AddItem(4, "Group", tcmdname.downGroup, ControlTaskOption.doDownloaddata);
            AddItem(5, "Country", tcmdname.downCountry, ControlTaskOption.doDownloaddata);
            AddItem(6, "SlaughterHouse", tcmdname.downSlaughterHouse, ControlTaskOption.doDownloaddata);
            AddItem(7, "Cuttinghall", tcmdname.downCuttinghall, ControlTaskOption.doDownloaddata);
            AddItem(8, "Origin", tcmdname.downOrigin, ControlTaskOption.doDownloaddata);
            AddItem(9, "Traceability", tcmdname.downTraceability, ControlTaskOption.doDownloaddata);
            AddItem(10, "Taretbl", tcmdname.downTaretbl, ControlTaskOption.doDownloaddata);
            AddItem(11, "Salemessage", tcmdname.downSalemessage, ControlTaskOption.doDownloaddata);
            AddItem(12, "Textmessage", tcmdname.downTextmessage, ControlTaskOption.doDownloaddata);
            AddItem(13, "Hotkey", tcmdname.downHotkey, ControlTaskOption.doDownloaddata);
            AddItem(14, "Ingredients", tcmdname.downIngredients, ControlTaskOption.doDownloaddata);
            AddItem(15, "CustomBarcode", tcmdname.downCustomBarcode, ControlTaskOption.doDownloaddata);        
            AddItem(16, "Systemflag", tcmdname.downSystemflag, ControlTaskOption.doDownloaddata);
            AddItem(17, "Nutrition", tcmdname.downNutrition, ControlTaskOption.doDownloaddata);
            AddItem(18, "NutritionInfo", tcmdname.downNutritionInfo, ControlTaskOption.doDownloaddata);
            AddItem(19, "Weight Unit", tcmdname.D_DOWNLOADWEIGHTUNIT, ControlTaskOption.doDownloaddata);
            AddItem(20, "Advertising", tcmdname.D_downloadAdvertising, ControlTaskOption.doDownloaddata);
            AddItem(21, "Ad", tcmdname.downLabAd, ControlTaskOption.doDownloaddata);
            AddItem(22, "Download head", tcmdname.downHead, ControlTaskOption.doDownloaddata);
            AddItem(23, "Download Foot", tcmdname.downFoot, ControlTaskOption.doDownloaddata);
            AddItem(24, "LP1 Scal Check", tcmdname.D_DownCheckScale, ControlTaskOption.doDownloaddata);
            AddItem(25, "LP1 Scal Download", tcmdname.D_DownScale, ControlTaskOption.doDownloaddata);
            // upload data 
            AddItem(101, "PLU", tcmdname.U_UploadPLUData, ControlTaskOption.doUploaddata);
            AddItem(102, "Discount", tcmdname.U_UploadDiscount, ControlTaskOption.doUploaddata);
            AddItem(103, "Department", tcmdname.U_UploadDepartment, ControlTaskOption.doUploaddata);
            AddItem(104, "Group", tcmdname.U_UploadGroup, ControlTaskOption.doUploaddata);
            AddItem(105, "Country", tcmdname.U_UploadCountry, ControlTaskOption.doUploaddata);
            AddItem(106, "SlaughterHouse", tcmdname.U_UploadSlaughterHouse, ControlTaskOption.doUploaddata);
            AddItem(107, "Cuttinghall", tcmdname.U_UploadCuttinghall, ControlTaskOption.doUploaddata);
            AddItem(108, "Origin", tcmdname.U_UploadOrigin, ControlTaskOption.doUploaddata);
            AddItem(109, "Traceability", tcmdname.U_UploadTraceability, ControlTaskOption.doUploaddata);
            AddItem(110, "Taretbl", tcmdname.U_UploadTaretbl, ControlTaskOption.doUploaddata);
            AddItem(111, "Salemessage", tcmdname.U_UploadSalemessage, ControlTaskOption.doUploaddata);
            AddItem(112, "Textmessage", tcmdname.U_UploadTextmessage, ControlTaskOption.doUploaddata);
            AddItem(113, "Ingredients", tcmdname.U_UploadIngredients, ControlTaskOption.doUploaddata);     
            AddItem(114, "Systemflag", tcmdname.U_UploadSystem, ControlTaskOption.doUploaddata);
            AddItem(115, "Nutrition", tcmdname.U_UploadNutrition, ControlTaskOption.doUploaddata);
            AddItem(116, "NutritionInfo", tcmdname.U_UploadNutritionInfo, ControlTaskOption.doUploaddata);
            AddItem(117, "Account", tcmdname.U_UploadAccount, ControlTaskOption.doUploaddata);
            AddItem(119, "Label Ad", tcmdname.U_UploadLabAd, ControlTaskOption.doUploaddata);
            AddItem(120, "Head", tcmdname.U_UploadHead, ControlTaskOption.doUploaddata);
            AddItem(121, "Foot", tcmdname.U_UploadFoot, ControlTaskOption.doUploaddata);
            AddItem(122, "LP1 Scal Type", tcmdname.U_UploadScale, ControlTaskOption.doUploaddata);
            
            // label demand download/upload
            AddItem(201, "Label fotmat", tcmdname.D_downloadLabelFormat, ControlTaskOption.doDownloadlabel);
            AddItem(202, "Label map", tcmdname.D_downloadLabelBakMap, ControlTaskOption.doDownloadlabel);
            AddItem(203, "Label data", tcmdname.D_downloadLabelBakMapData, ControlTaskOption.doDownloadlabel);
            // Called last so that every task already exists when captions are looked up.
            LoadLanguage();
        }
        /// <summary>
        /// Opens the ini named by Pub.CurrentlyLanguage and reads the TaskItems section keyed by
        /// task id, e.g. key "101" for the PLU upload. A non-blank value replaces the caption, and
        /// a blank or absent one keeps the default text.
        /// </summary>
        private void LoadLanguage()
        {
            inifiles ofile = new inifiles(Pub.CurrentlyLanguage);
            for (int i = 0; i < Count; i++)
            {
                TaskItem item = this[i];
                string s = ofile.IniReadValue("TaskItems", item.Id.ToString(), "");
                if (s.Trim() != "")
                {
                    item.Caption = s;
                }
            }
        }
    }
}
