/// <summary>
/// An artifact whose attachments are counted: the same two answers as IAttachmentHolder (whether it
/// has any, how many), under the name the record classes and the statistics code cast to.
/// </summary>
public interface ArtifactBase2 : IAttachmentHolder
{
}
