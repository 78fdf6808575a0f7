namespace NetMessage
{
    /// <summary>
    /// One downloadable asset set: CDN address, version file name, client type, file size and MD5
    /// of the file, each a zero-padded ASCII field.
    /// </summary>
    public class CDN_VER_INFO
    {
        public const int MAX_CDN_URL_SIZE = 100;
        public const int MAX_CDN_FILENAME_SIZE = 32;
        public const int MAX_CDN_CLIENTTYPE_SIZE = 16;

        public byte[] CDNUrl = new byte[MAX_CDN_URL_SIZE];
        public byte[] Filename = new byte[MAX_CDN_FILENAME_SIZE];
        public byte[] ClientType = new byte[MAX_CDN_CLIENTTYPE_SIZE];
        public int filsSize;
        public byte[] checkData = new byte[SIZE_DEFINE.MAX_MD5HASH_SIZE];

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref CDNUrl, MAX_CDN_URL_SIZE);
            CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref Filename, MAX_CDN_FILENAME_SIZE);
            CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref ClientType, MAX_CDN_CLIENTTYPE_SIZE);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref filsSize);
            CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref checkData, SIZE_DEFINE.MAX_MD5HASH_SIZE);
        }
    }
}
