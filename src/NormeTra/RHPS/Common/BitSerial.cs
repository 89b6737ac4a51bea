/*
 * Holds a bit string as an int array of 0/1 values and provides the steps a bit-permutation cipher
 * is built from: unpacking bytes into bits, permuting by a one-based table, rotating, halving,
 * joining, XOR and packing back into bytes. Apart from the int[] constructor, each operation fills
 * a new array. The byte constructor unpacks with the same bit-to-byte mapping that ToByte packs
 * with, so unpacking and then packing round-trips.
 */
using System;
using System.Text;

namespace NormeTra.RHPS.Common
{
    /// <summary>
    /// 用Int数组来表示二进制数，因为在.NET Framework中没有bit类型。
    /// </summary>
	struct BitSerial
	{
        /// <summary>
        /// Indexed by a bit's position within its byte (i % 8). ANDing a byte with an entry tests
        /// that bit, and multiplying a 0/1 value by the entry sets it.
        /// </summary>
        static byte[] getDataParm = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };
        /// <summary>
        /// 用int来表示二进制数，必须用indata这种名字，因为在项目的别的地方还用到，不方便大改。
        /// </summary>
        internal int[] indata;

        /// <summary>
        /// 用Byte数组初始化。
        /// </summary>
        /// <param name="data">数据数组</param>
        /// <param name="length">要截取的字节数组长度</param>
        public BitSerial(byte[] data, int length)
        {
            if (data == null) throw new ArgumentNullException("data");
            // length may be shorter than the data: 12 bits from two bytes read all of byte 0 and
            // the first four positions of byte 1.
            if (data.Length * 8 < length) throw new ArgumentException("参数 length 大于 data 的长度");
            indata = new int[length];
            for (int index = 0; index < indata.Length; index++)
            {
                int outer = index / 8;
                int inner = index % 8;
                bool bit = (data[outer] & getDataParm[inner]) == getDataParm[inner];
                indata[index] = bit ? 1 : 0;
            }
        }

        /// <summary>
        /// 用int数组构造一个BitSerial对象。这里不做边界检查。
        /// </summary>
        public BitSerial(int[] data)
        {
            // Keeps the caller's array, not a copy.
            indata = data;
        }

        public BitSerial(int length)
        {
            indata = new int[length];
        }

        /// <summary>
        /// 将二进制数的位进行置换，并生成新的BitSerial
        /// </summary>
        /// <param name="transTable">置换方式</param>
        /// <returns>置换后的结果</returns>
        public BitSerial Transform(int[] transTable)
        {
            if(transTable == null) throw new ArgumentNullException("transTable");
            BitSerial retval = new BitSerial(transTable.Length);
            for (int i = 0; i < transTable.Length; i++)
            {
                // Entries are one-based: entry k takes source bit k - 1, and the result is as long
                // as the table. For bits [a, b], the table {2, 1} gives [b, a]. An entry of 0
                // throws IndexOutOfRangeException.
                retval.indata[i] = indata[transTable[i] - 1];
            }
            return retval;
        }

        /// <summary>
        /// 二进制左移
        /// </summary>
        /// <param name="length">左移的位数</param>
        /// <returns>左移后的结果</returns>
        public BitSerial RotateLeft(int length)
        {
            BitSerial retval = new BitSerial(indata.Length);
            // This is a cyclic rotation: bits from position length onward move to the front, then
            // the first length bits wrap to the end. So [1,0,0,1,1] rotated by 2 gives
            // [0,1,1,1,0]. length must lie between 0 and the bit count.
            int i = length;
            for (; i < indata.Length; i++)
            {
                retval.indata[i - length] = indata[i];
            }
            for (i = 0; i < length; i++)
            {
                retval.indata[indata.Length - length + i] = indata[i];
            }
            return retval;
        }
        /// <summary>
        /// 分离，从中间分成两部分
        /// </summary>
        /// <returns>分离后的两部分</returns>
        public BitSerial[] Detach()
        {
            // Calling Unite on the two returned halves, in order, restores the original.
            if (indata.Length % 2 != 0) throw new Exception("无法分离成两部分");
            int[] left = new int[indata.Length / 2];
            int[] right = new int[indata.Length / 2];
            Array.Copy(indata, 0, left, 0, indata.Length / 2);
            BitSerial bsl = new BitSerial(left);
            Array.Copy(indata, indata.Length / 2, right, 0, indata.Length / 2);
            BitSerial bsr = new BitSerial(right);
            BitSerial[] retval = { bsl, bsr };
            return retval; 
        }

        /// <summary>
        /// 合并
        /// </summary>
        /// <param name="bs">要同当前的BitSerial对象进行合并的BitSerial对象</param>
        /// <returns>合并的结果</returns>
        public BitSerial Unite(BitSerial bs)
        {
                int[] retData = new int[indata.Length + bs.indata.Length];
           Array.Copy(indata,0,retData,0,indata.Length);
           Array.Copy(bs.indata,0,retData,indata.Length,bs.indata.Length);
            return new BitSerial(retData);
        }
        /// <summary>
        /// 异或
        /// </summary>
        /// <param name="bs">要同当前的BitSerial对象进行异或运算的BitSerial对象</param>
        /// <returns>异或的结果</returns>
        public BitSerial XOr(BitSerial bs)
        {
            if (indata.Length != bs.indata.Length) throw new ArgumentException("长度必须一样。");
            int[] retData = new int[bs.indata.Length];
            for (int i = 0; i < retData.Length; i++)
            {
                retData[i] = indata[i] ^ bs.indata[i];
            }
            return new BitSerial(retData);
        }

        /// <summary>
        /// 转其Byte数组形式
        /// </summary>
        /// <returns></returns>
        public byte[] ToByte()
        {
            // Rounds up, so 12 bits give 2 bytes, with the last byte's unused positions left zero.
            byte[] retData = new byte[(indata.Length + 7) / 8];
            for (int i = 0; i < indata.Length; i++)
            {
                int outer = i / 8;
                int inner = i % 8;
                retData[outer] += (byte)(indata[i] * getDataParm[inner]);
            }

            return retData;
        }

        /// <summary>
        /// 方便测试的时候输出的信息
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(indata.Length);
            for (int i = 0; i < indata.Length; i++)
            {
                sb.Append(indata[i].ToString());
                // A comma follows every eighth digit, so 12 bits print as eight digits, a comma
                // and four digits.
                if (i % 8 == 7) sb.Append(",");
            }
            return sb.ToString();
        }
	}
}
