// Stand-in for java.security and java.security.spec of the Java class library: MessageDigest,
// Signature verification, KeyFactory with X.509 (SubjectPublicKeyInfo) public keys and the
// exceptions they throw, doing the real work with System.Security.Cryptography.
using System.Security.Cryptography;

namespace java.security
{
	public partial class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException() { }
		public GeneralSecurityException(string message) : base(message) { }
	}
	public partial class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException(string message) : base(message) { }
	}
	public partial class KeyException : GeneralSecurityException
	{
		public KeyException(string message) : base(message) { }
	}
	public partial class InvalidKeyException : KeyException
	{
		public InvalidKeyException(string message) : base(message) { }
	}
	public partial class SignatureException : GeneralSecurityException
	{
		public SignatureException(string message) : base(message) { }
	}

	public partial interface Key
	{
		string getAlgorithm();
		string getFormat();
		byte[] getEncoded();
	}
	public partial interface PublicKey : Key { }

	/// <summary>An RSA public key from its X.509 encoding.</summary>
	internal sealed class RSAPublicKeyImpl : java.lang.Object, PublicKey
	{
		private readonly byte[] encoded;
		internal RSAPublicKeyImpl(byte[] encoded) { this.encoded = (byte[])encoded.Clone(); }
		public string getAlgorithm() => "RSA";
		public string getFormat() => "X.509";
		public byte[] getEncoded() => (byte[])encoded.Clone();
		internal RSA open()
		{
			RSA rsa = RSA.Create();
			rsa.ImportSubjectPublicKeyInfo(encoded, out _);
			return rsa;
		}
	}

	public partial class KeyFactory : java.lang.Object
	{
		private KeyFactory() { }

		/// <summary>
		/// Only "RSA" is accepted here, while Java's standard providers also supply DSA and EC key
		/// factories.
		/// </summary>
		public static KeyFactory getInstance(string algorithm)
		{
			if (!"RSA".Equals(algorithm, System.StringComparison.OrdinalIgnoreCase)) throw new NoSuchAlgorithmException(algorithm + " KeyFactory not available");
			return new KeyFactory();
		}

		/// <summary>
		/// Only an X509EncodedKeySpec is taken here, and an RSAPublicKeySpec is refused even though
		/// the message names it; Java's RSA key factory accepts both.
		/// </summary>
		public PublicKey generatePublic(spec.KeySpec keySpec)
		{
			if (!(keySpec is spec.X509EncodedKeySpec x509)) throw new spec.InvalidKeySpecException("Only RSAPublicKeySpec and X509EncodedKeySpec supported for RSA public keys");
			byte[] encoded = x509.getEncoded();
			try
			{
				using (RSA rsa = RSA.Create()) rsa.ImportSubjectPublicKeyInfo(encoded, out _);
			}
			catch (CryptographicException ex)
			{
				throw new spec.InvalidKeySpecException("java.security.InvalidKeyException: " + ex.Message);
			}
			return new RSAPublicKeyImpl(encoded);
		}
	}

	public partial class MessageDigest : java.lang.Object
	{
		private readonly string algorithm;
		private readonly IncrementalHash hash;

		private MessageDigest(string algorithm, HashAlgorithmName name)
		{
			this.algorithm = algorithm;
			hash = IncrementalHash.CreateHash(name);
		}

		public static MessageDigest getInstance(string algorithm)
		{
			switch (algorithm?.ToUpperInvariant().Replace("-", ""))
			{
				case "MD5": return new MessageDigest(algorithm, HashAlgorithmName.MD5);
				case "SHA": case "SHA1": return new MessageDigest(algorithm, HashAlgorithmName.SHA1);
				case "SHA256": return new MessageDigest(algorithm, HashAlgorithmName.SHA256);
				case "SHA384": return new MessageDigest(algorithm, HashAlgorithmName.SHA384);
				case "SHA512": return new MessageDigest(algorithm, HashAlgorithmName.SHA512);
				default: throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
			}
		}

		public string getAlgorithm() => algorithm;
		public void update(byte input) => hash.AppendData(new[] { input });
		public void update(byte[] input) => hash.AppendData(input);
		public void update(byte[] input, int offset, int len) => hash.AppendData(input, offset, len);
		public byte[] digest() => hash.GetHashAndReset();
		public byte[] digest(byte[] input) { update(input); return digest(); }
		public void reset() => hash.GetHashAndReset();
	}

	public partial class Signature : java.lang.Object
	{
		private readonly string algorithm;
		private readonly HashAlgorithmName hashName;
		private RSAPublicKeyImpl key;
		private System.IO.MemoryStream data;

		private Signature(string algorithm, HashAlgorithmName hashName) { this.algorithm = algorithm; this.hashName = hashName; }

		/// <summary>
		/// Only these three names are known here, while Java also provides SHA384withRSA and
		/// SHA512withRSA; this class also only verifies and has no initSign or sign.
		/// </summary>
		public static Signature getInstance(string algorithm)
		{
			switch (algorithm?.ToUpperInvariant().Replace("-", ""))
			{
				case "SHA1WITHRSA": return new Signature(algorithm, HashAlgorithmName.SHA1);
				case "SHA256WITHRSA": return new Signature(algorithm, HashAlgorithmName.SHA256);
				case "MD5WITHRSA": return new Signature(algorithm, HashAlgorithmName.MD5);
				default: throw new NoSuchAlgorithmException(algorithm + " Signature not available");
			}
		}

		public string getAlgorithm() => algorithm;

		public void initVerify(PublicKey publicKey)
		{
			// Only a key built by this KeyFactory is accepted here, while Java takes any RSA
			// public key.
			key = publicKey as RSAPublicKeyImpl ?? throw new InvalidKeyException("No installed provider supports this key: " + (publicKey == null ? "(null)" : publicKey.GetType().FullName));
			data = new System.IO.MemoryStream();
		}

		public void update(byte[] input)
		{
			if (data == null) throw new SignatureException("object not initialized for signature or verification");
			data.Write(input, 0, input.Length);
		}

		public bool verify(byte[] signature)
		{
			if (data == null) throw new SignatureException("object not initialized for verification");
			byte[] signed = data.ToArray();
			data = new System.IO.MemoryStream();
			using (RSA rsa = key.open())
			{
				if (signature.Length != rsa.KeySize / 8) throw new SignatureException("Signature length not correct: got " + signature.Length + " but was expecting " + rsa.KeySize / 8);
				return rsa.VerifyData(signed, signature, hashName, RSASignaturePadding.Pkcs1);
			}
		}
	}
}

namespace java.security.spec
{
	public partial interface KeySpec { }

	public partial class EncodedKeySpec : java.lang.Object, KeySpec
	{
		private readonly byte[] encoded;
		public EncodedKeySpec(byte[] encodedKey) { encoded = (byte[])encodedKey.Clone(); }
		public virtual byte[] getEncoded() => (byte[])encoded.Clone();
		public virtual string getFormat() => null;
	}

	public partial class X509EncodedKeySpec : EncodedKeySpec
	{
		public X509EncodedKeySpec(byte[] encodedKey) : base(encodedKey) { }
		public override string getFormat() => "X.509";
	}

	public partial class InvalidKeySpecException : GeneralSecurityException
	{
		public InvalidKeySpecException(string message) : base(message) { }
	}
}
