/*
 * Makes a 20-byte RIPEMD-160 digest of the SHA-256 digest of the input, using one static instance
 * of each hash shared by every call.
 */
using Org.BouncyCastle.Crypto.Digests;

using System.Security.Cryptography;

public static class DoubleHasher
{
    private static readonly RipeMD160Digest Ripemd;

    private static readonly SHA256 Sha256;

    static DoubleHasher()
    {
        DoubleHasher.Ripemd = new RipeMD160Digest();
        DoubleHasher.Sha256 = SHA256.Create();
    }

    public static byte[] ComputeDoubleHash(byte[] data)
    {
        var array = DoubleHasher.Sha256.ComputeHash(data);
        // The digest is reset first so no earlier input stays in its state.
        DoubleHasher.Ripemd.Reset();
        DoubleHasher.Ripemd.BlockUpdate(array, 0, array.Length);
        var result = new byte[DoubleHasher.Ripemd.GetDigestSize()];
        DoubleHasher.Ripemd.DoFinal(result, 0);
        return result;
    }
}
