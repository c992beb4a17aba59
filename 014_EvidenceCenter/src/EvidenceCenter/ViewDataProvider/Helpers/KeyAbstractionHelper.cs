
/*
 * Compares two key abstractions: null on either side gives false, and otherwise the first
 * argument's type decides how equality is judged.
 */
namespace EvidenceCenter.ViewDataProvider.Helpers
{
    public static class KeyAbstractionHelper
    {
        public static bool AreEquals(IKeyAbstraction ka, IKeyAbstraction other)
        {
            if (ka == null || other == null)
            {
                return false;
            }

            // For these three types the first object's own Equals decides, and the other
            // argument's type is not checked first.
            if (ka.KeyAbstractionType == KeyAbstractionType.HashMatch
                || ka.KeyAbstractionType == KeyAbstractionType.BackgroundTask
                || ka.KeyAbstractionType == KeyAbstractionType.HashList)
            {
                return ((object)ka).Equals((object)other);
            }

            if (ka.KeyAbstractionType != other.KeyAbstractionType)
            {
                return false;
            }

            // All other types match only when both the type and the Id agree.
            return ka.Id == other.Id;
        }
    }
}
