using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Base.Ui.WPF.Helpers;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.Ui.Localization.Helpers;

namespace EvidenceCenter.Ui.Helpers
{
    public class IcoAndImageResources
    {
        private const string EmptyExtension = "emptyExtension";
        /// <summary>
        /// A 2x2 one-bit indexed image needs one byte per row (stride 1), so 4 bytes; the palette's
        /// only entry is transparent, so every pixel is transparent.
        /// </summary>
        public static readonly ImageSource Empty = BitmapSource.Create(2, 2, 96d, 96d, PixelFormats.Indexed1, new BitmapPalette(new List<System.Windows.Media.Color> { Colors.Transparent }), new byte[4], 1);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);

        private readonly ResourceDictionary _iconDictionary;

        private static IBasicLogger Logger => BelkaLogger.Instance;

        /// <summary>
        /// The dictionary is fetched once here; a null result makes every lookup return Empty.
        /// </summary>
        public IcoAndImageResources(Func<ResourceDictionary> getIconDictionary)
        {
            _iconDictionary = getIconDictionary();
        }

        public static void LoadExtensionsIcons(ResourceDictionary iconDictionary)
        {
            if (iconDictionary == null)
            {
                return;
            }

            // The file names are placeholders; only the extension decides which system icon is
            // read and which key it is stored under.
            foreach (var ext in Base_Local_Ui_WPF_Library.ResIcoLibrary.cWindowsFileIconExtensions)
            {
                AddFileIconSafe(iconDictionary, $"dummy_name.{ext}");
            }

            foreach (var ext in Base_Local_Ui_WPF_Library.ResIcoLibrary.cArchiveExtensions.Select(ext => $"dummy_name.{ext}"))
            {
                AddFileIconSafe(iconDictionary, ext);
            }

            foreach (var ext in Base_Local_Ui_WPF_Library.ResIcoLibrary.cPopularExtensions.Select(ext => $"dummy_name.{ext}"))
            {
                AddFileIconSafe(iconDictionary, ext);
            }

            foreach (var ext in Base_Local_Ui_WPF_Library.ResIcoLibrary.cExoticExtensions.Select(ext => $"dummy_name.{ext}"))
            {
                AddFileIconSafe(iconDictionary, ext);
            }
        }

        private static void AddFileIconSafe(ResourceDictionary iconDictionary, string filepath)
        {
            // A failure for one extension is logged and skipped, so the remaining extensions are
            // still loaded.
            Logger.LogErrorSafe(() => AddFileIcon(iconDictionary, filepath), ex => false, ex => $"Icon {filepath} cannot be added");
        }

        public ImageSource GetIcon(string iconName)
        {
            if (string.IsNullOrEmpty(iconName))
            {
                return Empty;
            }

            if (iconName == EmptyExtension)
            {
                return Empty;
            }

            if (_iconDictionary == null)
            {
                return Empty;
            }

            var resourceName = IconResourceNameHelper.IconNameToResourceName(iconName);

            var result = _iconDictionary[resourceName] as ImageSource;
            if (result != null)
            {
                return result;
            }

            // Extension keys are stored upper-cased by GetFileExtension, so an upper-case retry
            // can find names that the helper returns in another case.
            var alternateResourceName = resourceName.ToUpperInvariant();
            result = _iconDictionary[alternateResourceName] as ImageSource;

            if (result != null)
            {
                return result;
            }

            // The "_geo" variants are tried only after both plain spellings miss; the error log
            // reports the last lower-case candidate tried.
            resourceName += "_geo";
            result = _iconDictionary[resourceName] as ImageSource;

            if (result != null)
            {
                return result;
            }

            alternateResourceName += "_geo";
            result = _iconDictionary[alternateResourceName] as ImageSource;

            if (result != null)
            {
                return result;
            }

            Logger.LogError("Cannot find ico '{0}' by resource name '{1}'", iconName, resourceName);
            return Empty;
        }

        public ImageSource GetIconImageOfFileByPath(string filePath, bool createIfNotExist = true)
        {
            Func<ImageSource> getImageSource = () =>
            {
                var extension = GetFileExtension(filePath);

                // When createIfNotExist is false, only icons that are already stored can be
                // returned; a missing extension falls back to Empty through GetIcon.
                if (createIfNotExist && !ContainsKey(_iconDictionary, extension))
                {
                    AddFileIcon(_iconDictionary, filePath);
                }

                return GetIcon(extension);
            };

            if (string.IsNullOrEmpty(filePath))
            {
                return Empty;
            }

            if (_iconDictionary == null)
            {
                return Empty;
            }

            // Any exception from reading or converting the icon is logged and turned into Empty,
            // so callers always get an image.
            return Logger.SafeLoggedHandler(getImageSource, Empty);
        }

        public static string AddFileIcon(ResourceDictionary iconDictionary, string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            var result = Logger.SafeLoggedHandler(() =>
            {
                var extension = GetFileExtension(filePath);

                // One icon is kept per extension, so the first file seen decides the icon for
                // every later path with that extension; checking first also keeps Add from
                // throwing on a duplicate key.
                if (ContainsKey(iconDictionary, extension))
                {
                    return extension;
                }

                var fileIcon = IconReader.GetFileIcon(filePath, false);
                if (fileIcon == null)
                {
                    return null;
                }

                // The icon is disposed after conversion because the dictionary keeps only the WPF
                // copy.
                using (var icon = fileIcon)
                {
                    iconDictionary.Add(extension, IconToImageSource(icon, filePath));
                }

                return extension;
            }, null);

            return result;
        }

        private static string GetFileExtension(string filePath)
        {
            // An empty or whitespace extension maps to EmptyExtension, which GetIcon answers with
            // Empty, so extensionless files share one blank entry.
            var extension = Fennetor.IO.Path.GetExtension(filePath, true).ToUpper();

            if (string.IsNullOrWhiteSpace(extension))
            {
                return EmptyExtension;
            }

            return extension;
        }

        private static bool ContainsKey(ResourceDictionary iconDictionary, string icoName)
        {
            return iconDictionary.Contains(icoName);
        }

        private static ImageSource IconToImageSource(Icon icon, string filePath)
        {
            IntPtr hIcon;

            // The bitmap is disposed as soon as the HBITMAP is taken, because the handle is an
            // independent copy that stays valid after disposal.
            using (var bmp = icon.ToBitmap())
            {
                hIcon = bmp.GetHbitmap();
            }

            try
            {
                var result = Imaging.CreateBitmapSourceFromHBitmap(hIcon, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

                return result;
            }
            finally
            {
                // The handle comes from GetHbitmap, so it must be released here whether or not the
                // conversion succeeded, or each icon leaks a GDI object.
                if (!DeleteObject(hIcon))
                {
                    Logger.LogError("Cannot free memory used by file icon: {0}", filePath);
                }
            }
        }

        [Conditional("DEBUG")]
        private static void EnsureUiThreadIsUsed()
        {
        }
    }
}
