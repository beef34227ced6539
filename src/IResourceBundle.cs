/*
 * Contract for looking up translated text by key and checking whether a key is present.
 */
namespace AlraLio.Localization
{
    public interface IResourceBundle
    {
        string GetTranslatedString(string key);
        /// <summary>
        /// ResourceBundle returns false here rather than throwing when the resources cannot be
        /// found.
        /// </summary>
        bool KeyExists(string key);
    }
}
