using System.Collections.Generic;

namespace Fennetor.IO.Model
{
	/// <summary>
	/// Provides an access to the ewf image.
	/// </summary>
	public class EwfImageModel
	{
		/// <summary>
		/// Identify a file is a valid File System element. 
		/// </summary>
		/// <remarks>File should exist and have a file signature of the [file type]</remarks>
		/// <param name="filepath">File path value.</param>
		/// <returns>Status of file checking.(TRUE is path contain virtual file)</returns>
		public static bool CheckFileSignatureSafe(string filepath)
		{
			// Forwards to the registered image model; false means the path is not recognised as an
			// image file.
			return Fennetor.IO.Interfaces.IoModels.EwfImageModel.CheckFileSignatureSafe(filepath);
		}

		/// <summary>
		/// Patch some parameters in metadata.
		/// </summary>
		/// <param name="props">A dictionary of parameters of metadata.</param>
		public static void PatchMetadata(Dictionary<string,string> props)
		{
			// The dictionary is passed on as given; which keys are accepted is decided by the
			// registered model.
			Fennetor.IO.Interfaces.IoModels.EwfImageModel.PatchMetadata(props);
		}
	}
}
