/*
 * Holds bits as an int array of 0s and 1s and derives new sequences from it by unpacking bytes,
 * permuting through a 1-based index table, rotating, splitting, joining, XOR and packing back to
 * bytes. Each operation returns a new BitSerial with its own array; only the int[] constructor
 * keeps the caller's array. Bit i maps to byte i/8 at weight 2^(i%8), lowest bit first.
 */
using System;
using System.Text;

namespace CalmeVik.Windows.OnLineUpdate
{
	/// <summary>
	/// bit序列
	/// </summary>
	internal struct BitSerial
	{
		/// <summary>
		/// One int per bit; struct copies share this array.
		/// </summary>
		internal int[] indata;

		private static byte[] getDataParm = new Byte[] {0x1,0x2,0x4,0x8,0x10,0x20,0x40,0x80};

		/// <remarks>
		/// 用要用byte[]来初始化一个BitSerial，这将自动生成对应与字节数组的bit
		/// 数组，并且分配length的空间。
		/// </remarks>
		public BitSerial(byte[] data,int length)
		{

			if(data == null)
			{
				throw new ArgumentNullException("data");
			}
			// Only the first length bits are read, so 2 bytes allow a length of up to 16.
			if(data.Length * 8 < length)
			{
				throw new ArgumentException("参数 length 大于 data 的长度");
			}
			indata = new int[length];

			for(int i = 0;i < indata.Length;i ++)
			{
				int bDataIndex = i / 8;
				int bitIndex = i % 8;
				// Example: the byte 0x05 unpacks to 1,0,1,0,0,0,0,0.
				bool bit = (data[bDataIndex] & getDataParm[bitIndex]) == getDataParm[bitIndex];
				indata[i] = bit?1:0;
			}
		}

		public BitSerial(int[] data)
		{
			indata = data;
		}

		public BitSerial(int length)
		{
			indata = new int[length];
		}

		/// <summary>
		/// 转换
		/// <remarks>
		/// 按初始的下标进行转换
		/// </remarks>
		/// </summary>
		public BitSerial Transform(int[] transTable)
		{
			if(transTable == null) 
			{
				throw new ArgumentNullException("transTable");
			}
			BitSerial o = new BitSerial(transTable.Length);
			for(int i = 0;i < transTable.Length;i ++)
			{
				// Entries are 1-based positions in this sequence and the result takes the table's
				// length, so the table {2,1} on [a,b,c] gives [b,a].
				o.indata[i] = this.indata[transTable[i] - 1];
			}
			return o;
		}

		/// <summary>
		/// 循环左移
		/// </summary>
		public BitSerial RotateLeft(int length)
		{
			// Needs 0 <= length <= indata.Length; rotating [a,b,c,d] by 1 gives [b,c,d,a].
			BitSerial o = new BitSerial(this.indata.Length);
			for(int i = length;i < indata.Length;i ++)
			{
				o.indata[i - length] = indata[i];
			}
			for(int i = 0;i < length;i ++)
			{
				o.indata[indata.Length  - length + i] = indata[i];
			}
			return o;
		}

		/// <summary>
		/// 分离
		/// </summary>
		public BitSerial[] Detach()
		{
			// The halves are copied, left half first in the result.
			if(this.indata.Length % 2 != 0)
			{
				throw new Exception("无法分离成两部分");
			}

			int[] temp1 = new int[this.indata.Length / 2];
			int[] temp2 = new int[this.indata.Length / 2];
			Array.Copy(this.indata,0,temp1,0,this.indata.Length / 2);
			BitSerial left = new BitSerial(temp1);
			Array.Copy(this.indata,this.indata.Length / 2,temp2,0,this.indata.Length / 2);
			BitSerial right = new BitSerial(temp2);
			BitSerial[] result = new BitSerial[2];
			result[0] = left;
			result[1] = right;
			return result;
		}
		/// <summary>
		/// 连接
		/// </summary>
		/// <param name="bs"></param>
		/// <returns></returns>
		public BitSerial Unite(BitSerial bs)
		{
			int[] temp = new int[this.indata.Length + bs.indata.Length];
			Array.Copy(this.indata,0,temp,0,this.indata.Length);
			Array.Copy(bs.indata,0,temp,this.indata.Length,bs.indata.Length);
			return new BitSerial(temp);
		}
		/// <summary>
		/// 异或运算
		/// </summary>
		/// <param name="bs"></param>
		/// <returns></returns>
		public BitSerial XOr(BitSerial bs)
		{
			if(this.indata.Length != bs.indata.Length)
			{
				throw new ArgumentException("长度必须一样。");
			}
			int[] temp = new int[bs.indata.Length];
			for(int i = 0;i < temp.Length;i ++)
			{
				temp[i] = this.indata[i] ^ bs.indata[i];
			}
			return new BitSerial(temp);
		}
		/// <summary>
		/// 转换为byte[]数组
		/// </summary>
		/// <returns></returns>
		public Byte[] ToByte()
		{
			// Rounds up, so 12 bits give 2 bytes with the second byte's top 4 bits zero.
			Byte[] temp = new Byte[(this.indata.Length + 7)/ 8];

			for(int i = 0;i < this.indata.Length ;i ++)
			{
				int bDataIndex = i / 8;
				int bitIndex = i % 8;
				// Adding acts as OR here since each weight is added at most once per byte.
				temp[bDataIndex]  += (byte)(indata[i] * getDataParm[bitIndex]);
			}
			return temp;
		}
		
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(this.indata.Length);
			for(int i = 0;i < indata.Length;i ++)
			{
				sb.Append(indata[i].ToString());
				// A comma follows every 8th bit, so 16 bits end with a trailing comma.
				if(i % 8 == 7)
				{
					sb.Append(",");
				}
			}
			return sb.ToString();
		}
	}
}
