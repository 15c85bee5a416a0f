/*
 * Checks the Util helpers with xUnit cases: hex text to bytes and back, digit strings held to a
 * maximum, and numeric and byte-array counters that wrap. The cases pin edge behaviour such as
 * dropped stray characters, exceptions on bad or empty input, and carry and borrow across bytes.
 */
using System;
using UHFDemo;
using Xunit;

public class UtilTests
{
    /// <summary>
    /// Separators are skipped, case is ignored, and a trailing unpaired digit is dropped.
    /// </summary>
    [Theory]
    [InlineData("E2-00 34 12", new byte[] { 0xE2, 0x00, 0x34, 0x12 })]
    [InlineData("a1 B", new byte[] { 0xA1 })]
    public void HexTextBecomesBytes(string text, byte[] expected)
    {
        Assert.Equal(expected, Util.hexStringtoBytes(text));
    }

    [Theory]
    [InlineData("G1", typeof(FormatException))]
    [InlineData("100", typeof(OverflowException))]
    public void HexToByteThrowsOnBadPair(string hex, Type exception)
    {
        Assert.Equal(0xAF, Util.hexToByte("aF"));
        // A three-digit string overflows a byte instead of being cut to two digits.
        Assert.Throws(exception, () => Util.hexToByte(hex));
    }

    [Fact]
    public void BytesBecomeHexText()
    {
        byte[] bytes = { 0x0A, 0xFF, 0x01 };
        // Only the first count bytes are written, in uppercase with no separator. Null gives an
        // empty string, and a count past the array end throws.
        Assert.Equal("0AFF", Util.bytesToHexString(bytes, 2));
        Assert.Equal("", Util.bytesToHexString(null, 2));
        Assert.Throws<IndexOutOfRangeException>(() => Util.bytesToHexString(bytes, 4));
    }

    /// <summary>
    /// 0x1234 with count 3 is zero-padded to 00 12 34, while 0x123456 with count 2 keeps only the
    /// low bytes 34 56.
    /// </summary>
    [Theory]
    [InlineData(0x1234, 3, "00 12 34 ")]
    [InlineData(0x123456, 2, "34 56 ")]
    public void NumberBecomesSpacedHexBytes(long value, int count, string expected)
    {
        Assert.Equal(expected, Util.longToHexString(value, count));
    }

    [Fact]
    public void TypedTextShownAsHexPairs()
    {
        Assert.Equal("a1 b2 c", Util.formatToHexString("a1-b2 xc"));
    }

    /// <summary>
    /// Non-digits are ignored, and 753 exceeds 100, so it is cut to 75. A negative max leaves
    /// nothing.
    /// </summary>
    [Theory]
    [InlineData("7,5,3", 100, "75")]
    [InlineData("9", -1, "")]
    [InlineData("abc", 100, "")]
    public void DigitsCutToMax(string text, long max, string expected)
    {
        Assert.Equal(expected, Util.matchMax(text, max));
    }

    [Theory]
    [InlineData("0753", 100, 3, "075")]
    [InlineData("abc", 100, 3, "")]
    [InlineData("5", 100, 0, "")]
    public void DigitsDividedToMaxAndPadded(string text, long max, int width, string expected)
    {
        Assert.Equal(expected, Util.matchMax(text, max, width));
    }

    /// <summary>
    /// With max 10 the range is 0..10 inclusive, so 10 steps up to 0 and 0 steps down to 10.
    /// </summary>
    [Theory]
    [InlineData(5, 6, 4)]
    [InlineData(10, 0, 9)]
    [InlineData(0, 1, 10)]
    public void NumberStepsWithWraparound(long value, long up, long down)
    {
        Assert.Equal(up, Util.AutoIncrease(value, 10));
        Assert.Equal(down, Util.AutoDecrease(value, 10));
    }

    /// <summary>
    /// The last byte changes first and carry or borrow runs leftward, so FF FF wraps to 00 00 and
    /// 00 00 wraps back to FF FF.
    /// </summary>
    [Theory]
    [InlineData(new byte[] { 0xE2, 0x00, 0x34, 0x12 }, new byte[] { 0xE2, 0x00, 0x34, 0x13 }, new byte[] { 0xE2, 0x00, 0x34, 0x11 })]
    [InlineData(new byte[] { 0x01, 0xFF, 0xFF }, new byte[] { 0x02, 0x00, 0x00 }, new byte[] { 0x01, 0xFF, 0xFE })]
    [InlineData(new byte[] { 0xFF, 0xFF }, new byte[] { 0x00, 0x00 }, new byte[] { 0xFF, 0xFE })]
    [InlineData(new byte[] { 0x00, 0x00 }, new byte[] { 0x00, 0x01 }, new byte[] { 0xFF, 0xFF })]
    public void CounterStepsWithCarryAndBorrow(byte[] value, byte[] up, byte[] down)
    {
        // Both methods change the array in place, so the increment works on a clone and value
        // stays intact for the decrement check.
        byte[] next = (byte[])value.Clone();
        Util.AutoIncrease(next);
        Assert.Equal(up, next);
        Util.AutoDecrease(value);
        Assert.Equal(down, value);
    }

    [Fact]
    public void EmptyCounterThrows()
    {
        Assert.Throws<IndexOutOfRangeException>(() => Util.AutoIncrease(new byte[0]));
        Assert.Throws<IndexOutOfRangeException>(() => Util.AutoDecrease(new byte[0]));
    }
}
