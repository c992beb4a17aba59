/*
 * Maps one remote client's connection record to a database row and back. A record can be built
 * from an agent record that carries every stored value, or from a bare connection record that
 * fills only the connection details and marks the client online. It can also be built with the
 * parameterless constructor followed by InitializeByReader, which fills every column from a data
 * reader. GetFieldsToStore and GetValuesToStore supply parallel column and value lists for writes,
 * and GetFieldsToLoad adds Id for reads. SliceCriterion picks a single row by that Id. Each column
 * lives in a private field that is read through a property or accessor method and written through
 * a matching Set method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Acquisition.Remote;
using EvidenceCenter.Database;

public class RemoteConnectedClient : IAgentClientInfo, IConnectedClientInfo, IKeyAbstraction, IDbRecord, IRecordInitializer<RemoteConnectedClient>
{
    /// <summary>
    /// Returned by TableName and used to qualify the key column, so IdNameQualified yields
    /// "RemoteConnectedClient.Id".
    /// </summary>
    public const string DefaultTableName = "RemoteConnectedClient";

    /// <summary>
    /// For ORM only
    /// </summary>
    [Obsolete("For ORM only")]
    public RemoteConnectedClient()
    {
    }

    /// <summary>
    /// Copies Id and all 20 stored values from the agent record. The accessors map to columns as
    /// follows: ClientId() goes to Description, MachineName2() to InventoryNumber,
    /// OperatingSystem() to Location, UserName() to GroupLabel and Edition() to Color. These are
    /// the same accessors this class reads back, so each value round-trips unchanged.
    /// </summary>
    public RemoteConnectedClient(IAgentClientInfo entity)
    {
        Id = entity.Id;

        // Each of these casts throws InvalidCastException if entity does not also implement
        // IConnectedClientInfo.
        SetPath(((IConnectedClientInfo)entity).Path);
        SetMachineName(((IConnectedClientInfo)entity).MachineName);
        SetDomain(((IConnectedClientInfo)entity).Domain);
        SetGuid(((IConnectedClientInfo)entity).Guid);
        SetClientIp(((IConnectedClientInfo)entity).ClientIp);
        SetClientPort(((IConnectedClientInfo)entity).ClientPort);
        SetOsPlatform(((IConnectedClientInfo)entity).OsPlatform);
        TempFolder = ((IConnectedClientInfo)entity).TempFolder;

        SetLastAcquisitionTime(entity.LastSeenUtc());
        SetLastConnectedTime(entity.ConnectedAtUtc());
        SetLastAcquisitionStatus(entity.Status());
        SetDescription(entity.ClientId());
        SetInventoryNumber(entity.MachineName2());
        SetLocation(entity.OperatingSystem());
        SetGroupLabel(entity.UserName());
        SetColor(entity.Edition());
        SetAgentVersion(entity.AgentVersion);
        SetIsOnline(entity.IsOnline());
        SetHardwareId(entity.HardwareId);
        SetIsTraceEnabled(entity.IsTraceEnabled);
    }

    /// <summary>
    /// Builds a record for a freshly seen connection. It marks the client online, stamps the
    /// connected time with DateTime.Now and gives the acquisition time DateParser's default. Id,
    /// status, AgentVersion and the Description through Color strings are never set here, so they
    /// keep 0, the enum's zero value and null.
    /// </summary>
    public RemoteConnectedClient(IConnectedClientInfo info)
    {
        SetPath(info.Path);
        SetMachineName(info.MachineName);
        SetDomain(info.Domain);
        SetGuid(info.Guid);
        SetClientIp(info.ClientIp);
        SetClientPort(info.ClientPort);
        SetOsPlatform(info.OsPlatform);
        TempFolder = info.TempFolder;

        SetLastAcquisitionTime(DateParser.DefaultValue());
        SetLastConnectedTime(DateTime.Now);
        SetIsOnline(true);
        SetHardwareId(info.HardwareId);
        SetIsTraceEnabled(info.IsTraceEnabled);
    }

    #region IEntityCreator

    /// <summary>
    /// Fills this instance from the reader's current row and returns it. The reader must include
    /// IdColumn, which GetFieldsToLoad supplies. OsPlatform and LastAcquisitionStatus are stored as
    /// integers and cast back to their enums. A C# enum cast does not check its range, so an
    /// integer with no matching member passes through as is.
    /// </summary>
    public RemoteConnectedClient InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        Id = DataReaderExtensions2.GetInt(reader, IdColumn);
        SetPath(DataReaderExtensions2.GetString(reader, PathColumn));
        SetMachineName(DataReaderExtensions2.GetString(reader, MachineNameColumn));
        SetDomain(DataReaderExtensions2.GetString(reader, DomainColumn));
        SetGuid(DataReaderExtensions2.GetValue<Guid>(reader, GuidColumn));
        SetClientIp(DataReaderExtensions2.GetString(reader, ClientIpColumn));
        SetClientPort(DataReaderExtensions2.GetString(reader, ClientPortColumn));
        SetOsPlatform((RemoteAgentOsType)DataReaderExtensions2.GetInt(reader, OsPlatformColumn));
        TempFolder = DataReaderExtensions2.GetString(reader, TempFolderColumn);
        SetLastAcquisitionTime(DataReaderExtensions2.GetDateTime(reader, LastAcquisitionTimeColumn));
        SetLastAcquisitionStatus((TaskStatus)DataReaderExtensions2.GetInt(reader, LastAcquisitionStatusColumn));
        SetDescription(DataReaderExtensions2.GetString(reader, DescriptionColumn));
        SetInventoryNumber(DataReaderExtensions2.GetString(reader, InventoryNumberColumn));
        SetLocation(DataReaderExtensions2.GetString(reader, LocationColumn));
        SetGroupLabel(DataReaderExtensions2.GetString(reader, GroupLabelColumn));
        SetColor(DataReaderExtensions2.GetString(reader, ColorColumn));
        SetAgentVersion(DataReaderExtensions2.GetString(reader, AgentVersionColumn));
        SetIsOnline(DataReaderExtensions2.GetBool(reader, IsOnlineColumn));
        SetLastConnectedTime(DataReaderExtensions2.GetDateTime(reader, LastConnectedTimeColumn));
        SetHardwareId(DataReaderExtensions2.GetString(reader, HardwareIdColumn));
        SetIsTraceEnabled(DataReaderExtensions2.GetBool(reader, IsTraceEnabledColumn));

        return this;
    }

    #endregion

    #region IEntity

    public string TableName => DefaultTableName;

    public string SliceCriterion => "Id = @Id";

    public string IdNameQualified => TableName + ".Id";
    
    /// <summary>
    /// Returns the 20 stored columns with Id appended last, so Id is read back but is never among
    /// the values GetValuesToStore writes.
    /// </summary>
    public IList<string> GetFieldsToLoad(DbEngine dbEngine)
    {
        return EnumerableExtensions.AppendToArray(GetFieldsToStore(dbEngine), IdColumn);
    }

    public IList<string> GetFieldsToStore(DbEngine dbEngine)
    {
        return new[]
        {
            PathColumn, MachineNameColumn, DomainColumn, GuidColumn, ClientIpColumn, ClientPortColumn, OsPlatformColumn,
            TempFolderColumn, LastAcquisitionTimeColumn, LastAcquisitionStatusColumn,
            DescriptionColumn, InventoryNumberColumn, LocationColumn, GroupLabelColumn, ColorColumn,
            AgentVersionColumn, IsOnlineColumn, LastConnectedTimeColumn, HardwareIdColumn, IsTraceEnabledColumn,
        };
    }

    /// <summary>
    /// LastAcquisitionTime is filled from LastSeenUtc() and LastConnectedTime from
    /// ConnectedAtUtc(). The five descriptive columns take the accessors paired with them in the
    /// agent constructor.
    /// </summary>
    public IList<object> GetValuesToStore(DbEngine dbEngine)
    {
        // Values follow the same order as GetFieldsToStore, one per column, so reordering either
        // list alone writes values into the wrong columns. All values, Guid too, pass through as
        // their CLR types.
        return new object[]
        {
            Path, MachineName, Domain, Guid, ClientIp, ClientPort, OsPlatform, TempFolder,
            LastSeenUtc(), Status(), ClientId(), MachineName2(), OperatingSystem(), UserName(), Edition(),
            AgentVersion, IsOnline(), ConnectedAtUtc(), HardwareId, IsTraceEnabled
        };
    }

    #endregion
    //
    // FIELDS according to ORM
    //

    #region Fields

    private int _Id;
    /// <summary>
    /// These fields are the backing store for the stored columns, in the same order as
    /// GetFieldsToStore. Each one is written only by a constructor, InitializeByReader or its Set
    /// method, plus the property setter for TempFolder.
    /// </summary>
    private string _path;
    private string _machineName;
    private string _domain;
    private Guid _guid;
    private string _clientIp;
    private string _clientPort;
    private RemoteAgentOsType _osPlatform;
    private string _tempFolder;
    private DateTime _lastAcquisitionTime;
    private TaskStatus _lastAcquisitionStatus;
    private string _description;
    private string _inventoryNumber;
    private string _location;
    private string _groupLabel;
    private string _color;
    private string _agentVersion;
    private bool _isOnline;
    private DateTime _lastConnectedTime;
    private string _hardwareId;
    private bool _isTraceEnabled;

    /// <summary>
    /// These names serve both as entries in the field lists and as the keys InitializeByReader
    /// reads by. Renaming one changes the read side and the write side together.
    /// </summary>
    public const string IdColumn = "Id";
    public const string PathColumn = "Path";
    public const string MachineNameColumn = "MachineName";
    public const string DomainColumn = "Domain";
    public const string GuidColumn = "Guid";
    public const string ClientIpColumn = "ClientIp";
    public const string ClientPortColumn = "ClientPort";
    public const string OsPlatformColumn = "OsPlatform";
    public const string TempFolderColumn = "TempFolder";
    public const string LastAcquisitionTimeColumn = "LastAcquisitionTime";
    public const string LastAcquisitionStatusColumn = "LastAcquisitionStatus";
    public const string DescriptionColumn = "Description";
    public const string InventoryNumberColumn = "InventoryNumber";
    public const string LocationColumn = "Location";
    public const string GroupLabelColumn = "GroupLabel";
    public const string ColorColumn = "Color";
    public const string AgentVersionColumn = "AgentVersion";
    public const string IsOnlineColumn = "IsOnline";
    public const string LastConnectedTimeColumn = "LastConnectedTime";
    public const string HardwareIdColumn = "HardwareId";
    public const string IsTraceEnabledColumn = "IsTraceEnabled";

    /// <summary>
    /// cachedLabel appears in none of the column lists, so these methods never store or load it.
    /// NonSerialized keeps it out of serializers that honour that attribute.
    /// </summary>
    [NonSerialized]
    internal string cachedLabel;

    #endregion // Fields

    #region OrmProperties
    /// <summary>
    /// Id has a public setter, unlike most columns. It comes from the agent record or the reader,
    /// and the connection constructor leaves it at 0.
    /// </summary>
    public int Id
    {
        get => _Id;
        set => _Id = value;
    }

    public string Path
    {
        get => _path;
    }

    public void SetPath(string value) => _path = value;

    public string MachineName
    {
        get => _machineName;
    }

    public void SetMachineName(string value) => _machineName = value;

    public string Domain
    {
        get => _domain;
    }

    public void SetDomain(string value) => _domain = value;

    public Guid Guid
    {
        get => _guid;
    }

    public void SetGuid(Guid value) => _guid = value;

    public string ClientIp
    {
        get => _clientIp;
    }

    public void SetClientIp(string value) => _clientIp = value;

    public string ClientPort
    {
        get => _clientPort;
    }

    public void SetClientPort(string value) => _clientPort = value;

    public RemoteAgentOsType OsPlatform
    {
        get => _osPlatform;
    }

    public void SetOsPlatform(RemoteAgentOsType value) => _osPlatform = value;

    /// <summary>
    /// Besides Id, TempFolder is the only column with a public setter, which is why the
    /// constructors and InitializeByReader assign it directly instead of through a Set method.
    /// </summary>
    public string TempFolder
    {
        get => _tempFolder;
        set => _tempFolder = value;
    }

    /// <summary>
    /// Every instance reports this same key kind through IKeyAbstraction.
    /// </summary>
    public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.RemoteConnectedClient;

    /// <summary>
    /// Returns the LastAcquisitionTime field exactly as stored, with no conversion to UTC.
    /// </summary>
    public DateTime LastSeenUtc() => _lastAcquisitionTime;

    public void SetLastAcquisitionTime(DateTime value) => _lastAcquisitionTime = value;

    public TaskStatus Status() => _lastAcquisitionStatus;

    public void SetLastAcquisitionStatus(TaskStatus value) => _lastAcquisitionStatus = value;

    public string ClientId() => _description;

    public void SetDescription(string value) => _description = value;

    public string MachineName2() => _inventoryNumber;

    public void SetInventoryNumber(string value) => _inventoryNumber = value;

    public string OperatingSystem() => _location;

    public void SetLocation(string value) => _location = value;

    public string UserName() => _groupLabel;

    public void SetGroupLabel(string value) => _groupLabel = value;

    public string Edition() => _color;

    public void SetColor(string value) => _color = value;

    public string AgentVersion
    {
        get => _agentVersion;
    }

    public void SetAgentVersion(string value) => _agentVersion = value;

    /// <summary>
    /// Reports true for any record made by the connection constructor until SetIsOnline changes it.
    /// </summary>
    public bool IsOnline() => _isOnline;

    public void SetIsOnline(bool value) => _isOnline = value;

    /// <summary>
    /// Returns the LastConnectedTime field as stored. The connection constructor fills it from
    /// DateTime.Now, whose Kind is Local.
    /// </summary>
    public DateTime ConnectedAtUtc() => _lastConnectedTime;

    public void SetLastConnectedTime(DateTime value) => _lastConnectedTime = value;

    public string HardwareId
    {
        get => _hardwareId;
    }

    public void SetHardwareId(string value) => _hardwareId = value;

    /// <summary>
    /// Stored in the IsTraceEnabled column and copied from both source record types by the
    /// constructors.
    /// </summary>
    public bool IsTraceEnabled
    {
        get => _isTraceEnabled;
    }

    public void SetIsTraceEnabled(bool value) => _isTraceEnabled = value;
    #endregion
}
