/*
 * Maps one row of the PictureCluster table in the Main database group, holding a picture id in
 * Count and a cluster id in Total. Both the two-argument constructor and
 * InitializeSpecificByReader fill these two properties, and the store methods write them back.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Database;

using System;
using System.Collections.Generic;
using System.Data;

public class PictureCluster : EntityBase<PictureCluster>, ICounterPair
{
    public int Count
    {
        get;
        set;
    }

    public int Total
    {
        get;
        set;
    }

    public override string TableName
    {
        get { return "PictureCluster"; }
    }

    public override DbGroup DbGroup
    {
        get { return DbGroup.Main; }
    }

    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        return new[] { PICTURE_ID(dbEngine), "ClusterId" };
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        // Values pair by position with the field names above, so Count lands in the picture id
        // column and Total in ClusterId.
        return new object[] { Count, Total };
    }

    [Obsolete("Used only by ORM")]
    public PictureCluster()
    {
    }

    public PictureCluster(int pictureId, int clusterId)
    {
        Count = pictureId;
        Total = clusterId;
    }

    protected override PictureCluster InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        Count = reader.GetInt(PICTURE_ID(dbEngine));
        Total = reader.GetInt("ClusterId");

        return this;
    }

    private static string PICTURE_ID(DbEngine dbEngine)
    {
        return ColumnNames.PictureIdColumnName(dbEngine);
    }
}
