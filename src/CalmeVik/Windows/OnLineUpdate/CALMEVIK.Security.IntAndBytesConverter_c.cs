/*
 * Converts between an int and 4 bytes in big-endian order, high byte first. DES.Encrypt writes its
 * length header with one method, and DES.Decrypt reads it back with the other.
 */
using System.Windows.Forms;


namespace CalmeVik.Windows.OnLineUpdate
{
	/// <summary>
	/// 整型和字节流转换类
	/// </summary>
	class IntAndBytesConverter
	{
		public static byte[] ConvertInttoBytes(int intValue)
		{
			//将int值转到byte数组中
			byte[] bytes = new byte[4];

			// For 300 this gives {0, 0, 1, 44}; -1 gives four 255 bytes.
			bytes[0] = (byte)((intValue & 0xFF000000) >> 24);
			bytes[1] = (byte)((intValue & 0x00FF0000) >> 16);
			bytes[2] = (byte)((intValue & 0x0000FF00) >> 8);
			bytes[3] = (byte)((intValue & 0x000000FF));

			return bytes;
		}

		public static int ConvertBytestoInt(byte[] buffer)
		{
			//把byte[]数组中转成int型值
			int returnValue = 0;
			int temp;
			// Needs at least 4 bytes and reads only the first 4, so {0, 0, 1, 44} gives back 300.
			temp = buffer[0];
			temp = temp << 24;
			returnValue += temp;

			temp = buffer[1];
			temp = temp << 16;
			returnValue += temp;

			temp = buffer[2];
			temp = temp << 8;
			returnValue += temp;

			temp = buffer[3];
			returnValue += temp;

			return returnValue;
		}
	}
}
