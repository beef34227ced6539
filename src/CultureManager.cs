using System;
using System.Linq;
using System.Threading;
using System.Globalization;

namespace AlraLio.Localization
{
    /// <summary>
    /// Singleton Class for global Culture
    /// </summary>
    public class CultureManager
    {
        /// <summary>
        /// Captures the culture of whichever thread first touches this class, so Culture differs
        /// from the process default until SetCurrentCulture is called.
        /// </summary>
        private static CultureInfo m_ci = CultureInfo.CurrentCulture;

        /// <summary>
        /// Sets the static Culture as well as the CurrentThread's Current UI and Current Culture
        /// </summary>
        /// <param name="ci">A CultureInfo Object from Appdomain</param>
        public static void SetCurrentCulture(CultureInfo ci)
        {
            if (ci == null)
            {
                throw new ArgumentNullException("ci");
            }

            m_ci = ci;
            // Only the calling thread is updated; other threads keep their culture until
            // SetThreadCulture is called for them.
            CultureManager.SetThreadCulture(m_ci, Thread.CurrentThread);
        }

        /// <summary>
        /// Set a thread's Culture and UI Culture based from a single valid CultureInfo object
        /// </summary>
        /// <param name="ci"></param>
        /// <param name="thread"></param>
        public static void SetThreadCulture(CultureInfo ci, Thread thread)
        {
            if (!ci.IsNeutralCulture)
            {
                // Current Culture won't change if culture is a neutral culture
                thread.CurrentCulture = ci;
            }
            // UI culture accepts neutral cultures, so it is always set and drives resource lookup.
            thread.CurrentUICulture = ci;
        }

        /// <summary>
        /// Static Culture object
        /// </summary>
        public static CultureInfo Culture
        {
            get
            {
                return m_ci;
            }
        }

        /// <summary>
        /// Determines if the current culture is charactered in Asian Characters (Which do not allow ItalicFaces much support in WPF)
        /// </summary>
        /// <returns></returns>
        public static bool IsCurrentCultureAsianCharacters()
        {
            // Matches on the English display name prefix, so any Japanese, Chinese or Korean
            // variant counts, and it checks the thread's UI culture rather than the static
            // Culture.
            return Thread.CurrentThread.CurrentUICulture.EnglishName.StartsWith("Japanese") ||
                   Thread.CurrentThread.CurrentUICulture.EnglishName.StartsWith("Chinese") ||
                   Thread.CurrentThread.CurrentUICulture.EnglishName.StartsWith("Korean");
        }
    }
}
