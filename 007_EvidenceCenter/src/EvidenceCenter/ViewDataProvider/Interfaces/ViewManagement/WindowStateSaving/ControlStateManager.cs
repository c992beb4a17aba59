/*
 * A settings store that keeps a user-scoped, binary-serialized dictionary of control state holders
 * keyed by Guid.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.WindowStateSaving
{
	[Serializable]
	public class ControlStateManager : ApplicationSettingsBase
	{
		[SettingsSerializeAs(SettingsSerializeAs.Binary)]
		[DefaultSettingValue("")]
		[UserScopedSetting]
		public Dictionary<global::System.Guid, ControlStateHolder> ControlStateDictionary
		{
			get
			{
				// The indexer key must match the property name, because ApplicationSettingsBase
				// looks up settings by that name.
				return (Dictionary<global::System.Guid, ControlStateHolder>)base["ControlStateDictionary"];
			}
			set
			{
				base["ControlStateDictionary"] = value;
			}
		}
	}
}
