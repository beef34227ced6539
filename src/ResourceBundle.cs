using System;
using System.Text;
using System.Resources;
using System.IO;
using System.Reflection;

namespace AlraLio.Localization
{
    public abstract class ResourceBundle : IResourceBundle
    {
        /// <summary>
        /// for caching our items and making it so we don't need
        /// to reinitialize the memory
        /// </summary>
        private ResourceManager _resourceManager;

        /// <summary>
        /// Returns the location of the resx file within the assembly
        /// </summary>
        /// <returns></returns>
        protected abstract string GetResXStringLocation();
        
        /// <summary>
        /// Used in the GetString function, this is a fallback (If we throw or not if string is not present)
        /// </summary>
        /// <returns></returns>
        protected virtual bool ShouldThrowIfKeyNotFound()
        {
            return false;
        }

        /// <summary>
        /// Get the string translation from a given key.
        /// This function will resolve if the resource is found. Either returns a placeholder or throws an exception if not.
        /// </summary>
        /// <param name="strKey">key to be retrieved</param>
        /// <returns>translated string based on key</returns>
        public virtual string GetString(string strKey)
        {
            if (strKey == null)
            {
                throw new ArgumentNullException("strKey");
            }

            // Created lazily on first use and then reused; the check is not locked, so concurrent
            // first calls may each build one.
            if (_resourceManager == null)
            {
                // Resources are looked up in the assembly of the concrete derived type, not this
                // base class.
                _resourceManager = new ResourceManager(GetResXStringLocation(), GetType().Assembly);
            }

            string translatedString = null;

            try
            {
                translatedString = _resourceManager.GetString(strKey);
            }
            catch (MissingManifestResourceException)
            {
                // MissingManifestResourceException means no resource set was found for the base
                // name, not just a missing key.
                if (ShouldThrowIfKeyNotFound())
                    throw;
                else
                    translatedString = string.Format(ResourceBundleAlraLioLocalization.GetResourceBundleAlraLioLocalization().GetString("Invalid.Key"), strKey);
            }

            // A null result means the resource set loaded but has no such key; the placeholder is
            // built first so the exception carries the same message.
            if (translatedString == null)
            {
                translatedString = string.Format(ResourceBundleAlraLioLocalization.GetResourceBundleAlraLioLocalization().GetString("Invalid.Key"), strKey);

                if (ShouldThrowIfKeyNotFound())
                    throw new ApplicationException(translatedString);
            }

            return translatedString;
        }

        /// <summary>
        /// The text for the given key, as GetString gives it
        /// </summary>
        /// <param name="key">key to be retrieved</param>
        /// <returns>translated string based on key</returns>
        public string GetTranslatedString(string key)
        {
            return GetString(key);
        }

        /// <summary>
        /// Check if key exists
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool KeyExists(string key)
        {
            if (_resourceManager == null)
            {
                _resourceManager = new ResourceManager(GetResXStringLocation(), GetType().Assembly);
            }


            try
            {
                // Null keys are not checked here, unlike GetString.
                return _resourceManager.GetString(key) != null;
            }
            catch (MissingManifestResourceException)
            {
                return false;
            }
        }

        /// <summary>
        /// Grabs the Manifest ResourceStream from the current assembly
        /// </summary>
        /// <returns></returns>
        public virtual Stream GetManifestResourceStream(string strResourcePath)
        {

            // The path must be the full manifest name in the derived type's assembly; a missing
            // name yields null.
            return GetType().Assembly.GetManifestResourceStream(strResourcePath);
        }
    }
}
