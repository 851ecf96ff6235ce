/*
 * Checks the shared infrastructure helpers directly: hashing, byte-array file reads and writes,
 * FTP upload, MIME lookup and base-object ordering. The FTP test runs a small FTP server on a
 * background task over two loopback listeners, one for commands and one for the passive data
 * connection, and the upload under test talks to it as a client. Temporary files get GUID names so
 * runs do not collide, and each test deletes them when done.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Quarevel.SELLARIO.General.Infrastructure;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    public class GeneralInfrastructureTests
    {
        [Fact]
        public void HashGivesUpperCaseHexOfTheChosenAlgorithm()
        {
            // The hash comes back as 64 upper-case hex characters, two per byte of a 32-byte
            // digest.
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", new SELLARIOSecureHashing(SELLARIOHashType.SHA2).Hash("abc"));
            // Only the length is checked here: 128 hex characters are a 64-byte digest.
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
            // Once the file is gone, the loader answers an empty array rather than throwing.
            Assert.Empty(SELLARIOFileIO.LoadByteArray4HD(file));
        }

        [Fact]
        public void AShorterByteArrayWrittenOverAFileLeavesNoneOfTheOldBytes()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            try
            {
                Assert.True(SELLARIOFileIO.WriteByteArray2HD(file, new byte[] { 1, 2, 3, 4, 5 }));
                Assert.True(SELLARIOFileIO.WriteByteArray2HD(file, new byte[] { 9, 8 }));
                // The bytes are read back with File.ReadAllBytes rather than the helper, so a
                // leftover tail of 3, 4, 5 from the longer write would show.
                Assert.Equal(new byte[] { 9, 8 }, File.ReadAllBytes(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public async Task FtpUploadSendsTheFileBytesUnchanged()
        {
            // A few bytes of an image header: not valid UTF-8 text.
            byte[] data = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0xFF, 0xC3 };
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            File.WriteAllBytes(file, data);
            // Port 0 lets the system pick free ports, and the chosen ones are read back from
            // LocalEndpoint.
            TcpListener control = new TcpListener(IPAddress.Loopback, 0);
            TcpListener passive = new TcpListener(IPAddress.Loopback, 0);
            control.Start();
            passive.Start();
            MemoryStream received = new MemoryStream();
            Task server = Task.Run(() => ServeOneUpload(control, passive, received));
            try
            {
                SELLARIOFileIO.UploadFTPFile(file, "ftp://127.0.0.1:" + ((IPEndPoint)control.LocalEndpoint).Port + "/image.png", "user", "pw");
                // Waits at most ten seconds for the server task. If the server has not seen QUIT
                // by then, WhenAny returns the delay and the assertion fails instead of the test
                // hanging.
                Assert.Same(server, await Task.WhenAny(server, Task.Delay(10000)));
                Assert.Equal(data, received.ToArray());
            }
            finally
            {
                control.Stop();
                passive.Stop();
                File.Delete(file);
            }
        }

        /// <summary>
        /// Answers one FTP client on the loopback: log-in, passive mode and one STOR, whose bytes go to received.
        /// </summary>
        private static void ServeOneUpload(TcpListener control, TcpListener passive, Stream received)
        {
            using (TcpClient client = control.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream()))
            using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
            {
                writer.WriteLine("220 ready");
                string line;
                // ReadLine gives null when the client closes the control connection, which also
                // ends the loop.
                while ((line = reader.ReadLine()) != null)
                {
                    string command = line.Split(' ')[0].ToUpperInvariant();
                    // The PASV reply gives the port as two bytes, high then low: port 50000
                    // becomes 195,80, since 195 * 256 + 80 = 50000.
                    int port = ((IPEndPoint)passive.LocalEndpoint).Port;
                    if (command == "USER") writer.WriteLine("331 password");
                    else if (command == "PASS") writer.WriteLine("230 logged in");
                    else if (command == "PWD") writer.WriteLine("257 \"/\"");
                    else if (command == "PASV") writer.WriteLine("227 passive (127,0,0,1," + port / 256 + "," + port % 256 + ")");
                    else if (command == "STOR")
                    {
                        writer.WriteLine("150 open");
                        using (TcpClient data = passive.AcceptTcpClient())
                        {
                            // CopyTo reads until the client closes the data connection, so
                            // received holds exactly the uploaded bytes.
                            data.GetStream().CopyTo(received);
                        }
                        // 226 is sent only after the data socket is closed, telling the client the
                        // transfer has finished.
                        writer.WriteLine("226 done");
                    }
                    else if (command == "QUIT")
                    {
                        // QUIT is answered before returning, so the client sees a clean close; any
                        // command not listed gets a plain 200.
                        writer.WriteLine("221 bye");
                        return;
                    }
                    else writer.WriteLine("200 ok");
                }
            }
        }

        [Fact]
        public void MimeTypeIsLookedUpCaseInsensitively()
        {
            // The extension is in upper case here, so the lookup has to ignore case to find the
            // PDF type.
            Assert.Equal("application/pdf", "Report.PDF".GetMimeType());
        }

        [Fact]
        public void BaseObjectsCompareAsZeroToThemselvesAndOppositeEachWay()
        {
            SELLARIOBaseObject a = new SELLARIOBaseObject() { GUID = new Guid("00000000-0000-0000-0000-000000000001"), Title = "A" };
            SELLARIOBaseObject b = new SELLARIOBaseObject() { GUID = new Guid("00000000-0000-0000-0000-000000000002"), Title = "B" };
            // Only signs are compared, since CompareTo promises a sign and not a particular
            // number.
            Assert.Equal(0, a.CompareTo(a));
            Assert.Equal(-Math.Sign(a.CompareTo(b)), Math.Sign(b.CompareTo(a)));
            // Compare is called on a but compares its two arguments, so Compare(b, b) has to give
            // 0 whatever the instance.
            Assert.Equal(0, a.Compare(b, b));
            Assert.Equal(-Math.Sign(a.Compare(a, b)), Math.Sign(a.Compare(b, a)));
        }
    }
}
