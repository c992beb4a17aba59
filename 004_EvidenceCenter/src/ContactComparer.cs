/*
 * Orders contacts by Uin, ignoring case under the invariant culture, and breaks ties by comparing
 * each contact's Origin.
 */
using System;
using EvidenceCenter.Base;

public static class ContactComparer {
    public static int Compare(IContact first, IContact second) {
        int num = CompareNames(first, second);
        if (0 != num) {
            return num;
        }

        // This cast throws InvalidCastException for a contact that does not implement
        // IConversationContainer.
        return ((IConversationContainer) first).Origin
            .CompareTo((object) (int) ((IConversationContainer) second).Origin);
    }

    private static int CompareNames(IContact first, IContact second) {
        return string.Compare(first.Uin, second.Uin, StringComparison.InvariantCultureIgnoreCase);
    }
}
