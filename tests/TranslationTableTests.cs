/*
 * Checks that added keys match regardless of case and surrounding spaces, and that unknown text
 * comes back unchanged.
 */
using MultiLanguageSupportLib;
using Xunit;

namespace SelvoRix.Tests
{
    public class TranslationTableTests
    {
        [Fact]
        public void TranslateGivesTheTranslationWhenAddedAndTheInputOtherwise()
        {
            // The table is static, so it is cleared before and after the test.
            TranslationTable.Clear();
            TranslationTable.Add(" Zoom In ", "Agrandir");

            Assert.Equal("Agrandir", TranslationTable.Translate("zoom in"));
            Assert.Equal("Zoom Out", TranslationTable.Translate("Zoom Out"));
            TranslationTable.Clear();
        }
    }
}
