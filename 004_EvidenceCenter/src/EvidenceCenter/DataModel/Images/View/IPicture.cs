using System.Collections.Generic;

namespace EvidenceCenter.DataModel.Images.View
{
    /// <summary>A picture artifact: its file, its size, its skin mark and its face clusters.</summary>
    public interface IPicture : IKeyAbstraction
    {
        string FilePath { get; }

        Fennetor.IO.FileInfo FileInfo { get; }

        /// <summary>Set by the skin scorer; stored as the picture's IsPorn mark.</summary>
        bool Skin { get; set; }

        IEnumerable<ICounterPair> PictureClusterPairs { get; }

        string CameraManufacturer { get; }

        string CameraName { get; }

        string SoftwareUsed { get; }

        /// <summary>Sets the width in pixels.</summary>
        void SetWidth(int width);

        /// <summary>Sets the height in pixels.</summary>
        void SetHeight(int height);
    }
}
