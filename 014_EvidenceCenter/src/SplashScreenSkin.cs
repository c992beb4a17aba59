/*
 * Holds the three splash screen images (background, enabled-feature and disabled-feature), which
 * are set once in the constructor and exposed read-only.
 */
using System.Drawing;

public class SplashScreenSkin
{
	public Image BackgroundImage => background;
	public Image EnabledFeatureImage => enabledFeature;
	public Image DisabledFeatrueImage => disabledFeature;

	readonly Image background;
	readonly Image enabledFeature;
	readonly Image disabledFeature;

	public SplashScreenSkin(Image background, Image enabledFeature, Image disabledFeature)
	{
		this.background = background;
		this.enabledFeature = enabledFeature;
		this.disabledFeature = disabledFeature;
	}
}
