/// <summary>An artifact that carries attachments: whether it has any, how many, and their names.</summary>
public interface IAttachmentHolder
{
    bool HasAttachment { get; }

    int AttachmentCount { get; }

    string AttachmentFileName { get; }
}
