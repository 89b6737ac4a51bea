/*
 * Converts an int to and from four bytes in big-endian order, the form DES uses for its length
 * header.
 */
namespace NormeTra.RHPS.Common
{
/// <summary>
/// 二进制转换工具
/// </summary>
    internal class IntAndBytesConverter
    {
    /// <summary>
    /// 整形数转换成四位字节数组
    /// </summary>
    /// <param name="intValue"></param>
    /// <returns></returns>
     public static byte[] ConvertInttoBytes(int intValue)
     {
         byte[] bytevalues = new byte[4];
         // Most significant byte first: 300 becomes {0, 0, 1, 44}, and -1 becomes four 255 bytes.
         bytevalues[0] = (byte)((intValue & 0xFF000000) >> 24);
         bytevalues[1] = (byte)((intValue & 0x00FF0000) >> 16);
         bytevalues[2] = (byte)((intValue & 0x0000FF00) >> 8);
         bytevalues[3] = (byte)(intValue & 0x000000FF);
         return bytevalues;
     }
    /// <summary>
    /// 二进制数组转换为整形
    /// </summary>
    /// <param name="buffer"></param>
    /// <returns></returns>
     public static int ConvertBytestoInt(byte[] buffer)
     {
         int i = 0;
         int intValue = 0;
         // Reads only the first four bytes and shifts each back into place, so {0, 0, 1, 44} gives
         // 300 and four 255 bytes give -1.
         intValue = buffer[0];
         intValue <<= 24;
         i += intValue;
         intValue = buffer[1];
         intValue <<= 16;
         i += intValue;
         intValue = buffer[2];
         intValue <<= 8;
         i += intValue;
         intValue = buffer[3];
         i += intValue;
         return i;
     }
    }
}
