/*
 * Snapshots and restores view model properties marked with SaveState. SaveProperties reads each
 * writable instance property carrying the attribute, public or not, into a name-to-value map.
 * LoadProperties later writes those values back onto a model. Until SaveProperties has run,
 * loading does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Attributes;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.WindowStateSaving
{
	[Serializable]
	public class ControlStateHolder : StateHolder, IControlStateHolder
	{
		private Dictionary<string, object> _props;

		public void SaveProperties(IViewModelBase model)
		{
			_props = GetPropertiesWithCustomAttributes(model).ToDictionary(x => x.Name, y => y.GetValue(model));
		}

		public void LoadProperties(IViewModelBase model)
		{
			if (model == null || _props == null || !_props.Any())
				return;

			// Only properties that are still marked and writable on this model and also present in
			// the snapshot are restored; other saved names are ignored.
			foreach (var p in GetPropertiesWithCustomAttributes(model).Where(z => _props.Keys.Contains(z.Name)))
			{
				var prop = model.GetType().GetProperty(p.Name, GetValidFlags());
				if (prop == null)
					continue;
				var val = _props[p.Name];
				prop.SetValue(model, val);
			}
		}

		private IEnumerable<PropertyInfo> GetPropertiesWithCustomAttributes(IViewModelBase model)
		{
			return model
				.GetType()
				.GetProperties(GetValidFlags())
				.Where(x =>
				{
                    if (x.GetCustomAttributes(typeof(SaveState), true).Any())
			            return x.CanWrite;
				    return false;
				});
		}

		private BindingFlags GetValidFlags()
		{
			return BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		}
	}
}
