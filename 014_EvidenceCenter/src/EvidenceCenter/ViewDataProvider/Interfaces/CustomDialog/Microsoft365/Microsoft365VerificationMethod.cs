/// <summary>
/// A way of verifying a Microsoft 365 sign-in (one of the methods the dialog offers), as the dialog
/// returns the user's choice.
/// </summary>
public class Microsoft365VerificationMethod
{
}
