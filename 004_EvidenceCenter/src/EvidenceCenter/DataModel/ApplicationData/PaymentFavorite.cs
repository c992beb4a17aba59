/*
 * Stores a saved payment favorite built from a draft, exposing its account as sender and its
 * provider as recipient; explicit ordered-item members forward to this instance's profile and disk
 * id accessors.
 */
using System;
using EvidenceCenter.Base;
using System.Runtime.CompilerServices;

namespace EvidenceCenter.DataModel.ApplicationData;

public sealed class PaymentFavorite : PaymentBase<PaymentFavorite>, IPaymentFavorite, IPayment, IProfileItemKeyAbstraction,
	IOrderedItem, IPaymentMetadata, IFavoriteSettings, IKeyAbstraction
{
	[NonSerialized]
	internal string transientLabel;

	/// <summary>
	/// The setter discards its value, so a change to the sender must be made through Account.
	/// </summary>
	public override string Sender
	{
		get
		{

			return Account;
		}
		set
		{

		}
	}

	public override string Recipient
	{
		get
		{

			return Provider;
		}
		set
		{

		}
	}

	public override KeyAbstractionType KeyAbstractionType
	{
		get
		{

			return KeyAbstractionType.OnlineShopPayment;
		}
	}

	protected override ArtifactKind ArtifactType
	{
		get
		{
			return ArtifactKind.PaymentFavorite;
		}
	}

	[Obsolete("Used only by ORM")]
	public PaymentFavorite()
	{
	}

	/// <summary>
	/// Copies the account, provider, title and note from the draft into the base.
	/// </summary>
	public PaymentFavorite(IProfile profile, PaymentDraft draft)
		: base(profile, draft.GetAccount(), draft.GetProvider(), draft.GetTitle(), draft.GetNote())
	{
	}

	int IOrderedItem.GetProfileId()
	{
		return this.GetProfileId();
	}

	void IOrderedItem.SetProfileId(int profileId)
	{
		this.SetProfileId(profileId);
	}

	int IOrderedItem.GetDiskId()
	{
		return this.GetDiskId();
	}

	void IOrderedItem.SetDiskId(int diskId)
	{
		this.SetDiskId(diskId);
	}
}
