namespace Fennetor.IO.Patterns
{
    ///<summary>
    /// Matches filename against a filematch pattern
    ///</summary>
    public interface IFileMatchPattern
    {
        /// <summary>
	    /// tests whether a given filename is matched by this pattern
	    /// </summary>
	    /// <param name="filename"></param>
	    /// <returns></returns>
        bool IsMatch(string filename);
    }
}
