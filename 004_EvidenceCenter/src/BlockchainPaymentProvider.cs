/*
 * Maps three evidence kinds to their key abstraction types, and for blockchain payments adds a
 * sink that tallies sender and recipient values. Accept passes each non-blank sender and recipient
 * to StoreBase.CountOccurrences along with the matching dictionary. OnBatchAdded then turns every
 * tallied entry into a metadata record tagged with the caller's two keys.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;

internal sealed class AutorunApplicationKeyProvider : GeolocationStoreBase<EvidenceCenter.Base.IAutorunApplication>
{
	override protected KeyAbstractionType GetKeyAbstractionType()
	{
		return KeyAbstractionType.AutorunApplication;
	}
}
internal sealed class BitcoinAddressKeyProvider : GeolocationStoreBase<EvidenceCenter.Base.IBitcoinAddressArtifact>
{
	override protected KeyAbstractionType GetKeyAbstractionType()
	{
		return KeyAbstractionType.BitcoinAddress;
	}
}
internal sealed class BlockchainPaymentProvider : GeolocationStore<EvidenceCenter.Base.IBlockchainPayment, BlockchainPaymentProvider.PaymentArtifactGenerator>
{
	override protected KeyAbstractionType GetKeyAbstractionType()
	{
		return KeyAbstractionType.BlockchainPayment;
	}
	public class PaymentArtifactGenerator : GeolocationSink<EvidenceCenter.Base.IBlockchainPayment>
	{
		/// <summary>
		/// Keys compare ignoring case, so "Abc" and "abc" fall into one entry.
		/// </summary>
		readonly ConcurrentDictionary<string, int> senderCounts =
			new ConcurrentDictionary<string, int>(StringComparer.
				InvariantCultureIgnoreCase);
		
		readonly ConcurrentDictionary<string, int> recipientCounts =
			new ConcurrentDictionary<string, int>(StringComparer.
				InvariantCultureIgnoreCase);
		
		public override void Accept(IBlockchainPayment payment)
		{
			var f = ((IPayment) payment).Sender;

			// Null, empty or whitespace-only senders are skipped, so they never yield a record.
			if (!string.IsNullOrWhiteSpace(f)) {
				StoreBase.CountOccurrences(senderCounts, f);
			}
			
			var e = ((IPayment) payment).Recipient;

			if (!string.IsNullOrWhiteSpace(e)) {
				StoreBase.CountOccurrences(recipientCounts, e);
			}
		}
		
		/// <summary>
		/// Senders "a", "A" and "b" give two FromUin records, one per distinct key, each carrying
		/// its tally from the dictionary as its count.
		/// </summary>
		public override void OnBatchAdded(ICollection<MetadataRecord> records, int firstKey, int secondKey)
		{
			EnumerableExtensions.AddRange(records, senderCounts.Select(delegate(KeyValuePair<string, int> p)
			{
				MetadataRecord u = new MetadataRecord(firstKey, secondKey, "FromUin", p.Key);
				u.SetCount(p.Value);
				u.ArtifactTypeId = 1;
				return u;
			}));
			
			EnumerableExtensions.AddRange(records, recipientCounts.Select(delegate(KeyValuePair<string, int> p)
			{
				MetadataRecord u = new MetadataRecord(firstKey, secondKey, "ToUin", p.Key);
				u.SetCount(p.Value);
				u.ArtifactTypeId = 1;
				return u;
			}));
		}
	}
}
