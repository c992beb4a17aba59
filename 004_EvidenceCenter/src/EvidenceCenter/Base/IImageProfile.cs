/*
 * Profile that returns the picture for a given file through GetPicture.
 */
using Fennetor.Core.DataModel.Profile;
using Fennetor.IO;
using EvidenceCenter.DataModel.Images.View;

namespace EvidenceCenter.Base;

public interface IImageProfile : IProfile
{
    IPicture GetPicture(FileInfo file);
}
