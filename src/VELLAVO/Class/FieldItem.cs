namespace VELLAVO.Class
{
    // One PLU field of an import format: the PLU column, the column of the customer's file it comes from, its value and type.
    public class FieldItem : QuanotraField
    {
        /// <summary>
        /// 1-based source column in the positional text import; 0 means none and keeps FieldValue.
        /// </summary>
        public int ExteriorFieldIndex { get; set; }
        public string ExteriorFieldName { get; set; }
        public ExpressionsOption Expressions { get; set; }
        public string FieldValue { get; set; }
        public string FieldType { get; set; }
    }
}
