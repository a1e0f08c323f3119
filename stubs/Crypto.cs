// Stand-in for the Crypto library: AES from .NET, keyed by the SHA-256 of the passphrase; each
// result carries its random IV in front of the cipher text.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
	public class Crypto
	{
		public byte[] Encrypt(string passphrase, byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = Key(passphrase);
				aes.GenerateIV();
				using (ICryptoTransform transform = aes.CreateEncryptor())
				{
					byte[] cipher = transform.TransformFinalBlock(data, 0, data.Length);
					byte[] result = new byte[aes.IV.Length + cipher.Length];
					Array.Copy(aes.IV, result, aes.IV.Length);
					Array.Copy(cipher, 0, result, aes.IV.Length, cipher.Length);
					return result;
				}
			}
		}

		/// <summary>
		/// Throws, or gives other bytes, when the passphrase is not the one that encrypted.
		/// </summary>
		public byte[] Decrypt(string passphrase, byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				byte[] iv = new byte[aes.BlockSize / 8];
				Array.Copy(data, iv, iv.Length);
				aes.Key = Key(passphrase);
				aes.IV = iv;
				using (ICryptoTransform transform = aes.CreateDecryptor())
					return transform.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
			}
		}

		private static byte[] Key(string passphrase)
		{
			using (SHA256 sha = SHA256.Create())
				return sha.ComputeHash(Encoding.UTF8.GetBytes(passphrase));
		}
	}
}
