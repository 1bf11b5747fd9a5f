/*
 * A weight unit as a list keeps it: number, caption and description.
 */
namespace VELLAVO.Class
{
    public class UnitWeightItem
    {
        public int Id { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
    }
}
