
public static partial class ProductFactories
{
    private sealed partial class ComponentBuilder
    {
        /// <summary>
        /// Every builder here constructs a new analyzer on each call and caches nothing, so a
        /// caller that needs one shared analyzer must keep the returned reference itself. Results
        /// are typed only as IProfileSearchStrategy, so callers reach each analyzer just through that
        /// interface.
        /// </summary>
        internal IProfileSearchStrategy BuildPrimaryNode()
        {
            return new BusinessChatAnalyzer();
        }

        internal IProfileSearchStrategy BuildSecondaryNode()
        {
            return new StandardChatAnalyzer();
        }

        internal IProfileSearchStrategy BuildTertiaryNode()
        {
            return new ProfileFileAnalyzer();
        }

        internal IProfileSearchStrategy BuildQuaternaryNode()
        {
            return new AllTrailsAnalyzer();
        }

        internal IProfileSearchStrategy BuildQuinaryNode()
        {
            return new WebSessionsDbAnalyzer();
        }

        internal IProfileSearchStrategy BuildSenaryNode()
        {
            return new PhotosLibraryAnalyzer();
        }

        internal IProfileSearchStrategy BuildSeptenaryNode()
        {
            return new YallaProfileSearch();
        }

        internal IProfileSearchStrategy BuildOctonaryNode()
        {
            return new ZoomProfileAnalyzer();
        }

        internal IProfileSearchStrategy BuildNonaryNode()
        {
            return new SdocProfileAnalyzer();
        }

        /// <summary>
        /// Builds the same analyzer type as BuildTertiaryNode; each call still yields its own
        /// instance, so results from the two builders share no instance fields.
        /// </summary>
        internal IProfileSearchStrategy BuildDecimalNode()
        {
            return new ProfileFileAnalyzer();
        }

        internal IProfileSearchStrategy BuildUndecimalNode()
        {
            return new ConsolidatedDatabaseAnalyzer();
        }

#if PLACEHOLDER_FACTORIES
        /// <summary>
        /// The same analyzer type is also returned by BuildTricosaNode and BuildAlphaTwoNode; each
        /// call makes a separate instance.
        /// </summary>
        internal IProfileSearchStrategy BuildDuodecimalNode()
        {
            return new ProductMike();
        }
#endif

        internal IProfileSearchStrategy BuildTridecimalNode()
        {
            return new ActivityHistoryProfileFinder();
        }

#if PLACEHOLDER_FACTORIES
        internal IProfileSearchStrategy BuildTetradecimalNode()
        {
            return new ProductGolf();
        }
#endif

        internal IProfileSearchStrategy BuildPentadecimalNode()
        {
            return new MessengerAnalyzer();
        }

        internal IProfileSearchStrategy BuildHexadecimalNode()
        {
            return new XmlProfileAnalyzer();
        }

        internal IProfileSearchStrategy BuildSeptadecimalNode()
        {
            return new SangoPreferencesProfileAnalyzer();
        }

        internal IProfileSearchStrategy BuildOctadecimalNode()
        {
            return new MessageDatabaseAnalyzer();
        }

        internal IProfileSearchStrategy BuildNonadecimalNode()
        {
            return new HeuristicProfileAnalyzer();
        }

        internal IProfileSearchStrategy BuildIcosanodeNode()
        {
            return new GraphServiceCacheAnalyzer();
        }

        internal IProfileSearchStrategy BuildHenicosaNode()
        {
            return new PreferencesXmlAnalyzer();
        }

        internal IProfileSearchStrategy BuildDocosaNode()
        {
            return new BluetoothProfileAnalyzer();
        }

#if PLACEHOLDER_FACTORIES
        /// <summary>
        /// Same analyzer type as BuildDuodecimalNode and BuildAlphaTwoNode, again a fresh instance
        /// per call.
        /// </summary>
        internal IProfileSearchStrategy BuildTricosaNode()
        {
            return new ProductMike();
        }
#endif

        internal IProfileSearchStrategy BuildTetracosaNode()
        {
            return new TimeMachineAnalyzer();
        }

        internal IProfileSearchStrategy BuildAlphaNode()
        {
            return new AltEncryptLogProfile();
        }

        internal IProfileSearchStrategy BuildBetaNode()
        {
            return new ChatProfileSource();
        }

        internal IProfileSearchStrategy BuildGammaNode()
        {
            return new EncryptLogProfile();
        }

        internal IProfileSearchStrategy BuildDeltaNode()
        {
            return new MissionProfileProvider();
        }

        internal IProfileSearchStrategy BuildEpsilonNode()
        {
            return new DefaultDroneProfileLoader();
        }

        internal IProfileSearchStrategy BuildZetaNode()
        {
            return new ScanDroneProfileLoader();
        }

        internal IProfileSearchStrategy BuildEtaNode()
        {
            return new FlightLogProfileSearcher();
        }

        internal IProfileSearchStrategy BuildThetaNode()
        {
            return new DroneProfileSearcher();
        }

        internal IProfileSearchStrategy BuildIotaNode()
        {
            return new SqliteDroneProfileSource();
        }

        internal IProfileSearchStrategy BuildKappaNode()
        {
            return new MessengerSdkAnalyzer();
        }

        internal IProfileSearchStrategy BuildLambdaNode()
        {
            return new DroneProfileScanner();
        }

        internal IProfileSearchStrategy BuildMuNode()
        {
            return new DigitNamedFileProfile();
        }

        internal IProfileSearchStrategy BuildNuNode()
        {
            return new PlistProfileAnalyzer2();
        }

        internal IProfileSearchStrategy BuildXiNode()
        {
            return new DatabaseDroneProfile();
        }

        internal IProfileSearchStrategy BuildOmicronNode()
        {
            return new DataFlashFolderProfile();
        }

        internal IProfileSearchStrategy BuildPiNode()
        {
            return new FlybySqliteProfile();
        }

        internal IProfileSearchStrategy BuildRhoNode()
        {
            return new FlybyDatabaseProfile();
        }

        internal IProfileSearchStrategy BuildSigmaNode()
        {
            return new PrivacySafeProfileAnalyzer();
        }

        internal IProfileSearchStrategy BuildTauNode()
        {
            return new DjiGoV4ProfileSource();
        }

        internal IProfileSearchStrategy BuildUpsilonNode()
        {
            return new FileMatchAnalyzer();
        }

        internal IProfileSearchStrategy BuildPhiNode()
        {
            return new AppIntentProfileScanner();
        }

        internal IProfileSearchStrategy BuildChiNode()
        {
            return new VideoProfileScanner();
        }

        internal IProfileSearchStrategy BuildPsiNode()
        {
            return new ImageProfileScanner();
        }

        internal IProfileSearchStrategy BuildOmegaNode()
        {
            return new AudioProfileScanner();
        }

#if PLACEHOLDER_FACTORIES
        /// <summary>
        /// Same analyzer type as BuildDuodecimalNode and BuildTricosaNode, again a fresh instance
        /// per call.
        /// </summary>
        internal IProfileSearchStrategy BuildAlphaTwoNode()
        {
            return new ProductMike();
        }
#endif

        /// <summary>
        /// Nothing in this class picks or orders the builders, so the calling code alone decides
        /// which analyzers run and in what sequence.
        /// </summary>
        internal IProfileSearchStrategy BuildLeafNode()
        {
            return new FolderProfileSearcher();
        }

        /// <summary>
        /// Reads the field as it stands with no null check, so a null entry throws
        /// NullReferenceException instead of yielding a default value.
        /// </summary>
        internal int ResolveLinkValue(Entry entry)
        {
            return entry.Code;
        }
    }
}
