/*
 * Checks that the localized resource holds every text in both English and Turkish. Texts switches
 * Resource.Culture and reads every string property by reflection. Values needed from English are
 * taken before the switch to Turkish.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using QuestionBank.Languages;
using Xunit;

namespace QuestionBank.Tests
{
    // MainWindow's language box sets Resource.Culture; every caption and message reads from it.
    public class ResourceTests
    {
        static string[] Texts(string culture)
        {
            Resource.Culture = new CultureInfo(culture);
            // The generated resource properties are internal static, hence NonPublic. Filtering on
            // string leaves out the Culture and ResourceManager properties.
            return typeof(Resource).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string))
                .Select(p => (string)p.GetValue(null)).ToArray();
        }

        [Fact]
        public void EveryTextIsThereInEnglishAndTurkish()
        {
            try
            {
                string[] en = Texts("en");
                // Each getter reads the current Culture, so the English values are captured here,
                // before Texts switches to Turkish.
                string enCancel = Resource.cancel;
                string enBackup = string.Format(Resource.replacData, "01.02.2026");
                string[] tr = Texts("tr");

                // Adding or removing a resource text changes this count.
                Assert.Equal(94, en.Length);
                Assert.All(en, text => Assert.False(string.IsNullOrWhiteSpace(text)));
                Assert.All(tr, text => Assert.False(string.IsNullOrWhiteSpace(text)));
                // A different Cancel text proves the culture switch took effect.
                Assert.NotEqual(enCancel, Resource.cancel);
                // WinBackup shows the backup's date through replacData's {0}.
                Assert.Contains("01.02.2026", enBackup);
                Assert.Contains("01.02.2026", string.Format(Resource.replacData, "01.02.2026"));
            }
            finally
            {
                Resource.Culture = null;
            }
        }
    }
}
