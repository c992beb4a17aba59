/*
 * Treats two conversations as equal when their Id values are equal. A null first argument throws,
 * and a null second argument returns false.
 */
using System;
using EvidenceCenter.Base;

public static class ConversationComparer {
    public static bool AreEqual(IConversation first, IConversation second) {
        int num = 9;
        if (first == null) {
            throw new ArgumentNullException(ProfileHolder.DecodeString("苼吀崂崄嘆嘈吊唌䂎唐嘔偖䖘呚嘜#楞", num));
        }

        if (second == null) {
            return false;
        }

        return first.Id.Equals(second.Id);
    }
}
