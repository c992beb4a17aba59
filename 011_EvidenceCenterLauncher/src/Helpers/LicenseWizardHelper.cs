using System;
using System.IO;
using Fennetor.Core.License;
using static EvidenceCenter.Launcher.FeaturesManager.ApplicationEnvironment;

namespace EvidenceCenter.Launcher.Helpers
{
	internal static class LicenseWizardHelper
	{
		public static bool SetNewLicenseFile(string newFeaturesFile)
		{
			if (!File.Exists(newFeaturesFile))
			{
				return false;
			}

			var oldFeaturesFile = FeaturesManager.ApplicationEnvironment.FeaturesManager.FeatureFilePath;
			
			// Picking the file that is already active counts as success, and it is not deleted.
			if(oldFeaturesFile != null 
				&& StringHelper.EqInvNoCase(oldFeaturesFile.Replace("/", "\\"), newFeaturesFile))
			{
				return true;
			}

			try
			{
                // The old file is deleted before the copy, so a failed copy leaves no features
                // file at all.
                if (oldFeaturesFile != null && File.Exists(oldFeaturesFile))
                {
					File.Delete(oldFeaturesFile);
				}
                
                //в случае, если в современном лаунчере указать новый фичафайл, который является дублем уже существующего, он уже будет находиться по нужному пути
                // The copy takes the licence file name of its kind, the one the next start reads.
                var destination = FileHelper.GetFileNameInAppFolder(newFeaturesFile.EndsWith(Features.LicenseCompressedFileExt)
                    ? Features.LicenseCompressedFile : Features.LicenseUncompressedFile);
                // The new file already lies in the app folder, so copying it onto itself is
                // skipped.
                if (string.Equals(destination.Replace("/", "\\"), newFeaturesFile))
                {
                    return true;
                }

				File.Copy(newFeaturesFile, destination, true);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}
	}
}
