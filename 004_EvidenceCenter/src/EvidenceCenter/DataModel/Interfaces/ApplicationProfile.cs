/*
 * Queues an application's extracted items (messages, calls, files, locations, tracks, payments,
 * fitness records and more) in memory, then writes them to the database and an EvidenceWriter when
 * history is saved. Items enter through AttachKeyAbstraction, AddFileWithType or AddFile.
 * SaveHistory runs SaveSpecialHistory first, which swaps out the pending list, groups it by
 * KeyAbstractionType and sends each group to a type-specific static save helper. Each helper works
 * in a transaction on the primary session: rows that others point to are inserted first so they
 * get ids, and back-references are written afterwards with InsertFieldValues. DeleteAllData clears
 * the pending list, deletes this profile's rows from a fixed list of tables, then saves the
 * profile again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Fennetor.IO;
using EvidenceCenter;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.ApplicationData;
using EvidenceCenter.DataModel.Drone;
using EvidenceCenter.DataModel.FitnessBand;
using EvidenceCenter.DataModel.Geolocation;
using EvidenceCenter.DataModel.NetworkConnections;
using EvidenceCenter.DataModel.PaymentSystem;
using EvidenceCenter.DataModel.Profiles;

namespace EvidenceCenter.DataModel.Interfaces
{
    /// <summary>
    /// Profile with an owner whose ClientTypeId doubles as its ApplicationType. Items stay in
    /// notStoredKeyAbstractions until SaveHistory writes them in groups by key abstraction type.
    /// </summary>
    public class ApplicationProfile : ProfileWithOwner, IVideoProfile, IProfile, IApplicationProfile
    {
        /// <summary>
        /// Items not yet written. SaveSpecialHistory replaces this list with a new one instead of
        /// clearing it, so an item added after the swap waits for the next save.
        /// DeleteApplicationData clears it in place, which is why the field is not readonly.
        /// </summary>
        private List<IKeyAbstraction> notStoredKeyAbstractions = new List<IKeyAbstraction>();

        /// <summary>
        /// Fixed type id reported by every instance, whatever its ApplicationType.
        /// </summary>
        public override int ProfileTypeId
        {
            get
            {
                return 19;
            }
        }

        /// <summary>
        /// Every application profile records its history under ApplicationHistory.
        /// </summary>
        public override HistoryType HistoryType
        {
            get
            {
                return HistoryType.ApplicationHistory;
            }
        }

        /// <summary>
        /// Stored as the integer ClientTypeId, so setting it overwrites that field. Reading casts
        /// the stored int back without checking, so a value that is not a defined ApplicationType
        /// member comes back as an undefined enum value rather than failing.
        /// </summary>
        public ApplicationType ApplicationType
        {
            get
            {
                return (ApplicationType)ClientTypeId;
            }
            set
            {
                ClientTypeId = (int)value;
            }
        }


        public ApplicationProfile()
        {
        }

        /// <summary>
        /// Chains to the (type, clientId, userId, name) overload, passing the int userId as
        /// clientId and an empty string as the string userId. IsCarved is set only after that chain
        /// has finished.
        /// </summary>
        public ApplicationProfile(ApplicationType type, int userId, string name, bool isCarved = false)
            : this(type, userId, string.Empty, name)
        {
            IsCarved = isCarved;
        }

        /// <summary>
        /// ApplicationType is assigned after the base constructor runs, so it replaces any
        /// ClientTypeId the base set up.
        /// </summary>
        public ApplicationProfile(ApplicationType type, IProfileSearchStrategy programType, string userId, string name)
            : base(programType, userId, name)
        {
            ApplicationType = type;
        }

        /// <summary>
        /// As above, the type is written into ClientTypeId after the base constructor has received
        /// clientId.
        /// </summary>
        public ApplicationProfile(ApplicationType type, int clientId, string userId, string name)
            : base(clientId, userId, name)
        {
            ApplicationType = type;
        }

        /// <summary>
        /// Passes the carved flag to the base constructor, then stores the type in ClientTypeId.
        /// </summary>
        public ApplicationProfile(ApplicationType type, IProfileSearchStrategy programType, string userId, string name, int ownerId, string userAccountName, bool isCarved = false)
            : base(programType, userId, name, ownerId, userAccountName, isCarved)
        {
            ApplicationType = type;
        }

        /// <summary>
        /// Passes the computer name plus an empty final argument to the base constructor, then sets
        /// the type.
        /// </summary>
        public ApplicationProfile(ApplicationType type, IProfileSearchStrategy programType, string userId, string name, int ownerId, string userAccountName, string computerName)
            : base(programType, userId, name, ownerId, userAccountName, computerName, "")
        {
            ApplicationType = type;
        }

        /// <summary>
        /// Passes empty strings for the base constructor's last two arguments, then stores the
        /// type.
        /// </summary>
        public ApplicationProfile(ApplicationType type, int clientId, string userId, string name, int ownerId, string userAccountName)
            : base(clientId, userId, name, ownerId, userAccountName, "", "")
        {
            ApplicationType = type;
        }

        /// <summary>
        /// Static check that matches exactly one fixed key abstraction type id and returns false
        /// for every other id.
        /// </summary>
        public static bool IsSupportedTypeId(int keyAbstractionTypeId)
        {
            return keyAbstractionTypeId == 66;
        }

        /// <summary>
        /// Stamps this profile's Id and disk id on the item before queuing it, so the item must
        /// also implement IOrderedItem and IKeyAbstraction or the casts throw. Id is read at call
        /// time. Nothing is written to the database until SaveHistory.
        /// </summary>
        public void AttachKeyAbstraction(IProfileItemKeyAbstraction keyAbstraction)
        {
            ((IOrderedItem)keyAbstraction).SetProfileId(Id);
            ((IOrderedItem)keyAbstraction).SetDiskId(this.GetDiskId());
            notStoredKeyAbstractions.Add((IKeyAbstraction)keyAbstraction);
        }

        /// <summary>
        /// Returns null when the file is null or does not exist, and both callers then skip it.
        /// Otherwise it builds the picture in Optimal mode and gives it a pending artifact path
        /// made from a stream. FileType is overridden only by a non-blank argument, so "" or "  "
        /// keeps the type the resolver chose.
        /// </summary>
        private Picture CreatePicture(FileInfo pictureFile, string fileType = "")
        {
            if (pictureFile == null || !pictureFile.Exists)
            {
                return null;
            }

            // The resolver receives this profile as the owner of the new picture.
            Picture picture = FileTypeResolver.CreatePictureFromFile(this, pictureFile, Fennetor.Core.DataModel.ArtifactFileMode.Optimal);
            ((ArtifactModelBase<DbFile>)picture).NotStoredArtifactPath = ArtifactFactory.CreateFromStream(picture.Disk, picture);
            // IsNullOrWhiteSpace treats whitespace-only types like empty ones, leaving the
            // resolved type in place.
            if (!string.IsNullOrWhiteSpace(fileType))
            {
                picture.FileType = fileType;
            }

            return picture;
        }

        /// <summary>
        /// Routes the picture through AttachKeyAbstraction, so it gets this profile's id and disk
        /// id. A missing file adds nothing, and the cast needs Picture to be an
        /// IProfileItemKeyAbstraction.
        /// </summary>
        public void AddFileWithType(FileInfo pictureFile, string fileType = "")
        {
            Picture picture = CreatePicture(pictureFile, fileType);
            if (picture != null)
            {
                AttachKeyAbstraction((IProfileItemKeyAbstraction)picture);
            }
        }

        /// <summary>
        /// Adds the picture straight to the pending list without going through
        /// AttachKeyAbstraction, so no profile or disk id is stamped here. The file type stays the
        /// one the resolver chose.
        /// </summary>
        public void AddFile(FileInfo pictureFile)
        {
            Picture picture = CreatePicture(pictureFile, "");
            if (picture != null)
            {
                notStoredKeyAbstractions.Add(picture);
            }
        }

        /// <summary>
        /// Pending items are written before the base history save runs.
        /// </summary>
        public override void SaveHistory(IProgressSink taskProgressHolder)
        {
            SaveSpecialHistory();
            base.SaveHistory(taskProgressHolder);
        }

        /// <summary>
        /// Wraps the transaction overload below in RunWithTransaction on the primary session, for
        /// callers that do not already hold a transaction.
        /// </summary>
        private static void SaveContactItems<T>(IList<T> items)
            where T : class, IDbRecord, CallRecord, IArtifactRecord2
        {
            AppServices.GetPrimaryFilter().RunWithTransaction(delegate (IDbTransaction dbTransaction)
            {
                SaveContactItems(dbTransaction, items);
            });
        }

        /// <summary>
        /// Each item's contact id is copied from its contact before the insert, so every item must
        /// have a contact; a null NotPersistentContact throws here. The artifact entries are written
        /// after the rows so the items have ids.
        /// </summary>
        private static void SaveContactItems<T>(IDbTransaction dbTransaction, IList<T> items)
            where T : class, IDbRecord, CallRecord, IArtifactRecord2
        {
            foreach (T item in items)
            {
                item.ContactId = item.NotPersistentContact.Id;
            }

            IDatabaseSession session = AppServices.GetPrimaryFilter();
            session.ModelHelper.InsertEnumerableInTransaction(dbTransaction, items);
            ArtifactEntry.SaveAll(session, dbTransaction, items);
        }

        /// <summary>
        /// Form for item types that carry their own geolocation: forwards with TGeo equal to T.
        /// </summary>
        private static void SaveGeolocated<T>(IList<T> items, Action<IDbTransaction, IList<T>> save)
            where T : class, IDbRecord, IArtifactRecord2, GeoFenceRecord
        {
            SaveGeolocated<T, T>(items, save);
        }

        /// <summary>
        /// Opens one transaction on the primary session and runs SaveGeolocatedItems inside it, so
        /// the geolocation inserts, the caller's save delegate and the ForeignId writes share that
        /// transaction.
        /// </summary>
        private static void SaveGeolocated<T, TGeo>(IList<T> items, Action<IDbTransaction, IList<T>> save)
            where T : class, IDbRecord, IArtifactRecord2
            where TGeo : class, T, GeoFenceRecord
        {
            AppServices.GetPrimaryFilter().RunWithTransaction(delegate (IDbTransaction dbTransaction)
            {
                SaveGeolocatedItems<T, TGeo>(dbTransaction, items, save);
            });
        }

        /// <summary>
        /// Only items that are TGeo and have a storable location take part. Their GeolocationData
        /// rows are inserted first so they get ids, and each item copies that id into
        /// GeolocationDataId. Next, save stores all items, located or not. Last, each location gets
        /// an artifact entry and its ForeignId set to the item's new id. Example: 3 pictures, 1
        /// with a location, give 1 location insert, 1 GeolocationDataId, 3 items saved, then 1
        /// ForeignId write. Ids are read back through new calls to ToDatabaseStorableObject, so it
        /// must return the same instance each time.
        /// </summary>
        public static void SaveGeolocatedItems<T, TGeo>(IDbTransaction dbTransaction, IList<T> items, Action<IDbTransaction, IList<T>> save)
            where T : class, IDbRecord, IArtifactRecord2
            where TGeo : class, T, GeoFenceRecord
        {
            // The list is materialized once, so both loops below see the same set of items even
            // though save runs between them.
            List<TGeo> geolocated = items.OfType<TGeo>().Where((TGeo x) => x.ToDatabaseStorableObject() != null).ToList();
            IDatabaseSession session = AppServices.GetPrimaryFilter();
            // Each storable object is cast to GeolocationData for the insert. One of another type
            // throws here, inside the transaction.
            session.ModelHelper.InsertEnumerableInTransaction(dbTransaction, geolocated.Select((TGeo x) => (GeolocationData)x.ToDatabaseStorableObject()));
            foreach (TGeo item in geolocated)
            {
                IGeolocationData geolocationData = item.ToDatabaseStorableObject();
                ((IArtifactRecord2)geolocationData).NotStoredArtifactPath = ArtifactFactory.CreateFromGeolocation(item.NotStoredArtifactPath, geolocationData);
                item.GeolocationDataId = item.ToDatabaseStorableObject().Id;
            }

            // The delegate must insert the items, because the next loop reads item.Id to fill
            // ForeignId.
            save(dbTransaction, items);
            foreach (TGeo item in geolocated)
            {
                GeolocationData geolocationData = (GeolocationData)item.ToDatabaseStorableObject();
                ArtifactEntry.SaveItem(session, dbTransaction, geolocationData);
                // ForeignId is written as a separate field update, because the item had no id yet
                // when the location row was inserted.
                session.ModelHelper.InsertFieldValues(dbTransaction, geolocationData, new string[1] { "ForeignId" }, new object[1] { item.Id });
            }
        }

        /// <summary>
        /// Path for item types with no linked rows: insert all, then write artifact entries once
        /// ids exist. The sequence is enumerated twice, and the callers pass lists so both passes
        /// see the same items.
        /// </summary>
        private static void SaveItems<T>(IEnumerable<T> items)
            where T : class, IDbRecord, IArtifactRecord2
        {
            IDatabaseSession session = AppServices.GetPrimaryFilter();
            session.RunWithTransaction(delegate (IDbTransaction dbTransaction)
            {
                session.ModelHelper.InsertEnumerableInTransaction(dbTransaction, items);
                ArtifactEntry.SaveAll(session, dbTransaction, items);
            });
        }

        /// <summary>
        /// Each ride can have a pickup and a destination location. Both are inserted before the
        /// rides so the rides can carry their ids. After the rides get ids, each location gets
        /// ForeignId set to its ride and an artifact entry, all in one transaction.
        /// </summary>
        private static void SaveTaxiRides(IList<TaxiRideEntry> taxiRides)
        {
            IDatabaseSession session = AppServices.GetPrimaryFilter();
            session.RunWithTransaction(delegate (IDbTransaction dbTransaction)
            {
                SqlRepository repository = session.ModelHelper;
                // A null destination is filtered out, so rides without one add no location row.
                repository.InsertEnumerableInTransaction(dbTransaction, taxiRides.Select((TaxiRideEntry x) => x.NotStoredDestinationGeolocationData).Where((GeolocationData x) => x != null));
                repository.InsertEnumerableInTransaction(dbTransaction, taxiRides.Select((TaxiRideEntry x) => x.NotStoredPickupGeolocationData).Where((GeolocationData x) => x != null));
                foreach (TaxiRideEntry item in taxiRides)
                {
                    // A missing location leaves id 0. Example: destination stored with id 42 and
                    // no pickup gives DestinationGeolocationDataId 42 and PickupGeolocationDataId
                    // 0.
                    item.DestinationGeolocationDataId = item.NotStoredDestinationGeolocationData?.Id ?? 0;
                    item.PickupGeolocationDataId = item.NotStoredPickupGeolocationData?.Id ?? 0;
                }

                // The rides are inserted only after their location id fields are set, so those ids
                // go in with the ride rows.
                repository.InsertEnumerableInTransaction(dbTransaction, taxiRides);
                ArtifactEntry.SaveAll(session, dbTransaction, taxiRides);
                foreach (TaxiRideEntry item in taxiRides)
                {
                    GeolocationData notStoredDestinationGeolocationData = item.NotStoredDestinationGeolocationData;
                    if (notStoredDestinationGeolocationData != null)
                    {
                        notStoredDestinationGeolocationData.ForeignId = item.Id;
                        // Only the ForeignId column of the already-inserted location row is
                        // written.
                        repository.InsertFieldValues(dbTransaction, notStoredDestinationGeolocationData, new string[1] { "ForeignId" }, new object[1] { notStoredDestinationGeolocationData.ForeignId });
                        ArtifactEntry.SaveItem(session, dbTransaction, notStoredDestinationGeolocationData);
                    }

                    GeolocationData notStoredPickupGeolocationData = item.NotStoredPickupGeolocationData;
                    if (notStoredPickupGeolocationData != null)
                    {
                        notStoredPickupGeolocationData.ForeignId = item.Id;
                        repository.InsertFieldValues(dbTransaction, notStoredPickupGeolocationData, new string[1] { "ForeignId" }, new object[1] { notStoredPickupGeolocationData.ForeignId });
                        ArtifactEntry.SaveItem(session, dbTransaction, notStoredPickupGeolocationData);
                    }
                }
            });
        }

        /// <summary>
        /// Track rows are inserted first. Then, for each track, its recorded points plus its target
        /// and map locations get ForeignId and ParentType and are inserted. The ids of the start,
        /// end, target, map and drone rows are then set on the track and written in one field
        /// update, followed by artifact entries.
        /// </summary>
        private static void SaveTracks(IList<Track> trackList)
        {
            IDatabaseSession session = AppServices.GetPrimaryFilter();
            session.RunWithTransaction(delegate (IDbTransaction dbTransaction)
            {
                SqlRepository repository = session.ModelHelper;
                repository.InsertEnumerableInTransaction(dbTransaction, trackList);
                foreach (Track item in trackList)
                {
                    IList<GeolocationData> notStoredGeolocationData = item.NotStoredGeolocationData;
                    // First and last are taken before target and map are appended, so start and
                    // end come only from recorded points. An empty point list leaves both null and
                    // their columns unwritten.
                    GeolocationData first = notStoredGeolocationData.FirstOrDefault();
                    GeolocationData last = notStoredGeolocationData.LastOrDefault();
                    GeolocationData geolocationData = item.TargetGeolocation as GeolocationData;
                    GeolocationData geolocationData2 = item.Map as GeolocationData;
                    // AddIfNotNull appends to the track's own NotStoredGeolocationData list, so
                    // after this save that list also holds the target and map locations.
                    EnumerableExtensions.AddIfNotNull(notStoredGeolocationData, geolocationData);
                    EnumerableExtensions.AddIfNotNull(notStoredGeolocationData, geolocationData2);
                    EnumerableExtensions.ForEach(notStoredGeolocationData, delegate (GeolocationData trackGldata)
                    {
                        trackGldata.ForeignId = item.Id;
                        trackGldata.ParentType = item.KeyAbstractionType;
                    });
                    repository.InsertEnumerableInTransaction(dbTransaction, notStoredGeolocationData);
                    List<string> list = new List<string>();
                    List<object> list2 = new List<object>();
                    if (first != null)
                    {
                        // These ids are read after the insert, so they are the stored rows' ids.
                        int id = first.Id;
                        item.StartingGeolocationId = id;
                        list.Add("StartingGeolocationId");
                        list2.Add(id);
                    }

                    if (last != null)
                    {
                        int id2 = last.Id;
                        item.FinalGeolocationId = id2;
                        list.Add("FinalGeolocationId");
                        list2.Add(id2);
                    }

                    if (geolocationData != null)
                    {
                        int id3 = geolocationData.Id;
                        item.TargetGeolocationId = id3;
                        list.Add("TargetGeolocationId");
                        list2.Add(id3);
                    }

                    if (geolocationData2 != null)
                    {
                        int id4 = geolocationData2.Id;
                        item.MapId = id4;
                        list.Add("MapId");
                        list2.Add(id4);
                    }

                    if (item.DroneInfo != null)
                    {
                        int droneInfoId = item.DroneInfo.Id;
                        // A drone info with id zero or below is taken as unsaved and is inserted
                        // here on its own, with an artifact entry. A positive id is reused as is,
                        // so a drone shared by several tracks is inserted once.
                        if (droneInfoId <= 0)
                        {
                            List<DroneInfo> list3 = new List<DroneInfo>();
                            list3.Add(item.DroneInfo as DroneInfo);
                            repository.InsertEnumerableInTransaction(dbTransaction, list3);
                            droneInfoId = item.DroneInfo.Id;
                            ArtifactEntry.SaveItem(session, dbTransaction, item.DroneInfo as DroneInfo);
                        }

                        item.DroneInfoId = droneInfoId;
                        list.Add("DroneInfoId");
                        list2.Add(droneInfoId);
                    }

                    // The update is skipped when a track has nothing to link, such as no points,
                    // target, map or drone.
                    if (list.Count > 0)
                    {
                        repository.InsertFieldValues(dbTransaction, item, list, list2);
                    }

                    // Artifact entries are written last, once the track and all its locations have
                    // ids.
                    ArtifactEntry.SaveItem(session, dbTransaction, item);
                    ArtifactEntry.SaveAll(session, dbTransaction, notStoredGeolocationData);
                }
            });
        }

        /// <summary>
        /// Sessions are inserted first, so each has an id before its optional location is inserted
        /// with ForeignId and ParentType pointing back to it. The location's id then becomes the
        /// session's PlaceId and is written to the session row.
        /// </summary>
        private static void SaveWebSessions(IList<WebSession> webSessions)
        {
            IDatabaseSession session = AppServices.GetPrimaryFilter();
            session.RunWithTransaction(delegate (IDbTransaction dbTransaction)
            {
                SqlRepository repository = session.ModelHelper;
                repository.InsertEnumerableInTransaction(dbTransaction, webSessions);
                foreach (WebSession webSession in webSessions)
                {
                    ArtifactEntry.SaveItem(session, dbTransaction, webSession);
                    GeolocationData notStoredGeolocationData = webSession.NotStoredGeolocationData;
                    if (notStoredGeolocationData != null)
                    {
                        notStoredGeolocationData.ForeignId = webSession.Id;
                        notStoredGeolocationData.ParentType = webSession.KeyAbstractionType;
                        repository.InsertEnumerableInTransaction(dbTransaction, new GeolocationData[1] { notStoredGeolocationData });
                        List<string> list = new List<string>();
                        List<object> list2 = new List<object>();
                        int num = notStoredGeolocationData.Id;
                        webSession.PlaceId = num;
                        list.Add("PlaceId");
                        list2.Add(num);
                        // Only PlaceId is written back onto the stored session row.
                        repository.InsertFieldValues(dbTransaction, webSession, list, list2);
                        ArtifactEntry.SaveAll(session, dbTransaction, new GeolocationData[1] { notStoredGeolocationData });
                    }
                }
            });
        }

        /// <summary>
        /// Fences are inserted first and each gets an artifact entry. An optional location is
        /// inserted with ForeignId and ParentType pointing back to its fence, and its id is stored
        /// on the fence.
        /// </summary>
        private static void SaveGeoFences(IList<GeoFence> geoFences)
        {
            IDatabaseSession session = AppServices.GetPrimaryFilter();
            session.RunWithTransaction(delegate (IDbTransaction dbTransaction)
            {
                SqlRepository repository = session.ModelHelper;
                repository.InsertEnumerableInTransaction(dbTransaction, geoFences);
                foreach (GeoFence geofence in geoFences)
                {
                    ArtifactEntry.SaveItem(session, dbTransaction, geofence);
                    GeolocationData notStoredGeolocationData = geofence.NotStoredGeolocationData;
                    if (notStoredGeolocationData != null)
                    {
                        // Set after the fence insert, so ForeignId holds the fence's stored id.
                        notStoredGeolocationData.ForeignId = geofence.Id;
                        notStoredGeolocationData.ParentType = geofence.KeyAbstractionType;
                        repository.InsertEnumerableInTransaction(dbTransaction, new GeolocationData[1] { notStoredGeolocationData });
                        List<string> list = new List<string>();
                        List<object> list2 = new List<object>();
                        int num = notStoredGeolocationData.Id;
                        geofence.GeolocationDataId = num;
                        list.Add("PlaceId");
                        list2.Add(num);
                        repository.QueueInsert(geofence, list, list2);
                        ArtifactEntry.SaveAll(session, dbTransaction, new GeolocationData[1] { notStoredGeolocationData });
                    }
                }
            });
        }

        /// <summary>
        /// Interlocked.Exchange takes the pending list and leaves an empty one, so items attached
        /// while this runs land in the new list. One EvidenceWriter serves all groups and is
        /// disposed at the end. A type missing from the switch is neither stored nor written, but
        /// its keys still reach ProfileWorkQueue below.
        /// </summary>
        private void SaveSpecialHistory()
        {
            List<IKeyAbstraction> keyAbstractions = Interlocked.Exchange(ref notStoredKeyAbstractions, new List<IKeyAbstraction>());
            using (EvidenceWriter writer = new EvidenceWriter())
            {
                foreach (IGrouping<KeyAbstractionType, IKeyAbstraction> item in keyAbstractions.GroupBy((IKeyAbstraction key) => key.KeyAbstractionType))
                {
                    // Reset for each group. Only the file and attachment cases assign it, some of
                    // them from inside their transaction delegates.
                    IList<DbFile> dbFiles = null;
                    switch (item.Key)
                    {
                        case KeyAbstractionType.Sms:
                            {
                                IList<SmsEntry> smsEntries = item.Cast<SmsEntry>().ToList();
                                // Within one transaction: location rows first, then contact ids
                                // and item rows, then attachments, whose saved files are collected
                                // for post-processing.
                                SaveGeolocated(smsEntries, delegate (IDbTransaction dbTransaction, IList<SmsEntry> list)
                                {
                                    SaveContactItems(dbTransaction, list);
                                    dbFiles = AttachmentHolder.SaveAll(dbTransaction, list, writer);
                                });
                                // Contact edges are built after the save, from the messages'
                                // contacts made distinct by Id. A null contact would throw in the
                                // comparer.
                                ConversationData.CreateEdges(smsEntries, EnumerableExtensions.DistinctBy(smsEntries.Select<SmsEntry, IContact>((SmsEntry x) => x.NotPersistentContact), (IContact x, IContact y) => x.Id == y.Id));
                                writer.SaveSmsEntries((IEnumerable<ISmsEntry>)smsEntries);
                                break;
                            }
                        case KeyAbstractionType.Call:
                            {
                                IList<CallEntry> calls = item.Cast<CallEntry>().ToList();
                                // Calls have no location or attachments. Edges are built from the
                                // distinct contacts before the contact rows are saved.
                                ConversationData.CreateEdges(calls, EnumerableExtensions.DistinctBy(calls.Select<CallEntry, IContact>((CallEntry x) => x.NotPersistentContact), (IContact x, IContact y) => x.Id == y.Id));
                                SaveContactItems(calls);
                                writer.SaveCalls((IEnumerable<ICallEntry>)calls);
                                break;
                            }
                        case KeyAbstractionType.VoiceMail:
                            {
                                IList<VoiceMailEntry> voiceMails = item.Cast<VoiceMailEntry>().ToList();
                                ConversationData.CreateEdges(voiceMails, EnumerableExtensions.DistinctBy(voiceMails.Select<VoiceMailEntry, IContact>((VoiceMailEntry x) => x.NotPersistentContact), (IContact x, IContact y) => x.Id == y.Id));
                                // Contacts and attachments are saved in one transaction, with no
                                // location step, and the returned files go to post-processing.
                                dbFiles = SaveWithAttachments(voiceMails, writer);
                                writer.SaveVoiceMails((IEnumerable<IVoiceMailEntry>)voiceMails);
                                break;
                            }
                        case KeyAbstractionType.Conversation:
                            {
                                IList<Conversation> conversations = item.Cast<Conversation>().ToList();
                                // Same path as SMS: location, contact ids and rows, then
                                // attachments in one transaction.
                                SaveGeolocated(conversations, delegate (IDbTransaction dbTransaction, IList<Conversation> list)
                                {
                                    SaveContactItems(dbTransaction, list);
                                    dbFiles = AttachmentHolder.SaveAll(dbTransaction, list, writer);
                                });
                                ConversationData.CreateEdges(conversations, EnumerableExtensions.DistinctBy(conversations.Select<Conversation, IContact>((Conversation x) => x.NotPersistentContact), (IContact x, IContact y) => x.Id == y.Id));
                                // Conversations go to the writer's conversation save.
                                writer.SaveConversations((IEnumerable<IConversation>)conversations);
                                break;
                            }
                        case KeyAbstractionType.Note:
                            {
                                IList<NoteEntry> notes = item.Cast<NoteEntry>().ToList();
                                // Notes have no contact, so the delegate does a plain insert and
                                // artifact save, then saves attachments.
                                SaveGeolocated(notes, delegate (IDbTransaction dbTransaction, IList<NoteEntry> list)
                                {
                                    AppServices.GetPrimaryFilter().ModelHelper.InsertEnumerableInTransaction(dbTransaction, list);
                                    ArtifactEntry.SaveAll(AppServices.GetPrimaryFilter(), dbTransaction, list);
                                    dbFiles = AttachmentHolder.SaveAll(dbTransaction, list, writer);
                                });
                                writer.SaveNotes((IEnumerable<INoteEntry>)notes);
                                break;
                            }
                        case KeyAbstractionType.InstalledApplication:
                            {
                                IList<InstalledApplication> applications = item.Cast<InstalledApplication>().ToList();
                                SaveItems(applications);
                                writer.SaveInstalledApplications((IEnumerable<IInstalledApplication>)applications);
                                break;
                            }
                        // These file kinds skip location handling. They are stored as one list and
                        // all of them are queued for post-processing.
                        case KeyAbstractionType.Video:
                        case KeyAbstractionType.Audio:
                        case KeyAbstractionType.Document:
                        case KeyAbstractionType.Archive:
                        case KeyAbstractionType.Attachment:
                        case KeyAbstractionType.Thumbnail:
                        case KeyAbstractionType.ApplicationFile:
                        case KeyAbstractionType.DatabaseFile:
                            {
                                dbFiles = item.Cast<DbFile>().ToList();
                                DbFile.SaveList(dbFiles, writer);
                                break;
                            }
                        case KeyAbstractionType.Picture:
                            {
                                // The items are typed as DbFile, but only Picture instances with a
                                // storable location get location rows. SaveGroupedByFileType
                                // stores every file in the group.
                                dbFiles = item.Cast<DbFile>().ToList();
                                SaveGeolocated<DbFile, Picture>(dbFiles, delegate (IDbTransaction dbTransaction, IList<DbFile> list)
                                {
                                    DbFile.SaveGroupedByFileType(dbTransaction, list, writer);
                                });
                                break;
                            }
                        case KeyAbstractionType.PaymentFavorite:
                            {
                                IList<PaymentFavorite> favorites = item.Cast<PaymentFavorite>().ToList();
                                SaveItems(favorites);
                                writer.SavePaymentFavorites((IEnumerable<IPaymentFavorite>)favorites);
                                break;
                            }
                        case KeyAbstractionType.CreditCard:
                            {
                                // Cards are records of the CreditCard table, written as BrowserCreditCard.
                                IList<Browser.BrowserCreditCard> creditCards = item.Cast<Browser.BrowserCreditCard>().ToList();
                                SaveItems(creditCards);
                                writer.SaveCreditCards((IEnumerable<ICreditCard>)creditCards);
                                break;
                            }
                        case KeyAbstractionType.CalendarEvent:
                            {
                                IList<CalendarEvent> calendarEvents = item.Cast<CalendarEvent>().ToList();
                                // Calendar events get location handling but no contacts or
                                // attachments.
                                SaveGeolocated(calendarEvents, delegate (IDbTransaction dbTransaction, IList<CalendarEvent> list)
                                {
                                    AppServices.GetPrimaryFilter().ModelHelper.InsertEnumerableInTransaction(dbTransaction, list);
                                    ArtifactEntry.SaveAll(AppServices.GetPrimaryFilter(), dbTransaction, list);
                                });
                                writer.SaveCalendarEvents((IEnumerable<ICalendarEvent>)calendarEvents);
                                break;
                            }
                        case KeyAbstractionType.NetworkConnection:
                            {
                                IList<NetworkConnection> connections = item.Cast<NetworkConnection>().ToList();
                                SaveItems(connections);
                                writer.SaveNetworkConnections((IEnumerable<INetworkConnection>)connections);
                                break;
                            }
                        case KeyAbstractionType.BitcoinAddress:
                            {
                                IList<BitcoinAddressArtifact> addresses = item.Cast<BitcoinAddressArtifact>().ToList();
                                SaveItems(addresses);
                                writer.SaveBitcoinAddresses((IEnumerable<IBitcoinAddressArtifact>)addresses);
                                break;
                            }
                        case KeyAbstractionType.BlockchainPayment:
                            {
                                IList<BlockchainPayment> payments = item.Cast<BlockchainPayment>().ToList();
                                SaveItems(payments);
                                writer.SaveBlockchainPayments((IEnumerable<IBlockchainPayment>)payments);
                                break;
                            }
                        // All four location kinds are stored the same way, as GeolocationData
                        // rows.
                        case KeyAbstractionType.Geolocation:
                        case KeyAbstractionType.Place:
                        case KeyAbstractionType.LocationHistory:
                        case KeyAbstractionType.SignificantLocation:
                            {
                                IList<GeolocationData> geolocations = item.Cast<GeolocationData>().ToList();
                                SaveItems(geolocations);
                                writer.SaveGeolocations((IEnumerable<IGeolocationData>)geolocations);
                                break;
                            }
                        case KeyAbstractionType.TaxiRide:
                            {
                                IList<TaxiRideEntry> taxiRides = item.Cast<TaxiRideEntry>().ToList();
                                SaveTaxiRides(taxiRides);
                                writer.SaveTaxiRides((IEnumerable<ITaxiRideEntry>)taxiRides);
                                break;
                            }
                        case KeyAbstractionType.DownloadedFile:
                            {
                                IList<DownloadedFile> downloads = item.Cast<DownloadedFile>().ToList();
                                SaveItems(downloads);
                                writer.SaveDownloadedFiles((IEnumerable<IDownloadedFile>)downloads);
                                break;
                            }
                        case KeyAbstractionType.HeartRate:
                            {
                                IList<HeartRate> heartRates = item.Cast<HeartRate>().ToList();
                                SaveItems(heartRates);
                                writer.SaveHeartRates((IEnumerable<IHeartRate>)heartRates);
                                break;
                            }
                        case KeyAbstractionType.Sleep:
                            {
                                IList<Sleep> sleeps = item.Cast<Sleep>().ToList();
                                SaveItems(sleeps);
                                writer.SaveSleepRecords((IEnumerable<ISleep>)sleeps);
                                break;
                            }
                        case KeyAbstractionType.DroneInfo:
                            {
                                IList<DroneInfo> drones = item.Cast<DroneInfo>().ToList();
                                SaveItems(drones);
                                writer.SaveDroneInfos((IEnumerable<IDroneInfo>)drones);
                                break;
                            }
                        case KeyAbstractionType.Track:
                            {
                                IList<Track> tracks = item.Cast<Track>().ToList();
                                SaveTracks(tracks);
                                writer.SaveTracks((IEnumerable<ITrack>)tracks);
                                break;
                            }
                        case KeyAbstractionType.Translation:
                            {
                                IList<Translation> translations = item.Cast<Translation>().ToList();
                                SaveItems(translations);
                                writer.SaveTranslations((IEnumerable<ITranslation>)translations);
                                break;
                            }
                        case KeyAbstractionType.WebSession:
                            {
                                IList<WebSession> webSessions = item.Cast<WebSession>().ToList();
                                SaveWebSessions(webSessions);
                                writer.SaveWebSessions((IEnumerable<IWebSession>)webSessions);
                                break;
                            }
                        case KeyAbstractionType.GeoFence:
                            {
                                IList<GeoFence> geoFences = item.Cast<GeoFence>().ToList();
                                SaveGeoFences(geoFences);
                                writer.SaveGeoFences((IEnumerable<IGeoFence>)geoFences);
                                break;
                            }
                    }

                    // Keys from every group are queued whatever their type. Files are queued only
                    // when the group produced some.
                    ProfileWorkQueue.EnqueueKeys(item.OfType<IProfileItemKeyAbstraction>());
                    if (dbFiles != null)
                    {
                        PostProcessing.EnqueueFiles(dbFiles);
                    }
                }
            }
        }

        /// <summary>
        /// Saves contact ids, item rows and attachments in one transaction and returns the saved
        /// attachment files. It returns null if the delegate never ran.
        /// </summary>
        private static IList<DbFile> SaveWithAttachments<T>(IList<T> items, EvidenceWriter writer)
            where T : class, IDbRecord, CallRecord, IArtifactRecord2, IAttachmentHost
        {
            IList<DbFile> attachments = null;
            AppServices.GetPrimaryFilter().RunWithTransaction(delegate (IDbTransaction dbTransaction)
            {
                SaveContactItems(dbTransaction, items);
                attachments = AttachmentHolder.SaveAll(dbTransaction, items, writer);
            });
            return attachments;
        }

        /// <summary>
        /// Replaces the base deletion with DeleteApplicationData, which itself calls the base
        /// deletion last.
        /// </summary>
        public override void DeleteAllData(IProgressSink taskProgressHolder)
        {
            DeleteApplicationData(taskProgressHolder);
        }

        /// <summary>
        /// Deletes the profile's rows in the given table, then its Contact rows, both keyed on
        /// ProfileId with this profile as the key.
        /// </summary>
        private void DeleteProfileAndContacts(string tableName, IDbTransaction dbTransaction, SqlRepository repository)
        {
            repository.DeleteByKeysInTransaction(dbTransaction, tableName, "ProfileId", new ApplicationProfile[1] { this });
            repository.DeleteByKeysInTransaction(dbTransaction, "Contact", "ProfileId", new ApplicationProfile[1] { this });
        }

        private void DeleteProfileRows(string tableName, IDbTransaction dbTransaction, SqlRepository repository)
        {
            repository.DeleteByKeysInTransaction(dbTransaction, tableName, "ProfileId", new ApplicationProfile[1] { this });
        }

        /// <summary>
        /// Clears pending items first, so a later SaveHistory cannot write back data that was just
        /// deleted. All table deletes run in one transaction. After it, contact edges, the profile
        /// and its summary are saved again, and the base deletion runs last. Progress is reported
        /// at 0 and 100 only.
        /// </summary>
        private void DeleteApplicationData(IProgressSink taskProgressHolder)
        {
            ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);
            // Clears the list in place, unlike SaveSpecialHistory, which swaps in a new list.
            EnumerableExtensions.ClearList(notStoredKeyAbstractions);
            IDatabaseSession session = AppServices.GetPrimaryFilter();
            SqlRepository repository = session.ModelHelper;
            session.RunWithTransaction(delegate (IDbTransaction transaction)
            {
                DeleteProfileRows("CalendarEvent", transaction, repository);
                DeleteProfileAndContacts("Conversation", transaction, repository);
                DeleteProfileRows("Contact", transaction, repository);
                DeleteProfileRows("CreditCard", transaction, repository);
                DeleteProfileRows("NoteEntry", transaction, repository);
                DeleteProfileRows("Payment", transaction, repository);
                DeleteProfileRows("DbFile", transaction, repository);
                DeleteProfileRows("GeolocationData", transaction, repository);
                DeleteProfileRows("NetworkConnection", transaction, repository);
                DeleteProfileRows("BitcoinAddress", transaction, repository);
                DeleteProfileRows("TaxiRideEntry", transaction, repository);
                DeleteProfileRows("InstalledApplication", transaction, repository);
                DeleteProfileRows("HeartRate", transaction, repository);
                DeleteProfileRows("Sleep", transaction, repository);
                DeleteProfileRows("Track", transaction, repository);
            });
            // Runs after the transaction, so the edges are saved against the profile's emptied
            // data.
            ContactEdge.SaveEdgeForProfile(this);
            EvidenceWriter.SaveProfile(this);
            EvidenceWriter.SaveProfileSummary(this);
            ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
            base.DeleteAllData(taskProgressHolder);
        }

        /// <summary>
        /// Explicit interface member, so DiskId is visible only through IProfile and is read from
        /// GetDiskId on every access.
        /// </summary>
        int IProfile.DiskId
        {
            get
            {
                return this.GetDiskId();
            }
        }
    }
}
