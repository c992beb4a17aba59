using System;
using System.Xml.Serialization;

namespace EvidenceCenter.MobileAcquisition.Android.Qualcomm.Programmers
{
    /// <summary>
    /// The Qualcomm (EDL) programmers listed in the Android resources catalogue; after loading it
    /// points back at the catalogue it came from.
    /// </summary>
    [Serializable]
    public class ProgrammersList
    {
        [XmlIgnore]
        public AndroidResources AndroidRes { get; set; }
    }
}
