/*
 * Reads a culture name from the first argument and applies it through CultureManager, then prints
 * the culture's name and its Asian-characters flag. For each further argument, prints whether the
 * example bundle has that key and the translated string it gives.
 */
using System;
using System.Globalization;

namespace AlraLio.Localization.Example
{
    /// <summary>
    /// The example's own bundle, reading Strings.resx and its translations.
    /// </summary>
    public class ExampleBundle : ResourceBundle
    {
        protected override string GetResXStringLocation()
        {
            return "AlraLio.Localization.Example.Strings";
        }
    }

    /// <summary>
    /// Usage: culture key [key ...]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // With no arguments, args[0] throws IndexOutOfRangeException before anything is
            // printed.
            CultureManager.SetCurrentCulture(new CultureInfo(args[0]));
            Console.WriteLine("Culture: " + CultureManager.Culture.Name);
            Console.WriteLine("Asian characters: " + CultureManager.IsCurrentCultureAsianCharacters());

            IResourceBundle bundle = new ExampleBundle();
            // Starts at 1 because args[0] holds the culture, not a key.
            for (int i = 1; i < args.Length; i++)
            {
                Console.WriteLine(args[i] + " (exists: " + bundle.KeyExists(args[i]) + "): " + bundle.GetTranslatedString(args[i]));
            }
        }
    }
}
