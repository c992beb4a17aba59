/*
 * Gathers note statistics for each case and source, buffers them, and writes them in one
 * transaction. ProcessNotes runs over a set of notes and fills three lists: note-count triples,
 * geolocation-count triples and metadata count records. Persist drains those lists, so
 * ProcessNotes has to run before it. IsReady reports whether anything was buffered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;

sealed class NoteArtifactProvider : StoreBase
{
    public override bool IsReady()
    {
        {
            // True when any of the three buffers holds an entry.
            return m_samplesForNotes.Any() || m_metadataRecords.Any() || m_samplesForGeoData.Any();
        }
    }

    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        // For each note triple, three steps run in order: store the notes overview, remove the
        // matching general count for notes, then add a profile count row.
        foreach (var artifact in m_samplesForNotes)
        {
            OverviewRecord.StoreOverview(
                transaction,
                artifact.Item1,
                artifact.Item2,
                OverviewType.Notes,
                artifact.Item3);

            GeneralCountRecord.Remove(
                transaction,
                artifact.Item1,
                artifact.Item2,
                KeyAbstractionType.Notes,
                artifact.Item3);

            ProfileCountRecord.AddRecord(transaction, artifact.Item1, artifact.Item2, artifact.Item3);
        }

        foreach (var artifact in m_samplesForGeoData)
        {
            OverviewRecord.StoreOverview(
                transaction,
                artifact.Item1,
                artifact.Item2,
                OverviewType.GeoData,
                artifact.Item3);
        }

        // Metadata records go out in one bulk insert after all per-sample rows.
        session.ModelHelper.InsertEnumerableInTransaction(transaction, m_metadataRecords);
    }

    public void ProcessNotes(IEnumerable<INoteEntry> noteEntries)
    {
        // These counters are captured by the lambdas below: the per-note lambda increments them
        // and the final lambda reads them.
        int attachmentsPrimary = 0;
        int attachmentsSecondary = 0;
        int typeZeroNotes = 0;
        int typeOneNotes = 0;
        int typeTwoNotes = 0;
        int geoDataCount = 0;

        VisitItemsCounted(noteEntries,
            note => { },
            note =>
            {
                // Each note lands in exactly one attachment bucket; notes with attachment counts
                // 2, 0 and 1 give primary 2 and secondary 1.
                if (((ArtifactBase2)note).AttachmentCount > 0)
                {
                    attachmentsPrimary++;
                }
                else
                {
                    attachmentsSecondary++;
                }

                // Types other than 0, 1 and 2 fall in no type bucket but still count toward the
                // attachment totals.
                switch (note.Type)
                {
                    case 0:
                        typeZeroNotes++;
                        break;
                    case 1:
                        typeOneNotes++;
                        break;
                    case 2:
                        typeTwoNotes++;
                        break;
                }

                // A note adds one here if it has any geolocation data, however many points it
                // holds.
                if (((GeoFenceRecord)note).CountGeolocationData() > 0)
                {
                    geoDataCount++;
                }
            },
            (caseId, source, noteCount) =>
            {
                // The geolocation triple reuses caseId and source but carries geoDataCount in
                // place of noteCount.
                m_samplesForNotes.Add(new Tuple<int, int, int>(caseId, source, noteCount));
                m_samplesForGeoData.Add(new Tuple<int, int, int>(caseId, source, geoDataCount));

                // The two attachment records share the name "AttachmentCount" and differ only by
                // label versus category. They are the only records here given ArtifactTypeId -1.
                var primaryAttachments = new MetadataRecord(caseId, source, "AttachmentCount", ArtifactLabels.Label);
                ((AggregateCountRecord<MetadataRecord>)primaryAttachments).SetCount(attachmentsPrimary);
                primaryAttachments.ArtifactTypeId = -1;
                m_metadataRecords.Add(primaryAttachments);

                var secondaryAttachments = new MetadataRecord(caseId, source, "AttachmentCount", ArtifactLabels.Category);
                ((AggregateCountRecord<MetadataRecord>)secondaryAttachments).SetCount(attachmentsSecondary);
                secondaryAttachments.ArtifactTypeId = -1;
                m_metadataRecords.Add(secondaryAttachments);

                // Each note type becomes its own record with the number as an invariant-culture
                // string, and the record is added even when its count is zero.
                var typeZero = new MetadataRecord(caseId, source, "NoteType", TextUtil.ToInvariantString(0));
                ((AggregateCountRecord<MetadataRecord>)typeZero).SetCount(typeZeroNotes);
                m_metadataRecords.Add(typeZero);

                var typeOne = new MetadataRecord(caseId, source, "NoteType", TextUtil.ToInvariantString(1));
                ((AggregateCountRecord<MetadataRecord>)typeOne).SetCount(typeOneNotes);
                m_metadataRecords.Add(typeOne);

                var typeTwo = new MetadataRecord(caseId, source, "NoteType", TextUtil.ToInvariantString(2));
                ((AggregateCountRecord<MetadataRecord>)typeTwo).SetCount(typeTwoNotes);
                m_metadataRecords.Add(typeTwo);
            });
    }

    private readonly IList<Tuple<int, int, int>> m_samplesForNotes = new List<Tuple<int, int, int>>();
    private readonly IList<Tuple<int, int, int>> m_samplesForGeoData = new List<Tuple<int, int, int>>();
    private readonly IList<MetadataRecord> m_metadataRecords = new List<MetadataRecord>();
}
