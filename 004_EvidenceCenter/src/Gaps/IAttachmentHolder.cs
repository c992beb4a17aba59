/// <summary>
/// A record that files can be attached to (an event, a contact, a track, a file...). The record
/// classes list it; no caller reads a member through it. The counts live on ArtifactBase2.
/// </summary>
public interface IAttachmentHolder
{
}
