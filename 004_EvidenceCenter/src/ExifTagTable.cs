/*
 * Builds a lookup from EXIF and GPS tag ids to SymbolEntry descriptors. Each descriptor pairs the
 * numeric id with a display name, a property name formed by appending "Property", and an
 * AcquisitionMode. The constructor fills the whole table through AddTag, so an instance is
 * complete as soon as it exists and is then read like any Hashtable by boxed int key. Orientation
 * is the one entry built through a public factory, so callers can get an equal entry without
 * building the table.
 */
using System.Collections;

/// <summary>
/// Keys are boxed int values, so lookups must pass an int. Hashtable compares keys with Equals, and
/// a short or long holding 274 does not match the int key 274. A missing id returns null from the
/// indexer rather than throwing.
/// </summary>
public sealed class ExifTagTable : Hashtable
{
  /// <summary>
  /// CreateOrientationTag and the constructor both use this constant, so the stored key and the
  /// entry's own id stay the same.
  /// </summary>
  public const int OrientationTagId = 274;

  /// <summary>
  /// Returns a new entry on every call. Its property name "OrientationProperty" is the same one
  /// AddTag would build from the name.
  /// </summary>
  public static SymbolEntry CreateOrientationTag()
  {
    return new SymbolEntry(OrientationTagId, "Orientation", "OrientationProperty", AcquisitionMode.String);
  }

