/*
 * Pins Hash64.HashString to fixed 64-bit ids, including empty, long, non-ASCII and second-argument
 * inputs.
 */
using PD2Bundle;
using Xunit;

namespace Tests
{
    public class Hash64Tests
    {
        [Fact]
        public void HashesNamesToTheirPublishedIds()
        {
            Assert.Equal(0x5368e150b05a5b8cUL, Hash64.HashString("texture"));
            Assert.Equal(0xaf612bbc207e00bdUL, Hash64.HashString("model"));
        }

        [Fact]
        public void HashesEmptyLongUtf8AndLevelledNames()
        {
            Assert.Equal(0x8db63936938575bfUL, Hash64.HashString(""));
            Assert.Equal(0xed3b8e8f78765ef7UL, Hash64.HashString("0123456789abcdefghijklmnopqrstuvwxyzABCDEFGH"));
            // Covers non-ASCII characters, so the id also pins how HashString turns them into
            // bytes.
            Assert.Equal(0x6fd4caa418d4fbe8UL, Hash64.HashString("ünït"));
            // Passes 1 as the second argument, which the other calls leave out.
            Assert.Equal(0xae672840410e1e9fUL, Hash64.HashString("unit", 1));
        }
    }
}
