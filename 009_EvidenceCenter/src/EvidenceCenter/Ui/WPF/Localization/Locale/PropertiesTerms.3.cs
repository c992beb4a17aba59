/*
 * Exposes a fixed set of display strings as public static read-only properties, each of which
 * passes one constant resource key to LocalizationHelper.GetLocalizedStringResource and returns
 * whatever that call yields. No member stores a result, so every read runs a fresh lookup, and the
 * text returned reflects the helper's state at the moment of the read. The members share no state
 * and need no call order, so they can be read singly, repeatedly or in any sequence. Every key is
 * the prefix Properties_Terms_ followed by the member's own name. Blank lines split the members
 * into groups: document and file metadata, image tag names, system and registry timestamps, range
 * labels, presence labels, and progress and detector labels.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static partial class PropertiesTerms
    {
        /// <summary>
        /// Each member is an expression-bodied getter, so the key literal is the only data it holds
        /// and nothing is cached between reads. Renaming a property leaves its key unchanged.
        /// Editing the key string makes the getter ask the helper for a different resource entry,
        /// even if the property keeps its old name. For example, EditTimeProperty requests
        /// Properties_Terms_EditTimeProperty. Keeping the key equal to the prefix plus the member
        /// name lets a maintainer go straight from a property to its resource entry. This first
        /// group is in case-insensitive alphabetical order of member names, from EditTimeProperty
        /// to WordCountProperty.
        /// </summary>
        public static string EditTimeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_EditTimeProperty");
        public static string FileCreationTimeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FileCreationTimeProperty");
        public static string FileLastAccessTimeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FileLastAccessTimeProperty");
        public static string FileModificationTimeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FileModificationTimeProperty");
        public static string FileNameProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FileNameProperty");
        /// <summary>
        /// FileSizeDescription ends in Description rather than Property, but its key still follows
        /// the prefix-plus-name rule: Properties_Terms_FileSizeDescription. Any wording it carries
        /// must sit under that exact key in the resources. In sorted order it falls after
        /// FileNameProperty because n comes before s.
        /// </summary>
        public static string FileSizeDescription => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FileSizeDescription");
        public static string GeneratorProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GeneratorProperty");
        /// <summary>
        /// HasExifMetadataProperty and HasGeoMetadataProperty return only caption text. The string
        /// carries no yes or no value, and no metadata is inspected here. Their place in the sort
        /// works letter by letter: hase comes before hasg, which comes before he, so HeightProperty
        /// follows them.
        /// </summary>
        public static string HasExifMetadataProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_HasExifMetadataProperty");
        public static string HasGeoMetadataProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_HasGeoMetadataProperty");
        public static string HeightProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_HeightProperty");
        /// <summary>
        /// LastAuthorProperty and LastModifiedByProperty are separate keys. A language can
        /// therefore word the two captions differently even where they would read alike.
        /// </summary>
        public static string LastAuthorProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_LastAuthorProperty");
        public static string LastModifiedByProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_LastModifiedByProperty");
        /// <summary>
        /// The Utc in LastPrintedUtcProperty, LastSaveDateTimeUtcProperty and ModifiedUtcProperty
        /// only selects a distinct key. This code converts no times. Any time-zone wording lives in
        /// the resource text, not in the getter.
        /// </summary>
        public static string LastPrintedUtcProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_LastPrintedUtcProperty");
        public static string LastSaveDateTimeUtcProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_LastSaveDateTimeUtcProperty");
        public static string ModifiedUtcProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ModifiedUtcProperty");
        public static string PageCountProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_PageCountProperty");
        /// <summary>
        /// ParentIdProperty, like its neighbours, builds nothing from data: the same key goes to
        /// the helper on each read. The order PageCount, ParentId, Producer, PropertiesXml follows
        /// the letters pag, par, prod and prop.
        /// </summary>
        public static string ParentIdProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ParentIdProperty");
        public static string ProducerProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ProducerProperty");
        /// <summary>
        /// PropertiesXmlProperty and SqlQueryProperty supply only captions. No XML is parsed and no
        /// SQL is built or run in these getters, so changing them cannot affect any query or
        /// document content.
        /// </summary>
        public static string PropertiesXmlProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_PropertiesXmlProperty");
        /// <summary>
        /// RecognizedFacesProperty and RecognizedTextProperty return labels only. No recognition
        /// work happens on access, so reading them is as cheap as the helper lookup itself.
        /// </summary>
        public static string RecognizedFacesProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_RecognizedFacesProperty");
        public static string RecognizedTextProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_RecognizedTextProperty");
        public static string RevisionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_RevisionProperty");
        /// <summary>
        /// SourceModifiedProperty, SqlQueryProperty, StatusProperty and SubjectProperty sort by so,
        /// sq, st and su. A new member beginning with S would need its place found the same way to
        /// keep the group ordered.
        /// </summary>
        public static string SourceModifiedProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SourceModifiedProperty");
        public static string SqlQueryProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SqlQueryProperty");
        public static string StatusProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_StatusProperty");
        public static string SubjectProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SubjectProperty");
        public static string TemplateProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_TemplateProperty");
        public static string TitleProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_TitleProperty");
        public static string WordCountProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_WordCountProperty");
        
        /// <summary>
        /// Blank line starts a second group whose member names follow tag names of the Exif and
        /// TIFF image metadata standards, such as FNumber, ISOSpeedRatings and GPSLatitudeRef. Each
        /// name has Property appended. The group runs in case-insensitive alphabetical order from
        /// ApertureValueProperty to YResolutionProperty. A new tag label placed by the same rule
        /// keeps the list searchable by name.
        /// </summary>
        public static string ApertureValueProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ApertureValueProperty");
        public static string ArtistProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ArtistProperty");
        public static string BitsPerSampleProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_BitsPerSampleProperty");
        public static string BrightnessValueProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_BrightnessValueProperty");
        /// <summary>
        /// CFAPatternProperty sorts before ColorSpaceProperty because, ignoring case, cf comes
        /// before co. Its key is used exactly as written, capitals included, since the getter
        /// passes the literal unchanged.
        /// </summary>
        public static string CFAPatternProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_CFAPatternProperty");
        public static string ColorSpaceProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ColorSpaceProperty");
        public static string ComponentsConfigurationProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ComponentsConfigurationProperty");
        /// <summary>
        /// CompressedBitsPerPixelProperty precedes CompressionProperty because the names first
        /// differ at the ninth letter, e before i. ComponentsConfigurationProperty precedes both,
        /// since compo comes before compr.
        /// </summary>
        public static string CompressedBitsPerPixelProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_CompressedBitsPerPixelProperty");
        public static string CompressionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_CompressionProperty");
        public static string ContrastProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ContrastProperty");
        public static string CopyrightProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_CopyrightProperty");
        public static string CustomRenderedProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_CustomRenderedProperty");
        /// <summary>
        /// DateTimeDigitizedProperty and DateTimeOriginalProperty are distinct keys. Their text is
        /// fetched independently, and neither getter reads or formats any date value.
        /// </summary>
        public static string DateTimeDigitizedProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_DateTimeDigitizedProperty");
        public static string DateTimeOriginalProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_DateTimeOriginalProperty");
        public static string DeviceSettingDescriptionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_DeviceSettingDescriptionProperty");
        public static string DigitalZoomRatioProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_DigitalZoomRatioProperty");
        public static string ExifVersionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ExifVersionProperty");
        /// <summary>
        /// The five Exposure members follow ExifVersionProperty because exi sorts before exp. Among
        /// them, ExposureProgram comes before ExposureTime since p precedes t.
        /// </summary>
        public static string ExposureBiasValueProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ExposureBiasValueProperty");
        public static string ExposureIndexProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ExposureIndexProperty");
        public static string ExposureModeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ExposureModeProperty");
        public static string ExposureProgramProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ExposureProgramProperty");
        public static string ExposureTimeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ExposureTimeProperty");
        public static string FileSourceProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FileSourceProperty");
        public static string FlashEnergyProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FlashEnergyProperty");
        /// <summary>
        /// FlashpixVersionProperty sits before FlashProperty under case-insensitive ordering.
        /// Comparing flashpixversionproperty with flashproperty, the first difference is the
        /// seventh letter: i comes before r. A case-sensitive sort would reverse the two, because
        /// uppercase P comes before lowercase p.
        /// </summary>
        public static string FlashpixVersionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FlashpixVersionProperty");
        public static string FlashProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FlashProperty");
        public static string FNumberProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FNumberProperty");
        public static string FocalLengthIn35mmFilmProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FocalLengthIn35mmFilmProperty");
        public static string FocalLengthProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FocalLengthProperty");
        public static string FocalPlaneResolutionUnitProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FocalPlaneResolutionUnitProperty");
        public static string FocalPlaneXResolutionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FocalPlaneXResolutionProperty");
        public static string FocalPlaneYResolutionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FocalPlaneYResolutionProperty");
        public static string GainControlProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GainControlProperty");
        /// <summary>
        /// From here the GPS members run in sorted order. Many come as value and Ref pairs, such as
        /// GPSAltitudeRefProperty and, further down, GPSLatitudeProperty with
        /// GPSLatitudeRefProperty. Each half of a pair has its own key, so a language can word the
        /// value label and its Ref companion separately.
        /// </summary>
        public static string GPSAltitudeRefProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSAltitudeRefProperty");
        public static string GPSAreaInformationProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSAreaInformationProperty");
        public static string GPSDateStampProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDateStampProperty");
        public static string GPSDestBearingProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDestBearingProperty");
        /// <summary>
        /// GPSDestBearingProperty precedes GPSDestBearingRefProperty because, after the shared
        /// GPSDestBearing, the letter p comes before r. The same rule orders the Distance, Latitude
        /// and Longitude pairs below.
        /// </summary>
        public static string GPSDestBearingRefProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDestBearingRefProperty");
        public static string GPSDestDistanceProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDestDistanceProperty");
        public static string GPSDestDistanceRefProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDestDistanceRefProperty");
        public static string GPSDestLatitudeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDestLatitudeProperty");
        public static string GPSDestLatitudeRefProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDestLatitudeRefProperty");
        public static string GPSDestLongitudeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDestLongitudeProperty");
        public static string GPSDestLongitudeRefProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDestLongitudeRefProperty");
        public static string GPSDifferentialProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDifferentialProperty");
        /// <summary>
        /// GPSDOPProperty follows GPSDifferentialProperty because di sorts before do when case is
        /// ignored. This shows the group is ordered case-insensitively rather than by raw character
        /// codes.
        /// </summary>
        public static string GPSDOPProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSDOPProperty");
        public static string GPSImgDirectionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSImgDirectionProperty");
        public static string GPSImgDirectionRefProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSImgDirectionRefProperty");
        public static string GPSLatitudeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSLatitudeProperty");
        /// <summary>
        /// GPSLatitudePropertyDescription is a separate key from GPSLatitudeProperty:
        /// Properties_Terms_GPSLatitudePropertyDescription. A longer description can therefore be
        /// supplied apart from the short caption. It sorts between the Property and Ref members
        /// because p precedes r. GPSLongitudePropertyDescription below follows the same pattern.
        /// </summary>
        public static string GPSLatitudePropertyDescription => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSLatitudePropertyDescription");
        public static string GPSLatitudeRefProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSLatitudeRefProperty");
        public static string GPSLongitudeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSLongitudeProperty");
        public static string GPSLongitudePropertyDescription => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSLongitudePropertyDescription");
        public static string GPSLongitudeRefProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSLongitudeRefProperty");
        public static string GPSMapDatumProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSMapDatumProperty");
        public static string GPSMeasureModeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSMeasureModeProperty");
        public static string GPSProcessingMethodProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSProcessingMethodProperty");
        /// <summary>
        /// GPSSatellitesProperty, GPSSpeedProperty, GPSSpeedRefProperty and GPSStatusProperty sort
        /// by sa, sp, sp followed by Ref, and st.
        /// </summary>
        public static string GPSSatellitesProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSSatellitesProperty");
        public static string GPSSpeedProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSSpeedProperty");
        public static string GPSSpeedRefProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSSpeedRefProperty");
        public static string GPSStatusProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSStatusProperty");
        public static string GPSTimeStampProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSTimeStampProperty");
        public static string GPSTrackProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSTrackProperty");
        public static string GPSTrackRefProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSTrackRefProperty");
        public static string GPSVersionIDProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_GPSVersionIDProperty");
        public static string IDateTimeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_IDateTimeProperty");
        /// <summary>
        /// The Image members order by the letter after Image: Description, Height, UniqueID, Width.
        /// ISOSpeedRatingsProperty follows them because is sorts after im.
        /// </summary>
        public static string ImageDescriptionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ImageDescriptionProperty");
        public static string ImageHeightProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ImageHeightProperty");
        public static string ImageUniqueIDProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ImageUniqueIDProperty");
        public static string ImageWidthProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ImageWidthProperty");
        public static string ISOSpeedRatingsProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ISOSpeedRatingsProperty");
        /// <summary>
        /// JPEGInterchangeFormatLengthProperty precedes JPEGInterchangeFormatProperty because the
        /// sort compares full member names: after the shared JPEGInterchangeFormat, L comes before
        /// P.
        /// </summary>
        public static string JPEGInterchangeFormatLengthProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_JPEGInterchangeFormatLengthProperty");
        public static string JPEGInterchangeFormatProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_JPEGInterchangeFormatProperty");
        public static string LightSourceProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_LightSourceProperty");
        /// <summary>
        /// MakeProperty comes before MakerNoteProperty since makep sorts before maker.
        /// MaxApertureValueProperty follows both because x comes after k.
        /// </summary>
        public static string MakeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_MakeProperty");
        public static string MakerNoteProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_MakerNoteProperty");
        public static string MaxApertureValueProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_MaxApertureValueProperty");
        public static string MeteringModeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_MeteringModeProperty");
        public static string ModelProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ModelProperty");
        /// <summary>
        /// OECFProperty sorts before OrientationProperty because e precedes r. Its key is used
        /// exactly as written.
        /// </summary>
        public static string OECFProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_OECFProperty");
        public static string OrientationProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_OrientationProperty");
        /// <summary>
        /// PhotometricInterpretation, PixelXDimension, PixelYDimension, PlanarConfiguration and
        /// PrimaryChromaticities order by ph, pi, pl and pr, with X before Y inside the Pixel pair.
        /// </summary>
        public static string PhotometricInterpretationProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_PhotometricInterpretationProperty");
        public static string PixelXDimensionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_PixelXDimensionProperty");
        public static string PixelYDimensionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_PixelYDimensionProperty");
        public static string PlanarConfigurationProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_PlanarConfigurationProperty");
        public static string PrimaryChromaticitiesProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_PrimaryChromaticitiesProperty");
        public static string ReferenceBlackWhiteProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ReferenceBlackWhiteProperty");
        public static string RelatedSoundFileProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_RelatedSoundFileProperty");
        public static string ResolutionUnitProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ResolutionUnitProperty");
        public static string RowsPerStripProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_RowsPerStripProperty");
        public static string SamplesPerPixelProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SamplesPerPixelProperty");
        public static string SaturationProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SaturationProperty");
        /// <summary>
        /// SceneCaptureTypeProperty precedes SceneTypeProperty since c comes before t after the
        /// shared Scene. SensingMethodProperty follows both because se sorts after sc.
        /// </summary>
        public static string SceneCaptureTypeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SceneCaptureTypeProperty");
        public static string SceneTypeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SceneTypeProperty");
        public static string SensingMethodProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SensingMethodProperty");
        public static string SharpnessProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SharpnessProperty");
        public static string ShutterSpeedValueProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ShutterSpeedValueProperty");
        public static string SoftwareProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SoftwareProperty");
        public static string SpatialFrequencyResponseProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SpatialFrequencyResponseProperty");
        public static string SpectralSensitivityProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SpectralSensitivityProperty");
        public static string StripByteCountsProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_StripByteCountsProperty");
        public static string StripOffsetsProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_StripOffsetsProperty");
        /// <summary>
        /// The four Subject members sort before the three SubSecTime members because j precedes s
        /// after Sub. Among SubSecTime members, Digitized, Original and the plain Property form
        /// follow d, o, p.
        /// </summary>
        public static string SubjectAreaProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SubjectAreaProperty");
        public static string SubjectDistanceProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SubjectDistanceProperty");
        public static string SubjectDistanceRangeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SubjectDistanceRangeProperty");
        public static string SubjectLocationProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SubjectLocationProperty");
        public static string SubSecTimeDigitizedProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SubSecTimeDigitizedProperty");
        public static string SubSecTimeOriginalProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SubSecTimeOriginalProperty");
        public static string SubSecTimeProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SubSecTimeProperty");
        public static string TransferFunctionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_TransferFunctionProperty");
        /// <summary>
        /// UserCommentProperty follows TransferFunctionProperty, keeping the alphabetical run
        /// intact up to the Y members at the end of the group.
        /// </summary>
        public static string UserCommentProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_UserCommentProperty");
        public static string WhiteBalanceProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_WhiteBalanceProperty");
        public static string WhitePointProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_WhitePointProperty");
        public static string XResolutionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_XResolutionProperty");
        /// <summary>
        /// The three YCbCr members order as Coefficients, Positioning, SubSampling. They precede
        /// YResolutionProperty because c sorts before r.
        /// </summary>
        public static string YCbCrCoefficientsProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_YCbCrCoefficientsProperty");
        public static string YCbCrPositioningProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_YCbCrPositioningProperty");
        public static string YCbCrSubSamplingProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_YCbCrSubSamplingProperty");
        public static string YResolutionProperty => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_YResolutionProperty");
        
        /// <summary>
        /// Blank line starts a group that is not sorted. Most timestamp members come as Utc and
        /// Local pairs, such as DhcpLeaseTerminatesUtc with DhcpLeaseTerminatesLocal. Each half of
        /// a pair is its own key, so the two captions can differ per language. Order inside the
        /// group has no runtime effect, because each getter is independent.
        /// </summary>
        public static string DhcpDefaultGateway => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_DhcpDefaultGateway");
        public static string DhcpLeaseTerminatesUtc => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_DhcpLeaseTerminatesUtc");
        public static string DhcpLeaseTerminatesLocal => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_DhcpLeaseTerminatesLocal");
        /// <summary>
        /// InterfaceId and LastLoginTimeLocal have no Utc partner in this group. Each key stands
        /// alone and resolves independently of the paired members around it.
        /// </summary>
        public static string InterfaceId => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_InterfaceId");
        public static string LastLoginTimeLocal => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_LastLoginTimeLocal");
        /// <summary>
        /// LastWriteTimeUtc and LastWriteTimeLocal follow the Utc-then-Local order also used by the
        /// DhcpLeaseTerminates pair. No time value passes through these getters; only the caption
        /// differs.
        /// </summary>
        public static string LastWriteTimeUtc => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_LastWriteTimeUtc");
        public static string LastWriteTimeLocal => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_LastWriteTimeLocal");
        /// <summary>
        /// RegKeyPath, RegValueName and RegValueType return caption text only. Nothing here opens
        /// or reads any registry key; each read is just a resource lookup.
        /// </summary>
        public static string RegKeyPath => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_RegKeyPath");
        public static string RegValueName => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_RegValueName");
        public static string RegValueType => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_RegValueType");
        /// <summary>
        /// UALastExecutedTimeUtc and UALastExecutedTimeLocal keep the same Utc-then-Local pairing.
        /// Their keys match their names exactly: Properties_Terms_UALastExecutedTimeUtc and
        /// Properties_Terms_UALastExecutedTimeLocal.
        /// </summary>
        public static string UALastExecutedTimeUtc => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_UALastExecutedTimeUtc");
        public static string UALastExecutedTimeLocal => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_UALastExecutedTimeLocal");

        /// <summary>
        /// From and To are separate keys from FromDate and ToDate below. The four captions resolve
        /// independently, so a range label and a date-range label can carry different wording in
        /// the same language.
        /// </summary>
        public static string From => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_From");
        public static string To => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_To");
        public static string FromDate => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FromDate");
        public static string ToDate => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ToDate");
        
        /// <summary>
        /// HasData and NoData are two separate strings rather than one string with a negation added
        /// in code. Each language supplies both forms in full under its own key.
        /// </summary>
        public static string HasData => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_HasData");
        public static string NoData => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_NoData");
        
        /// <summary>
        /// The AccessTime members run Local, Utc, then the Utc description, the reverse of the
        /// Utc-first order above. Because the getters are independent, this order changes nothing
        /// at runtime. AccessTimeUtcDescription resolves from its own key, apart from the
        /// AccessTimeUtc caption.
        /// </summary>
        public static string AccessTimeLocal => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_AccessTimeLocal");
        public static string AccessTimeUtc => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_AccessTimeUtc");
        public static string AccessTimeUtcDescription => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_AccessTimeUtcDescription");

        /// <summary>
        /// CacheExpiredTimeLocal and CacheExpiredTimeUtc are a Local-then-Utc pair, each looked up
        /// under its own key on every read.
        /// </summary>
        public static string CacheExpiredTimeLocal => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_CacheExpiredTimeLocal");
        public static string CacheExpiredTimeUtc => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_CacheExpiredTimeUtc");

        /// <summary>
        /// CacheModifiedTime follows the same Local-then-Utc pairing. SynchronizationTimeLocal
        /// below has no Utc partner here and resolves on its own.
        /// </summary>
        public static string CacheModifiedTimeLocal => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_CacheModifiedTimeLocal");
        public static string CacheModifiedTimeUtc => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_CacheModifiedTimeUtc");
        public static string SynchronizationTimeLocal => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SynchronizationTimeLocal");

        /// <summary>
        /// The four detector members return operation names as display text only. No face, skin,
        /// text or other detection runs when they are read; each getter performs a single lookup
        /// with its own key.
        /// </summary>
        public static string FaceDetectorOperationName => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_FaceDetectorOperationName");
        public static string SkinDetectorOperationName => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_SkinDetectorOperationName");
        public static string PornDetectorOperationName => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_PornDetectorOperationName");
        public static string TextDetectorOperationName => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_TextDetectorOperationName");

        /// <summary>
        /// The extra spaces before each =&gt; only align the arrows. They are whitespace and do not
        /// change the getters or the keys.
        /// </summary>
        public static string Calendar              => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_Calendar");
        public static string Calls                 => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_Calls");
        public static string InstalledApplications => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_InstalledApplications");

        /// <summary>
        /// ExtractingPictures, ExtractingVideos and ExtractingData are separate keys. Each progress
        /// caption can be worded independently, and no extraction work happens in these getters.
        /// </summary>
        public static string ExtractingPictures => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ExtractingPictures");
        public static string ExtractingVideos   => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ExtractingVideos");
        public static string ExtractingData     => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_ExtractingData");
        /// <summary>
        /// MDHardwareDevice keeps its name and key as written: Properties_Terms_MDHardwareDevice.
        /// Like the others, it returns only the helper's text for that key.
        /// </summary>
        public static string MDHardwareDevice   => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_MDHardwareDevice");

        /// <summary>
        /// The WA members form three Utc and Local pairs, always Utc first: LastFailedLogon,
        /// LastLogonTime and LastTimePassword. Each half has its own key, so six separate resource
        /// entries back these six getters.
        /// </summary>
        public static string WALastFailedLogonUtc   => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_WALastFailedLogonUtc");
        public static string WALastFailedLogonLocal => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_WALastFailedLogonLocal");
        public static string WALastLogonTimeUtc     => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_WALastLogonTimeUtc");
        public static string WALastLogonTimeLocal   => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_WALastLogonTimeLocal");
        /// <summary>
        /// WALastTimePasswordUtc and WALastTimePasswordLocal end the class. They return only
        /// caption text; no password or logon data is read or handled here.
        /// </summary>
        public static string WALastTimePasswordUtc  => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_WALastTimePasswordUtc");
        public static string WALastTimePasswordLocal => LocalizationHelper.GetLocalizedStringResource(@"Properties_Terms_WALastTimePasswordLocal");
    }
}
