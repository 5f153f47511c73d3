/*
 * Declares a single lookup, get, that returns a string for a name.
 */
namespace QuavaBex
{
    interface ILanguage
    {
        string get(string name);
    }
}
