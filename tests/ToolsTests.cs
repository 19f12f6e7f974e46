/*
 * xUnit tests for the Tools helpers: decimal text becoming a dot-separated literal under a
 * comma-decimal culture, the digits-only check, and line wrapping by width.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace LanriZo.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void DecimalCommaOfSpanishCultureBecomesSqlLiteral()
        {
            // Saved so the finally block can restore it, keeping es-ES from leaking into other
            // tests on this thread.
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            try
            {
                // Under es-ES the concatenation yields "12,5", which must come back as "12.5".
                Assert.Equal("12.5", Tools.convertDecimalValue("" + 12.5m));
                Assert.Equal("7", Tools.convertDecimalValue("" + 7m));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void PostalCodeMustBeDigitsOnly()
        {
            Assert.True(Tools.isNumeric("08001"));
            Assert.False(Tools.isNumeric("28A01"));
            Assert.False(Tools.isNumeric(""));
        }

        [Fact]
        public void LinesWrapAtLastSpaceAndAtNewLines()
        {
            // The cut falls at the last space, which stays at the start of the next line.
            Assert.Equal(new[] { "uno dos", " tres" }, Tools.getLineas("uno dos tres", 10));
            Assert.Equal(new[] { "abc", "de" }, Tools.getLineas("abc\nde", 10));
            // With no space, the text is cut hard at ten characters.
            Assert.Equal(new[] { "abcdefghij", "kl" }, Tools.getLineas("abcdefghijkl", 10));
            Assert.Equal(new[] { "" }, Tools.getLineas("", 10));
        }
    }
}
