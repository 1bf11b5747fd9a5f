/*
 * Holds one UI string entry: an id kept as text, the caption shown to the user and the field name
 * callers look it up by.
 */
using System.Windows.Forms;

namespace VELLAVO.Class
{
    public class SystemStringDefine
    {
        /// <summary>
        /// The id is a string, so both numeric ids such as "12" and control keys such as
        /// "newbtn.Text" fit here.
        /// </summary>
        private string id = "0";
        private string caption = "";
        private string fieldname = "";

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public string FieldName
        {
            get { return fieldname; }
            set { fieldname = value; }
        }
    }
}
