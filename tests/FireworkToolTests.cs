/*
 * Checks FireworkTool's time text: malformed strings must throw an Exception carrying the expected
 * message, and each time written by FireTimeToString must parse back to the same number.
 */
using System;
using Fireworks.FireKit;
using Xunit;

namespace Fireworks.Tests
{
    public class FireworkToolTests
    {
        [Theory]
        [InlineData("0:00.00", "Karakter hossz hiba.")]
        [InlineData("00:0x.00", "Idő formátum hiba.")]
        [InlineData("00:60.00", "Másodperc nem lehet nagyobb mint 59.")]
        public void FireTimeConverterRejectsFaultyTime(string Time, string Message)
        {
            Assert.Equal(Message, Assert.Throws<Exception>(() => FireworkTool.FireTimeConverter(Time)).Message);
        }

        [Fact]
        public void FireTimeToStringIsReadBackByFireTimeConverter()
        {
            Assert.Equal("00:01.10", FireworkTool.FireTimeToString(110));
            // 110 gives "00:01.10", so 5999 and 6000 fall on either side of one minute.
            foreach (int Time in new int[] { 0, 5999, 6000, 599999 })
            {
                Assert.Equal(Time, FireworkTool.FireTimeConverter(FireworkTool.FireTimeToString(Time)));
            }
        }
    }
}
