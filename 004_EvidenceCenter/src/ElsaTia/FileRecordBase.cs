using System;

namespace ElsaTia
{
    /// <summary>
    /// Base of the records that a backup image's XML manifest is made of (the image, its backups
    /// and its files).
    /// </summary>
    [Serializable]
    public abstract class FileRecordBase
    {
    }
}
