// Stand-in for the DbRepackLib package (not served here): the descriptor of one hash-set
// database. An Id of zero or less marks a database not stored yet; storing it gives it an Id.
namespace DbRepackLib
{
    public class HashsetDescriptor
    {
        public long Id { get; set; }

        public string Label { get; set; }

        /// <summary>The hash list the database is built from.</summary>
        public string Path { get; set; }

        public string Description { get; set; }

        /// <summary>Whether the search matches files against this database.</summary>
        public bool IsEnabled { get; set; }

        /// <summary>True for a set of files to alert on, false for a set of known good files.</summary>
        public bool IsAlert { get; set; }
    }
}
