/// <summary>
/// An artifact whose attachments are counted: whether it has any and how many, under the name the
/// record classes and the statistics code cast to.
/// </summary>
public interface ArtifactBase2 : IAttachmentHolder
{
    bool HasAttachment { get; }

    int AttachmentCount { get; }
}
