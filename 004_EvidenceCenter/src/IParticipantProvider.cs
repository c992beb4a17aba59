/// <summary>
/// Looks up a participant by numeric id and name.
/// </summary>
public interface IParticipantProvider
{
	IParticipant GetParticipant(int id, string name);
}
