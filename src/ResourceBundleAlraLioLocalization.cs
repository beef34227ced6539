using System.Resources;

namespace AlraLio.Localization
{
    /// <summary>
    /// This class is to be used to globally pertain things that all bundles have in common.
    /// 
    /// 1. Provision for GetString as a static method.
    /// 2. Provison for a Resource Bundle template type.
    /// </summary>
    public class ResourceBundleAlraLioLocalization : ResourceBundle
    {
        #region static Singleton components
        private static ResourceBundleAlraLioLocalization m_resourceBundle;
        #endregion

        #region Constants
        /// <summary>
        /// Base name of the embedded resources, namespace plus file name without extension or
        /// culture suffix.
        /// </summary>
        private const string RESX_LOCATION = "AlraLio.Localization.LocalizedStrings";
        #endregion

        #region Constructor
        /// <summary>
        /// Private constructur for the singleton reference of the class.
        /// </summary>
        private ResourceBundleAlraLioLocalization()
        {}
        #endregion

        /// <summary>
        /// Throwing on missing keys here keeps the "Invalid.Key" lookup in the base class from
        /// recursing into itself forever.
        /// </summary>
        protected override bool ShouldThrowIfKeyNotFound()
        {
            return true;
        }

        #region Singleton Getter
        /// <summary>
        /// grabs a ResourceBundleAlraLioLocalization instance.
        /// This singleton will allow all derived or object RESX calls to a GetString within an assembly to be shared.
        /// </summary>
        /// <returns></returns>
        internal static ResourceBundle GetResourceBundleAlraLioLocalization()
        {
            // Lazy creation without a lock; a race may build two instances, which is harmless
            // since each only wraps the same resources.
            if (m_resourceBundle == null)
            {
                m_resourceBundle = new ResourceBundleAlraLioLocalization();
            }

            return m_resourceBundle;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Gets the base name of the embedded string resources.
        /// </summary>
        /// <returns></returns>
        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }
        #endregion

    }
}
