/*
 * Holds an integer Id together with an OldElementLabelOption value, both read and written through
 * plain get/set properties.
 */
namespace VELLAVO.Class
{
    public class LabelAntitheses
    {
        /// <summary>
        /// 元素类型
        /// </summary>
        public OldElementLabelOption Option
        {
            get { return option; }
            set { option = value; }
        }

        /// <summary>
        /// 元素ID
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// A new instance reports Id 0 and Option tpnNull until a setter is called.
        /// </summary>
        private int id = 0;

        private OldElementLabelOption option = OldElementLabelOption.tpnNull;
    }
}
