/*
 * Holds one device error entry: an integer code and the text shown for it, which ErrDefines
 * creates and may overwrite from a language file.
 */
using System.Windows.Forms;

namespace VELLAVO.Class
{
    public class ErrDefine
    {
        private int id = 0;
        private string caption = "";

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }
    }
}
