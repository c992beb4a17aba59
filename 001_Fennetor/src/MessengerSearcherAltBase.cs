/*
 * Abstract messenger searcher built on TypedProfileBase<ImProfile>. Subclasses must supply the
 * messenger type, which ImProfileFactory reads when it builds each profile.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.DataModel;
using Fennetor.Core;
using Fennetor.IO;

internal abstract class MessengerSearcherAltBase : TypedProfileBase<ImProfile>, IMessengerProfile, IProfileEnumerable<ImProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
   [System.Runtime.CompilerServices.SpecialName]
   public abstract MessengerType GetMessengerType();

   protected MessengerSearcherAltBase()
   {
   }
}
