/*
 * Builds a lookup table of PropertyPeriods with one entry per ElementLabelType, each made from a
 * string array of "name,digit" pairs where the digit is 0 or 1. The constructor registers
 * seventeen current types and then calls AddOldPropertyPeriod to append five identical tables for
 * _91 to _95, so a new instance holds 22 entries. Every array here sets Height, Width, X, Y and
 * LabelName to 1, and the others differ only in which names they list and which they set to 1.
 * Callers fetch an entry with IndexOf(ElementLabelType), which scans in insertion order and
 * returns the first match or null.
 */
using System.Collections.Generic;

using System.Windows.Forms;

namespace VELLAVO.Class
{
    /// <summary>
    /// Inherits List&lt;PropertyPeriods&gt;, so Add, Count and the indexer come from the list, and
    /// nothing here prevents two entries from sharing one ElementLabelType.
    /// </summary>
    public class PropertyPeriodBars : List<PropertyPeriods>
    {
        /// <summary>
        /// The only way this class fills the list: each call wraps the type and its array in a new
        /// PropertyPeriods and appends it at the end, so entries keep the order of the calls.
        /// </summary>
        private void AddPropertyPeriods(ElementLabelType o, string[] strs)
        {
            // The array is passed on as given, and the PropertyPeriods constructor decides how the
            // name,digit pairs are read.
            PropertyPeriods pp = new PropertyPeriods(o, strs);
            Add(pp);
        }

        /// <summary>
        /// An overload by element type, separate from the inherited List.IndexOf(PropertyPeriods);
        /// despite its name it returns the entry itself, not a position. A lookup of _16 checks 17
        /// items before it matches, and an unregistered type checks all 22 and returns null.
        /// </summary>
        public PropertyPeriods IndexOf(ElementLabelType option)
        {
            // A linear scan through the indexer, so its cost grows with Count; no dictionary backs
            // the lookup.
            for (int i = 0; i < Count; i++)
            {
                // The first match wins, so if AddOldPropertyPeriod is called again after
                // construction, the duplicate entries for _91 to _95 it adds are never returned.
                if (this[i].Option == option)
                    return this[i];
            }
            // Callers must handle null for any ElementLabelType that has no table, that is, any
            // type not added by the constructor.
            return null;
        }

