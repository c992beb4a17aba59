/*
 * Stores a keychain property-list path and rewrites it in place with PathHelper2 conversions.
 */
namespace ElsaTia {
	using System;
	using System.Xml.Serialization;

	[Serializable]
	public class KeychainInfo {
		[XmlAttribute]
		public string KeychainPlistPath { get; set; }

		[NonSerialized]
		internal string transientLabel;
		
		/// <summary>
		/// Both methods overwrite the stored path with the helper's result, so each later call
		/// works on the already converted value.
		/// </summary>
		public void AppendPlistPath(string relativePath) { KeychainPlistPath = PathHelper2.GetRelativePath(KeychainPlistPath, relativePath); }
		public void PrependPlistPath(string relativePath) { KeychainPlistPath = PathHelper2.GetAbsolutePath(KeychainPlistPath, relativePath); }
	}
}
