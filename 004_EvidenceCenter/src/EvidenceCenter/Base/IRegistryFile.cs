using System.Collections.Generic;

namespace EvidenceCenter.Base;

/// <summary>
/// Registry hive stored as a file. Artifacts are only this profile's keys; AllArtifacts holds every
/// key, whatever its profile.
/// </summary>
public interface IRegistryFile : IDbFile
{
	/// <summary> Артефакты реестра профиля </summary>
	IEnumerable<IRegistryKey> Artifacts { get; }

	/// <summary> Все артефакты, независимо от профиля </summary>
	IEnumerable<IRegistryKey> AllArtifacts { get; }

	/// <summary>
	/// Id of the profile this hive belongs to.
	/// </summary>
	int ProfileId { get; }

	/// <summary> Профиль Реестра </summary>
	IRegistryProfile RegistryProfile { get; }
}
