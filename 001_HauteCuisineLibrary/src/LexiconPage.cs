/*
 * Plain data holder of six public string fields, each null until assigned, with no behavior.
 */
namespace HauteCuisineLibrary
{
    public class LexiconPage
    {
        public string size;
        public string preparation;
        public string recipe;
        public string origin;
        public string taste;
        public string storage;
    }
}
