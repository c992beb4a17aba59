/*
 * Tracks the newest modification timestamp of four case databases and merges later markers into it
 * field by field.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// Choose maximal timestamp from several databases, based on  <see cref="UpdateBy" /> invocation. </summary>
    public sealed class DbUpdateMarker
    {
        /// <summary>
        /// -1 marks a database never seen, so any non-negative timestamp beats it.
        /// </summary>
        private const long NoTimeStamp = -1;
        public long AggregateDbMarker = NoTimeStamp;
        public long MainDbMarker = NoTimeStamp;
        public long CarvedDbMarker = NoTimeStamp;
        public long MailDbMarker = NoTimeStamp;
        
        public bool UpdateBy(DbUpdateMarker newMarker)
        {
            var result = false;
            if (newMarker == null) return result;
            
            // Each field is raised on its own, and the result is true if any one rose. For
            // example, current Main 10 and Mail 5 merged with new Main 8 and Mail 7 gives Main 10,
            // Mail 7 and returns true.
            if (newMarker.AggregateDbMarker > AggregateDbMarker)
            {
                AggregateDbMarker = newMarker.AggregateDbMarker;
                result = true;
            }   
            if (newMarker.MainDbMarker > MainDbMarker)
            {
                MainDbMarker = newMarker.MainDbMarker;
                result = true;
            } 
            if (newMarker.CarvedDbMarker > CarvedDbMarker)
            {
                CarvedDbMarker = newMarker.CarvedDbMarker;
                result = true;
            } 
            if (newMarker.MailDbMarker > MailDbMarker)
            {
                MailDbMarker = newMarker.MailDbMarker;
                result = true;
            }

            return result;
        }
    }
}
