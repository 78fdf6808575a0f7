/*
 * Wraps DotNetZip's ZlibStream in two helpers. One writes a zlib-compressed copy of a file and
 * reports the MD5 of that copy. The other unpacks an in-memory zlib buffer into a named file under
 * a folder. Both copy the data in 2 KB chunks.
 */
using System.IO;
using Ionic.Zip;
using Ionic.Zlib;

public class ZipHelper
{
    /// <summary>
    /// Zlib 압축
    /// </summary>
    public static void CompressFileWithZlibStream(string strUncompressPath_, string strCompressPath_, out string MD5, CompressionLevel eLevel_ = CompressionLevel.BestCompression)
    {
        using (Stream input = File.OpenRead(strUncompressPath_))
        {
            // The compressor is disposed at the end of this block, which flushes the last zlib
            // data into the file before the file is hashed below.
            using (FileStream raw = File.Create(strCompressPath_))
            using (Stream compressor = new ZlibStream(raw, CompressionMode.Compress, eLevel_))
            {
                var buffer = new byte[2048];
                int n;
                while ((n = input.Read(buffer, 0, buffer.Length)) != 0)
                {
                    compressor.Write(buffer, 0, n);
                }
            }
        }

        // The hash is taken over the compressed file's bytes, not the source file's.
        MD5 = CNetUtil.Instance.MD5HashFunc(File.ReadAllBytes(strCompressPath_));
    }
    /// <summary>
    /// Zlib 방식으로 byBundle 데이터를 압축해제한다.
    /// </summary>
    public static void DecompressWithZlibstream(byte[] byBundle, string strDecompressFileName, string strOutputPath_)
    {
        if (!Directory.Exists(strOutputPath_)) {
            Directory.CreateDirectory(strOutputPath_);
        }

        int bytesRead;
        byte[] buffer = new byte[2048];

        MemoryStream kMemStream = new MemoryStream(byBundle);
        using (Stream input = new ZlibStream(kMemStream, CompressionMode.Decompress, CompressionLevel.BestCompression))
        {
            // The path is joined with a forward slash, and FileMode.Create overwrites any existing
            // file with that name.
            using (var output = new FileStream(strOutputPath_ + "/" + strDecompressFileName, FileMode.Create))
            {
                while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, bytesRead);
                }
            }
        }
        kMemStream.Close();
    }
}
