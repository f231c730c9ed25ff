/*
 * Unit tests for the Common helpers and HeaderFooter's section name. Each one pins a rule with
 * literal inputs: grouping and stripping section numbers, splitting a long title, recasing a name,
 * and looking up translated strings. The French test changes the shared Common.CurrentCulture and
 * restores the earlier culture in a finally block, so later lookups are not affected.
 */
using System.Globalization;
using Ixmevik.Enumerations;
using Xunit;
using HeaderFooter = Ixmevik.Headers.HeaderFooter;

namespace Ixmevik.Tests
{
    /// <summary>The rules that the headers and footers rest on.</summary>
    public class CommonTests
    {
        /// <summary>
        /// Six digits gain a space after each pair, and a seventh or eighth digit becomes a dot
        /// suffix: 0330001 gives 03 30 00.1. Input that is already spaced, shorter than six digits,
        /// or holds a letter comes back unchanged.
        /// </summary>
        [Theory]
        [InlineData("033000", "03 30 00")]
        [InlineData("03 30 00", "03 30 00")]
        [InlineData("03300010", "03 30 00.10")]
        [InlineData("0330001", "03 30 00.1")]
        [InlineData("0330", "0330")]
        [InlineData("03300A", "03300A")]
        public void ParseSectionNumberGroupsTheDigits(string number, string expected)
        {
            Assert.Equal(expected, Common.ParseSectionNumber(number));
        }

        /// <summary>
        /// With count 10, the left part ends at "Cast in ", because adding "Place" would pass 10.
        /// Passing true asks for the rest. Text no longer than the count stays whole on the left,
        /// and the right part is empty.
        /// </summary>
        [Theory]
        [InlineData("Cast in Place Concrete Forming", 10, "Cast in ", "Place Concrete Forming")]
        [InlineData("Concrete", 10, "Concrete", "")]
        [InlineData("Concrete", 8, "Concrete", "")]
        [InlineData("", 10, "", "")]
        public void SplitStringBreaksAtTheWordThatReachesTheCount(string text, int count, string left, string right)
        {
            Assert.Equal(left, Common.SplitString(text, count, false));
            Assert.Equal(right, Common.SplitString(text, count, true));
        }

        [Fact]
        public void StripSectionNumberTakesOutSpacesDotsAndMarks()
        {
            Assert.Equal("03300010", Common.StripSectionNumber("03 30 00.10\r"));
        }

        [Theory]
        [InlineData(TextCaseType.UpperCase, "CONCRETE FORMING")]
        [InlineData(TextCaseType.ProperCase, "Concrete Forming")]
        [InlineData(TextCaseType.LowerCase, "concrete forming")]
        public void SectionNameIsShownInTheChosenCase(TextCaseType caseType, string expected)
        {
            var headerFooter = new HeaderFooter("concrete FORMING", "031100", 40, false, true) { SectionNameCase = caseType };
            Assert.Equal(expected, headerFooter.SectionName);
        }

        [Fact]
        public void TranslatedStringsAreReadInFrench()
        {
            CultureInfo english = Common.CurrentCulture;
            try
            {
                Common.CurrentCulture = new CultureInfo("fr-CA");
                Assert.Equal("Partie", Common.RetrieveTranslatedString("Part"));
                Assert.Equal("de", Common.RetrieveTranslatedString("of"));
            }
            finally
            {
                Common.CurrentCulture = english;
            }

            Assert.Equal("Part", Common.RetrieveTranslatedString("Part"));
        }
    }
}
