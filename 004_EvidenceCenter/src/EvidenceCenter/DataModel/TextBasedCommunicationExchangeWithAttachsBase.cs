/*
 * Adds a text body and an optional geolocation reference to an attachment-capable communication
 * record and plugs both into the base persistence pipeline. Field names and values are appended
 * after the base lists in the same order, so each column lines up with its value. Reading fills
 * Text and GeolocationDataId before handing the reader to the base class. The geolocation object
 * is loaded lazily from its id and is also reported among the related objects.
 */
using EvidenceCenter.Database;
using EvidenceCenter.Base;
using System;

using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.DataModel.Interfaces;


#pragma warning disable 649

namespace EvidenceCenter.DataModel
{
	public abstract class TextBasedCommunicationExchangeWithAttachsBase<T> : CommunicationsExchangeWithAttachsBase<T>, ITextContactConnectionWithDirection where T : TextBasedCommunicationExchangeWithAttachsBase<T>, new()
	{
		public const string TextColumn = "Text";



		private const string FIELD_NAME_GeolocationDataId 
			= "GeolocationDataId";

		
		private string __Text;
		public String Text
		{
			get {
				return __Text;
			}
			set {
				__Text = value;
			}
		}

		private int __GeolocationDataId;
		public int GeolocationDataId
		{
			get {
				return __GeolocationDataId;
			}
			set {
				__GeolocationDataId = value;
			}
		}

		private EvidenceCenter.Base.Geolocation.IGeolocationData __GeolocationData;
		public EvidenceCenter.Base.Geolocation.IGeolocationData GeolocationData
		{
			get {
				if (__GeolocationData != null)
					return __GeolocationData;

				if (GeolocationDataId <= 0)	return null;

				// Loaded only when nothing is cached and the id is positive, then cached, so
				// changing GeolocationDataId later does not reload it while a cached object
				// exists.
				__GeolocationData = DatabaseInstanceHelper.CreateInstance<EvidenceCenter.DataModel.Geolocation.GeolocationData>(GeolocationDataId, null);

				return __GeolocationData;
			}
			set {
				__GeolocationData = value;
			}
		}

		
		public sealed override IEnumerable<IKeyAbstraction> RelatedObjects {
			get {
				return GetRelatedObjectsImpl();
			}
		}

		/// <summary>
		/// Yields the base related objects first, then the geolocation; with id 7 the sequence ends
		/// with the lazily loaded geolocation object.
		/// </summary>
		private IEnumerable<IKeyAbstraction> GetRelatedObjectsImpl() {
			if (base.HasRelatedObjects)
				foreach (IKeyAbstraction o in base.RelatedObjects)
					yield return o;

			if (GeolocationDataId > 0)
				yield return GeolocationData;
		}

		public sealed override bool HasRelatedObjects {
			get {
				// Must agree with GetRelatedObjectsImpl, so a positive id alone is enough to
				// report related objects.
				if (base.HasRelatedObjects || (GeolocationDataId > 0))
					return true;

				return false;
			}
		}



		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			// Column order must match GetSpecificValuesToStore, so Text pairs with Text and
			// GeolocationDataId with its id.
			return base.GetSpecificFieldsToStore(dbEngine).Concat(
				new string[]{
					TextColumn
					,FIELD_NAME_GeolocationDataId
				}
			);
		}


		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(
				new object[]{
					Text
					,GeolocationDataId
				}
			);
		}

		/// <summary>
		/// The new() constraint on T needs this parameterless constructor.
		/// </summary>
		[Obsolete("Used only by ORM")]
		protected TextBasedCommunicationExchangeWithAttachsBase()
		{ }

		protected TextBasedCommunicationExchangeWithAttachsBase( IProfile profile, ContentFormat contentFormat )
		: base( profile, contentFormat )
		{
		}

		
		protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			Text = DataReaderExtensions2.GetString(reader, TextColumn);
			GeolocationDataId = DataReaderExtensions2.GetInt(reader, FIELD_NAME_GeolocationDataId);
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}


	}
}
