using Common;
using Xunit;

namespace lanvalin.Tests
{
    public class PrinterServiceTests
    {
        // Receipts are wrapped by display cells: the break goes in where the running count
        // reaches or steps past a multiple of 28, a wide character counts two, and null prints nothing.
        [Fact]
        public void FormatText_BreaksReceiptLinesAt28DisplayCells()
        {
            PrinterService printer = new PrinterService();

            Assert.Equal(new string('a', 27) + "\n" + new string('a', 28) + "\n" + "a", printer.FormatText(new string('a', 56)));
            Assert.Equal(new string('会', 13) + "\n" + new string('会', 14) + "\n" + "会", printer.FormatText(new string('会', 28)));
            // A wide character that steps the count from 27 to 29 goes on the next row.
            Assert.Equal(new string('会', 13) + "a\n会", printer.FormatText(new string('会', 13) + "a会"));
            Assert.Equal(string.Empty, printer.FormatText(null));
        }
    }
}
