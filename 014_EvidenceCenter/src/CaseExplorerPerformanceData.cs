/// <summary>
/// Holds four double timing fields, an update counter and three more timing values behind plain
/// properties for the case explorer. CopyFrom overwrites all eight values from another instance
/// while holding this instance's lock, so copies into the same target do not interleave.
/// IncrementUpdateCount adds one to the counter.
/// </summary>
public class CaseExplorerPerformanceData
{
    public double DbReadTimeMs;
    public double InstantiationTimeMs;
    public double CountsCalculationTimeMs;
    public double UiUpdateTimeMs;

    public long UpdateCount;
    private int lastUpdateTime;
    private double nextItemsTime;
    private double itemsCountTime;

    private object syncObj = new object();

    public int LastUpdateTime
    {
        get
        {
            return lastUpdateTime;
        }
        set
        {
            lastUpdateTime = value;
        }
    }

    public double NextItemsTime
    {
        get
        {
            return nextItemsTime;
        }
        set
        {
            nextItemsTime = value;
        }
    }

    public double ItemsCountTime
    {
        get
        {
            return itemsCountTime;
        }
        set
        {
            itemsCountTime = value;
        }
    }

    public void CopyFrom(CaseExplorerPerformanceData performanceData)
    {
        lock (syncObj)
        {
            DbReadTimeMs = performanceData.DbReadTimeMs;
            InstantiationTimeMs = performanceData.InstantiationTimeMs;
            CountsCalculationTimeMs = performanceData.CountsCalculationTimeMs;
            UiUpdateTimeMs = performanceData.UiUpdateTimeMs;

            UpdateCount = performanceData.UpdateCount;
            LastUpdateTime = performanceData.LastUpdateTime;
            NextItemsTime = performanceData.NextItemsTime;
            ItemsCountTime = performanceData.ItemsCountTime;
        }
    }

    public void IncrementUpdateCount()
    {
        UpdateCount++;
    }
}
