/*
 * Base for analyzers that yield ApplicationProfile objects: subclasses supply the application
 * kind, and CreateProfile builds a profile from a matched file, casting the volume to
 * IKeyAbstraction to read its Id.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;


internal abstract class ApplicationAnalyzerBase : TypedProfileBase<ApplicationProfile>
{
	protected abstract ApplicationType GetApplicationKind();

	protected ApplicationProfile CreateProfile(IVolume context, FileInfo file)
	{
		return new ApplicationProfile(GetApplicationKind(), this, file.FullName, DisplayName,
			((IKeyAbstraction)context).Id, DisplayName, true);
	}
}
