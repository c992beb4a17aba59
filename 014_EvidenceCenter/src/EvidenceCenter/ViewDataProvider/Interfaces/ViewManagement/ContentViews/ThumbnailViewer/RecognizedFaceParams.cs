 /*
  * Plain settable integers describing a rectangle by position, width and height, together with the
  * original image's width and height.
  */
 namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ThumbnailViewer
{
    public class RecognizedFaceParams
    {
        public int XCoord { get; set; }

        public int YCoord { get; set; }

        public int LineWidth { get; set; }

        public int LineHeight { get; set; }
        
        public int OriginalImageWidth { get; set; }

        public int OriginalImageHeight { get; set; }
    }
}
