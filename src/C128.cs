/*
 * Turns text into the character string that a Code 128 font draws as a set-A barcode. The string
 * holds a start symbol, one symbol per input character, a position-weighted check symbol and then
 * a stop symbol, and Symbol maps each of them to a font character.
 */
using System;
using System.Text;

namespace 扫码
{
    /// <summary>
    /// Code 128 条码（A 字符集）：返回 "Code 128" 字体画成条码的文字
    /// </summary>
    public class C128
    {
        public string GetCode128A(string text)
        {
            StringBuilder code = new StringBuilder();
            int check = 103;//起始符 A
            code.Append(Symbol(103));
            for (int i = 0; i < text.Length; i++)
            {
                int c = text[i];
                int value;
                if (c >= 32 && c <= 95)
                {
                    value = c - 32;
                }
                else if (c < 32)
                {
                    value = c + 64;
                }
                else
                {
                    throw new ArgumentException("Code 128 A 字符集没有字符：" + text[i]);
                }
                // The weight is the 1-based position. For example, "A1" gives 103 + 33×1 + 17×2 =
                // 170, and 170 mod 103 = 67, which draws as 'c'.
                check += value * (i + 1);
                code.Append(Symbol(value));
            }
            code.Append(Symbol(check % 103));//校验符
            code.Append(Symbol(106));//终止符
            return code.ToString();
        }

        private static char Symbol(int value)
        {
            return (char)(value < 95 ? value + 32 : value + 100);
        }
    }
}
