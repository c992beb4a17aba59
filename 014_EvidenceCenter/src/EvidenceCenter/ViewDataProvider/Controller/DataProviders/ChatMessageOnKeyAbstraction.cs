/*
 * Wraps key abstractions that carry directed text communication as chat messages. Create filters
 * the input, builds each wrapper around one participants collector shared by the whole
 * enumeration, and calls Invalidate to copy text, direction, author and time from the wrapped
 * abstraction. Invalidate can be called again later to refresh these values.
 */
namespace EvidenceCenter.ViewDataProvider.Controller.DataProviders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Base;
    using Base.Entities;
    using Base.Helpers;
    using Base.Time;
    using KeyAbstractions;
    public class ChatMessageOnKeyAbstraction : IChatMessage, IKeyAbstraction
    {
        public KeyAbstractionType KeyAbstractionType => KeyAbstraction.KeyAbstractionType;

        public MessageDirection MessageDirection
        {
            get;
            private set;
        }

        public ITextContactConnectionWithDirection KeyAbstraction { get; }

        public string Text
        {
            get;
            private set;
        }

        public Author Author
        {
            get;
            private set;
        }

        public DateTime? DateTime
        {
            get;
            private set;
        }

        public byte[] GetAvatarBytes() => null;

        public int Id
        {
            get;
            private set;
        }

        private ChatMessageOnKeyAbstraction(ITextContactConnectionWithDirection keyAbstraction, ParticipantsCollector participantsCollector)
        {
            KeyAbstraction = keyAbstraction;
            this.participantsCollector = participantsCollector;
        }

        /// <summary>
        /// Runs lazily, so a new participants collector is made each time the result is enumerated.
        /// Inputs of other types are skipped without error.
        /// </summary>
        public static IEnumerable<ChatMessageOnKeyAbstraction> Create(
            IEnumerable<object> keyAbstractions)
        {
            var participantsCollector = EvidenceCenterIntegration.Default.CreateParticipantsCollector();
            foreach (var keyAbstraction in keyAbstractions.OfType<ITextContactConnectionWithDirection>())
            {
                var value = new ChatMessageOnKeyAbstraction(keyAbstraction, participantsCollector)
                {
                    Id = keyAbstraction.Id
                };
                // The wrapper is only yielded once its fields are filled. A false result stops the
                // enumeration with an exception.
                if (!value.Invalidate())
                    throw new NotSupportedException("Not supported IKeyAbstraction type");
                yield return value;
            }
        }

        /// <summary>
        /// Returns the first time that TimeFormatHelper does not treat as a default value, or null
        /// if every time is default. For example, a default SendTime followed by a real SendAckTime
        /// yields the SendAckTime.
        /// </summary>
        private static DateTime? GetFirstCorrectDateTime(params DateTime[] times) =>
            times.Cast<DateTime?>().FirstOrDefault(time => !TimeFormatHelper.IsDefault(time));

        private bool InvalidateAsTextCommunication()
        {
            var keyAbstraction = KeyAbstraction;
            if (keyAbstraction == null)
                return false;
            Text = keyAbstraction.Text;
            MessageDirection = GetMessageDirection(keyAbstraction.Direction);
            // This cast requires the abstraction to also implement IChat; otherwise it throws.
            Author = participantsCollector.Get(((IChat)keyAbstraction).SenderId, keyAbstraction.IsSent);
            // Conversations fall back to the acknowledgement time when the send time is unset.
            DateTime = keyAbstraction is IConversation conversation
                ? GetFirstCorrectDateTime(conversation.SendTime, conversation.SendAckTime)
                : GetFirstCorrectDateTime(keyAbstraction.SendTime);
            return true;
        }

        public bool Invalidate()
        {
            var result = InvalidateAsTextCommunication();
            if(result)
                CheckContact();
            return result;
        }

        private void CheckContact()
        {
        }

        /// <summary>
        /// Every value other than Sent, including any unknown value, maps to Incoming.
        /// </summary>
        private static MessageDirection GetMessageDirection(IsSentType sentType)
        {
            if (sentType != IsSentType.Sent)
                return MessageDirection.Incoming;
            return MessageDirection.Outcoming;
        }

        private readonly ParticipantsCollector participantsCollector;
    }
}
