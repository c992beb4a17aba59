/*
 * Analyzer-style operation on a profile that can be applied, enabled or disabled, executed with a
 * logger and rolled back.
 */
using Fennetor.Core;

public interface IProfileOperation : IAnalyzer, ITaskHolder, IChildTaskEvents, IProgressHolder, ILogSource2, IProfileTypeInfo
{
	void Apply(IProfile profile);
	void SetEnabled(bool isEnabled);
	void Execute(IProfile profile, ITaskLogger logger);
	void Rollback(IProfile profile, ITaskLogger logger);
}
