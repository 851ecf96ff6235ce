/*
 * Provides static helpers for reading and writing text and binary files on disk, XML serialization
 * with XmlSerializer, reading embedded resources, HTTP and FTP transfers through WebClient and
 * WebRequest, and detecting a text encoding. The methods share no state apart from the two URL
 * fields, and each one works on its own, so no call order is needed. Error handling differs from
 * method to method: some rethrow, some return false, null or an empty array, and some first log
 * through SELLARIOException, SELLARIOLogging or SELLARIOErrorLogging, so callers must check each
 * method's contract.
 */
using System;
using System.Data;
using System.Text;
using System.Net;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;



namespace Quarevel.SELLARIO.General.Infrastructure
{
    public static class SELLARIOFileIO
    {

        /// <summary>
        /// Builds the target as path + filename + "." + extension, creates the directory when it is
        /// missing, then creates the file or appends to it. Either way the content is written with
        /// WriteLine, so each call adds one line terminator. It returns true on success and
        /// rethrows any failure.
        /// </summary>
        public static bool CreateFile(string content, string path, string filename, string extension = "txt")
        {
            // The backslash is added so that plain string concatenation below produces a Windows
            // path, for example "C:\out" becomes "C:\out\".
            if (!path.EndsWith("\\"))
            {
                path = path + "\\";
            }

            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    throw;
                }
            }

            // Strips the extension so it is not doubled: with filename "report.txt" and extension
            // "txt", the name becomes "report" and the file opened is "report.txt".
            if (filename.EndsWith(extension))
            {
                filename = filename.Replace("." + extension, String.Empty);
            }

