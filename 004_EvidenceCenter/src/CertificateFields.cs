/// <summary>
/// Field-name constant for a certificate's expiration date in UTC.
/// </summary>
public static class CertificateFields
{
	public const string ExpirationDateUtc = "ExpirationDateUtc";
}
