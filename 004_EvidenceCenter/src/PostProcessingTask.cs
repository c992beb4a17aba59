/*
 * Represents one pending post-processing entry in the PostProcessorQueue table of the Tasks
 * database group, keyed by a key abstraction's id and type plus an analysis id. Entries are built
 * from key abstractions and written in bulk by the queue, then consumed per analysis:
 * HasQueueEntry checks whether any exist, TakeBatch reads a page and deletes it, and TakeNext
 * counts rows above a moving row id.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel.Options;
using EvidenceCenter.Database;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;

public sealed class PostProcessingTask : EntityBase<PostProcessingTask>
{
    private const string RO_AnalysisId = "AnalysisId";

    private Guid AnalysisId;
    private int _KeyAbstractionId;
    private KeyAbstractionType _KeyAbstractionType;

    public KeyAbstractionType AbstractionKind
    {
        get { return _KeyAbstractionType; }
        private set { _KeyAbstractionType = value; }
    }

    public IKeyAbstraction KeyAbstraction
    {
        // Builds the abstraction through the feature catalog on every read, from the stored id and
        // type; only those two values are kept on the task.
        get { return AppServices.FeatureCatalog.Create(AbstractionKind, _KeyAbstractionId, -1); }
    }

    public override DbGroup DbGroup
    {
        get { return DbGroup.Tasks; }
    }

    public override string TableName
    {
        get { return "PostProcessorQueue"; }
    }

    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        return new[]
        {
            "KeyAbstractionId",
            "KeyAbstractionType",
            RO_AnalysisId,
        };
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return new object[]
        {
            _KeyAbstractionId,
            AbstractionKind,
            AnalysisId
        };
    }

    [Obsolete("Used only by ORM")]
    public PostProcessingTask()
    {
    }

    public PostProcessingTask(IKeyAbstraction KeyAbstraction, Guid analysisId)
    {
        _KeyAbstractionId = KeyAbstraction.Id;
        AbstractionKind = KeyAbstraction.KeyAbstractionType;
        AnalysisId = analysisId;
    }

    protected override PostProcessingTask InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        _KeyAbstractionId = reader.GetInt("KeyAbstractionId");
        AnalysisId = reader.GetValue<Guid>(RO_AnalysisId);
        AbstractionKind = (KeyAbstractionType)reader.GetInt("KeyAbstractionType");

        return this;
    }

    public static bool HasQueueEntry(Guid analysisId)
    {
        var c = AppServices.GetHashFilter();

        // Without a hash filter service there is no database to ask, so the answer is false.
        if (c == null)
            return false;

        return c.ModelHelper.ExistsByQuery<PostProcessingTask>(c.SqlExpression.Equal(RO_AnalysisId, analysisId, null), null);
    }

    public static bool TakeBatch(Guid analysisId, int chunkSize, out IReadOnlyList<PostProcessingTask> resultAll)
    {
        var d = AppServices.GetHashFilter();

        var tools = d.SqlExpression;

        resultAll = d.ModelHelper.SelectPageQuery<PostProcessingTask>(
            0,
            new SortKey(Guid.Empty, IdColumnName, true),
            chunkSize,
            tools.Equal(RO_AnalysisId, analysisId, null),
            null,
            null);

        // On an empty page nothing is deleted, and false tells the caller that this analysis has
        // no entries left.
        if (resultAll.Count == 0)
            return false;

        // The delete below removes every row of this analysis whose id lies between the first and
        // last ids of the page, so the rows just returned are not read again.
        int firstRowId = resultAll[0].Id;
        int lastRowId = resultAll[resultAll.Count - 1].Id;

        d.ModelHelper.DeleteWhere("PostProcessorQueue", tools.And(tools.Equal(RO_AnalysisId, analysisId, null), tools.And(tools.GreaterThanOrEqual(IdColumnName, firstRowId, null), tools.LessThanOrEqual(IdColumnName, lastRowId, null))));
        return true;
    }

    public static int TakeNext(Guid analysisId, ref int startRowId)
    {
        var d = AppServices.GetHashFilter();
        var tools = d.SqlExpression;
        int TotalTasksCount = d.ModelHelper.Count<PostProcessingTask>();
        // startRowId is compared to the count of all tasks across every analysis; once it reaches
        // that count, 0 is returned without a second query.
        if (startRowId >= TotalTasksCount)
        {
            return 0;
        }
        var result = d.ModelHelper.CountWithQuery<PostProcessingTask>(tools.And(tools.GreaterThan(IdColumnName, startRowId, null), tools.Equal(RO_AnalysisId, analysisId, null)), null);
        // For example, with startRowId 0 and 5 tasks in the table, rows of this analysis with id
        // above 0 are counted and startRowId becomes 5, so a repeat call returns 0 until the total
        // grows.
        startRowId = TotalTasksCount;
        return result;
    }
}
