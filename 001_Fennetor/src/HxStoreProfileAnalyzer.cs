/*
 * Describes a mail-profile searcher for the Windows Live Mail app with a fixed analyzer version.
 * Its search heuristic combines two filename-based criteria. Only the first criterion also
 * requires the file's stream to pass a compound-file signature check. The display name always
 * comes from the base DisplayName, whatever file is found.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.DataModel;
using System;
using Fennetor.Core;
using Fennetor.IO;

internal sealed class HxStoreProfileAnalyzer : MailProfileSearcherBase
{
   private const string StoreVolumeFileName = "store.vol";
   public const string HxStoreFileName = "HxStore.hxd";

   /// <summary>
   /// A new combined heuristic, with fresh validator lists, is built each time this property is
   /// read.
   /// </summary>
   public override ProfileSearchHeuristic ProfileSearchHeuristic
   {
      get
      {
         int num = 5;
         ProfileSearchHeuristic c = ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", num));
         // The second criterion gets no validator, so only candidates from the first criterion are
         // checked against the signature.
         c.Validators.Add(delegate(System.IO.Stream stream)
         {
            return CompoundFileDetector.MatchesSignature(stream, false);
         });
         ProfileSearchHeuristic c2 = ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", num));
         return MultiCriteriaProfileSearchHeuristic.Create(new ProfileSearchHeuristic[]
         {
            c,
            c2
         });
      }
   }

   [System.Runtime.CompilerServices.SpecialName]
   public override MailClientType GetMailClientType()
   {
      return MailClientType.WindowsLiveMailApp;
   }

   public override AnalyzerVersion Version
   {
      get
      {
         return new AnalyzerVersion
         {
            Major = 16005,
            Minor = 12624,
            Build = 20368,
            Version = 0
         };
      }
   }

   /// <summary>
   /// Both arguments are ignored.
   /// </summary>
   protected override string GetDisplayName(FileInfo file, DirectoryInfo profileRootFolder)
   {
      return DisplayName;
   }
}
