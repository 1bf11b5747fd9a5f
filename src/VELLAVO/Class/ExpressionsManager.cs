namespace VELLAVO.Class
{
    // FieldItems creates one and calls nothing on it.
    public class ExpressionsManager
    {
    }
}
