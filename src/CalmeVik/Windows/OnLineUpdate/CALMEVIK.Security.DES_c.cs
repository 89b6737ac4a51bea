/*
 * Wraps an 8-byte-block DES cipher and builds hardware-based machine codes. Encrypt writes a
 * 4-byte big-endian length header through IntAndBytesConverter, then passes zero-padded 8-byte
 * blocks to the inner DESInternal object. Decrypt reads that header back and trims the last block
 * to it. The static code methods read a disk model or a CPU id through WMI and fold its bytes into
 * hex digits in the form XXXX-XXXX. GetEndCode caches its result in strEndCode.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Management;                            //  获取CPU硬件
using System.Runtime.InteropServices;
using System.Management.Instrumentation;
using NormeTra.RHPS.Common;

namespace CalmeVik.Windows.OnLineUpdate
{
	/// <summary>
	/// DES加密解密算法类。
	/// </summary>
	public sealed class DES
	{
		/// <summary>
		/// Every block operation goes through this one instance, so the key given to SetKey applies
		/// to all later Encrypt and Decrypt calls.
		/// </summary>
		private DESInternal des; //内部DES类对象
		/// <summary>
		/// Cache for GetEndCode: once it is non-empty, it is returned uppercased instead of
		/// querying the CPU again. Because it is public and static, a value assigned from outside
		/// replaces the computed code for the whole process.
		/// </summary>
		public static string strEndCode = "";                        // 使用机上CPU的数码,供外来调用

		/// <summary>
		/// 类构造函数
		/// </summary>
		public DES()
		{
			des = new DESInternal();
		}

		/// <summary>
		/// 设置密钥。需要是8个byte的数组。
		/// </summary>
		/// <param name="key">密钥</param>
		public void SetKey(byte[] key)
		{
			des.SetKey(key);
		}

		/// <summary>
		/// 生成密钥。
		/// 
		/// 使用时不需要先生成密钥。
		/// </summary>
		/// <returns>生成的密钥</returns>
		public static byte[] CreateKey()
		{
			byte[] key = new byte[8];
			byte[] rnd = new byte[8];
			// Fills rnd from the cryptographic random generator, which is disposed right after;
			// the loop below copies all 8 bytes into the key unchanged.
			using (System.Security.Cryptography.RNGCryptoServiceProvider r = new System.Security.Cryptography.RNGCryptoServiceProvider()) r.GetBytes(rnd);
			for (int i = 0; i < 8; i++) key[i] = rnd[i];
			return key;
		}

        /// <summary>
		/// 对inputBuffer进行加密。
		/// </summary>
		/// <param name="inputBuffer">需要加密的对象。</param>
		/// <param name="inputOffset">开始加密的偏移量</param>
		/// <param name="inputCount">加密的大小</param>
		/// <returns>加密后的信息</returns>
		public byte[] Encrypt(byte[] inputBuffer, int inputOffset, int inputCount)
		{
			if (inputBuffer == null)
			{
				throw new ArgumentNullException("inputBuffer", "inputBuffer 参数为空引用");
			}
			if (inputOffset < 0)
			{
				throw new ArgumentException("inputOffset 参数小于零");
			}
			if (inputCount < 0)
			{
				throw new ArgumentException("inputCount 参数小于零");
			}
			//the length of inputBuffer is less than the sum of inputOffset and inputCount
			if (inputBuffer.Length < inputOffset + inputCount)
			{
				throw new ArgumentException("输入缓冲区的长度小于输入偏移量和输入计数之和");
			}

			//DES requires the input blocks to be 8 bytes(64bits) in length
			int times = (inputCount + 7) / 8;
			// The output is 4 header bytes plus whole blocks: for inputCount 10, times is 2 and
			// the buffer is 20 bytes, while inputCount 0 gives just the 4-byte header.
			byte[] buffer = new byte[times * 8 + 4];

			//write the orignal data length
			System.Array.Copy(IntAndBytesConverter.ConvertInttoBytes(inputCount), 0, buffer, 0, 4);

			// Each temp block starts zeroed, so a short final block is padded with zeros: with 10
			// input bytes, the second block holds 2 data bytes and 6 zeros. Encrypted blocks go to
			// offset 4 + i*8, after the header.
			for (int i = 0; i < times; i++)
			{
				byte[] temp = new byte[8];
				if (inputCount > i * 8)
				{
					System.Array.Copy(inputBuffer, inputOffset + i * 8, temp, 0, inputCount > (i + 1) * 8 ? 8 : inputCount - i * 8);
					System.Array.Copy(des.Encrypt(temp), 0, buffer, 4 + i * 8, 8);
				}
			}

			return buffer;
		}

        /// <summary>
		/// 对inputBuffer进行解密。
		/// </summary>
		/// <param name="inputBuffer">需要解密的对象。</param>
		/// <returns>解密后的信息。</returns>
		public byte[] Decrypt(byte[] inputBuffer)
		{
			//1. 参数检查
			if (inputBuffer == null)
			{
				throw new ArgumentNullException("inputBuffer", "inputBuffer 参数为空引用");
			}

			//2. 获取原始信息的长度
			byte[] header = new byte[4];
			// An input shorter than 4 bytes makes this copy throw, and it is outside the try
			// below.
			System.Array.Copy(inputBuffer, 0, header, 0, 4);
			// The header holds the plaintext length written by Encrypt, not the cipher length; a
			// negative value makes the allocation below throw.
			int datalength = IntAndBytesConverter.ConvertBytestoInt(header);

			//3. 分配空间，用户保存解密后的数据
			byte[] buffer = new byte[datalength];

			//从第5个字节开始解密
			//In c#, when changing the int type to byte array, the high byte is at the begining of the array.
			try
			{
				// Only whole 8-byte blocks after the header are read, and each is copied out only
				// up to datalength, which drops Encrypt's padding: a 20-byte input with header 10
				// yields 8 bytes from block 0 and 2 from block 1. Any exception inside the loop is
				// swallowed, and the partly filled buffer is still returned.
				for (int i = 0; i < (inputBuffer.Length - 4) / 8; i++)
				{
					byte[] temp = new byte[8];
					System.Array.Copy(inputBuffer, 4 + i * 8, temp, 0, 8);

					if (datalength > i * 8)
					{
						System.Array.Copy(des.Decrypt(temp), 0, buffer, i * 8, datalength > (i + 1) * 8 ? 8 : datalength - i * 8);
					}
				}
			}
			catch
			{ }

			return buffer;
		}

		// 返回固定的8个Byte
		public static byte[] GetYearBytes(string year)
		{
			return new[] { (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 };
		}

		// 取对应移位数的机器码，关联到硬盘编号(首部)
		public static string GetCode(int moveBit)
		{
			// The disk model is encoded as UTF-32, so byteLen is a multiple of 4: a 1-character
			// model takes the short branch, 2 or 3 characters the middle one, and 4 or more the
			// first. An empty model skips the loop and gives "No Number!".
			string fieldValue = (GetDiskNumber());				// 属性值
			byte[] byts = System.Text.Encoding.UTF32.GetBytes(fieldValue);				// 转换成字节数组
			int byteLen = byts.Length;										// 字节数组长度
			string retCode = "";
			// i walks from the end and j from the start, so mirrored bytes are paired. A dash
			// follows the 4th digit, and the method returns after the 8th.
			for (int i = byts.Length - 1; i >= 0; i--)
			{
				int j = byts.Length - 1 - i;										// 位移值
				if (byteLen >= 16)												// 长度 >= 16 
				{
					int iTemp1 = System.Convert.ToInt32(byts[i]);
					int iTemp2 = System.Convert.ToInt32(byts[j]);
					// With moveBit 200, bytes 65 and 66 and byteLen 16, this gives 200 - 131 + 16
					// = 85, and 85 % 16 yields hex digit 5.
					retCode += System.Convert.ToString((moveBit - iTemp1 - iTemp2 + byteLen) % 16, 16);
					if (j == 3)
					{
						retCode += "-";
					}

					if (j == 7) { return retCode.ToUpper(); }
				}
				else if (byteLen >= 8 && byteLen < 16)							//  8 <= Len < 16
				{
					int iTemp = System.Convert.ToInt32(byts[i]);
					// This branch uses only the byte read from the end: with moveBit 10, byte 2
					// and byteLen 8, (10 - 6) * 8 = 32, and 32 % 16 gives digit 0.
					retCode += System.Convert.ToString((moveBit - iTemp * 3) * byteLen % 16, 16);
					if (j == 3)
					{
						retCode += "-";
					}

					if (j == 7) { return retCode.ToUpper(); }
				}
				else if (byteLen < 8 && byteLen > 0)											//  0 < Len < 8
				{
					// The short branch ignores moveBit. A seed picked from Tool.GetVerType() feeds
					// Get8Byte, and the first 7 of its 8 bytes become digits with a dash after the
					// 4th. The result is returned in lowercase on the first pass of the loop.
					int iMoveBit = 90000;
					if (Tool.GetVerType().Equals("Person")) { iMoveBit = 90909; }
					byte[] thisByts = Get8Byte(byts, iMoveBit);
					for (int m = 0; m < thisByts.Length - 1; m++)
					{
						retCode += System.Convert.ToString(System.Convert.ToInt32(thisByts[m]) % 16, 16);
						if (m == 3)
						{
							retCode += "-";
						}
					}

					return retCode;
				}
			}

			return "No Number!";													// 无可用硬件编号
		}

		// 不够8个Bytes则补全(递归调用)
		private static byte[] Get8Byte(byte[] byts, int moveBit)
		{
			// Each call returns an array one byte longer and stops at exactly 8 bytes, so callers
			// pass 1 to 7 bytes; a 3-byte input builds five longer arrays before returning.
			byte[] retByts = new byte[byts.Length + 1];
			int iSum = byts.Length;
			if (byts.Length == 8) { return byts; }
			// Only the first Length-1 bytes are transformed. The slot at the old last index keeps
			// 0, and the new last slot gets the running sum mod 255, so every byte stays in 0..254
			// and ToByte cannot overflow.
			for (int i = 0; i < byts.Length - 1; i++)
			{
				byte thisByt = byts[i];
				int iTemp = System.Convert.ToInt32(thisByt);
				iSum += moveBit + thisByt + iTemp * iTemp;
				retByts[i] = System.Convert.ToByte((moveBit + iSum + iTemp * iTemp) % 0xFF);
			}

			retByts[byts.Length] = System.Convert.ToByte(iSum % 0xFF);
			return Get8Byte(retByts, moveBit);
		}

		// 获取机器硬编号
		private static string GetDiskNumber()
		{
			SelectQuery query = new SelectQuery("Win32_DiskDrive");
			ManagementObjectSearcher Sear = new ManagementObjectSearcher(query);
			// Returns the Model of the first disk that has one; with no disk or no model, the
			// empty string leads the code methods to "No Number!".
			foreach (ManagementObject a in Sear.Get())
			{
				if (a["Model"] != null)
				{
					return a["Model"].ToString();
				}
			}

			return "";
		}

		// 获取首部和尾部两个序列号(DB专用)
		public static string GetCodes(int moveBit)
		{
			// Joins the disk-based and CPU-based codes with a dash; after its first computation,
			// the CPU half comes from the strEndCode cache.
			return ((GetBegCode(moveBit)) + "-" + (GetEndCode(moveBit)));
		}

		// 获取机器码关联到硬盘编号（首部）
		public static string GetBegCode(int moveBit)
		{
			string fieldValue = (GetDiskNumber());				// 属性值
			// Uses the same digit scheme as GetCode but on ASCII bytes, so the branch follows the
			// model's character count directly, and the short branch has two more version seeds.
			byte[] byts = System.Text.Encoding.ASCII.GetBytes(fieldValue);				// 转换成字节数组
			int byteLen = byts.Length;										// 字节数组长度
			string retCode = "";
			for (int i = byts.Length - 1; i >= 0; i--)
			{
				int j = byts.Length - 1 - i;										// 位移值
				if (byteLen >= 16)												// 长度 >= 16 
				{
					int iTemp1 = System.Convert.ToInt32(byts[i]);
					int iTemp2 = System.Convert.ToInt32(byts[j]);
					retCode += System.Convert.ToString((moveBit - iTemp1 - iTemp2 + byteLen) % 16, 16);
					if (j == 3)
					{
						retCode += "-";
					}

					if (j == 7) { return retCode.ToUpper(); }
				}
				else if (byteLen >= 8 && byteLen < 16)							//  8 <= Len < 16
				{
					int iTemp = System.Convert.ToInt32(byts[i]);
					retCode += System.Convert.ToString((moveBit - iTemp * 3) * byteLen % 16, 16);
					if (j == 3)
					{
						retCode += "-";
					}

					if (j == 7) { return retCode.ToUpper(); }
				}
				else if (byteLen < 8 && byteLen > 0)											//  0 < Len < 8
				{
					int iMoveBit = 90000;
					if (Tool.GetVerType().Equals("Person")) { iMoveBit = 90909; }
					if (Tool.GetVerType().Equals("WS_Computers")) { iMoveBit = 20103; }
					if (Tool.GetVerType().Equals("WS_Person")) { iMoveBit = 20101; }
					byte[] thisByts = Get8Byte(byts, iMoveBit);
					for (int m = 0; m < thisByts.Length - 1; m++)
					{
						retCode += System.Convert.ToString(System.Convert.ToInt32(thisByts[m]) % 16, 16);
						if (m == 3)
						{
							retCode += "-";
						}
					}

					return retCode;
				}
			}

			return "No Number!";													// 无可用硬件编号
		}

		// 获取机器码尾部关联到CPU编号
		public static string GetEndCode(int moveBit)
		{
			// A cached code, including "No CPU!", is reused; only the empty string triggers a new
			// WMI query.
			if (strEndCode != "")
			{
				return strEndCode.ToUpper();
			}

			string fieldValue = (GetCPUid());				// 属性值
			byte[] byts = System.Text.Encoding.ASCII.GetBytes(fieldValue);				// 转换成字节数组
			int byteLen = byts.Length;										// 字节数组长度
			string retCode = "";
			for (int i = byts.Length - 1; i >= 0; i--)
			{
				int j = byts.Length - 1 - i;										// 位移值
				if (byteLen >= 16)												// 长度 >= 16 
				{
					int iTemp1 = System.Convert.ToInt32(byts[i]);
					int iTemp2 = System.Convert.ToInt32(byts[j]);
					retCode += System.Convert.ToString((moveBit - iTemp1 - iTemp2 + byteLen) % 16, 16);
					if (j == 3)
					{
						retCode += "-";
					}

					// Caches the code so later calls skip the CPU query.
					if (j == 7) { strEndCode = retCode; return retCode.ToUpper(); }
				}
				else if (byteLen >= 8 && byteLen < 16)							//  8 <= Len < 16
				{
					int iTemp = System.Convert.ToInt32(byts[i]);
					retCode += System.Convert.ToString((moveBit - iTemp * 3) * byteLen % 16, 16);
					if (j == 3)
					{
						retCode += "-";
					}

					if (j == 7) { strEndCode = retCode; return retCode.ToUpper(); }
				}
				else if (byteLen < 8 && byteLen > 0)											//  0 < Len < 8
				{
					int iMoveBit = 90000;
					if (Tool.GetVerType().Equals("Person"))
					{
						iMoveBit = 90909;
					}
					if (Tool.GetVerType().Equals("WS_Computers")) { iMoveBit = 20103; }
					if (Tool.GetVerType().Equals("WS_Person")) { iMoveBit = 20101; }

					byte[] thisByts = Get8Byte(byts, iMoveBit);
					for (int m = 0; m < thisByts.Length - 1; m++)
					{
						retCode += System.Convert.ToString(System.Convert.ToInt32(thisByts[m]) % 16, 16);
						if (m == 3)
						{
							retCode += "-";
						}
					}

					strEndCode = retCode;
					return retCode;
				}
			}

			// Reached only when the CPU id is empty; this marker is cached like a real code.
			strEndCode = "No CPU!";                    // 无CPU返回
			return strEndCode;
		}

		// 获取机器码对应的硬盘序列号
		public string GetComputerId()
		{
			string strCpuID = "";

			//-------------------- 获取硬盘序列 -------------------- 
			ManagementClass cimobject = new ManagementClass("Win32_PhysicalMedia");
			ManagementObjectCollection moc = cimobject.GetInstances();
			// The loop runs over every physical medium without stopping, so the serial of the last
			// instance is returned; with no instance, the result is the empty string.
			foreach (ManagementObject mo in moc)
			{
				strCpuID = mo.Properties["SerialNumber"].Value.ToString().Trim();           //获取SerialNumber号  
			}

			return strCpuID;
		}

		// 获取机器码对应的CPU的序列号
		public static string GetCPUid()
		{
			// Returned when no processor reports ProcessorId or when the WMI query throws, so
			// GetEndCode gets a non-empty id unless WMI itself reports an empty one.
			string strCpuID = "CALMEVIK0909";                                                    // 默认值

			try
			{
				//----------------------- 获取CPU硬件信息 -----------------------
				SelectQuery query = new SelectQuery("Win32_Processor");
				ManagementObjectSearcher Sear = new ManagementObjectSearcher(query);

				foreach (ManagementObject a1 in Sear.Get())
				{
					if (a1.Properties["ProcessorId"] != null)
					{
						strCpuID = a1.Properties["ProcessorId"].Value.ToString();               // 获取CPU序列号
						return strCpuID;
					}
				}

				return strCpuID;
			}
			catch
			{
				return strCpuID;
			}
		}
	}
}
