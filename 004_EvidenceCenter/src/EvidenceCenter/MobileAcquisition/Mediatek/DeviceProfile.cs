using System.Collections.Generic;
using EvidenceCenter.Base.Acquisition.Mobile;

namespace EvidenceCenter.MobileAcquisition.Mediatek
{
    /// <summary>
    /// A phone or tablet model of the Mediatek catalog: maker, model, chip and the acquisition types
    /// allowed for it; the internal keywords name the model for the acquisition tools.
    /// </summary>
    public sealed class DeviceProfile
    {
        public DeviceProfile(string manufacturer, string model, MediatekChipVersion chipVersion, IReadOnlyList<MobileAcquisitionType> acquisitionTypes, string internalKeywords = "", string modelNumbers = "")
        {
            Manufacturer = manufacturer;
            Model = model;
            ChipVersion = chipVersion;
            AcquisitionTypes = acquisitionTypes;
            InternalKeywords = internalKeywords;
            ModelNumbers = modelNumbers;
        }

        public string Manufacturer { get; }

        public string Model { get; }

        public MediatekChipVersion ChipVersion { get; }

        public IReadOnlyList<MobileAcquisitionType> AcquisitionTypes { get; }

        public string InternalKeywords { get; }

        /// <summary>The maker's model numbers of the device, comma separated.</summary>
        public string ModelNumbers { get; }

        /// <summary>Set on the generic entry that stands for any Mediatek device.</summary>
        public bool ShowDummyDevice { get; set; }
    }
}
