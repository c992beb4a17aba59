/*
 * Maps a user group to a row of the UserGroups table. The static constructor builds the column
 * lists once. InitializeByReader fills Id and name from a data reader, and GetValuesToStore
 * supplies the name for writing. The store list holds only the name column, and the load list puts
 * the Id column before it, so the values returned for storing must follow the store list's order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

public class UserGroupRecord : IDbRecord, IRecordInitializer<UserGroupRecord>, IIdentified2
{
   private const string IdColumnQualified = "UserGroup.Id";
   private const string NameColumnQualified = "UserGroup.Name";
   private static readonly String[] fieldsToStore;
   private static readonly String[] fieldsToLoad;
   public const string GroupTableName = "UserGroups";
   private readonly string tableName;
   private int id;
   private string name;
   private readonly string sliceCriterion;
   [NonSerialized] internal string qualifiedCache;
   
   public string IdNameQualified
   {
      get
      {
         return "UserGroups" + '.';
      }
   }
   
   public IList<string> GetFieldsToLoad(DbEngine dbEngine)
   {
      return fieldsToLoad;
   }
   
   public IList<string> GetFieldsToStore(DbEngine dbEngine)
   {
      return fieldsToStore;
   }
   
   public string TableName
   {
      get
      {
         return tableName;
      }
   }
   
   public int Id
   {
      get
      {
         return id;
      }
      set
      {
         id = value;
      }
   }

   public string Name()
   {
      return name;
   }

   public void SetName(string value)
   {
      name = value;
   }
   
   public string SliceCriterion
   {
      get
      {
         return sliceCriterion;
      }
   }
   
   public IList<object> GetValuesToStore(DbEngine dbEngine)
   {
      // One value, matching by position the single entry in fieldsToStore.
      return new List<object>{ Name() };
   }
   
   public UserGroupRecord InitializeByReader
   (DbEngine dbEngine, IDataReader reader, object additionalArg)
   {
      // Reads the same qualified column names that the load list names, fills this instance in
      // place and returns it.
      Id = DataReaderExtensions2.GetInt(reader, "UserGroup.Id");
      SetName(DataReaderExtensions2.GetString(reader, "UserGroup.Name"));
      return this;
   }
   
   /// <summary>
   /// Table name and an empty slice criterion are fixed here and cannot change after construction.
   /// </summary>
   public UserGroupRecord() { tableName = GroupTableName; sliceCriterion = ""; }
   
   static UserGroupRecord()
   {
      fieldsToStore = new [] { "UserGroup.Name" };
      // Puts Id ahead of the stored columns, giving { "UserGroup.Id", "UserGroup.Name" }; Id is
      // loaded but never part of the stored values.
      fieldsToLoad = Enumerable.ToArray(Enumerable.Concat
      (new [] { "UserGroup.Id" }, fieldsToStore));
   }
}