  /// <summary>
  /// Hashtable.Add throws ArgumentException on a repeated key, so every id here must be unique.
  /// Adding a tag whose id is already listed makes the constructor fail.
  /// </summary>
  public ExifTagTable()
  {
    this.AddTag(256, "ImageWidth", AcquisitionMode.Double2);
    this.AddTag(257, "ImageHeight", AcquisitionMode.Double2);
    // The GPS tags here use small ids, 0 to 30, while the image tags start at 256. Both groups can
    // therefore share one table keyed only by number without colliding.
    this.AddTag(0, "GPSVersionID", AcquisitionMode.String);
    this.AddTag(5, "GPSAltitudeRef", AcquisitionMode.String);
    this.AddTag(273, "StripOffsets", AcquisitionMode.Int);
    this.AddTag(278, "RowsPerStrip", AcquisitionMode.Int);
    this.AddTag(279, "StripByteCounts", AcquisitionMode.Int);
    // PixelXDimension and PixelYDimension use Long while ImageWidth and ImageHeight use Double2,
    // so similar size values are read with different modes depending on which tag is looked up.
    this.AddTag(40962, "PixelXDimension", AcquisitionMode.Long);
    this.AddTag(40963, "PixelYDimension", AcquisitionMode.Long);
    this.AddTag(258, "BitsPerSample", AcquisitionMode.Int);
    this.AddTag(259, "Compression", AcquisitionMode.String);
    this.AddTag(262, "PhotometricInterpretation", AcquisitionMode.String);
    // This entry is added directly rather than through AddTag, so the stored entry comes from the
    // public factory. The key is the same constant the factory uses for the entry's id.
    this.Add(OrientationTagId, (object) ExifTagTable.CreateOrientationTag());
    this.AddTag(277, "SamplesPerPixel", AcquisitionMode.Int);
    this.AddTag(284, "PlanarConfiguration", AcquisitionMode.Int);
    this.AddTag(530, "YCbCrSubSampling", AcquisitionMode.Int);
    this.AddTag(531, "YCbCrPositioning", AcquisitionMode.String);
    this.AddTag(296, "ResolutionUnit", AcquisitionMode.String);
    this.AddTag(301, "TransferFunction", AcquisitionMode.Int);
    this.AddTag(40961, "ColorSpace", AcquisitionMode.String);
    this.AddTag(34850, "ExposureProgram", AcquisitionMode.String);
    this.AddTag(34855, "ISOSpeedRatings", AcquisitionMode.Int);
    this.AddTag(37383, "MeteringMode", AcquisitionMode.String);
    this.AddTag(37384, "LightSource", AcquisitionMode.String);
    this.AddTag(37385, "Flash", AcquisitionMode.String);
    this.AddTag(37396, "SubjectArea", AcquisitionMode.Int);
    this.AddTag(41488, "FocalPlaneResolutionUnit", AcquisitionMode.Int);
    this.AddTag(41492, "SubjectLocation", AcquisitionMode.Int);
    this.AddTag(41495, "SensingMethod", AcquisitionMode.String);
    this.AddTag(41985, "CustomRendered", AcquisitionMode.String);
    this.AddTag(41986, "ExposureMode", AcquisitionMode.String);
    this.AddTag(41987, "WhiteBalance", AcquisitionMode.String);
    this.AddTag(41989, "FocalLengthIn35mmFilm", AcquisitionMode.Int);
    this.AddTag(41990, "SceneCaptureType", AcquisitionMode.String);
    this.AddTag(41992, "Contrast", AcquisitionMode.String);
    this.AddTag(41993, "Saturation", AcquisitionMode.String);
    this.AddTag(41994, "Sharpness", AcquisitionMode.String);
    this.AddTag(41996, "SubjectDistanceRange", AcquisitionMode.String);
    this.AddTag(30, "GPSDifferential", AcquisitionMode.String);
    this.AddTag(37377, "ShutterSpeedValue", AcquisitionMode.String);
    this.AddTag(37379, "BrightnessValue", AcquisitionMode.Double2);
    this.AddTag(37380, "ExposureBiasValue", AcquisitionMode.String);
    this.AddTag(513, "JPEGInterchangeFormat", AcquisitionMode.String);
    this.AddTag(514, "JPEGInterchangeFormatLength", AcquisitionMode.Long);
    this.AddTag(282, "XResolution", AcquisitionMode.Double2);
    this.AddTag(283, "YResolution", AcquisitionMode.Double2);
    this.AddTag(318, "WhitePoint", AcquisitionMode.Double2);
    this.AddTag(319, "PrimaryChromaticities", AcquisitionMode.Double2);
    this.AddTag(529, "YCbCrCoefficients", AcquisitionMode.Double2);
    this.AddTag(532, "ReferenceBlackWhite", AcquisitionMode.Double2);
    this.AddTag(37122, "CompressedBitsPerPixel", AcquisitionMode.Double2);
    this.AddTag(33434, "ExposureTime", AcquisitionMode.String);
    this.AddTag(33437, "FNumber", AcquisitionMode.String);
    this.AddTag(37378, "ApertureValue", AcquisitionMode.String);
    this.AddTag(37381, "MaxApertureValue", AcquisitionMode.String);
    this.AddTag(37382, "SubjectDistance", AcquisitionMode.Double2);
    this.AddTag(37386, "FocalLength", AcquisitionMode.String);
    this.AddTag(41483, "FlashEnergy", AcquisitionMode.Double2);
    this.AddTag(41486, "FocalPlaneXResolution", AcquisitionMode.String);
    this.AddTag(41487, "FocalPlaneYResolution", AcquisitionMode.String);
    this.AddTag(41493, "ExposureIndex", AcquisitionMode.Double2);
    this.AddTag(41988, "DigitalZoomRatio", AcquisitionMode.String);
    this.AddTag(41991, "GainControl", AcquisitionMode.Double2);
    this.AddTag(2, "GPSLatitude", AcquisitionMode.String);
    this.AddTag(4, "GPSLongitude", AcquisitionMode.String);
    this.AddTag(6, "GPSAltitude", AcquisitionMode.String);
    this.AddTag(7, "GPSTimeStamp", AcquisitionMode.String);
    this.AddTag(11, "GPSDOP", AcquisitionMode.Double2);
    this.AddTag(13, "GPSSpeed", AcquisitionMode.Double2);
    this.AddTag(15, "GPSTrack", AcquisitionMode.Double2);
    this.AddTag(17, "GPSImgDirection", AcquisitionMode.String);
    this.AddTag(20, "GPSDestLatitude", AcquisitionMode.String);
    this.AddTag(22, "GPSDestLongitude", AcquisitionMode.String);
    this.AddTag(24, "GPSDestBearing", AcquisitionMode.Double2);
    this.AddTag(26, "GPSDestDistance", AcquisitionMode.Double2);
    // This tag, DateTimeOriginal, DateTimeDigitized and GPSDateStamp are the only entries using
    // DateTime2.
    this.AddTag(306, "IDateTime", AcquisitionMode.DateTime2);
    this.AddTag(270, "ImageDescription", AcquisitionMode.String);
    this.AddTag(271, "Make", AcquisitionMode.String);
    this.AddTag(272, "Model", AcquisitionMode.String);
    this.AddTag(305, "Software", AcquisitionMode.String);
    this.AddTag(315, "Artist", AcquisitionMode.String);
    this.AddTag(33432, "Copyright", AcquisitionMode.String);
    this.AddTag(40964, "RelatedSoundFile", AcquisitionMode.String);
    this.AddTag(36867, "DateTimeOriginal", AcquisitionMode.DateTime2);
    this.AddTag(36868, "DateTimeDigitized", AcquisitionMode.DateTime2);
    this.AddTag(37520, "SubSecTime", AcquisitionMode.String);
    this.AddTag(37521, "SubSecTimeOriginal", AcquisitionMode.String);
    this.AddTag(37522, "SubSecTimeDigitized", AcquisitionMode.String);
    this.AddTag(42016, "ImageUniqueID", AcquisitionMode.String);
    this.AddTag(34852, "SpectralSensitivity", AcquisitionMode.String);
    this.AddTag(1, "GPSLatitudeRef", AcquisitionMode.String);
    this.AddTag(3, "GPSLongitudeRef", AcquisitionMode.String);
    this.AddTag(8, "GPSSatellites", AcquisitionMode.String);
    this.AddTag(9, "GPSStatus", AcquisitionMode.String);
    this.AddTag(10, "GPSMeasureMode", AcquisitionMode.String);
    this.AddTag(12, "GPSSpeedRef", AcquisitionMode.String);
    this.AddTag(14, "GPSTrackRef", AcquisitionMode.String);
    this.AddTag(16, "GPSImgDirectionRef", AcquisitionMode.String);
    this.AddTag(18, "GPSMapDatum", AcquisitionMode.String);
    this.AddTag(19, "GPSDestLatitudeRef", AcquisitionMode.String);
    this.AddTag(21, "GPSDestLongitudeRef", AcquisitionMode.String);
    this.AddTag(23, "GPSDestBearingRef", AcquisitionMode.String);
    this.AddTag(25, "GPSDestDistanceRef", AcquisitionMode.String);
    this.AddTag(29, "GPSDateStamp", AcquisitionMode.DateTime2);
    this.AddTag(34856, "OECF", AcquisitionMode.String);
    this.AddTag(41484, "SpatialFrequencyResponse", AcquisitionMode.String);
    this.AddTag(41728, "FileSource", AcquisitionMode.String);
    this.AddTag(41729, "SceneType", AcquisitionMode.String);
    this.AddTag(41730, "CFAPattern", AcquisitionMode.String);
    this.AddTag(41995, "DeviceSettingDescription", AcquisitionMode.String);
    this.AddTag(36864, "ExifVersion", AcquisitionMode.String);
    this.AddTag(40960, "FlashpixVersion", AcquisitionMode.String);
    this.AddTag(37121, "ComponentsConfiguration", AcquisitionMode.String);
    this.AddTag(37500, "MakerNote", AcquisitionMode.String);
    this.AddTag(37510, "UserComment", AcquisitionMode.String);
    this.AddTag(27, "GPSProcessingMethod", AcquisitionMode.String);
    this.AddTag(28, "GPSAreaInformation", AcquisitionMode.String);
    // The listing order has no effect on lookups, since a Hashtable does not keep insertion order.
    this.AddTag(42036, "LensModel", AcquisitionMode.String);
  }

  /// <summary>
  /// Stores the entry under the same id it carries, so a key lookup and the entry's id agree. For
  /// example, 256 yields an entry named "ImageWidth" with property name "ImageWidthProperty".
  /// Calling this twice with one id throws from Hashtable.Add.
  /// </summary>
  private void AddTag(int id, string name, AcquisitionMode mode)
  {
    this.Add(id, (object) new SymbolEntry(id, name, name + "Property", mode));
  }
}
