/*
 * Holds one mail message as a serializable record: identifiers, labels, headers, body, sender and
 * recipient strings, subject, timestamp, and the paths of its EML file and attachment files. Every
 * string field starts empty rather than null. The two rebase methods rewrite the stored paths
 * against a base string through PathHelper2, one toward relative and one toward absolute form.
 */
using System;
using System.Collections.Generic;

namespace ElsaTia
{
    [Serializable]
    public class MailMessage
    {
        private string _id = string.Empty;
        private string _threadId = string.Empty;
        /// <summary>
        /// No setter exists for LabelIds or Headers, so callers fill these collections in place.
        /// </summary>
        private readonly IList<string> _labelIds = new List<string>();
        /// <summary>
        /// Stays -1 until SizeEstimate is set.
        /// </summary>
        private int _sizeEstimate = -1;
        /// <summary>
        /// Each header name maps to a list, so a repeated header can keep several values.
        /// </summary>
        private readonly IDictionary<string, IList<string>> _headers = new Dictionary<string, IList<string>>();
        private string _body = string.Empty;
        private string _from = string.Empty;
        private string _formattedFrom = string.Empty;
        private string _to = string.Empty;
        private string _formattedTo = string.Empty;
        private string _subject = string.Empty;
        /// <summary>
        /// Excluded from serialization, so a deserialized message has this field null.
        /// </summary>
        [NonSerialized] internal string transientNote;
        private DateTime _utcDateTime;
        private string _emlFilePath = string.Empty;
        /// <summary>
        /// Unlike LabelIds, this list can be replaced through the Attachments setter, which both
        /// rebase methods use.
        /// </summary>
        private List<string> _emlEmbedAttachmentPathes = new List<string>();

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string ThreadId
        {
            get { return _threadId; }
            set { _threadId = value; }
        }

        public IList<string> LabelIds
        {
            get { return _labelIds; }
        }

        public int SizeEstimate
        {
            get { return _sizeEstimate; }
            set { _sizeEstimate = value; }
        }

        public IDictionary<string, IList<string>> Headers
        {
            get { return _headers; }
        }

        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        public string From
        {
            get { return _from; }
            set { _from = value; }
        }

        public string FormattedFrom
        {
            get { return _formattedFrom; }
            set { _formattedFrom = value; }
        }

        public string To
        {
            get { return _to; }
            set { _to = value; }
        }

        public string FormattedTo
        {
            get { return _formattedTo; }
            set { _formattedTo = value; }
        }

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        public DateTime UtcDateTime
        {
            get { return _utcDateTime; }
            set { _utcDateTime = value; }
        }

        public string EmlFilePath
        {
            get { return _emlFilePath; }
            set { _emlFilePath = value; }
        }

        public List<string> Attachments
        {
            get { return _emlEmbedAttachmentPathes; }
            set { _emlEmbedAttachmentPathes = value; }
        }

        /// <summary>
        /// Passes EmlFilePath and then each attachment path, paired with str, to
        /// PathHelper2.GetRelativePath. The results fill a fresh list that replaces Attachments, so
        /// a list a caller took earlier keeps the old paths. With no attachments, the current list
        /// stays.
        /// </summary>
        public void RebasePaths(string str)
        {
            EmlFilePath = PathHelper2.GetRelativePath(EmlFilePath, str);
            if (Attachments.Count > 0)
            {
                var list = new List<string>();
                foreach (string path in Attachments)
                    list.Add(PathHelper2.GetRelativePath(path, str));
                Attachments = list;
            }
        }

        /// <summary>
        /// Same steps as RebasePaths but through PathHelper2.GetAbsolutePath, and EmlFilePath is
        /// rewritten too.
        /// </summary>
        public void RebaseAttachmentPaths(string str)
        {
            EmlFilePath = PathHelper2.GetAbsolutePath(EmlFilePath, str);
            if (Attachments.Count > 0)
            {
                var list = new List<string>();
                foreach (string path in Attachments)
                    list.Add(PathHelper2.GetAbsolutePath(path, str));
                Attachments = list;
            }
        }
    }
}
