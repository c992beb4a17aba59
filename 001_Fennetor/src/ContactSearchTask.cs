/*
 * Wraps an application profile in a ProfileCache2-based store and adds a shortcut for building a
 * contact from a SQLite artifact record when only an identifier and origin kind are known.
 */
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

public class ContactSearchTask : ProfileCache2
{
	public ContactSearchTask(EvidenceCenter.DataModel.Interfaces.ApplicationProfile profile, EvidenceCenter.Base.TaskStatusAccumulator statusAccumulator, Fennetor.Core.Logging.IBasicLogger logger, IProgressSink parent = null, bool ownsProfile = true)
		: base(profile, statusAccumulator, logger, parent, ownsProfile)
	{
	}

	public Contact CreateContactSimple(SqliteOriginFactory record, EvidenceCenter.Base.ArtifactPathes.ArtifactSQLiteTable table, string identifier, ContactOrigin kind)
	{
		// The four string arguments after the identifier are always passed as empty strings here.
		return CreateContactFromArtifact(record, table, identifier, string.Empty, string.Empty, string.Empty, string.Empty, kind);
	}
}
