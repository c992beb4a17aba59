/*
 * Works out a picture's display size by taking each view dimension that is nonzero and falling
 * back to the original image's dimension otherwise.
 */
using System.Drawing;

using EvidenceCenter.DataModel.Images.View;

namespace EvidenceCenter.Ui.Helpers {
    public static class ImageHelper {
        public static Size GetPictureSize(IPicture originalPicture) {
            // Width and height fall back separately, so view 0x300 over an 800x600 original gives
            // 800x300.
            var width = originalPicture.PictureViewWidth == 0 ? originalPicture.OriginalPicture.Width : originalPicture.PictureViewWidth;

            var height = originalPicture.PictureViewHeight == 0 ? originalPicture.OriginalPicture.Height : originalPicture.PictureViewHeight;
            return new Size(width, height);
        }
    }
}
