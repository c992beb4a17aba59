/*
 * Loads one of four resource dictionary URIs as its Source, chosen by the global
 * ColorPresetsHelper.ActualPreset. Each URI setter re-runs the choice, so ActualPreset must
 * already hold its value when the URIs are assigned. Changing it later does not reload the
 * dictionary.
 */
using System;
using System.Windows;
using JetBrains.Annotations;

namespace Fennetor.Ui.Localization.Helpers
{
	public class ColorPresetDictionary : ResourceDictionary
	{
		private Uri _Default;
		private Uri _dark;
		private Uri _DefaultBER;
		private Uri _DefaultN;

		[NotNull]
		public Uri Default
		{
			get => _Default;
			set
			{
				_Default = value;
				UpdateSource();
			}
		}

		[NotNull]
		public Uri Dark
		{
			get => _dark;
			set
			{
				_dark = value;
				UpdateSource();
			}
		}

		[NotNull]
		public Uri DefaultBER
		{
			get => _DefaultBER;
			set
			{
				_DefaultBER = value;
				UpdateSource();
			}
		}

		[NotNull]
		public Uri DefaultN
		{
			get => _DefaultN;
			set
			{
				_DefaultN = value;
				UpdateSource();
			}
		}

		private void UpdateSource()
		{
			Uri uri;
			switch (ColorPresetsHelper.ActualPreset)
			{
				case ColorPreset.Default:
					uri = Default;
					break;
				case ColorPreset.Dark:
					uri = Dark;
					break;
				case ColorPreset.DefaultBER:
					uri = DefaultBER;
					break;
				case ColorPreset.DefaultN:
					uri = DefaultN;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			// A null URI for the active preset leaves Source as it was, and an equal URI avoids
			// reloading the same dictionary.
			if (uri != null && Source != uri)
			{
				Source = uri;
			}
		}
	}
}
