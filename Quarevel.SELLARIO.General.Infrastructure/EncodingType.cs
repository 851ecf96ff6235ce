namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// How SELLARIOFileIO.DownloadTextFileContent decodes a download.
    /// </summary>
    public enum EncodingType
    {
        ASCII,
        UTF8,
        Unicode,
        DetectAuto
    }
}
