/*
 * Abstract messenger searcher with the same contract, derived from ProfileSearcherBase<ImProfile>.
 * Subclasses supply the messenger type that profile creation reads.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.DataModel;
using Fennetor.Core;
using Fennetor.IO;

internal abstract class MessengerSearcherBase : ProfileSearcherBase<ImProfile>, IMessengerProfile, IProfileEnumerable<ImProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
   [System.Runtime.CompilerServices.SpecialName]
   public abstract MessengerType GetMessengerType();

   protected MessengerSearcherBase()
   {
   }
}
