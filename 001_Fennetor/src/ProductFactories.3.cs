public static partial class ProductFactories
{
  private sealed partial class ComponentBuilder
  {
    /// <summary>
    /// Every factory here builds a new object on each call and keeps no reference to it. The caller
    /// owns the result, and repeated calls never share parser or scanner state.
    /// </summary>
    internal IProfileSource CreateVariant1()
    {
      return new NumericDatabaseSource();
    }

    internal IProfileSource CreateVariant2()
    {
      return new ActivityProfileAnalyzer();
    }

    internal IProfileSource CreateVariant3()
    {
      return new TinderDatabaseAnalyzer();
    }

    internal IProfileSource CreateVariant4()
    {
      return new SqliteDatabaseAnalyzer();
    }

    internal IProfileSource CreateVariant5()
    {
      return new ZaloHistoryAnalyzer();
    }

    internal IProfileSource CreateVariant6()
    {
      return new Tinder2SqliteAnalyzer();
    }

    internal IProfileSource CreateVariant7()
    {
      return new MessagingAnalyzer2();
    }

    internal IProfileSource CreateVariant8()
    {
      return new ZelloAnalyzer();
    }

    internal IProfileSource CreateVariant9()
    {
      return new TorrentProfileAnalyzer();
    }

    internal IProfileSource CreateVariant10()
    {
      return new Ed2kArtifactAnalyzer();
    }

    internal IProfileSource CreateVariant11()
    {
      return new SearchDataAnalyzer();
    }

    internal IProfileSource CreateVariant12()
    {
      return new LinkFileScanner();
    }

    /// <summary>
    /// This factory and CreateAltVariant13 both build a ThumbnailAnalyzer. Changing the type
    /// returned here does not change the other entry point, so edit both if they are meant to stay
    /// alike.
    /// </summary>
    internal IProfileSource CreateVariant13()
    {
      return new ThumbnailAnalyzer();
    }

    /// <summary>
    /// This builds the same analyzer type as CreateVariant13 but as its own instance. Objects from
    /// the two entry points never share state, even within one run.
    /// </summary>
    internal IProfileSource CreateAltVariant13()
    {
      return new ThumbnailAnalyzer();
    }

    internal IProfileSource CreateVariant14()
    {
      return new ShareFileProfileSearcher();
    }

    internal IProfileSource CreateVariant15()
    {
      return new SkypeCacheCollector();
    }

    internal IProfileSource CreateVariant16()
    {
      return new RichNoteProfileAnalyzer2();
    }

    internal IProfileSource CreateVariant17()
    {
      return new WifiAnalyzer();
    }

    internal IProfileSource CreateVariant18()
    {
      return new NetworkIdentificationAnalyzer();
    }

    internal IProfileSource CreateVariant19()
    {
      return new WifiConfigAnalyzer();
    }

    internal IProfileSource CreateVariant20()
    {
      return new Variant20();
    }

    internal IProfileSource CreateVariant21()
    {
      return new MsgAnalyzer();
    }

    internal IProfileSource CreateVariant22()
    {
      return new DbStructProvider();
    }

    internal IProfileSource CreateVariant23()
    {
      return new ProfileFinder4();
    }

    internal IProfileSource CreateVariant24()
    {
      return new PlistProfileAnalyzer3();
    }

    internal IProfileSource CreateVariant25()
    {
      return new UberCacheAnalyzer();
    }

    internal IProfileSource CreateVariant26()
    {
      return new NotificationScanner();
    }

    internal IProfileSource CreateVariant27()
    {
      return new MessengerProfileScanner();
    }

    internal IProfileSource CreateVariant28()
    {
      return new ImoFriendsProfileSource();
    }

    internal IProfileSource CreateVariant29()
    {
      return new SolBrowserProfiles();
    }

    internal IProfileSource CreateVariant30()
    {
      return new PrefetchFileScanner();
    }

    internal IProfileSource CreateVariant31()
    {
      return new ImoProfileAnalyzer();
    }

    internal IProfileSource CreateVariant32()
    {
      return new MboxAnalyzer();
    }

    internal IProfileSource CreateVariant33()
    {
      return new HeyTellAnalyzer2();
    }

    internal IProfileSource CreateVariant34()
    {
      return new DolphinBrowserAnalyzer2();
    }

    internal IProfileSource CreateVariant35()
    {
      return new BrowserProfileFinder3();
    }

    internal IProfileSource CreateVariant36()
    {
      return new PaltalkProfileAnalyzer();
    }

    internal IProfileSource CreateVariant37()
    {
      return new MxBrowserProfileSearcher();
    }

    internal IProfileSource CreateVariant38()
    {
      return new MercuryProfileSearcher();
    }

    internal IProfileSource CreateVariant39()
    {
      return new HistoryDbProfileSearcher();
    }

    internal IProfileSource CreateVariant40()
    {
      return new GigaTribeDownloadsAnalyzer();
    }

    internal IProfileSource CreateVariant41()
    {
      return new ProfileScanner5();
    }

    internal IProfileSource CreateVariant42()
    {
      return new EvernoteProfileFinder2();
    }

    internal IProfileSource CreateVariant43()
    {
      return new AddressBookAnalyzer();
    }

    internal IProfileSource CreateVariant44()
    {
      return new SnapshotCloudAnalyzer();
    }

    internal IProfileSource CreateVariant45()
    {
      return new DatabaseAnalyzer();
    }

    internal IProfileSource CreateVariant46()
    {
      return new CoreDataStoreAnalyzer();
    }

    internal IProfileSource CreateVariant47()
    {
      return new ZaloProfileAnalyzer();
    }

    internal IProfileSource CreateVariant48()
    {
      return new MailCacheAnalyzer();
    }

    internal IProfileSource CreateVariant49()
    {
      return new ZChatAnalyzer();
    }

    internal IProfileSource CreateVariant50()
    {
      return new TumblrAnalyzer();
    }

    internal IProfileSource CreateVariant51()
    {
      return new ParticipationChatAnalyzer();
    }

    internal IProfileSource CreateVariant52()
    {
      return new DirectoryFileAnalyzer();
    }
  }
}
