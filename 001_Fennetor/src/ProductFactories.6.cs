using Fennetor.B;
using Fennetor.CaseEntity;
using Fennetor.CaseEntity.BinaryAnalytics;

public static partial class ProductFactories
{
    private sealed partial class ComponentBuilder
    {
        /// <summary>
        /// Every builder here constructs a new analyzer on each call and caches nothing, so a
        /// caller that needs one shared analyzer must keep the returned reference itself. Results
        /// are typed only as IProfileSource, so callers reach each analyzer just through that
        /// interface.
        /// </summary>
        internal IProfileSource BuildPrimaryNode()
        {
            return new BusinessChatAnalyzer();
        }

        internal IProfileSource BuildSecondaryNode()
        {
            return new StandardChatAnalyzer();
        }

        internal IProfileSource BuildTertiaryNode()
        {
            return new ProfileFileAnalyzer();
        }

        internal IProfileSource BuildQuaternaryNode()
        {
            return new AllTrailsAnalyzer();
        }

        internal IProfileSource BuildQuinaryNode()
        {
            return new WebSessionsDbAnalyzer();
        }

        internal IProfileSource BuildSenaryNode()
        {
            return new PhotosLibraryAnalyzer();
        }

        internal IProfileSource BuildSeptenaryNode()
        {
            return new YallaProfileSearch();
        }

        internal IProfileSource BuildOctonaryNode()
        {
            return new ZoomProfileAnalyzer();
        }

        internal IProfileSource BuildNonaryNode()
        {
            return new SdocProfileAnalyzer();
        }

        /// <summary>
        /// Builds the same analyzer type as BuildTertiaryNode; each call still yields its own
        /// instance, so results from the two builders share no instance fields.
        /// </summary>
        internal IProfileSource BuildDecimalNode()
        {
            return new ProfileFileAnalyzer();
        }

        internal IProfileSource BuildUndecimalNode()
        {
            return new ConsolidatedDatabaseAnalyzer();
        }

        /// <summary>
        /// The same analyzer type is also returned by BuildTricosaNode and BuildAlphaTwoNode; each
        /// call makes a separate instance.
        /// </summary>
        internal IProfileSource BuildDuodecimalNode()
        {
            return new ProductMike();
        }

        internal IProfileSource BuildTridecimalNode()
        {
            return new ActivityHistoryProfileFinder();
        }

        internal IProfileSource BuildTetradecimalNode()
        {
            return new ProductGolf();
        }

        internal IProfileSource BuildPentadecimalNode()
        {
            return new MessengerAnalyzer();
        }

        internal IProfileSource BuildHexadecimalNode()
        {
            return new XmlProfileAnalyzer();
        }

        internal IProfileSource BuildSeptadecimalNode()
        {
            return new SangoPreferencesProfileAnalyzer();
        }

        internal IProfileSource BuildOctadecimalNode()
        {
            return new MessageDatabaseAnalyzer();
        }

        internal IProfileSource BuildNonadecimalNode()
        {
            return new HeuristicProfileAnalyzer();
        }

        internal IProfileSource BuildIcosanodeNode()
        {
            return new GraphServiceCacheAnalyzer();
        }

        internal IProfileSource BuildHenicosaNode()
        {
            return new PreferencesXmlAnalyzer();
        }

        internal IProfileSource BuildDocosaNode()
        {
            return new BluetoothOppProfile();
        }

        /// <summary>
        /// Same analyzer type as BuildDuodecimalNode and BuildAlphaTwoNode, again a fresh instance
        /// per call.
        /// </summary>
        internal IProfileSource BuildTricosaNode()
        {
            return new ProductMike();
        }

        internal IProfileSource BuildTetracosaNode()
        {
            return new TimeMachineAnalyzer();
        }

        internal IProfileSource BuildAlphaNode()
        {
            return new AltEncryptLogProfile();
        }

        internal IProfileSource BuildBetaNode()
        {
            return new ChatProfileSource();
        }

        internal IProfileSource BuildGammaNode()
        {
            return new EncryptLogProfile();
        }

        internal IProfileSource BuildDeltaNode()
        {
            return new MissionProfileProvider();
        }

        internal IProfileSource BuildEpsilonNode()
        {
            return new DefaultDroneProfileLoader();
        }

        internal IProfileSource BuildZetaNode()
        {
            return new ScanDroneProfileLoader();
        }

        internal IProfileSource BuildEtaNode()
        {
            return new FlightLogProfileSearcher();
        }

        internal IProfileSource BuildThetaNode()
        {
            return new DroneProfileSearcher();
        }

        internal IProfileSource BuildIotaNode()
        {
            return new SqliteDroneProfileSource();
        }

        internal IProfileSource BuildKappaNode()
        {
            return new MessengerSdkAnalyzer();
        }

        internal IProfileSource BuildLambdaNode()
        {
            return new DroneProfileScanner();
        }

        internal IProfileSource BuildMuNode()
        {
            return new DigitNamedFileProfile();
        }

        internal IProfileSource BuildNuNode()
        {
            return new PlistProfileAnalyzer2();
        }

        internal IProfileSource BuildXiNode()
        {
            return new DatabaseDroneProfile();
        }

        internal IProfileSource BuildOmicronNode()
        {
            return new DataFlashFolderProfile();
        }

        internal IProfileSource BuildPiNode()
        {
            return new FlybySqliteProfile();
        }

        internal IProfileSource BuildRhoNode()
        {
            return new FlybyDatabaseProfile();
        }

        internal IProfileSource BuildSigmaNode()
        {
            return new PrivacySafeProfileAnalyzer();
        }

        internal IProfileSource BuildTauNode()
        {
            return new DjiGoV4ProfileSource();
        }

        internal IProfileSource BuildUpsilonNode()
        {
            return new FileMatchAnalyzer();
        }

        internal IProfileSource BuildPhiNode()
        {
            return new AppIntentProfileScanner();
        }

        internal IProfileSource BuildChiNode()
        {
            return new VideoProfileScanner();
        }

        internal IProfileSource BuildPsiNode()
        {
            return new ImageProfileScanner();
        }

        internal IProfileSource BuildOmegaNode()
        {
            return new AudioProfileScanner();
        }

        /// <summary>
        /// Same analyzer type as BuildDuodecimalNode and BuildTricosaNode, again a fresh instance
        /// per call.
        /// </summary>
        internal IProfileSource BuildAlphaTwoNode()
        {
            return new ProductMike();
        }

        /// <summary>
        /// Nothing in this class picks or orders the builders, so the calling code alone decides
        /// which analyzers run and in what sequence.
        /// </summary>
        internal IProfileSource BuildLeafNode()
        {
            return new FolderProfileSearcher();
        }

        /// <summary>
        /// Reads the field as it stands with no null check, so a null entry throws
        /// NullReferenceException instead of yielding a default value.
        /// </summary>
        internal int ResolveLinkValue(Entry entry)
        {
            return entry.l;
        }
    }
}
