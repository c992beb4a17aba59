/// <summary>
/// Participant with name, avatar bytes, initials and unique id.
/// </summary>
public interface IParticipant
{
	string Name { get; }
	byte[] AvatarBytes { get; }
	string Initials { get; }
	string UniqueParticipantId { get; }
}
