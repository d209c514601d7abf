using System;
using Xunit;

namespace 扫码.Tests
{
    public class C128Tests
    {
        // Worked by hand: start A (103), one symbol a character, check = (103 + Σ value × position) mod 103, stop (106).
        // "AB12/100M5#": values 33 34 17 18 15 17 16 16 45 21 3, Σ = 1289, (103 + 1289) mod 103 = 53 -> 'U'.
        // "A1\x1F": values 33 17 95 (ASCII 31 + 64, drawn as 95 + 100 = 'Ã'), Σ = 352, 455 mod 103 = 43 -> 'K'.
        [Theory]
        [InlineData("AB12/100M5#", "ËAB12/100M5#UÎ")]
        [InlineData("A1\x1F", "ËA1ÃKÎ")]
        public void GetCode128A_draws_start_symbols_check_and_stop(string input, string expected)
        {
            Assert.Equal(expected, new C128().GetCode128A(input));
        }

        [Fact]
        public void GetCode128A_throws_on_a_character_set_A_lacks()
        {
            Assert.Throws<ArgumentException>(() => new C128().GetCode128A("AB12/100m5#"));
        }
    }
}
