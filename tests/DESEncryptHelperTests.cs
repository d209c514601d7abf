/*
 * Checks that Encrypt is deterministic, that a one-character change alters its output, and that
 * the result differs from the plaintext.
 */
using Xunit;

namespace 扫码.Tests
{
    public class DESEncryptHelperTests
    {
        [Fact]
        public void Encrypt_is_stable_distinct_and_never_the_input()
        {
            string a = DESEncryptHelper.Encrypt("AB12");
            Assert.Equal(a, DESEncryptHelper.Encrypt("AB12"));
            Assert.NotEqual(a, DESEncryptHelper.Encrypt("AB13"));
            Assert.NotEqual("AB12", a);
        }
    }
}
