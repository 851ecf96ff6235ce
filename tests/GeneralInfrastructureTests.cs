using System;
using System.IO;
using Quarevel.SELLARIO.General.Infrastructure;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    public class GeneralInfrastructureTests
    {
        [Fact]
        public void HashGivesUpperCaseHexOfTheChosenAlgorithm()
        {
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", new SELLARIOSecureHashing(SELLARIOHashType.SHA2).Hash("abc"));
            Assert.Equal(128, new SELLARIOSecureHashing(SELLARIOHashType.SHA5).Hash("abc").Length);
        }

        [Fact]
        public void ByteArrayRoundTripAndMissingFileGivesEmptyArray()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            byte[] data = { 1, 2, 3, 250 };
            Assert.True(SELLARIOFileIO.WriteByteArray2HD(file, data));
            Assert.Equal(data, SELLARIOFileIO.LoadByteArray4HD(file));
            File.Delete(file);
            Assert.Empty(SELLARIOFileIO.LoadByteArray4HD(file));
        }

        [Fact]
        public void MimeTypeIsLookedUpCaseInsensitively()
        {
            Assert.Equal("application/pdf", "Report.PDF".GetMimeType());
        }
    }
}
