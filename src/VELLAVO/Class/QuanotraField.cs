/*
 * Holds a field's index, name and text as plain properties; they start at 0 and empty strings, so
 * an unset field reads those defaults rather than null.
 */
namespace VELLAVO.Class
{
    public class QuanotraField
    {
        private int fieldindex=0;
        private string fieldname="";
        private string text="";
        public int FieldIndex
        {
            get { return fieldindex; }
            set { fieldindex = value; }
        }
        public string FieldName
        {
            get { return fieldname; }
            set { fieldname = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }
}
