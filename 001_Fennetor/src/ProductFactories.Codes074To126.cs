public static partial class ProductFactories
{
	private sealed partial class ComponentBuilder
	{
		/// <summary>
		/// Each factory builds a new analyzer on every call and keeps no reference to it, so the
		/// caller owns the instance and two calls never share state. None of them takes an
		/// argument, and the return type exposes only IProfileSearchStrategy, so callers cannot depend on
		/// the concrete class and it can be swapped here alone.
		/// </summary>
		internal IProfileSearchStrategy CreateSprocket()
		{
			// No try/catch surrounds any of these constructions, so an exception thrown by an
			// analyzer's constructor reaches whoever called the factory. A call that succeeds
			// never returns null, because new always yields an object.
			return new DefaultP2PAnalyzer();
		}

		/// <summary>
		/// The methods are internal members of a private nested class, so only code inside
		/// ProductFactories can call them, even though each returned analyzer may travel further
		/// once handed out.
		/// </summary>
		internal IProfileSearchStrategy CreateBracket()
		{
			return new ApplicationProfileScanner();
		}

		internal IProfileSearchStrategy CreateLantern()
		{
			return new VkimSqliteAnalyzer();
		}

		internal IProfileSearchStrategy CreateHarbor()
		{
			return new FaceTimeProfileAnalyzer();
		}

		internal IProfileSearchStrategy CreateMeadow()
		{
			return new HxStoreProfileAnalyzer();
		}

		internal IProfileSearchStrategy CreateRidge()
		{
			return new LocationdProfileAnalyzer();
		}

		internal IProfileSearchStrategy CreateSummit()
		{
			return new XabberRealmAnalyzer();
		}

		internal IProfileSearchStrategy CreateCanyon()
		{
			return new YellowProfileAnalyzer();
		}

		internal IProfileSearchStrategy CreatePrairie()
		{
			// Method names and concrete type names do not correspond, so read the return statement
			// to find which analyzer a factory yields: CreatePrairie yields ProfileFinder3, and
			// the digit in a method name such as CreateSpring2 matches nothing in the type it
			// returns.
			return new ProfileFinder3();
		}

		internal IProfileSearchStrategy CreateGlacier()
		{
			return new PageCacheAnalyzer();
		}

		internal IProfileSearchStrategy CreateTundra()
		{
			return new MessagesDatabaseAnalyzer();
		}

		internal IProfileSearchStrategy CreateDelta()
		{
			return new SnapAnalyzer();
		}

		internal IProfileSearchStrategy CreateEstuary()
		{
			return new CtChatAnalyzer();
		}

		internal IProfileSearchStrategy CreateFjord()
		{
			return new ContactsAnalyzer2();
		}

		internal IProfileSearchStrategy CreateGrove()
		{
			return new CacheFileAnalyzer();
		}

		internal IProfileSearchStrategy CreateHollow()
		{
			return new SafariAnalyzer();
		}

		internal IProfileSearchStrategy CreateMesa()
		{
			return new PuffinProfileSearcher();
		}

		internal IProfileSearchStrategy CreatePlateau()
		{
			return new DownloadRecordAnalyzer();
		}

		internal IProfileSearchStrategy CreateValley()
		{
			return new AriaStorageAnalyzer();
		}

		internal IProfileSearchStrategy CreateBasin()
		{
			return new CarboniteAnalyzer();
		}

		internal IProfileSearchStrategy CreateCove()
		{
			return new HistoryDbAnalyzer2();
		}

		internal IProfileSearchStrategy CreateReef()
		{
			return new SqliteDocListAnalyzer();
		}

		internal IProfileSearchStrategy CreateLagoon()
		{
			return new GbmChatAnalyzer();
		}

		internal IProfileSearchStrategy CreateIsle()
		{
			return new UserDbAnalyzer();
		}

		internal IProfileSearchStrategy CreateStrait()
		{
			return new ProfileFileAnalyzer2();
		}

		internal IProfileSearchStrategy CreateAtoll()
		{
			return new AppDbProfileReader();
		}

		internal IProfileSearchStrategy CreateShoal()
		{
			return new CacheAnalyzer2();
		}

		internal IProfileSearchStrategy CreateSound()
		{
			return new MessageExtractor();
		}

		internal IProfileSearchStrategy CreateBay()
		{
			return new SignalAnalyzer();
		}

		internal IProfileSearchStrategy CreateGulf()
		{
			return new ZangiProfileFinder();
		}

		internal IProfileSearchStrategy CreateInlet()
		{
			return new PlistProfileScanner();
		}

		/// <summary>
		/// CreateChannel2 and CreateChannelPair both build MsysProfileProvider, so the two entry
		/// points yield objects of the same type but, being separate calls to new, distinct
		/// instances. Pointing one of them at another class leaves the other unchanged.
		/// </summary>
		internal IProfileSearchStrategy CreateChannel2()
		{
			return new MsysProfileProvider();
		}

		internal IProfileSearchStrategy CreateChannelPair()
		{
			return new MsysProfileProvider();
		}

		internal IProfileSearchStrategy CreateCape()
		{
			return new LightspeedProfileAnalyzer();
		}

		internal IProfileSearchStrategy CreateCreek()
		{
			return new MessageBodyAnalyzer();
		}

		internal IProfileSearchStrategy CreateBrook()
		{
			// Here, and in CreatePond, CreateFalls and CreateMarsh, the concrete class has the
			// same name as the method's suffix, unlike the rest of the factories.
			return new Brook();
		}

		internal IProfileSearchStrategy CreateSpring2()
		{
			return new AccountPropertyProfile();
		}

		internal IProfileSearchStrategy CreatePond()
		{
			return new Pond();
		}

		internal IProfileSearchStrategy CreateLake()
		{
			return new IosConfideAnalyzer();
		}

		internal IProfileSearchStrategy CreateRiver()
		{
			return new HealthDatabaseAnalyzer();
		}

		internal IProfileSearchStrategy CreateStream()
		{
			return new WirelessProfileAnalyzer();
		}

		internal IProfileSearchStrategy CreateFalls()
		{
			return new Falls();
		}

		internal IProfileSearchStrategy CreateMarsh()
		{
			return new Marsh();
		}

		internal IProfileSearchStrategy CreateFen()
		{
			return new ScalarsProfile();
		}

		internal IProfileSearchStrategy CreateHeath()
		{
			return new WickrLocalSource();
		}

		internal IProfileSearchStrategy CreateCliff()
		{
			return new ProfileDescriptor();
		}

		internal IProfileSearchStrategy CreateDune()
		{
			// MessagingAnalyzer, MessageExtractor, MessageBodyAnalyzer and
			// MessagesDatabaseAnalyzer are separate classes behind CreateDune, CreateSound,
			// CreateCreek and CreateTundra. Swapping one for another here changes which strategy
			// every caller of that factory receives.
			return new MessagingAnalyzer();
		}

		internal IProfileSearchStrategy CreateOasis()
		{
			return new NotificationProfileAnalyzer();
		}

		internal IProfileSearchStrategy CreateGeyser()
		{
			return new ChatSecureYapProfileFinder();
		}

		internal IProfileSearchStrategy CreateCrater()
		{
			return new ArroyoProfileReader();
		}

		internal IProfileSearchStrategy CreateTarn()
		{
			return new DisabledLaunchdAnalyzer();
		}

		internal IProfileSearchStrategy CreateMound()
		{
			return new LaunchdAutorunAnalyzer();
		}

		internal IProfileSearchStrategy CreateKnoll()
		{
			// A new factory keeps the same shape as these: an internal, parameterless method that
			// returns a fresh instance as IProfileSearchStrategy. A class that does not implement
			// that interface will not compile in such a return statement.
			return new SyncHistoryProfile();
		}
	}
}
