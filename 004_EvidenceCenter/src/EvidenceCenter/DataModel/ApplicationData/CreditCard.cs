/*
 * Describes a credit-card artifact that relies on its generic base for construction and storage.
 * It adds its key type, a per-profile slice filter built from Name, and a static helper that
 * orders slices by expiration date.
 */
using System;
using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel.ApplicationData
{
    /// <summary>Кредитная карта</summary>
    public sealed class CreditCard : CreditCardBase<CreditCard>
    {
        /// <summary>
        /// Used only by ORM
        /// </summary>
        [Obsolete("Used only by ORM")]
        public CreditCard() { }

        /// <inheritdoc />
        public CreditCard( IMediaProperties profile, int issuer, int number ) : base( profile, issuer, number ) { }

        /// <inheritdoc />
        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.CreditCard; }
        }

        /// <inheritdoc />
        public override string ModelSliceCriterion
        {
            // Slices are built per profile using the card's Name.
            get { return DataConditions.Meta.SliceCriterionPerProfile( Name ); }
        }

        /// <inheritdoc />
        public static SortKey[] LoadExpirationSlices( SortKey profileCriterion )
        {
            // Nests an "ExpirationDateUtc" sort key under the supplied profile criterion.
            return SortKey.FromNames( profileCriterion, new[] { "ExpirationDateUtc" }, null );
        }
    }
}
