/*
 * Keeps carving signatures (header and footer bytes, maximum length, extensions, a soft-delete
 * flag and a Guid) as database rows through EntityBase, and offers static helpers that read and
 * write them. Every database path goes through AppServices.GetEvidenceFilter(). LoadAll reads the
 * stored rows, ToCustomSignatures adds plugin signatures whose Guid is not stored yet, and
 * Synchronize applies delete and add lists inside one transaction. Deletion only sets the Deleted
 * column, and WhereActive filters on that flag.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using System.Linq;
using System.Data;

namespace EvidenceCenter
{
	/// <summary>
	/// Custom signature item
	/// </summary>
	public class CustomSignature : EntityBase<CustomSignature>, IFileSignature
	{
		#region File deleted definition
		/// <summary>
		/// Public so that Synchronize can write this one column alone when it marks a row deleted.
		/// </summary>
		public const string DeletedColumn = "Deleted";
		#endregion

		#region Table and fields
		const string tablename = "CustomSignatures";
		const string nameColumn = "Name";
		const string headerColumn = "Header";
		const string footerColumn = "Footer";
		const string maxLengthColumn = "MaxLength";
		const string dataProfileColumn = "DataProfile";
		const string fileExtensionAttribute = "FileExtensions";
		const string guid = "Guid";
		#endregion

		#region Object properties
		string name;
		byte[] header;
		byte[] footer;
		int maxLength;
		string extensions;
		bool deleted_value;
		string guid_value;

		/// <summary>
		/// Item name
		/// </summary>
		public string Name { get { return name; } set { name = value; } }

		/// <summary>
		/// A header signature
		/// </summary>
		public byte[] Header { get { return header; } set { header = value; } }

		/// <summary>
		/// A footer signature
		/// </summary>
		public byte[] Footer { get { return footer; } set { footer = value; } }

		/// <summary>
		/// Maximal size of file in bytes
		/// </summary>
		public int MaxLength { get { return maxLength; } set { maxLength = value; } }


        /// <summary>
        /// Computed from Id rather than stored in a field, so the value written follows Id at save
        /// time; for example, Id 5 gives 20005.
        /// </summary>
        public DataProfileType DataProfile
        {
            get
            {
                return (DataProfileType)(20000 + Id);
            }
        }

		/// <summary>
		/// File extensions
		/// </summary>
		public string FileExtensions { get { return extensions; } set { extensions = value; } }

		/// <summary>
		/// Item is deleted or not
		/// </summary>
		public bool Deleted { get { return deleted_value; } set { deleted_value = value; } }

		/// <summary>
		/// Guid
		/// </summary>
		public string Guid { get { return guid_value; } set { guid_value = value; } }
		#endregion

		#region DbObject implementation
		///<inheritdoc/>
		public override string TableName { get { return tablename; } }

		///<inheritdoc/>
		override public DbGroup DbGroup
		{
			get { return DbGroup.Carved; }
		}

		///<inheritdoc/>
		override protected IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			// The order here must match GetSpecificValuesToStore position by position, because
			// names and values are paired by index.
			return new string[]	{ nameColumn,
								  headerColumn,
								  footerColumn,
								  maxLengthColumn,
								  dataProfileColumn,
								  fileExtensionAttribute,
								  DeletedColumn,
								  guid
								};
		}

		///<inheritdoc/>
		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			// DataProfile is saved from Id, but InitializeSpecificByReader never reads it back.
			return new object[] { Name, Header, Footer, MaxLength, DataProfile, FileExtensions, Deleted, Guid };
		}

		/// <summary>
		/// </summary>
		[System.Obsolete("Used only by ORM")]
		public CustomSignature()
		{ }

		/// <summary>
		/// Create a signature
		/// </summary>
		/// <param name="cs"></param>
		public CustomSignature(IFileSignature cs)
		{
			// Deleted stays false and Id is not copied, so the new object counts as a fresh,
			// active row until it is inserted.
			Name = cs.Name;
			Header = cs.Header;
			Footer = cs.Footer;
			MaxLength = cs.MaxLength;
			FileExtensions = cs.FileExtensions;
			Guid = cs.Guid;
		}

		///<inheritdoc/>
		override protected CustomSignature InitializeSpecificByReader(DbEngine dbEngine,
			IDataReader reader, object additionalArg)
		{
			// Columns are read by name, so the read order need not match the store order.
			this.Guid = reader.GetString(guid);
			Name = reader.GetString(nameColumn);
			Header = reader.GetValue<byte[]>(headerColumn);
			Footer = reader.GetValue<byte[]>(footerColumn);
			MaxLength = reader.GetInt(maxLengthColumn);
			FileExtensions = reader.GetString(fileExtensionAttribute);
			Deleted = reader.GetBool(DeletedColumn);
			return this;
		}
		#endregion

		/// <summary>
		/// Stores signatures that are not in the database yet.
		/// </summary>
		public static void SaveSignatures(IList<IFileSignature> collectionFromPlugin)
		{
			// The returned merged list is discarded; only the insert of signatures that are not
			// yet stored matters here.
			CustomSignature.ToCustomSignatures(collectionFromPlugin);
		}

        public static IList<CustomSignature> ToCustomSignatures(IList<IFileSignature> collectionFromPlugin)
		{
			//Load signatures from base
			var signatures = LoadAll();
			// Dictionary construction throws if two stored rows share a Guid.
			var lookup = signatures.ToDictionary(x => x.Guid);
			// Plugin signatures whose Guid is already stored are skipped, not updated; duplicate
			// Guids within the plugin list are both kept.
			var newSignatures = collectionFromPlugin.Where(x => !lookup.ContainsKey(x.Guid)).Select(x => new CustomSignature(x)).ToList();
			//Merge
			var session = AppServices.GetEvidenceFilter();
			// Without a session nothing is inserted, yet the new objects are still returned below.
			if (session != null)
				session.ModelHelper.InsertEnumerable(newSignatures);
            // Stored rows come first, then the new ones; for example, 3 stored plus 2 new plugin
            // signatures give a list of 5.
            return signatures.Concat(newSignatures).ToList();
		}

        #region Merge with signatures from database
        /// <summary>
        /// Merge uploaded signatures with signatures in database
        /// </summary>
        public static void Synchronize(IEnumerable<IFileSignature> deleteSignatures, IEnumerable<IFileSignature> addSignatures)
        {
            // Both inputs are read once here so the emptiness check and the loops below see the
            // same items.
            var deleteOperation = deleteSignatures.ToList();
            var addOperation = addSignatures.ToList();

            // When both lists are empty, no session is fetched and no transaction is opened.
            if (!deleteOperation.Any() && !addOperation.Any())
                return;

            var session = AppServices.GetEvidenceFilter();
            if (session != null)
            {
                var repository = session.ModelHelper;
                session.RunWithTransaction(tr =>
                {
                    // Loaded inside the transaction and including rows already marked deleted, so
                    // any Guid in the database counts as existing.
                    var signaturesWithoutReport = LoadAll().ToDictionary(signature => signature.Guid);
                    // Deletes run before adds. A Guid in both lists is first flagged deleted, then
                    // its fields are rewritten with Deleted still true.
                    foreach (var deleteSignature in deleteOperation)
                    {
                        CustomSignature signatureToDelete;
                        // A delete request for an unknown Guid is ignored.
                        if (signaturesWithoutReport.TryGetValue(deleteSignature.Guid, out signatureToDelete))
                        {
                            signatureToDelete.Deleted = true;
                            // Only the Deleted column is written, so the other stored fields stay
                            // as they are.
                            repository.InsertFieldValues(tr, signatureToDelete, new[] { DeletedColumn }, new object[] { signatureToDelete.Deleted });
                        }
                    }
                    foreach (var signature in addOperation)
                    {
                        CustomSignature signatureToMerge;
                        // A known Guid takes the merge path and its row is updated. An unknown
                        // Guid is inserted as a new active signature.
                        if (signaturesWithoutReport.TryGetValue(signature.Guid, out signatureToMerge))
                        {
                            signatureToMerge.Name = signature.Name;
                            signatureToMerge.Footer = signature.Footer;
                            signatureToMerge.Header = signature.Header;
                            signatureToMerge.MaxLength = signature.MaxLength;
                            signatureToMerge.FileExtensions = signature.FileExtensions;
                            // All specific fields are rewritten, including DataProfile recomputed
                            // from Id; Guid and Deleted are not copied from the incoming
                            // signature.
                            repository.InsertFieldValues(tr, signatureToMerge, signatureToMerge.GetFieldsToStore(session.DbEngine), signatureToMerge.GetValuesToStore(session.DbEngine));
                        }
                        else
                        {
                            //new signatures
                            repository.InsertEnumerableInTransaction(tr, (new CustomSignature[] { new CustomSignature(signature) }));
                        }
                    }
                });
            }
        }
        #endregion

        #region Obtaining of list of signatures

        /// <summary>
        /// Obtains list of signatures
        /// </summary>
        /// <returns>List of custom signatures</returns>
        public static IList<CustomSignature> LoadAll()
        {
            // Without a session, both the repository and the query result below are null.
            var session = AppServices.GetEvidenceFilter();
            var repository = session?.ModelHelper;

            // The stored signatures are those with an Id above 0;
            // without a session the null propagation yields null and an empty list is returned.
            var result = repository?.EnumerateAll<CustomSignature>(session.SqlExpression.GreaterThan(IdColumnName, 0, null), null).ToList();

            // The caller always gets a list, never null, so ToCustomSignatures and Synchronize can
            // build dictionaries without null checks.
            return result ?? new List<CustomSignature>();
        }
        #endregion

        /// <summary>
        /// Obtains signatures that are not deleted
        /// </summary>
        public static IList<IFileSignature> WhereActive(IEnumerable<IFileSignature> signatures)
        {
            // Works on any IFileSignature and returns a new list, so the input collection is left
            // unchanged.
            return signatures.Where(signature => !signature.Deleted).ToList();
        }
    }
}
