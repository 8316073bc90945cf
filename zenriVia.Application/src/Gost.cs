using System;
using System.Text;

namespace zenriVia.Application
{
	/// <summary>
	/// GOST 28147-89 block cipher (64-bit blocks, 256-bit key, 32 rounds, the S-box of
	/// GOST R 34.12-2015), used to read pass codes that a client sends encrypted instead of plain.
	/// An encrypted string is the hex text of whole 8-byte blocks in ECB mode; the plain text is
	/// padded with zero bytes up to the block size, and the padding is cut off again on decryption.
	/// </summary>
	public class Gost
	{
		private const int BlockSize = 8;
		private const int KeySize = 32;

		private static readonly byte[][] SBox =
		{
			new byte[] { 12, 4, 6, 2, 10, 5, 11, 9, 14, 8, 13, 7, 0, 3, 15, 1 },
			new byte[] { 6, 8, 2, 3, 9, 10, 5, 12, 1, 14, 4, 7, 11, 13, 0, 15 },
			new byte[] { 11, 3, 5, 8, 2, 15, 10, 13, 14, 1, 7, 4, 12, 9, 6, 0 },
			new byte[] { 12, 8, 2, 1, 13, 4, 15, 6, 7, 0, 10, 5, 3, 14, 9, 11 },
			new byte[] { 7, 15, 5, 10, 8, 1, 6, 13, 0, 9, 3, 14, 11, 4, 2, 12 },
			new byte[] { 5, 13, 15, 6, 9, 2, 12, 10, 11, 7, 8, 1, 4, 3, 14, 0 },
			new byte[] { 8, 14, 2, 5, 6, 9, 1, 12, 15, 4, 11, 0, 13, 10, 3, 7 },
			new byte[] { 1, 7, 14, 13, 0, 5, 8, 3, 4, 15, 10, 6, 9, 12, 11, 2 }
		};

		public Gost()
		{
		}

		/// <summary>
		/// True when the text has the form of an encrypted string: hex digits only, one or more
		/// whole 8-byte blocks (a multiple of 16 characters). Plain pass codes of that exact form
		/// are taken as encrypted too.
		/// </summary>
		public static bool IsEncryptedString(string Text)
		{
			if (string.IsNullOrEmpty(Text) || Text.Length % (BlockSize * 2) != 0)
				return false;
			foreach (char c in Text)
			{
				if (!Uri.IsHexDigit(c))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Decrypts the hex text with the key. Unicode chooses how key and plain text are turned
		/// into bytes: false for UTF-8, true for UTF-16 (little endian). The key bytes are repeated
		/// (or cut) to the 32 bytes of a GOST key.
		/// </summary>
		public string DecryptString(string Text, string Key, bool Unicode)
		{
			if (!IsEncryptedString(Text))
				throw new ArgumentException("The text is not an encrypted string.", "Text");
			if (string.IsNullOrEmpty(Key))
				throw new ArgumentException("No key is given to decrypt the string.", "Key");

			Encoding encoding = Unicode ? Encoding.Unicode : Encoding.UTF8;
			uint[] subKeys = GetSubKeys(encoding.GetBytes(Key));

			byte[] data = new byte[Text.Length / 2];
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = Convert.ToByte(Text.Substring(i * 2, 2), 16);
			}

			for (int offset = 0; offset < data.Length; offset += BlockSize)
			{
				DecryptBlock(data, offset, subKeys);
			}

			int length = data.Length;
			while (length > 0 && data[length - 1] == 0)
			{
				length--;
			}
			return encoding.GetString(data, 0, length);
		}

		private static uint[] GetSubKeys(byte[] keyBytes)
		{
			byte[] key = new byte[KeySize];
			for (int i = 0; i < KeySize; i++)
			{
				key[i] = keyBytes[i % keyBytes.Length];
			}
			uint[] subKeys = new uint[8];
			for (int i = 0; i < 8; i++)
			{
				subKeys[i] = ReadUInt32(key, i * 4);
			}
			return subKeys;
		}

		/// <summary>
		/// Decryption runs the 32 rounds with the key order reversed: K1..K8 once, then K8..K1
		/// three times.
		/// </summary>
		private static void DecryptBlock(byte[] data, int offset, uint[] subKeys)
		{
			uint a1 = ReadUInt32(data, offset);
			uint a0 = ReadUInt32(data, offset + 4);

			for (int round = 0; round < 31; round++)
			{
				uint k = round < 8 ? subKeys[round] : subKeys[7 - (round % 8)];
				uint t = a0;
				a0 = a1 ^ Transform(k, a0);
				a1 = t;
			}
			a1 ^= Transform(subKeys[0], a0);

			WriteUInt32(data, offset, a1);
			WriteUInt32(data, offset + 4, a0);
		}

		/// <summary>
		/// Round function: add the round key mod 2^32, substitute each 4-bit nibble through its
		/// S-box and rotate left by 11 bits.
		/// </summary>
		private static uint Transform(uint k, uint a)
		{
			uint x = unchecked(a + k);
			uint y = 0;
			for (int i = 0; i < 8; i++)
			{
				y |= (uint)SBox[i][(x >> (4 * i)) & 0xF] << (4 * i);
			}
			return (y << 11) | (y >> 21);
		}

		private static uint ReadUInt32(byte[] buffer, int offset)
		{
			return ((uint)buffer[offset] << 24) | ((uint)buffer[offset + 1] << 16) | ((uint)buffer[offset + 2] << 8) | buffer[offset + 3];
		}

		private static void WriteUInt32(byte[] buffer, int offset, uint value)
		{
			buffer[offset] = (byte)(value >> 24);
			buffer[offset + 1] = (byte)(value >> 16);
			buffer[offset + 2] = (byte)(value >> 8);
			buffer[offset + 3] = (byte)value;
		}
	}
}
