using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin
{
	public static class Extensions
	{
		public static string[] Split(this string s, string separator, StringSplitOptions options)
		{
			return s.Split(new[] { separator }, options);
		}

		/// <summary>
		/// RSA with the key of the container named key; UTF-8 text, base64 result.
		/// </summary>
		public static string EncryptRSA(string text, string key)
		{
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }))
			{
				return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
			}
		}

		/// <summary>
		/// "" when the text cannot be decrypted with the key of that container.
		/// </summary>
		public static string DecryptRSA(string text, string key)
		{
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }))
			{
				try
				{
					return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
				}
				catch (CryptographicException)
				{
					return "";
				}
			}
		}
	}
}
