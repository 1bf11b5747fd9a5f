namespace VELLAVO.Class
{
    // The properties an element type shows, each "Name,1" (shown) or "Name,0" (hidden).
    public class PropertyPeriods
    {
        public PropertyPeriods(ElementLabelType option, string[] items)
        {
            Option = option;
            Items = items;
        }

        public ElementLabelType Option { get; private set; }

        public string[] Items { get; private set; }
    }
}
