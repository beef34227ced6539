/*
 * xUnit tests that check CultureManager and ResourceBundle through TestBundle, a subclass whose
 * resource base name and throw-on-missing flag are set per instance. Most tests first set the
 * static culture and then assert the strings or flags that follow from it. They expect TestStrings
 * to have a "Greeting" key that reads "Hello" in the invariant culture and "Bonjour" in French.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using Xunit;

namespace AlraLio.Localization.Tests
{
    /// <summary>
    /// A caller's bundle over TestStrings.resx, or over a location given to it.
    /// </summary>
    public class TestBundle : ResourceBundle
    {
        private readonly string _location;
        private readonly bool _shouldThrow;

        /// <summary>
        /// The defaults give the test resources in placeholder mode, while a base name such as
        /// "No.Such.Resx" matches no resources at all.
        /// </summary>
        public TestBundle(string location = "AlraLio.Localization.Tests.TestStrings", bool shouldThrow = false)
        {
            _location = location;
            _shouldThrow = shouldThrow;
        }

        protected override string GetResXStringLocation()
        {
            return _location;
        }

        /// <summary>
        /// When this returns true, a missing key raises an exception instead of returning a
        /// placeholder string.
        /// </summary>
        protected override bool ShouldThrowIfKeyNotFound()
        {
            return _shouldThrow;
        }
    }

    /// <summary>
    /// One class, so that the tests changing the static culture never run in parallel.
    /// </summary>
    public class LocalizationTests
    {
        [Fact]
        public void SetCurrentCultureSetsCultureAndCallingThread()
        {
            CultureInfo french = new CultureInfo("fr-FR");
            CultureManager.SetCurrentCulture(french);
            Assert.Same(french, CultureManager.Culture);
            Assert.Equal(french, Thread.CurrentThread.CurrentCulture);
            Assert.Equal(french, Thread.CurrentThread.CurrentUICulture);

            // The test expects the neutral culture "de" to change only the UI culture, so
            // CurrentCulture stays at the earlier fr-FR.
            CultureManager.SetCurrentCulture(new CultureInfo("de"));
            Assert.Equal("fr-FR", Thread.CurrentThread.CurrentCulture.Name);
            Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);

            Assert.Throws<ArgumentNullException>(() => CultureManager.SetCurrentCulture(null));
        }

        [Fact]
        public void SetThreadCultureAppliesCulturePassed()
        {
            // Gives the calling thread a culture other than german, so a pass shows that the new
            // thread took the culture passed in.
            CultureManager.SetCurrentCulture(new CultureInfo("fr-FR"));
            CultureInfo german = new CultureInfo("de-DE");
            CultureInfo culture = null;
            CultureInfo uiCulture = null;
            // The lambda reads both cultures only when the thread runs, so SetThreadCulture must
            // be called before Start. Join makes the captured locals hold their values before the
            // asserts run.
            Thread thread = new Thread(() =>
            {
                culture = CultureInfo.CurrentCulture;
                uiCulture = CultureInfo.CurrentUICulture;
            });
            CultureManager.SetThreadCulture(german, thread);
            thread.Start();
            thread.Join();
            Assert.Equal(german, culture);
            Assert.Equal(german, uiCulture);
        }

        [Fact]
        public void IsCurrentCultureAsianCharactersFollowsUICulture()
        {
            CultureManager.SetCurrentCulture(new CultureInfo("ja-JP"));
            Assert.True(CultureManager.IsCurrentCultureAsianCharacters());
            CultureManager.SetCurrentCulture(new CultureInfo("fr-FR"));
            Assert.False(CultureManager.IsCurrentCultureAsianCharacters());
        }

        [Fact]
        public void GetStringReadsCurrentUICultureOrGivesPlaceholder()
        {
            // The invariant culture gives the neutral "Hello", while fr-FR gives the French
            // "Bonjour".
            CultureManager.SetCurrentCulture(CultureInfo.InvariantCulture);
            Assert.Equal("Hello", new TestBundle().GetString("Greeting"));
            CultureManager.SetCurrentCulture(new CultureInfo("fr-FR"));
            Assert.Equal("Bonjour", new TestBundle().GetString("Greeting"));

            Assert.Equal("Missing string: NoSuchKey", new TestBundle().GetString("NoSuchKey"));
            // With the default flag, even an unknown base name gives the placeholder. With the
            // flag on, a missing key raises ApplicationException whose message is the placeholder
            // text, and missing resources raise MissingManifestResourceException.
            Assert.Equal("Missing string: Greeting", new TestBundle("No.Such.Resx").GetString("Greeting"));
            ApplicationException thrown = Assert.Throws<ApplicationException>(() => new TestBundle(shouldThrow: true).GetString("NoSuchKey"));
            Assert.Equal("Missing string: NoSuchKey", thrown.Message);
            Assert.Throws<MissingManifestResourceException>(() => new TestBundle("No.Such.Resx", true).GetString("Greeting"));
            Assert.Throws<ArgumentNullException>(() => new TestBundle().GetString(null));
        }

        [Fact]
        public void KeyExistsOnlyForPresentKeys()
        {
            Assert.True(new TestBundle().KeyExists("Greeting"));
            Assert.False(new TestBundle().KeyExists("NoSuchKey"));
            // Missing resources make KeyExists return false rather than throw.
            Assert.False(new TestBundle("No.Such.Resx").KeyExists("Greeting"));
        }

        [Fact]
        public void BundleWorksThroughIResourceBundle()
        {
            CultureManager.SetCurrentCulture(new CultureInfo("fr-FR"));
            IResourceBundle bundle = new TestBundle();
            Assert.Equal("Bonjour", bundle.GetTranslatedString("Greeting"));
            Assert.Equal("Missing string: NoSuchKey", bundle.GetTranslatedString("NoSuchKey"));
            Assert.True(bundle.KeyExists("Greeting"));
            Assert.False(bundle.KeyExists("NoSuchKey"));
        }

        [Fact]
        public void GetManifestResourceStreamReadsBundleAssembly()
        {
            // The name is the base name plus ".resources", which is how an embedded resx is named
            // in the assembly. An unknown name gives null, not an exception.
            using (System.IO.Stream stream = new TestBundle().GetManifestResourceStream("AlraLio.Localization.Tests.TestStrings.resources"))
            {
                Assert.NotNull(stream);
            }
            Assert.Null(new TestBundle().GetManifestResourceStream("No.Such.Resource"));
        }
    }
}
