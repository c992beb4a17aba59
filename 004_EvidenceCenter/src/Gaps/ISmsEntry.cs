namespace EvidenceCenter.Base
{
    /// <summary>A text message: its time, text and both parties come from the connection it extends.</summary>
    public interface ISmsEntry : ITextContactConnectionWithDirection
    {
        /// <summary>Id of the stored point the message was sent from; zero when it has none.</summary>
        int GeolocationDataId { get; }

        Geolocation.IGeolocationData GeolocationData { get; }

        ContentFormat ArtifactType { get; }
    }
}