        /// <summary>
        /// 添加老版本解释表
        /// </summary>
        public void AddOldPropertyPeriod()
        {

            // AddOldPropertyPeriod is public and also runs at the end of the constructor, and each
            // call appends five more entries, so calling it on a constructed instance raises Count
            // from 22 to 27. All five arrays here are the same: 30 entries with only Height,
            // Width, X, Y and LabelName at 1, and none of them lists FontPropBold,
            // FontPropReverse, FixHeight or BarcodeHeight.
            AddPropertyPeriods(ElementLabelType._91, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,0", "Eddy,0", "Print,0",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,0", "HorizontalAlign,0", "VerticalAlign,0",
                    "Frame,0", "FontSize,0", "BarcodeType,0",
                    "Shape,0", "LabelName,1", "StrikeOut,0", "Font,0", "Fill,0", "ShapeEddy,0",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // Entry for _92 with the same array as _91.
            AddPropertyPeriods(ElementLabelType._92, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,0", "Eddy,0", "Print,0",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,0", "HorizontalAlign,0", "VerticalAlign,0",
                    "Frame,0", "FontSize,0", "BarcodeType,0",
                    "Shape,0", "LabelName,1", "StrikeOut,0", "Font,0", "Fill,0", "ShapeEddy,0",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // Entry for _93 with the same array as _91.
            AddPropertyPeriods(ElementLabelType._93, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,0", "Eddy,0", "Print,0",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,0", "HorizontalAlign,0", "VerticalAlign,0",
                    "Frame,0", "FontSize,0", "BarcodeType,0",
                    "Shape,0", "LabelName,1", "StrikeOut,0", "Font,0", "Fill,0", "ShapeEddy,0",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // Entry for _94 with the same array as _91.
            AddPropertyPeriods(ElementLabelType._94, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,0", "Eddy,0", "Print,0",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,0", "HorizontalAlign,0", "VerticalAlign,0",
                    "Frame,0", "FontSize,0", "BarcodeType,0",
                    "Shape,0", "LabelName,1", "StrikeOut,0", "Font,0", "Fill,0", "ShapeEddy,0",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // Entry for _95, the last of the five identical old-type arrays.
            AddPropertyPeriods(ElementLabelType._95, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,0", "Eddy,0", "Print,0",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,0", "HorizontalAlign,0", "VerticalAlign,0",
                    "Frame,0", "FontSize,0", "BarcodeType,0",
                    "Shape,0", "LabelName,1", "StrikeOut,0", "Font,0", "Fill,0", "ShapeEddy,0",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
        }

        /// <summary>
        /// Registers the current types in a fixed order (_15 comes before _12, and _98 before _14)
        /// and then the old ones. The order matters to IndexOf only when a type is present twice,
        /// which this constructor never does by itself.
        /// </summary>
        public PropertyPeriodBars()
        {
            // _1 has 31 entries. Besides the five names every table sets, it sets BarcodeSize,
            // Eddy, Print, BarcodeType and Twodimensioncode to 1, and it appends BarcodeHeight,1,
            // which no other table lists. Like _13 and the old types, it has no FontPropBold,
            // FontPropReverse or FixHeight entries.
            AddPropertyPeriods(ElementLabelType._1, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,1", "LineSize,0", "Eddy,1", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,0", "HorizontalAlign,0", "VerticalAlign,0",
                    "Frame,0", "FontSize,0", "BarcodeType,1",
                    "Shape,0", "LabelName,1", "StrikeOut,0", "Font,0", "Fill,0", "ShapeEddy,0",
                    "Twodimensioncode,1", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0", "BarcodeHeight,1"
                });
            // _13 has 30 entries, with Print and all three two-dimensional code names
            // (Twodimensioncode, Xgtwodimensioncodever, Xgtwodimensioncodesize) at 1 and every
            // font, alignment and frame name at 0.
            AddPropertyPeriods(ElementLabelType._13, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,0", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,0", "HorizontalAlign,0", "VerticalAlign,0",
                    "Frame,0", "FontSize,0", "BarcodeType,0",
                    "Shape,0", "LabelName,1", "StrikeOut,0", "Font,0", "Fill,0", "ShapeEddy,0",
                    "Twodimensioncode,1", "Xgtwodimensioncodever,1", "Xgtwodimensioncodesize,1",
                    "Monthformat,0", "HoursClock,0"
                });
            // _2 is the 33-entry _6 layout with PrintUnit and StrikeOut also at 1; _5 uses exactly
            // the same array.
            AddPropertyPeriods(ElementLabelType._2, new string[]
                {
                    "PrintUnit,1", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,1", "FontPropBold,1", "FontPropReverse,1", "FixHeight,0", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // _3 is the _6 layout with FixHeight at 1; _11 repeats this array unchanged.
            AddPropertyPeriods(ElementLabelType._3, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,1", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // _4 is the _6 layout with DateFormatChar, DateFormat and Monthformat at 1. It is the
            // only table that sets any of these three names.
            AddPropertyPeriods(ElementLabelType._4, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,1", "DateFormat,1", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,0", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,1", "HoursClock,0"
                });
            // _5 has the same array as _2, so PrintUnit and StrikeOut are at 1 here as well.
            AddPropertyPeriods(ElementLabelType._5, new string[]
                {
                    "PrintUnit,1", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,1", "FontPropBold,1", "FontPropReverse,1", "FixHeight,0", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // _6 is the base 33-entry layout that most later tables vary by a few digits:
            // LineSize, Print, Fonttype, both alignments, Frame, FontSize, Shape, FontPropBold,
            // FontPropReverse and ShapeEddy are at 1 alongside the five names every table sets. _7
            // and _14 repeat it unchanged.
            AddPropertyPeriods(ElementLabelType._6, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,0", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // _7 is identical to _6.
            AddPropertyPeriods(ElementLabelType._7, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,0", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // _8 is the _6 layout with TimeFormat and HoursClock at 1. It is the only table that
            // sets either name.
            AddPropertyPeriods(ElementLabelType._8, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,1",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,0", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,1"
                });
            // _9 is the _6 layout plus TextSplitType and TextSplitChar, both at 0, for 35 entries.
            AddPropertyPeriods(ElementLabelType._9, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,0", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0",
                    "TextSplitType,0", "TextSplitChar,0"
                });
            // _10 is _9 with Font, TextSplitType and TextSplitChar switched to 1. It is the only
            // table where the two TextSplit names are 1.
            AddPropertyPeriods(ElementLabelType._10, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,0", "Font,1", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0",
                    "TextSplitType,1", "TextSplitChar,1"
                });
            // _11 has the same array as _3: the _6 layout with FixHeight at 1.
            AddPropertyPeriods(ElementLabelType._11, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,1", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // _15 is the _6 layout with Caption and FixHeight at 1.
            AddPropertyPeriods(ElementLabelType._15, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,1", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,1", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // _12 differs from _15 by setting Print, Fonttype and FontSize to 0 and Font to 1,
            // leaving Caption and FixHeight at 1.
            AddPropertyPeriods(ElementLabelType._12, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,0",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,1", "Fonttype,0", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,0", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,1", "Font,1", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // _98 starts with ImageNo,1, which no other table lists. Apart from it, only Height,
            // Width, X, Y and LabelName are 1, giving 34 entries with six set.
            AddPropertyPeriods(ElementLabelType._98, new string[]
                {
                    "ImageNo,1", "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,0", "Eddy,0", "Print,0",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,0", "HorizontalAlign,0", "VerticalAlign,0",
                    "Frame,0", "FontSize,0", "BarcodeType,0",
                    "Shape,0", "LabelName,1", "StrikeOut,0", "FontPropBold,0", "FontPropReverse,0", "FixHeight,0", "Font,0", "Fill,0", "ShapeEddy,0",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // _14 is identical to _6.
            AddPropertyPeriods(ElementLabelType._14, new string[]
                {
                    "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,0", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,0", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // _16 is the _15 array with TextNo,1 put in front, for 34 entries; only this table
            // lists TextNo.
            AddPropertyPeriods(ElementLabelType._16, new string[]
                {
                    "TextNo,1", "PrintUnit,0", "DateFormatChar,0", "DateFormat,0", "TimeFormat,0",
                    "BarcodeSize,0", "LineSize,1", "Eddy,0", "Print,1",
                    "Height,1", "Width,1", "X,1", "Y,1",
                    "Caption,1", "Fonttype,1", "HorizontalAlign,1", "VerticalAlign,1",
                    "Frame,1", "FontSize,1", "BarcodeType,0",
                    "Shape,1", "LabelName,1", "StrikeOut,0", "FontPropBold,1", "FontPropReverse,1", "FixHeight,1", "Font,0", "Fill,0", "ShapeEddy,1",
                    "Twodimensioncode,0", "Xgtwodimensioncodever,0", "Xgtwodimensioncodesize,0",
                    "Monthformat,0", "HoursClock,0"
                });
            // Appends the five old-type tables after the current ones, bringing Count to 22.
            // Without this call, IndexOf would return null for _91 to _95.
            AddOldPropertyPeriod();
        }
    }
}
