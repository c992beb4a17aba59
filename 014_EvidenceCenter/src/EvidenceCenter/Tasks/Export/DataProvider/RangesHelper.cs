/*
 * Builds inclusive (first, last) index ranges from a list of indexes, and selects one page of rows
 * from such ranges by flat position. Len assumes both ends are inclusive.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Tasks.Export.DataProvider
{
  public sealed class RangesHelper
  {
    /// <summary>
    /// Treats the ranges as one flat sequence, skips fromIndex rows and takes up to rowsOnPage;
    /// e.g. ranges (10,14),(20,29), fromIndex 3, rowsOnPage 4 give (13,14),(20,21).
    /// </summary>
    public static IEnumerable<Tuple<int, int>> GetRangesToLoad(List<Tuple<int, int>> originalIndexRanges, int fromIndex, int rowsOnPage)
    {
      var newIndexRanges = new List<Tuple<int, int>>();
      int counter = rowsOnPage;
      var pos = 0;
      bool begIndexFlag = false;

      foreach (var indexRange in originalIndexRanges)
      {
        int start = 0;
        int finish = Len(indexRange);

        if (!begIndexFlag)
        {
          // pos counts rows in earlier ranges, so start becomes fromIndex's offset inside this
          // range.
          begIndexFlag = pos + Len(indexRange) > fromIndex;
          if (begIndexFlag)
            start = fromIndex - pos;
        }

        if (begIndexFlag)
        {
          var num = Math.Min(finish - start, counter);
          var newFinish = start + num - 1;
          counter -= num;
          newIndexRanges.Add(Tuple.Create(indexRange.Item1 + start, indexRange.Item1 + newFinish));
        }

        if (counter <= 0)
          break;

        pos += Len(indexRange);
      }

      return newIndexRanges;
    }

    /// <summary>
    /// Groups runs of consecutive increasing values; runs of one or two become single-point ranges,
    /// e.g. 1,2,3,7,8 gives (1,3),(7,7),(8,8). Empty input gives an empty list.
    /// </summary>
    public static List<Tuple<int, int>> ToRanges(IList<int> indexes)
    {
      var ranges = new List<Tuple<int, int>> { };
      int i = 0;
      int start = 0;
      int count = 0;

      while (true)
      {
        if (i < indexes.Count)
        {
          if (count == 0)
          {
            start = indexes[i];
            count = 1;

            i++;
            continue;
          }

          if (indexes[i] == start + count)
          {
            count++;
            i++;
            continue;
          }
        }

        // Reached when the run breaks or input ends, so the pending run is flushed here.
        if (count <= 2)
        {
          if (count == 1)
            ranges.Add(Tuple.Create(start, start));
          if(count == 2)
          {
            ranges.Add(Tuple.Create(start, start));
            ranges.Add(Tuple.Create(start + 1, start + 1));
          }
        }   
        else
        {
          ranges.Add(Tuple.Create(start, start + count - 1));
        }

        count = 0;

        if (i >= indexes.Count)
          break;
      }

      return ranges;
    }

    public static int Len(Tuple<int, int> range)
    {
      return range.Item2 - range.Item1 + 1;
    }
  }
}
