using System;

namespace ElsaTia
{
    /// <summary>
    /// A text message kept in a backup image's manifest.
    /// </summary>
    [Serializable]
    public class SMSMessage
    {
    }
}
