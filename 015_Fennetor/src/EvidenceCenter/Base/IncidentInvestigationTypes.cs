using System;

namespace EvidenceCenter.Base
{
    public static class IncidentInvestigationTypes
    {
        /// <summary>
        /// The incident investigation category of an item. An incident investigation node carries
        /// its category as its subtype; a subtype that names no category (-1 for the incident
        /// child items) gives None. The name and parent id narrow nothing further here.
        /// </summary>
        public static IncidentInvestigationType Get(KeyAbstractionType keyAbstractionType, int subType, string name, int parentId)
        {
            if (subType >= 0 && Enum.IsDefined(typeof(IncidentInvestigationType), subType))
            {
                return (IncidentInvestigationType)subType;
            }

            return IncidentInvestigationType.None;
        }
    }
}
