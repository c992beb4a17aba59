/*
 * Declares how option objects derived from BaseOptions are loaded, stored and deleted, addressed
 * by container or storage name and optionally scoped to the case level.
 */
using EvidenceCenter.Base.UI.Options;
using System;

namespace Base.ViewDataProvider.Options
{
	public interface IOptionsSaver
	{
		/// <summary>
		/// This load takes the options type at runtime and returns it as BaseOptions, so callers
		/// must cast the result.
		/// </summary>
		BaseOptions LoadOptions(string containerName, Type optionsType);
		T LoadOptions<T>(bool caseLevelOptions) where T : BaseOptions;
		T LoadOptions<T>(string storageName, bool caseLevelOptions = false) where T : BaseOptions;
		void StoreContainerOptions(BaseOptions options, bool caseLevelOptions = false);
		void StoreContainerOptions(BaseOptions options, string containerName, bool caseLevelOptions = false);
		string GetDockPanelOptionsFile(string fileName, bool createOptionsFolderIfMissing);
		void DeleteOptions(string containerName, bool caseLevelOptions = false);
	}
}
