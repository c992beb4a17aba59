/*
 * Password sources for brute force: case passwords, a dictionary, or full enumeration.
 */
namespace EvidenceCenter.ViewDataProvider.Decrypt
{
    public enum BruteForceType
    {
        PasswordsFromCase,
        PasswordsFromDictionary,
        IterateOverAllPasswords,
    }
}
