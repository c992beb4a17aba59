public static partial class ProductFactories
{
  private sealed partial class ComponentBuilder
  {
    /// <summary>
    /// Each factory method here builds one concrete strategy with its parameterless constructor and
    /// returns it typed as IProfileSearchStrategy, so callers work only through the interface.
    /// Every call makes a new object, and nothing is cached, so two calls to the same method give
    /// two independent instances.
    /// </summary>
    internal IProfileSearchStrategy CreateVariant1()
    {
      // Construction reads no fields of ComponentBuilder, so these methods can be called in any
      // order relative to one another.
      return new NumericDatabaseSource();
    }

    internal IProfileSearchStrategy CreateVariant2()
    {
      return new ActivityProfileAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant3()
    {
      return new TinderDatabaseAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant4()
    {
      // The number in the method name is the only link between a caller's choice and the class
      // returned. Swapping two return types changes which strategy those callers receive, and the
      // compiler cannot catch it because every return has the same interface type.
      return new SqliteDatabaseAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant5()
    {
      return new ZaloHistoryAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant6()
    {
      // Variant 6 builds a different class from variant 3, so the two are not interchangeable even
      // though their names look alike.
      return new Tinder2SqliteAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant7()
    {
      // There is no try/catch here, so an exception thrown by a constructor passes straight to
      // whoever asked for the variant.
      return new MessagingAnalyzer2();
    }

    internal IProfileSearchStrategy CreateVariant8()
    {
      return new ZelloAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant9()
    {
      return new TorrentProfileAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant10()
    {
      return new Ed2kArtifactAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant11()
    {
      return new SearchDataAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant12()
    {
      return new LinkFileScanner();
    }

    internal IProfileSearchStrategy CreateVariant13()
    {
      return new ThumbnailAnalyzer();
    }

    /// <summary>
    /// Variant 13 and this method both return ThumbnailAnalyzer as separate new instances. Editing
    /// the type in one of them leaves the other unchanged.
    /// </summary>
    internal IProfileSearchStrategy CreateAltVariant13()
    {
      return new ThumbnailAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant14()
    {
      // The namespace-qualified name fixes which ShareFileProfileSearcher is built. With the bare
      // name, the using directives in scope would decide which type it binds to.
      return new EvidenceCenter.Analyzers.P2P.ShareFileProfileSearcher();
    }

    internal IProfileSearchStrategy CreateVariant15()
    {
      return new SkypeCacheCollector();
    }

    internal IProfileSearchStrategy CreateVariant16()
    {
      return new RichNoteProfileAnalyzer2();
    }

    internal IProfileSearchStrategy CreateVariant17()
    {
      return new WifiAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant18()
    {
      return new NetworkIdentificationAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant19()
    {
      return new WifiConfigAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant20()
    {
      return new AirportPreferencesAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant21()
    {
      return new MsgAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant22()
    {
      return new DbStructProvider();
    }

    internal IProfileSearchStrategy CreateVariant23()
    {
      return new ProfileFinder4();
    }

    internal IProfileSearchStrategy CreateVariant24()
    {
      return new PlistProfileAnalyzer3();
    }

    internal IProfileSearchStrategy CreateVariant25()
    {
      return new UberCacheAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant26()
    {
      return new NotificationScanner();
    }

    internal IProfileSearchStrategy CreateVariant27()
    {
      // The Fennetor.A qualifier selects the MessengerProfileAnalyzer in that namespace, not
      // whatever the bare name would resolve to in this file's scope.
      return new Fennetor.A.MessengerProfileAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant28()
    {
      return new ImoFriendsProfileSource();
    }

    internal IProfileSearchStrategy CreateVariant29()
    {
      return new SolBrowserProfiles();
    }

    internal IProfileSearchStrategy CreateVariant30()
    {
      return new PrefetchFileScanner();
    }

    internal IProfileSearchStrategy CreateVariant31()
    {
      return new ImoProfileAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant32()
    {
      return new MboxAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant33()
    {
      return new HeyTellAnalyzer2();
    }

    internal IProfileSearchStrategy CreateVariant34()
    {
      return new DolphinBrowserAnalyzer2();
    }

    internal IProfileSearchStrategy CreateVariant35()
    {
      return new BrowserProfileFinder3();
    }

    internal IProfileSearchStrategy CreateVariant36()
    {
      return new PaltalkProfileAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant37()
    {
      return new MxBrowserProfileSearcher();
    }

    internal IProfileSearchStrategy CreateVariant38()
    {
      return new MercuryProfileSearcher();
    }

    internal IProfileSearchStrategy CreateVariant39()
    {
      return new HistoryDbProfileSearcher();
    }

    internal IProfileSearchStrategy CreateVariant40()
    {
      return new GigaTribeDownloadsAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant41()
    {
      return new ProfileScanner5();
    }

    internal IProfileSearchStrategy CreateVariant42()
    {
      return new EvernoteProfileFinder2();
    }

    internal IProfileSearchStrategy CreateVariant43()
    {
      return new AddressBookAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant44()
    {
      return new SnapshotCloudAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant45()
    {
      return new DatabaseAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant46()
    {
      return new CoreDataStoreAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant47()
    {
      // This returns a different class from variant 5, so choosing between the two picks a
      // different strategy type.
      return new ZaloProfileAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant48()
    {
      return new MailCacheAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant49()
    {
      return new ZChatAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant50()
    {
      return new TumblrAnalyzer();
    }

    internal IProfileSearchStrategy CreateVariant51()
    {
      return new ParticipationChatAnalyzer();
    }

    /// <summary>
    /// This is the last method in this part. A new variant follows the same shape: another numbered
    /// method returning a fresh instance through the interface.
    /// </summary>
    internal IProfileSearchStrategy CreateVariant52()
    {
      return new DirectoryFileAnalyzer();
    }
  }
}
