/*
 * Entry point for media helpers: a pictures data source over a read-only collection of keys, a
 * data provider for one media item, a video preview extractor, and conversion of the faces
 * extracted from a picture into a list of RecognizedFaceParams.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Images.View;
using EvidenceCenter.ViewDataProvider.Interfaces.DataProviders;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ThumbnailViewer;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IMediaDataManager
    {
        IPicturesDataSource CreatePicturesDataSource(IReadOnlyCollection<IKeyAbstraction> items);

        IMediaDataProvider CreateMediaDataProvider(IMedia media);

        IVideoPreviewExtractor CreatePreviewVideoExtractor();

        List<RecognizedFaceParams> ExtractedFacesToParams(IPicture picture);
    }
}
