/*
 * Encrypts or decrypts exactly one 8-byte block with single DES in ECB mode without padding, using
 * whatever key was last passed to SetKey. Each call creates a fresh provider, so the stored key is
 * the only state.
 */
using System.Security.Cryptography;

namespace NormeTra.RHPS.Common
{
    /// <summary>
    /// DES 单块（8字节）加解密的内部实现，ECB 无填充
    /// </summary>
    internal sealed class DESInternal
    {
        private byte[] key = new byte[8];

        public void SetKey(byte[] key)
        {
            // The key is cloned so later changes to the caller's array do not alter it.
            this.key = (byte[])key.Clone();
        }

        public byte[] Encrypt(byte[] block)
        {
            return Transform(block, true);
        }

        public byte[] Decrypt(byte[] block)
        {
            return Transform(block, false);
        }

        private byte[] Transform(byte[] block, bool encrypt)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.None;
                des.Key = key;
                ICryptoTransform t = encrypt ? des.CreateEncryptor() : des.CreateDecryptor();
                // Only bytes 0..7 of block are used; a shorter array throws.
                return t.TransformFinalBlock(block, 0, 8);
            }
        }
    }
}
