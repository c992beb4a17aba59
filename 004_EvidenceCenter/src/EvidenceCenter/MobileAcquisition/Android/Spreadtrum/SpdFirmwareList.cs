using System;
using System.Xml.Serialization;

namespace EvidenceCenter.MobileAcquisition.Android.Spreadtrum
{
    /// <summary>
    /// The Spreadtrum firmware files listed in the Android resources catalogue; after loading it
    /// points back at the catalogue it came from.
    /// </summary>
    [Serializable]
    public class SpdFirmwareList
    {
        [XmlIgnore]
        public AndroidResources AndroidRes { get; set; }
    }
}