            try
            {
                StreamWriter writer;
                // An existing file is appended to rather than overwritten, so repeated calls
                // accumulate lines.
                if (!File.Exists(path + filename + "." + extension))
                {
                    writer = File.CreateText(path + filename + "." + extension);
                    writer.WriteLine(content);

                    writer.Flush();
                    writer.Close();
                    writer.Dispose();
                }
                else
                {
                    writer = File.AppendText(path + filename + "." + extension);
                    writer.WriteLine(content);

                    writer.Flush();
                    writer.Close();
                    writer.Dispose();
                }

                return true;

            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Returns the whole text of path + filename. A missing file yields the fixed text "File
        /// does not exist." rather than null or an exception, so callers detect that case by
        /// comparing against that string. I/O errors are rethrown.
        /// </summary>
        public static string ReadFile(string path, string filename)
        {

            if (!path.EndsWith("\\"))
            {
                path = path + "\\";
            }

            try
            {
                if (File.Exists(path + filename))
                {
                    return File.ReadAllText(path + filename);
                }
                else
                {
                    return "File does not exist.";
                }

            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Reads the whole file into a new array sized to the stream length. Any exception is
        /// logged through SELLARIOException.WriteFileErrorLog and an empty array is returned, so an
        /// empty result can mean either an empty file or a failure.
        /// </summary>
        public static byte[] LoadByteArray4HD(FileInfo fi)
        {

            byte[] fData = new byte[0];
            try
            {
                FileStream fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);

                fData = new byte[fs.Length];
                fs.Read(fData, 0, (int)fs.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();

            }
            catch (Exception exc)
            {
                SELLARIOException.WriteFileErrorLog(exc.Message);
            }

            return fData;


        }


        /// <summary>
        /// Same behaviour as the FileInfo overload, taking the full path as a string.
        /// </summary>
        public static byte[] LoadByteArray4HD(string FullName)
        {
            byte[] fData = new byte[0];
            try
            {
                FileStream fs = new FileStream(FullName, FileMode.Open, FileAccess.Read, FileShare.Read);

                fData = new byte[fs.Length];
                fs.Read(fData, 0, (int)fs.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();

            }
            catch (Exception exc)
            {
                SELLARIOException.WriteFileErrorLog(exc.Message);
            }

            return fData;
        }


        /// <summary>
        /// File.Create creates the file or truncates an existing one before the bytes are written.
        /// Every exception, including access denied, maps to false, and true is returned only when
        /// the write completes.
        /// </summary>
        public static bool WriteByteArray2HD(string FullFileName, byte[] Data)
        {
            try
            {
                using (BinaryWriter bWriter = new BinaryWriter(File.Create(FullFileName)))
                {
                    bWriter.Write(Data);

                    bWriter.Flush();
                    bWriter.Close();
                    bWriter.Dispose();
                }
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Location is the assembly's file path, so its Parent is the folder holding the assembly,
        /// for example "C:\app\bin\X.dll" gives "C:\app\bin".
        /// </summary>
        public static string GetExecutionPath()
        {
            return new DirectoryInfo(Assembly.GetExecutingAssembly().Location).Parent.FullName;
        }


        /// <summary>
        /// Deserializes XML bytes into an instance of the given type. Any failure is swallowed and
        /// null is returned, so callers must null-check before casting.
        /// </summary>
        public static object DeSerialize(System.Type type, byte[] arr)
        {
            try
            {
                MemoryStream ms = new MemoryStream(arr);
                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(type);

                object obj = xs.Deserialize(ms);
                ms.Flush();
                ms.Close();
                ms.Dispose();


                return obj;
            }
            catch
            {
            }

            return null;
        }


        /// <summary>
        /// Reads and deserializes an XML file. On failure it logs a generic message through
        /// SELLARIOLogging, without the exception details, and returns null.
        /// </summary>
        public static object DeSerialize(System.Type type, string fullfilename)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(type);
                StreamReader sr = new StreamReader(fullfilename);
                object obj = xs.Deserialize(sr);
                sr.Close();
                sr.Dispose();


                return obj;
            }
            catch (Exception)
            {
                SELLARIOLogging.WriteError("Error while DeSerializing File", "DeSerialization");
            }

            return null;
        }


        /// <summary>
        /// Unlike the other DeSerialize overloads, this one has no catch, so malformed XML or a
        /// type mismatch surfaces to the caller as an exception.
        /// </summary>
        public static object XmlDeserializeFromString(System.Type type, string objectData)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            object result;

            using (TextReader reader = new StringReader(objectData))
            {
                result = serializer.Deserialize(reader);
            }

            return result;
        }


        /// <summary>
        /// Serializes using the runtime type of obj, and FileMode.Create overwrites any existing
        /// file. A null obj fails at GetType before the file is created.
        /// </summary>
        public static void Serialize(object obj, string fullfilename)
        {
            XmlSerializer xs = new XmlSerializer(obj.GetType());
            FileStream fs = new FileStream(fullfilename, FileMode.Create);
            xs.Serialize(fs, obj);

            fs.Flush();

            fs.Close();
            fs.Dispose();
        }


        public static Assembly GetAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }


        /// <summary>
        /// The manifest resource name is path + "." + name, for example "Ns.Folder" and "a.xml"
        /// give "Ns.Folder.a.xml". An unknown name makes GetManifestResourceStream return null, and
        /// the StreamReader constructor then throws. That exception is caught, its stack trace is
        /// appended to the Errors text log, and it is rethrown as a general Exception naming the
        /// resource.
        /// </summary>
        public static string GetFromResources(ref Assembly assembly, string path, string name)
        {
            using (System.IO.Stream stm = assembly.GetManifestResourceStream(path + "." + name))
            {
                try
                {
                    using (StreamReader reader = new StreamReader(stm))
                    {
                        return reader.ReadToEnd();
                    }
                }
                catch (Exception exc)
                {
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("Errors", "txt", exc.StackTrace);
                    throw new Exception("Error retrieving from Resources. Tried '" + name + "'\r\n" + exc.ToString());
                }
            }
        }

        private static string PrivateUrl = "http://files.example/site/empty/";

        public static string PublicUrl = "http://files.example/site/";

        /// <summary>
        /// Downloads the whole response body into memory synchronously. Network errors propagate to
        /// the caller.
        /// </summary>
        public static byte[] DownloadFile(string url)
        {
            WebClient wc = new WebClient();
            return wc.DownloadData(url);
        }


        /// <summary>
        /// Downloads bytes and decodes them according to encoding, which defaults to ASCII, where
        /// bytes above 127 become '?'. An EncodingType value not handled below returns an empty
        /// string.
        /// </summary>
        public static string DownloadTextFileContent(string url, EncodingType encoding = EncodingType.ASCII)
        {
            WebClient wc = new WebClient();
            byte[] arr = wc.DownloadData(url);
            string returnString = string.Empty;
            if (encoding == EncodingType.DetectAuto)
            {
                using (MemoryStream ms = new MemoryStream(arr))
                using (XmlTextReader textReader = new XmlTextReader(ms))
                {
                    // With XmlResolver set to null, no external DTDs or entities are fetched while
                    // the reader parses.
                    textReader.XmlResolver = null;
                    // MoveToContent reads past the BOM and the XML declaration, so Encoding
                    // reflects what the document declares, and the whole array is then decoded
                    // with it.
                    textReader.MoveToContent();
                    returnString = textReader.Encoding.GetString(arr, 0, arr.Length);
                }
                return returnString;
            }
            else if (encoding == EncodingType.UTF8)
            {
                returnString = System.Text.Encoding.UTF8.GetString(arr, 0, arr.Length);
                return returnString;
            }
            else if (encoding == EncodingType.ASCII)
            {
                returnString = System.Text.Encoding.ASCII.GetString(arr, 0, arr.Length);
                return returnString;
            }
            else if (encoding == EncodingType.Unicode)
            {
                returnString = System.Text.Encoding.Unicode.GetString(arr, 0, arr.Length);
                return returnString;
            }

            return string.Empty;
        }


        /// <summary>
        /// The target file is created or truncated before the request is made, so a failed download
        /// still leaves a file at target, possibly empty. A timeout returns false without logging,
        /// other errors are logged to Errors.txt, and the finally block closes the file on every
        /// path.
        /// </summary>
        public static bool DonwloadFile(string url, string target, string username = "abc", string password = "123")
        {
            WebClient web = new WebClient();
            FileStream fs = File.Create(target);

            try
            {
                web.Credentials = new NetworkCredential(username, password);

                byte[] arr = web.DownloadData(url);

                fs.Write(arr, 0, arr.Length);
            }
            catch (System.TimeoutException)
            {
                return false;
            }
            catch (Exception exc)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("Errors", "txt", exc.StackTrace);
                return false;
            }
            finally
            {
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }

            return true;
        }


        /// <summary>
        /// Uses the FTP "STOR" command, so url must be an FTP address. The file is streamed in
        /// 1024-byte chunks until Read returns 0, and the last pass writes zero bytes. No response
        /// is requested after the upload.
        /// </summary>
        public static void UploadFile(string filename, string url, string username, string password)
        {
            FileInfo f = new FileInfo(filename);
            WebRequest request = WebRequest.Create(url);
            request.Method = "STOR";

            request.Credentials = new NetworkCredential(username, password);

            Stream reqStream = request.GetRequestStream();
            FileStream fs = File.OpenRead(filename);

            int bufferSize = 1024;
            byte[] buffer = new byte[bufferSize];
            int bytesRead = 0;

            do
            {
                bytesRead = fs.Read(buffer, 0, bufferSize);
                reqStream.Write(buffer, 0, bytesRead);

            } while (bytesRead != 0);

            fs.Flush();
            fs.Close();
            fs.Dispose();
            reqStream.Close();
            reqStream.Dispose();
        }


        /// <summary>
        /// Loads the whole file into memory and sets ContentLength before writing it, using
        /// passive, binary mode. KeepAlive false closes the control connection afterwards.
        /// GetResponse completes the transfer, and any error is rethrown.
        /// </summary>
        public static void UploadFTPFile(string filename, string url, string username, string password)
        {
            try
            {
                FtpWebRequest _FtpWebRequest = (FtpWebRequest)WebRequest.Create(url);
                _FtpWebRequest.Method = "STOR";
                _FtpWebRequest.UsePassive = true;
                _FtpWebRequest.UseBinary = true;
                _FtpWebRequest.KeepAlive = false;
                _FtpWebRequest.Credentials = new NetworkCredential(username, password);

                #region Read file from hard disk
                byte[] fileContents = File.ReadAllBytes(filename);
                #endregion

                _FtpWebRequest.ContentLength = fileContents.Length;

                #region Write data to stream
                Stream requestStream = _FtpWebRequest.GetRequestStream();
                requestStream.Write(fileContents, 0, fileContents.Length);
                requestStream.Flush();
                requestStream.Close();
                requestStream.Dispose();
                #endregion

                FtpWebResponse _FtpWebResponse = (FtpWebResponse)_FtpWebRequest.GetResponse();
                _FtpWebResponse.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// StreamReader only detects the encoding once it reads, so ReadToEnd forces detection from
        /// a BOM. Without a BOM, CurrentEncoding stays at the reader's UTF-8 default. A missing
        /// file returns null.
        /// </summary>
        public static Encoding GetFileEncoding(string filename)
        {
            Encoding retVal = null;

            if (File.Exists(filename))
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    string track = sr.ReadToEnd();

                    retVal = sr.CurrentEncoding;
                }
            }

            return retVal;
        }


        /// <summary>
        /// Reads the caller's stream to its end, so the reader is exhausted afterwards. Any
        /// exception returns ASCII.
        /// </summary>
        public static Encoding GetStreamEncoding(StreamReader stream)
        {
            try
            {
                Encoding retVal = null;

                string track = stream.ReadToEnd();

                retVal = stream.CurrentEncoding;

                return retVal;
            }
            catch (Exception)
            {
                return Encoding.ASCII;
            }
        }


        /// <summary>
        /// Prints the MIME type of a fixed path through both GetMimeType overloads, then blocks on
        /// Console.ReadLine.
        /// </summary>
        public static void GetMimeType()
        {
            string f = @"d:\test.txt";
            Console.WriteLine("mimetype for file {0} is {1}", f, SELLARIOMimeTypeHelper.GetMimeType(f));
            System.IO.FileInfo fi = new System.IO.FileInfo(@"d:\test.txt");
            Console.WriteLine("mimetype for file {0} is {1}", fi.FullName, Quarevel.SELLARIO.General.Infrastructure.SELLARIOMimeTypeHelper.GetMimeType(fi));
            Console.ReadLine();
        }


    }
}
