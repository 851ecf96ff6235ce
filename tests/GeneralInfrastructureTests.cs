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
            // The expected hash is upper case with no separators: 64 hex characters for 32 bytes.
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", new SELLARIOSecureHashing(SELLARIOHashType.SHA2).Hash("abc"));
            // 128 characters are two per byte of a 64-byte digest. Only the length is checked.
            Assert.Equal(128, new SELLARIOSecureHashing(SELLARIOHashType.SHA5).Hash("abc").Length);
        }

        [Fact]
        public void ByteArrayRoundTripAndMissingFileGivesEmptyArray()
        {
            // A GUID file name keeps parallel runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            byte[] data = { 1, 2, 3, 250 };
            Assert.True(SELLARIOFileIO.WriteByteArray2HD(file, data));
            Assert.Equal(data, SELLARIOFileIO.LoadByteArray4HD(file));
            // Once the file is gone, the loader returns an empty array rather than null or an
            // exception.
            File.Delete(file);
            Assert.Empty(SELLARIOFileIO.LoadByteArray4HD(file));
        }

        [Fact]
        public void AShorterByteArrayWrittenOverAFileLeavesNoneOfTheOldBytes()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            try
            {
                Assert.True(SELLARIOFileIO.WriteByteArray2HD(file, new byte[] { 1, 2, 3, 4, 5 }));
                // The second write must truncate the file. Writing over it in place would leave 3,
                // 4 and 5 behind the new bytes.
                Assert.True(SELLARIOFileIO.WriteByteArray2HD(file, new byte[] { 9, 8 }));
                Assert.Equal(new byte[] { 9, 8 }, File.ReadAllBytes(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MimeTypeIsLookedUpCaseInsensitively()
        {
            // The extension is upper case, so a case-sensitive lookup would miss it.
            Assert.Equal("application/pdf", "Report.PDF".GetMimeType());
        }

        [Fact]
        public void BaseObjectsCompareAsZeroToThemselvesAndOppositeEachWay()
        {
            SELLARIOBaseObject a = new SELLARIOBaseObject() { GUID = new Guid("00000000-0000-0000-0000-000000000001"), Title = "A" };
            SELLARIOBaseObject b = new SELLARIOBaseObject() { GUID = new Guid("00000000-0000-0000-0000-000000000002"), Title = "B" };
            Assert.Equal(0, a.CompareTo(a));
            // Only the signs are compared, so any ordering passes as long as swapping the operands
            // flips the result.
            Assert.Equal(-Math.Sign(a.CompareTo(b)), Math.Sign(b.CompareTo(a)));
            // Compare ignores the instance it is called on, so a.Compare(b, b) must still give 0.
            Assert.Equal(0, a.Compare(b, b));
            Assert.Equal(-Math.Sign(a.Compare(a, b)), Math.Sign(a.Compare(b, a)));
        }
    }
}
