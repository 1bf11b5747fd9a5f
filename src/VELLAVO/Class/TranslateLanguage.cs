namespace VELLAVO.Class
{
    // Pub creates one and calls nothing on it.
    public class TranslateLanguage
    {
    }
}
