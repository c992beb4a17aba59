using System;

namespace EvidenceCenter.DataModel.ApplicationData
{
    /// <summary>
    /// Represents a downloaded file
    /// </summary>
    public class DownloadedFile : DownloadedFileBase<DownloadedFile>
    {
        /// <summary>
        /// Used only by ORM
        /// </summary>
        [Obsolete("Used only by ORM")]
        public DownloadedFile()
        {
        }

        public DownloadedFile( IProfile profile, string path, string name, string url, DateTime startTime, DateTime endTime, int filesize, string referrerUri = null )
            : base( profile, url, name, path, startTime, endTime, filesize, referrerUri )
        {
        }

        /// <inheritdoc />
        public override string ModelSliceCriterion
        {
            // Application downloads share their table with browser downloads; theirs are the rows
            // that carry no browser type.
            get { return AppServices.GetPrimaryFilter().SqlExpression.IsNull( "BrowserType" ); }
        }
    }
}
