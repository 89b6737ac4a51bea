/*
 * Wraps a block cipher instance in length-prefixed, zero-padded framing for any byte range.
 * Encrypt writes the plaintext length as a 4-byte big-endian header and then enciphers the data 8
 * bytes at a time. Decrypt reads that header back to know how many of the decrypted bytes are
 * real. Both go through the one internal instance that SetKey configures.
 */
using System;
using System.Security.Cryptography;
namespace NormeTra.RHPS.Common
{
	/// <summary>
	/// DES加密方法
	/// </summary>
	public sealed class DES
	{
        /// <summary>
        /// 内部实现函数
        /// </summary>
        private DESInternal des;

        public DES()
		{
            des = new DESInternal();
		}

        /// <summary>
        /// 指定加密密钥
        /// </summary>
        /// <param name="key">密钥</param>
        public void SetKey(byte[] key)
        {
            des.SetKey(key);
        }

        /// <summary>
        /// 创建密钥
        /// </summary>
        /// <returns></returns>
        public static byte[] CreateKey()
        {
            // Fills an 8-byte key from the cryptographic random number generator.
            byte[] kb = new byte[8];
            byte[] rb = new byte[8];
            RNGCryptoServiceProvider r = new RNGCryptoServiceProvider();
            r.GetBytes(rb);
            for (int i = 0; i < 8; i++)
            {
                kb[i] = rb[i];
            }
            return kb;
        }
        /// <summary>
        /// 返回Inputbuffer,inputOffset开始,inputCount个字符后的8的整数倍个字符
        /// 作为二进制字符串
        /// </summary>
        /// <param name="inputBuffer">要加密的字符串</param>
        /// <param name="inputOffset">开始位置</param>
        /// <param name="inputCount">要加密的字符数量</param>
        /// <returns></returns>
        public byte[] Encrypt(byte[] inputBuffer, int inputOffset, int inputCount)
        {
            if (inputBuffer == null) throw new ArgumentNullException("inputBuffer", "inputBuffer 参数为空引用");
            if (inputOffset < 0) throw new ArgumentException("inputOffset 参数小于零");
            if (inputCount < 0) throw new ArgumentException("inputCount 参数小于零");
            if (inputBuffer.Length < inputOffset + inputCount) throw new ArgumentException("输入缓冲区的长度小于输入偏移量和输入计数之和");

            // The block count is rounded up. inputCount 10 gives limit 2 and a 20-byte result: the
            // header plus two blocks, the second holding 2 input bytes followed by six zero bytes.
            // inputCount 0 yields just the 4-byte header.
            int limit = (inputCount + 7) / 8;
            byte[] retData = new byte[limit * 8 + 4];
            Array.Copy(IntAndBytesConverter.ConvertInttoBytes(inputCount), 0, retData, 0, 4);
            for (int i = 0; i < limit; i++)
            {
                byte[] tempData = new byte[8];
                if (inputCount > i * 8)
                {
                    // Copies a full 8 bytes except in the last block, where only the remaining
                    // inputCount - i * 8 bytes are taken.
                    Array.Copy(inputBuffer, inputOffset + i * 8, tempData, 0, inputCount > (i + 1) * 8 ? 8 : inputCount - i * 8);
                    Array.Copy(des.Encrypt(tempData), 0, retData, 4 + i * 8, 8);
                }
            }
            return retData;
        }

        /// <summary>
        /// 返回Inputbuffer解密过的结果。
        /// </summary>
        /// <param name="inputBuffer">原文</param>
        /// <returns>解密后的结果</returns>
        public byte[] Decrypt(byte[] inputBuffer)
        {
            if (inputBuffer == null) throw new ArgumentNullException("inputBuffer", "inputBuffer 参数为空引用");
            byte[] intByte=new byte[4];
            Array.Copy(inputBuffer, 0, intByte, 0, 4);
            int TrueLength = IntAndBytesConverter.ConvertBytestoInt(intByte);
            byte[] retData = new byte[TrueLength];
            try
            {
                // Integer division skips any trailing bytes that do not fill an 8-byte block. A
                // buffer shorter than 4 bytes already fails on the header copy.
                for (int i = 0; i < (inputBuffer.Length - 4) / 8; i++)
                {
                    byte[] tempData = new byte[8];
                    Array.Copy(inputBuffer, 4 + i * 8, tempData, 0, 8);
                    if (TrueLength > i * 8)
                    {
                        // Copies only the part of each block that lies within TrueLength, dropping
                        // the zero padding added by Encrypt.
                        Array.Copy(des.Decrypt(tempData), 0, retData, i * 8, TrueLength > (i + 1) * 8 ? 8 : TrueLength - i * 8);
                    }
                }
            }
            catch
            {
                throw;
            }
            return retData;
        }
	}
}
