/*
 * Wraps the outcome of an acquisition as a status plus an optional image, which is passed in
 * directly or built from a backup by ImageSerializer. Extension methods copy device info or vendor
 * options into the result's image. A merge step combines several results into one image and
 * derives a single status from a task accumulator and from whether any result was aborted.
 */
using System.Collections.Generic;
using System.Linq;
using ElsaTia;
using EvidenceCenter.Base.Acquisition.Mobile;
using EvidenceCenter.Base.Acquisition.Mobile.Android;
using EvidenceCenter.Base.Acquisition.Mobile.Iphone;

namespace EvidenceCenter.Base.Acquisition
{
    public class AcquisitionResult
    {
        public readonly AcquisitionResultStatus Status;
        public readonly WelrafenImage WelrafenImage;
        /// <summary>
        /// No constructor sets this, so it stays null until a caller assigns it.
        /// </summary>
        public string ImageFilePath { get; set; }
        
        public AcquisitionResult(WelrafenImage image, AcquisitionResultStatus status)
        {
            Status = status;
            WelrafenImage = image;
        }

        public AcquisitionResult(Backup backup, AcquisitionResultStatus status) : this(ImageSerializer.ToImage(backup), status)
        {
        }

        /// <summary>
        /// Each read builds a new instance with no image, so these carry only a status.
        /// </summary>
        public static AcquisitionResult Failure
        {
            get
            {
                return new AcquisitionResult((WelrafenImage) null, AcquisitionResultStatus.Failure);
            }
        }

        public static AcquisitionResult Success
        {
            get
            {
                return new AcquisitionResult((WelrafenImage) null, AcquisitionResultStatus.Success);
            }
        }
    }

    public static class AcquisitionResultHelper
    {
        /// <summary>
        /// The result and the info are checked for null, but the result's image is not, so the
        /// result must carry an image, unlike those from Failure or Success.
        /// </summary>
        public static void SaveAndroidDeviceInfo(this AcquisitionResult result, IAndroidDeviceInfo deviceInfo)
        {
            if (result == null)
            {
                return;
            }

            if (deviceInfo != null)
            {
                result.WelrafenImage.SaveAndroidDeviceInfo(deviceInfo);
            }
        }

        public static void SaveAppleDeviceInfo(this AcquisitionResult result, IAppleDeviceInfo deviceInfo, IAppleAcquisitionOptions options = null)
        {
            if (result == null)
            {
                return;
            }

            if (deviceInfo != null)
            {
                result.WelrafenImage.SaveAppleDeviceInfo(deviceInfo, options);
            }
        }

        /// <summary>
        /// For this helper and the Mediatek one, the options object itself is what gets stored on
        /// the image.
        /// </summary>
        public static void SaveSpreadtrumDeviceInfo(this AcquisitionResult result, ISpreadtrumAcquisitionOptions options)
        {
            if (result == null)
            {
                return;
            }

            if (options != null)
            {
                result.WelrafenImage.SaveSpreadtrumDeviceInfo(options);
            }
        }

        public static void SaveMediatekDeviceInfo(this AcquisitionResult result, IMediatekAcquisitionOptions options)
        {
            if (result == null)
            {
                return;
            }

            if (options != null)
            {
                result.WelrafenImage.SaveMediatekDeviceInfo(options);
            }
        }

        public static void SaveDeviceInfo(this AcquisitionResult result, IMobileDeviceInfo deviceInfo)
        {
            if (result == null)
            {
                return;
            }

            if (deviceInfo != null)
            {
                result.WelrafenImage.SaveDeviceInfo(deviceInfo);
            }
        }

        public static AcquisitionResult MergeAcquisitionResults(IEnumerable<AcquisitionResult> acquisitionResults, TaskStatusAccumulator statusAccumulator)
        {
            var wasAborted = false;
            // The lambda sets wasAborted as a side effect, so it only takes effect because ToList
            // runs the query once, before the status is computed. Results without an image are
            // dropped, but their status still counts.
            var images = acquisitionResults.Select(result =>
            {
                wasAborted |= result.Status == AcquisitionResultStatus.Aborted;
                return result.WelrafenImage;
            }).Where(image => image != null).ToList();
            var mergedImage = ImageSerializer.MergeImages(images);
            var status = GetAcquisitionResultStatus(statusAccumulator, wasAborted);
            return new AcquisitionResult(mergedImage, status);
        }

        /// <summary>
        /// A Failed or CompletedWithErrors accumulator outranks an abort. For example, if the
        /// accumulator reports neither of these and one of three results was Aborted, the merged
        /// status is Aborted; with no abort it is Success.
        /// </summary>
        private static AcquisitionResultStatus GetAcquisitionResultStatus(TaskStatusAccumulator statusAccumulator, bool wasAborted)
        {
            var totalStatus = statusAccumulator.Status;
            switch (totalStatus)
            {
                case TaskStatus.Failed:
                    return AcquisitionResultStatus.Failure;
                case TaskStatus.CompletedWithErrors:
                    return AcquisitionResultStatus.WithErrors;
            }
            if (wasAborted)
            {
                return AcquisitionResultStatus.Aborted;
            }
            return AcquisitionResultStatus.Success;
        }
    }
}
