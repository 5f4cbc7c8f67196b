/*
 * Groups byte and string utilities for scrambling data and checking signatures. crypt and coder
 * share one keystream, seeded from a fresh MD5 MessageDigest's digest() and evolved byte by byte,
 * and XOR it into their input. Because of this, running either routine again on its own output
 * restores the bytes. encrypt and decrypt wrap crypt with hex output and hex input. digest hashes
 * a string, passes the hash through coder and folds it into 16 numeric characters. verifyPKI
 * checks an RSA signature with a public key read from a class resource, and hexer renders bytes as
 * uppercase hex.
 */
using System;
using System.Runtime.CompilerServices;

using java.math;
using java.security;
using java.security.spec;

using IKVM.Attributes;

namespace com.garretra.graphics.util.ods
{
	[SourceFile("HexString.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	public class HexString : java.lang.Object
	{
		[LineNumberTable(new byte[]
		{
			159, 136, 66, 112, 98, 131, 135, 131, 104, 165,
			111, 99, 133, 143, byte.MaxValue, 0, 60, 240, 71, 132,
			136, 103, 110, 127, 3, 133, 147, 136, 130, 131,
			107, 127, 4, 127, 7, 162, byte.MaxValue, 2, 43, 240,
			88, 148, 129
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string crypt(string s, bool flag)
		{
			try
			{
				// The key is rebuilt on every call, so each call starts the keystream afresh and
				// calls stay independent.
				byte[] key = MessageDigest.getInstance("MD5").digest();
				int position = 0;
				int keyLength = key.Length;
				string text = "";
				byte[] data;
				// Encrypting takes the string's bytes in the platform default charset. Decrypting
				// reads pairs of hex digits, one byte per pair, so "4F" becomes 0x4F.
				if (flag)
				{
					data = java.lang.String.instancehelper_getBytes(s);
				}
				else
				{
					data = new byte[s.Length / 2];
					int index = -1;
					for (int i = 0; i < s.Length; i++)
					{
						// Only even positions start a pair, so index advances once per two
						// characters.
						if (i % 2 == 0)
						{
							data[++index] = (byte)java.lang.Integer.parseInt(s.Substring(i, 2), 16);
						}
					}
				}
				for (int i = 0; i < data.Length; i++)
				{
					// Bytes are treated as signed, and * binds tighter than ^, so the mask is
					// key[position] XOR (key[0] × position). At position 0 that product is 0 and
					// the byte is XORed with key[0] alone.
					int value = (sbyte)data[i];
					value ^= (sbyte)key[position] ^ (sbyte)key[0] * position;
					// Each key byte then adds its successor (key[0] after the last), wrapping at 8
					// bits. A zero result is bumped to 1, and position cycles through all 16 MD5
					// bytes.
					key[position] = (byte)((sbyte)key[position] + ((position < keyLength - 1) ? (sbyte)key[position + 1] : (sbyte)key[0]));
					if (key[position] == 0)
					{
						key[position] = (byte)(key[position] + 1);
					}
					if (++position >= keyLength)
					{
						position = 0;
					}
					if (flag)
					{
						// value & 0xFF maps a negative signed byte to 0–255, and padding gives two
						// uppercase digits per byte, so 10 becomes "0A".
						int hex = value & 0xFF;
						if (hex < 16)
						{
							text = new java.lang.StringBuilder(java.lang.String.valueOf(text)).append("0").toString();
						}
						text = new java.lang.StringBuilder(java.lang.String.valueOf(text)).append(java.lang.String.instancehelper_toUpperCase(java.lang.Integer.toString(hex, 16))).toString();
					}
					else
					{
						// Decrypting appends one char per decoded byte, cast from its signed
						// value.
						text = new java.lang.StringBuilder(java.lang.String.valueOf(text)).append(java.lang.String.valueOf((char)(sbyte)value)).toString();
					}
				}
				return text;
			}
			catch (NoSuchAlgorithmException)
			{
			}
			// Only NoSuchAlgorithmException is caught, and it yields an empty string.
			return "";
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable((ushort)18)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HexString()
			: base()
		{
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[]
		{
			40, 112, 98, 99, 103, 135, 133, 110, 127, 3,
			133, 147, 136, 130, 101, 233, 51, 239, 79, 153,
			129
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual byte[] coder(byte[] arb)
		{
			try
			{
				// Uses the same key derivation and keystream as crypt, applied to raw bytes, so
				// two passes of coder over the same data cancel out.
				byte[] key = MessageDigest.getInstance("MD5").digest();
				int position = 0;
				int keyLength = key.Length;
				java.io.ByteArrayInputStream input = new java.io.ByteArrayInputStream(arb);
				java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
				int value;
				while ((value = input.read()) != -1)
				{
					value ^= (sbyte)key[position] ^ (sbyte)key[0] * position;
					key[position] = (byte)((sbyte)key[position] + ((position < keyLength - 1) ? (sbyte)key[position + 1] : (sbyte)key[0]));
					if (key[position] == 0)
					{
						key[position] = (byte)(key[position] + 1);
					}
					if (++position >= keyLength)
					{
						position = 0;
					}
					// write keeps the low 8 bits, so the output is exactly as long as the input.
					output.write((sbyte)value);
				}
				return output.toByteArray();
			}
			catch (NoSuchAlgorithmException)
			{
			}
			// null only when MD5 is unavailable.
			return null;
		}

		[LineNumberTable(new byte[]
		{
			160, 82, 109, 107
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException",
			"java.security.NoSuchAlgorithmException",
			"java.security.spec.InvalidKeySpecException"
		})]
		public virtual java.security.PublicKey readPublicKey(string filename)
		{
			// The resource must hold an X.509 SubjectPublicKeyInfo encoding of an RSA key.
			// Failures surface as the declared checked exceptions.
			X509EncodedKeySpec keySpec = new X509EncodedKeySpec(readFileBytes(filename));
			KeyFactory keyFactory = KeyFactory.getInstance("RSA");
			return keyFactory.generatePublic(keySpec);
		}

		[LineNumberTable(new byte[]
		{
			160, 72, 109, 108, 103, 103, 102
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual byte[] readFileBytes(string filename)
		{
			// Class.getResourceAsStream resolves a name without a leading slash relative to the
			// package of this object's runtime class.
			java.io.InputStream inputStream = java.lang.Object.instancehelper_getClass(this).getResourceAsStream(filename);
			// An absent key file is an I/O failure, so verifyPKI refuses the signature.
			if (inputStream == null) throw new java.io.FileNotFoundException(filename);
			// The buffer is sized from available(), and readFully fills exactly that many bytes.
			byte[] array = new byte[inputStream.available()];
			java.io.DataInputStream dataInputStream = new java.io.DataInputStream(inputStream);
			dataInputStream.readFully(array);
			inputStream.close();
			return array;
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable((ushort)80)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string encrypt(string s)
		{
			return crypt(s, true);
		}

		[LineNumberTable((ushort)84)]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string decrypt(string s)
		{
			return crypt(s, false);
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[]
		{
			70, 102, 132, 100, 127, 1, 255, 4, 60, 233,
			70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string hexer(byte[] arb)
		{
			string text = "";
			for (int i = 0; i < arb.Length; i++)
			{
				// C# byte is unsigned, so num is 0–255 and every byte gives two uppercase hex
				// digits: 10 gives "0A" and 255 gives "FF".
				int num = arb[i];
				if (num < 16)
				{
					text = new java.lang.StringBuilder(java.lang.String.valueOf(text)).append("0").toString();
				}
				text = new java.lang.StringBuilder(java.lang.String.valueOf(text)).append(java.lang.String.instancehelper_toUpperCase(java.lang.Integer.toString(num, 16))).toString();
			}
			return text;
		}

		[LineNumberTable(new byte[]
		{
			83, 107, 102, 103, 103, 103, 109, 99, 100, 131,
			130, 29, 204, 127, 50, 127, 1, 159, 2, 129
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual byte[] digest(string @string)
		{
			try
			{
				MessageDigest messageDigest = MessageDigest.getInstance("MD5");
				messageDigest.reset();
				byte[] bytes = java.lang.String.instancehelper_getBytes(@string);
				messageDigest.update(bytes);
				byte[] hash = messageDigest.digest();
				// The MD5 hash of the string's default-charset bytes is run through coder before
				// folding.
				java.io.ByteArrayInputStream input = new java.io.ByteArrayInputStream(coder(hash));
				int total = 0;
				// The k-th coded byte (k from 1) adds (value − 1) × (17 − k) × k × 2 to total. A
				// first byte of 3 adds 2 × 16 × 1 × 2 = 64.
				int weight = 16;
				int count = 0;
				int value;
				while ((value = input.read()) != -1)
				{
					int product = (value - 1) * weight;
					weight--;
					count++;
					total += product * count * 2;
				}
				string euler = java.lang.String.valueOf(java.lang.Math.E);
				// The multiplier is Math.E's decimal text with the point dropped: the leading
				// digit plus the next 15 digits, read as one whole number.
				double factor = new BigDecimal(new java.lang.StringBuilder(euler.Substring(0, 1)).append(euler.Substring(2, 15)).toString()).doubleValue();
				// %f prints six decimals, and the first 16 characters of that text become the
				// returned bytes.
				string formatted = java.lang.String.format("%f", new object[]
				{
					java.lang.Double.valueOf(factor * total)
				});
				return java.lang.String.instancehelper_getBytes(formatted.Substring(0, 16));
			}
			catch (NoSuchAlgorithmException)
			{
			}
			// Empty array when MD5 is unavailable.
			return new byte[0];
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[]
		{
			110, 130, 108, 107, 103, 103, 104, 127, 67, 103,
			118, 98, 115, 98, 115, 98, 115, 98, 115, 98,
			145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool verifyPKI(byte[] byteData, byte[] signatureBytes)
		{
			// Stays false unless verification runs to completion and succeeds.
			bool result = false;
			try
			{
				java.security.PublicKey publicKey = readPublicKey("resources/rsapubkey.der");
				// The SHA1withRSA signature over byteData is checked against signatureBytes with
				// the resource key.
				java.security.Signature signature = java.security.Signature.getInstance("SHA1WithRSA");
				signature.initVerify(publicKey);
				signature.update(byteData);
				result = signature.verify(signatureBytes);
			}
			catch (InvalidKeyException ex)
			{
				// Each listed exception prints its message to standard output and leaves the
				// result false instead of propagating.
				java.lang.System.@out.println(java.lang.Throwable.instancehelper_getMessage(ex));
			}
			catch (NoSuchAlgorithmException ex)
			{
				java.lang.System.@out.println(java.lang.Throwable.instancehelper_getMessage(ex));
			}
			catch (InvalidKeySpecException ex)
			{
				java.lang.System.@out.println(java.lang.Throwable.instancehelper_getMessage(ex));
			}
			catch (java.io.UnsupportedEncodingException ex)
			{
				java.lang.System.@out.println(java.lang.Throwable.instancehelper_getMessage(ex));
			}
			catch (java.io.IOException ex)
			{
				java.lang.System.@out.println(java.lang.Throwable.instancehelper_getMessage(ex));
			}
			catch (SignatureException ex)
			{
				java.lang.System.@out.println(java.lang.Throwable.instancehelper_getMessage(ex));
			}
			return result;
		}
	}
}
