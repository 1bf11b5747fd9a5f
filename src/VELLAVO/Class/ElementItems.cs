/*
 * Groups label elements. ElementItems is a list whose Add builds each ElementItem from its
 * arguments, stores it and returns it. InitProperty then sets one unit flag, time format and date
 * format on every item already in the group. After construction an ElementItem keeps its values
 * read-only, except Caption and the three format fields. The group records its type, caption, row,
 * index, X/Y position and label version, and all of these except the type can be changed later.
 */
using System.Collections.Generic;

namespace VELLAVO.Class
{
    // One element of a label: what Element gives ElementItems.Add, with the formats of its group.
    public class ElementItem
    {
        public ElementItem(int id, int jtype, int index, string caption, string text, int eddy, PropertyPeriods property,
            bool enabled, int width, int height, LabelDataOption dataoption, bool visible)
        {
            Id = id;
            JType = jtype;
            Index = index;
            Caption = caption;
            Text = text;
            Eddy = eddy;
            Property = property;
            Enabled = enabled;
            Width = width;
            Height = height;
            DataOption = dataoption;
            Visible = visible;
        }

        public int Id { get; private set; }
        public int JType { get; private set; }
        public int Index { get; private set; }
        public string Caption { get; set; }
        public string Text { get; private set; }
        public int Eddy { get; private set; }
        public PropertyPeriods Property { get; private set; }
        public bool Enabled { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public LabelDataOption DataOption { get; private set; }
        public bool Visible { get; private set; }
        /// <summary>
        /// These three are not constructor parameters, so a new item starts with PrintUnit false
        /// and both formats at NULL (each enum's zero member) until InitProperty or a caller sets
        /// them.
        /// </summary>
        public bool PrintUnit { get; set; }
        public TimeFormatOption TimeFormat { get; set; }
        public DateFormatOption DateFormat { get; set; }
    }

    // A group of label elements, with its place (row, index, position) in the element list.
    public class ElementItems : List<ElementItem>
    {
        public ElementItems(ElementLabelType type, string caption, int row, int index)
        {
            Type = type;
            Caption = caption;
            Row = row;
            Index = index;
        }

        public ElementLabelType Type { get; private set; }
        public string Caption { get; set; }
        public int Row { get; set; }
        public int Index { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public LabelVersion LVersion { get; set; }

        /// <summary>
        /// The optional parameters default dataoption to ldoNULL and visible to true. The item is
        /// returned as well as stored, so the caller can still set its Caption or formats.
        /// </summary>
        public ElementItem Add(int id, int jtype, int index, string caption, string text, int eddy, PropertyPeriods property,
            bool enabled, int width, int height, LabelDataOption dataoption = LabelDataOption.ldoNULL, bool visible = true)
        {
            ElementItem item = new ElementItem(id, jtype, index, caption, text, eddy, property, enabled, width, height, dataoption, visible);
            base.Add(item);
            return item;
        }

        /// <summary>
        /// Only items already in the list are changed, so items added after this call keep the
        /// defaults. With no arguments, every item prints its unit and has no time or date format.
        /// </summary>
        public void InitProperty(bool printunit = true, TimeFormatOption timeformat = TimeFormatOption.NULL, DateFormatOption dateformat = DateFormatOption.NULL)
        {
            foreach (ElementItem item in this)
            {
                item.PrintUnit = printunit;
                item.TimeFormat = timeformat;
                item.DateFormat = dateformat;
            }
        }
    }
}
