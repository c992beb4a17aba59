/*
 * Holds the images and pixel geometry for drawing a custom progress gauge: a background image, a
 * segment image repeated for the value, and the gauge length, start position and segment vertical
 * offset. The constructor takes both images and fills the geometry with fixed defaults. Every
 * property has a plain setter, so callers can replace any image or number afterwards.
 */
using System.Drawing;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ResourceManagement
{
	public class CustomProgressBarSkin
	{
		private Image _gaugeBackImage;

		private Image _gaugeValueSegmentImage;

		private int _fullGaugeLenghtPixels;
		
		private int _gaugeStartLeftPixels;

		private int _gaugeStartTopPixels;

		private int _gaugeSegmentYOffset;

		public CustomProgressBarSkin(Image backgroundImage, Image gaugeSegmentImage)
		{
			GaugeBackImage = backgroundImage;
			GaugeValueSegmentImage = gaugeSegmentImage;
			// These defaults are constants and are not read from either image. A background with a
			// different layout needs them set after construction.
			FullGaugeLenghtPixels = 407;
			GaugeStartLeftPixels = 16;
			GaugeStartTopPixels = 76;
			GaugeSegmentYOffset = 8;
		}

		public Image GaugeBackImage
		{
			get { return _gaugeBackImage; }
			set { _gaugeBackImage = value; }
		}

		public Image GaugeValueSegmentImage
		{
			get { return _gaugeValueSegmentImage; }
			set { _gaugeValueSegmentImage = value; }
		}

		public int FullGaugeLenghtPixels
		{
			get { return _fullGaugeLenghtPixels; }
			set { _fullGaugeLenghtPixels = value; }
		}

		public int GaugeStartLeftPixels
		{
			get { return _gaugeStartLeftPixels; }
			set { _gaugeStartLeftPixels = value; }
		}

		public int GaugeStartTopPixels
		{
			get { return _gaugeStartTopPixels; }
			set { _gaugeStartTopPixels = value; }
		}

		public int GaugeSegmentYOffset
		{
			get { return _gaugeSegmentYOffset; }
			set { _gaugeSegmentYOffset = value; }
		}
	}
}
