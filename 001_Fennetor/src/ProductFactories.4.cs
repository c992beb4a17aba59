public static partial class ProductFactories
{
	private sealed partial class ComponentBuilder
	{
		/// <summary>
		/// Each factory builds a new analyzer on every call and keeps no reference to it, so the
		/// caller owns the instance and two calls never share state. None of them takes an
		/// argument, and the return type exposes only IProfileSource, so callers cannot depend on
		/// the concrete class and it can be swapped here alone.
		/// </summary>
		internal IProfileSource CreateSprocket()
		{
			return new DefaultP2PAnalyzer();
		}

		internal IProfileSource CreateBracket()
		{
			return new HistoryCollectionProfile();
		}

		internal IProfileSource CreateLantern()
		{
			return new VkimSqliteAnalyzer();
		}

		internal IProfileSource CreateHarbor()
		{
			return new FaceTimeProfileAnalyzer();
		}

		internal IProfileSource CreateMeadow()
		{
			return new HxStoreProfileAnalyzer();
		}

		internal IProfileSource CreateRidge()
		{
			return new LocationdProfileAnalyzer();
		}

		internal IProfileSource CreateSummit()
		{
			return new XabberRealmAnalyzer();
		}

		internal IProfileSource CreateCanyon()
		{
			return new YellowProfileAnalyzer();
		}

		internal IProfileSource CreatePrairie()
		{
			return new ProfileFinder3();
		}

		internal IProfileSource CreateGlacier()
		{
			return new PageCacheAnalyzer();
		}

		internal IProfileSource CreateTundra()
		{
			return new MessagesDatabaseAnalyzer();
		}

		internal IProfileSource CreateDelta()
		{
			return new SnapAnalyzer();
		}

		internal IProfileSource CreateEstuary()
		{
			return new CtChatAnalyzer();
		}

		internal IProfileSource CreateFjord()
		{
			return new ContactsAnalyzer2();
		}

		internal IProfileSource CreateGrove()
		{
			return new CacheFileAnalyzer();
		}

		internal IProfileSource CreateHollow()
		{
			return new SafariAnalyzer();
		}

		internal IProfileSource CreateMesa()
		{
			return new PuffinProfileSearcher();
		}

		internal IProfileSource CreatePlateau()
		{
			return new DownloadRecordAnalyzer();
		}

		internal IProfileSource CreateValley()
		{
			return new AriaStorageAnalyzer();
		}

		internal IProfileSource CreateBasin()
		{
			return new CarboniteAnalyzer();
		}

		internal IProfileSource CreateCove()
		{
			return new HistoryDbAnalyzer2();
		}

		internal IProfileSource CreateReef()
		{
			return new SqliteDocListAnalyzer();
		}

		internal IProfileSource CreateLagoon()
		{
			return new GbmChatAnalyzer();
		}

		internal IProfileSource CreateIsle()
		{
			return new UserDbAnalyzer();
		}

		internal IProfileSource CreateStrait()
		{
			return new ProfileFileAnalyzer2();
		}

		internal IProfileSource CreateAtoll()
		{
			return new AppDbProfileReader();
		}

		internal IProfileSource CreateShoal()
		{
			return new CacheAnalyzer2();
		}

		internal IProfileSource CreateSound()
		{
			return new MessageExtractor();
		}

		internal IProfileSource CreateBay()
		{
			return new SignalAnalyzer();
		}

		internal IProfileSource CreateGulf()
		{
			return new ZangiProfileFinder();
		}

		internal IProfileSource CreateInlet()
		{
			return new PlistProfileScanner();
		}

		/// <summary>
		/// This method and CreateChannelPair construct the same type. Each call still yields its
		/// own separate object, so changing one method's return type leaves the other untouched.
		/// </summary>
		internal IProfileSource CreateChannel2()
		{
			return new MsysProfileProvider();
		}

		/// <summary>
		/// This returns the same type as CreateChannel2, but as a separate instance. Code keyed by
		/// these two entries therefore receives two distinct objects, never a shared one.
		/// </summary>
		internal IProfileSource CreateChannelPair()
		{
			return new MsysProfileProvider();
		}

		internal IProfileSource CreateCape()
		{
			return new LightspeedProfileAnalyzer();
		}

		internal IProfileSource CreateCreek()
		{
			return new MessageBodyAnalyzer();
		}

		/// <summary>
		/// Brook, Pond, Falls and Marsh are constructed under their own type names with no wrapper,
		/// like every other entry here.
		/// </summary>
		internal IProfileSource CreateBrook()
		{
			return new Brook();
		}

		internal IProfileSource CreateSpring2()
		{
			return new AccountPropertyProfile();
		}

		internal IProfileSource CreatePond()
		{
			return new Pond();
		}

		internal IProfileSource CreateLake()
		{
			return new IosConfideAnalyzer();
		}

		internal IProfileSource CreateRiver()
		{
			return new HealthDatabaseAnalyzer();
		}

		internal IProfileSource CreateStream()
		{
			return new WirelessProfileAnalyzer();
		}

		internal IProfileSource CreateFalls()
		{
			return new Falls();
		}

		internal IProfileSource CreateMarsh()
		{
			return new Marsh();
		}

		internal IProfileSource CreateFen()
		{
			return new ScalarsProfile();
		}

		internal IProfileSource CreateHeath()
		{
			return new WickrLocalSource();
		}

		internal IProfileSource CreateCliff()
		{
			return new ProfileDescriptor();
		}

		internal IProfileSource CreateDune()
		{
			return new MessagingAnalyzer();
		}

		internal IProfileSource CreateOasis()
		{
			return new NotificationProfileAnalyzer();
		}

		internal IProfileSource CreateGeyser()
		{
			return new ChatSecureYapProfileFinder();
		}

		internal IProfileSource CreateCrater()
		{
			return new ArroyoProfileReader();
		}

		internal IProfileSource CreateTarn()
		{
			return new DisabledLaunchdAnalyzer();
		}

		internal IProfileSource CreateMound()
		{
			return new LaunchdAutorunAnalyzer();
		}

		internal IProfileSource CreateKnoll()
		{
			return new SyncHistoryProfile();
		}
	}
}
