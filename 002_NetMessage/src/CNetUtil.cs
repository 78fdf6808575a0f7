/*
 * Provides a shared instance with two helpers used on both sides of the packet format: an in-place
 * XOR over 8-byte blocks, and an MD5 digest written as 32 lowercase hex characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public class CNetUtil
{
    static CNetUtil mInstance = null;
    public static CNetUtil Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new CNetUtil();
            }
            return mInstance;
        }
    }

    
    public CNetUtil()
    {
    }

    /// <summary>
    /// Blocks alternate between the two key rows, and only whole blocks change: with len_ 18, bytes
    /// 0-15 are XORed and bytes 16-17 stay as they are. Running it twice restores the data.
    /// </summary>
    public int DataXOR(byte[] data_, int len_)
    {
        char[,] key = { {'K','E','Y','P','A','R','T','1'},          {'K','E','Y','P','A','R','T','2'} };
        char[] temp_char = new char[8];

        int i = 0;

        for (i = 0; i < len_ / 8; i++)
        {
            int temp = i % 2;
            for (int cnt = 0; cnt < 8; cnt++)
            {

                data_[i * 8 + cnt] ^= Convert.ToByte(key[temp, cnt]);
            }
        }
        return 0;
    }

    public String MD5HashFunc(byte[] data)
    {
        StringBuilder sb = new StringBuilder();
        MD5 md = new MD5CryptoServiceProvider();

        byte[] byte1 = md.ComputeHash(data);

        for (int i = 0; i < byte1.Length; i++)
        {
            sb.Append(byte1[i].ToString("x2"));
        }

        return sb.ToString();
    }    
}
