/*
 * Holds the settings an acquisition wizard works with: the chosen acquisition type plus separate
 * option objects for cloud, disk imager, Tableau imager, SIM card and several mobile chipset or
 * platform acquisitions. The mobile acquisition type is not stored; it is read each time from
 * whichever mobile option object is set. The connection type is then derived from that mobile type
 * on first read and cached. The Ensure methods create a missing option object before callers fill
 * it in, and Clear drops the ten option objects while keeping the acquisition type.
 */
using EvidenceCenter.Base.Acquisition.Mobile;
using EvidenceCenter.Base.UI.Options.Acquisition.Cloud;
using EvidenceCenter.Base.UI.Options.Acquisition.Mobile;
using EvidenceCenter.Options.Acquisition;
using System;

namespace EvidenceCenter.Base.UI.Options.Acquisition
{
  [Serializable]
  public class AcquisitionWizardOptions : BaseWindowOptions, IAcquisitionSettings
  {
    #region Variables

    private CloudImagerOptions _cloudOptions;
    /// <summary>
    /// None here means the connection type has not been derived yet, so the getter computes it on
    /// the next read.
    /// </summary>
    private MobileConnectionType _mobileAcquisitionConnectionType;

    private AcquisitionType _acquisitionType = AcquisitionType.None;

    #endregion

    #region Properties

    public CloudImagerOptions CloudOptions
    {
      // Never returns null: a missing value, including one left by Clear, is replaced on read by a
      // new CloudImagerOptions(true).
      get { return _cloudOptions ?? ( _cloudOptions = new CloudImagerOptions( true ) ); }
      set { _cloudOptions = value; }
    }

    public AcquisitionType AcquisitionType
    {
      get { return _acquisitionType; }
      set { _acquisitionType = value; }
    }

    public MobileConnectionType MobileAcquisitionConnectionType
    {
      get
      {
        // Only recomputed while the cached value is None; once it holds a real type, later changes
        // to AcquisitionType or the vendor options do not update it unless the setter resets it.
        // Example: with a Mobile acquisition and Android options set, the Android type is
        // converted once and then kept.
        return _mobileAcquisitionConnectionType == MobileConnectionType.None
          ? ( _mobileAcquisitionConnectionType = _acquisitionType == AcquisitionType.Mobile
            || _acquisitionType == AcquisitionType.RemoteMobile
              ? BaseEnumConverterHelper.ToConnectionType( MobileAcquisitionType )
              : MobileConnectionType.None )
          : _mobileAcquisitionConnectionType;
      }
      set { _mobileAcquisitionConnectionType = value; }
    }

    public MobileAcquisitionType MobileAcquisitionType
    {
      get
      {
        // Precedence follows this chain: if both Android and Apple options are set, the Android
        // type is returned, because the first operand that yields a value wins.
        if( AcquisitionType == AcquisitionType.Mobile
            || AcquisitionType == AcquisitionType.RemoteMobile )
          return AndroidAcquisitionOptions?.AndroidAcquisitionType
                 ?? AppleAcquisitionOptions?.AppleAcquisitionType
                 ?? MediatekAcquisitionOptions?.MediatekAcquisitionType
                 ?? QualcommAcquisitionOptions?.QualcommAcquisitionType
                 ?? KirinAcquisitionOptions?.KirinAcquisitionType
                 ?? SpreadtrumAcquisitionOptions?.SpreadtrumAcquisitionType
                 ?? SimCardAcquisitionOptions?.SimCardAcquisitionMethodType
                 ?? MobileAcquisitionType.None;

        // A SIM reader acquisition consults only the SIM card options and ignores any phone
        // options that are still set.
        if( AcquisitionType == AcquisitionType.SimReader )
          return SimCardAcquisitionOptions?.SimCardAcquisitionMethodType ?? MobileAcquisitionType.None;

        return MobileAcquisitionType.None;
      }
    }

    public DiskImagerProcessOptions DiskImagerOptions { get; set; }
    public TableauImagerOptions TableauImagerOptions { get; set; }
    public SimCardAcquisitionOptions SimCardAcquisitionOptions { get; set; }

    #region Android & Apple

    public AndroidAcquisitionOptions AndroidAcquisitionOptions { get; set; }
    public AppleAcquisitionOptions AppleAcquisitionOptions { get; set; }

    #endregion

    #region Qualcomm & MTK

    public MediatekAcquisitionOptions MediatekAcquisitionOptions { get; set; }
    public QualcommAcquisitionOptions QualcommAcquisitionOptions { get; set; }
    public KirinAcquisitionOptions KirinAcquisitionOptions { get; set; }
    public SpreadtrumAcquisitionOptions SpreadtrumAcquisitionOptions { get; set; }

    #endregion

    #endregion

    #region Constructors

    public AcquisitionWizardOptions()
    {
    }

    public AcquisitionWizardOptions( Boolean isDefault )
      : base( isDefault )
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Creates defaults only when absent, so settings already entered are kept.
    /// </summary>
    public void EnsureDiskImagerOptionsInitialized()
    {
      if( DiskImagerOptions == null )
        DiskImagerOptions = new DiskImagerProcessOptions();
    }

    public void EnsureTableauImagerOptionsInitialized()
    {
      if( TableauImagerOptions == null )
        TableauImagerOptions = new TableauImagerOptions();
    }

    public void EnsureSimCardAcquisitionOptionsInitialized()
    {
      if( SimCardAcquisitionOptions == null )
        SimCardAcquisitionOptions = new SimCardAcquisitionOptions();
    }

    /// <summary>
    /// Leaves AcquisitionType and the cached connection type untouched, and CloudOptions comes back
    /// as a new default object on its next read.
    /// </summary>
    public virtual void Clear()
    {
      CloudOptions = null;
      DiskImagerOptions = null;
      TableauImagerOptions = null;
      AndroidAcquisitionOptions = null;
      AppleAcquisitionOptions = null;
      MediatekAcquisitionOptions = null;
      QualcommAcquisitionOptions = null;
      KirinAcquisitionOptions = null;
      SpreadtrumAcquisitionOptions = null;
      SimCardAcquisitionOptions = null;
    }

    #endregion
  }
}
