/*
 * Looks up named elliptic-curve parameters once, in the static constructor, under a name returned
 * by ProfileHolder.DecodeString, and exposes the generator, order and field prime.
 */
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;

public static class Secp256k1Curve
{
	private static readonly ECPoint generator;
	private static readonly BigInteger order;
	private static readonly BigInteger prime;
	private static readonly BigInteger subgroupOrder;

	static Secp256k1Curve()
	{
		int num = 4;

		X9ECParameters byName = SecNamedCurves.GetByName(ProfileHolder.DecodeString("cbf", num));

		generator = byName.G;
		order = byName.N;
		// The cast throws unless the curve is over a prime field, whose prime is Q.
		prime = ((FpCurve)byName.Curve).Q;
		// Holds the same N as order.
		subgroupOrder = byName.N;
	}

	public static ECPoint Generator()
	{
		return generator;
	}

	public static BigInteger Order()
	{
		return order;
	}

	public static BigInteger Prime()
	{
		return prime;
	}

	public static BigInteger SubgroupOrder()
	{
		return subgroupOrder;
	}
}
