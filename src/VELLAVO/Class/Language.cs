using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VELLAVO.Class
{
    public class LanguageItem
    {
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

        public string LanguageLabel
        {
            get { return languagelabel; }
            set { languagelabel = value; }
        }

        public string LanguagePlu
        {
            get { return languageplu; }
            set { languageplu = value; }
        }
        private int id = 0;
        private string caption = String.Empty;
        private string languagelabel = string.Empty;
        private string languageplu = string.Empty;
    };

    /// <summary>
    /// The list is filled from the language Config.ini as soon as it is constructed.
    /// </summary>
    public class Languages : List<LanguageItem>
    {
        /// <summary>
        /// Parameters run plu before label, and Load passes them in that order.
        /// </summary>
        private void AddLanguage(int id, string plu, string lab, string caption)
        {
            LanguageItem item = new LanguageItem();
            item.Id = id;
            item.LanguageLabel = Pub.engendertmpfile("Language", lab);
            item.LanguagePlu = Pub.engendertmpfile("Language", plu);
            item.Caption = caption;
            this.Add(item);
        }


        /// <summary>
        /// Returns the first item with this id, not a position; null when none matches.
        /// </summary>
        public LanguageItem IndexOf(int id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Id == id)
                {
                    return this[i];
                }
            }
            return null;            
        }
        public void Load()
        {
            // Clearing first keeps a repeated Load from duplicating entries.
            this.Clear();
            inifiles f1 = new inifiles(Pub.engendertmpfile("Language", "Config.ini"));
            // An empty or non-numeric count makes Convert.ToInt32 throw, so nothing is loaded.
            int count = Convert.ToInt32(f1.IniReadValue("Default", "count", ""));
            // Sections are numbered from Country1 up to Country{count}.
            for (int i = 0; i < count; i++)
            {
                int id = Convert.ToInt32(f1.IniReadValue("Country" + (i + 1).ToString(), "id", ""));
                string caption = f1.IniReadValue("Country" + (i + 1).ToString(), "caption", "");
                string lab = f1.IniReadValue("Country" + (i + 1).ToString(), "label", "");
                string plu = f1.IniReadValue("Country" + (i + 1).ToString(), "plu", "");
                AddLanguage(id, plu, lab, caption);
            }
        }

        public Languages() 
            :base()
        {
            // Loading here means a missing or malformed id or count makes construction itself
            // throw.
            Load();
        }
    }
}
