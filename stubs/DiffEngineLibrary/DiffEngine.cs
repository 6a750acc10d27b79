// Replacement for the outside DiffEngineLibrary, which no registry serves: a line or byte diff
// (a shortest edit script, Myers' algorithm in linear space) with the members Window_Comparer
// and its result windows call.
using System;
using System.Collections;
using System.Diagnostics;

namespace DiffEngineLibrary
{
    /// <summary>Every level computes the same shortest edit script.</summary>
    public enum DiffEngineLevel
    {
        Fast,
        Medium,
        SlowPerfect,
        None
    }

    public enum DiffResultSpanStatus
    {
        NoChange,
        Replace,
        DeleteSource,
        AddDestination
    }

    /// <summary>Length items from SourceIndex in A and DestIndex in B; -1 for a side it lacks.</summary>
    public class DiffResultSpan
    {
        public DiffResultSpanStatus Status { get; private set; }
        public int SourceIndex { get; private set; }
        public int DestIndex { get; private set; }
        public int Length { get; private set; }

        public DiffResultSpan(DiffResultSpanStatus status, int sourceIndex, int destIndex, int length)
        {
            Status = status;
            SourceIndex = sourceIndex;
            DestIndex = destIndex;
            Length = length;
        }
    }

    public class DiffEngine
    {
        private object[] source;
        private object[] dest;
        private int[] matchInDest;  // for each source item, the dest item it stays as, or -1

        /// <summary>Compares the two lists and returns the seconds it took.</summary>
        public double ProcessDiff(DiffList source, DiffList dest, DiffEngineLevel level)
        {
            Stopwatch watch = Stopwatch.StartNew();
            this.source = toArray(source);
            this.dest = toArray(dest);
            matchInDest = new int[this.source.Length];
            for (int i = 0; i < matchInDest.Length; i++)
            {
                matchInDest[i] = -1;
            }
            diff(0, this.source.Length, 0, this.dest.Length);
            return watch.Elapsed.TotalSeconds;
        }

        /// <summary>The spans of the last ProcessDiff, in order.</summary>
        public ArrayList DiffReport()
        {
            ArrayList report = new ArrayList();
            int s = 0, d = 0;
            while (s < source.Length || d < dest.Length)
            {
                int start = s;
                while (s < source.Length && matchInDest[s] == d)
                {
                    s++;
                    d++;
                }
                if (s > start)
                {
                    report.Add(new DiffResultSpan(DiffResultSpanStatus.NoChange, start, d - (s - start), s - start));
                    continue;
                }
                int sourceEnd = s;
                while (sourceEnd < source.Length && matchInDest[sourceEnd] < 0)
                {
                    sourceEnd++;
                }
                int destEnd = sourceEnd < source.Length ? matchInDest[sourceEnd] : dest.Length;
                int replaced = Math.Min(sourceEnd - s, destEnd - d);
                if (replaced > 0)
                {
                    report.Add(new DiffResultSpan(DiffResultSpanStatus.Replace, s, d, replaced));
                }
                if (sourceEnd - s > replaced)
                {
                    report.Add(new DiffResultSpan(DiffResultSpanStatus.DeleteSource, s + replaced, -1, sourceEnd - s - replaced));
                }
                if (destEnd - d > replaced)
                {
                    report.Add(new DiffResultSpan(DiffResultSpanStatus.AddDestination, -1, d + replaced, destEnd - d - replaced));
                }
                s = sourceEnd;
                d = destEnd;
            }
            return report;
        }

        private static object[] toArray(DiffList list)
        {
            object[] items = new object[list.Count()];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = list.GetByIndex(i);
            }
            return items;
        }

        private bool same(int s, int d)
        {
            return source[s].Equals(dest[d]);
        }

        /// <summary>Marks the matches between source[s0..s1) and dest[d0..d1).</summary>
        private void diff(int s0, int s1, int d0, int d1)
        {
            // Common head and tail first: with few changes this leaves little to search.
            while (s0 < s1 && d0 < d1 && same(s0, d0))
            {
                matchInDest[s0++] = d0++;
            }
            while (s0 < s1 && d0 < d1 && same(s1 - 1, d1 - 1))
            {
                matchInDest[--s1] = --d1;
            }
            if (s0 == s1 || d0 == d1)
            {
                return;
            }

            // Search from both ends for a point on a shortest edit path, then diff each side.
            int n = s1 - s0, m = d1 - d0, delta = n - m;
            bool oddDelta = (delta & 1) != 0;
            int maxD = (n + m + 1) / 2, offset = maxD + 1;
            int[] forward = new int[2 * offset + 1], backward = new int[2 * offset + 1];
            for (int i = 0; i < forward.Length; i++)
            {
                forward[i] = backward[i] = -1;
            }
            forward[offset + 1] = backward[offset + 1] = 0;
            for (int step = 0; step <= maxD; step++)
            {
                for (int k = -step; k <= step; k += 2)
                {
                    int x = furthest(forward, offset, k, n, m);
                    int y = x - k;
                    while (x >= 0 && x < n && y < m && same(s0 + x, d0 + y))
                    {
                        x++;
                        y++;
                    }
                    forward[offset + k] = x;
                    if (oddDelta && x >= 0 && reaches(backward, offset + delta - k, n - x))
                    {
                        diff(s0, s0 + x, d0, d0 + y);
                        diff(s0 + x, s1, d0 + y, d1);
                        return;
                    }
                }
                for (int k = -step; k <= step; k += 2)
                {
                    int x = furthest(backward, offset, k, n, m);
                    int y = x - k;
                    while (x >= 0 && x < n && y < m && same(s1 - x - 1, d1 - y - 1))
                    {
                        x++;
                        y++;
                    }
                    backward[offset + k] = x;
                    if (!oddDelta && x >= 0 && reaches(forward, offset + delta - k, n - x))
                    {
                        diff(s0, s1 - x, d0, d1 - y);
                        diff(s1 - x, s1, d1 - y, d1);
                        return;
                    }
                }
            }
        }

        // The furthest x reachable on diagonal k (y = x - k) from its neighbours' last step,
        // -1 where no path of this step stays inside the n by m grid.
        private static int furthest(int[] v, int offset, int k, int n, int m)
        {
            int down = v[offset + k + 1];
            if (down - k > m)
            {
                down = -1;
            }
            int right = v[offset + k - 1] < 0 ? -1 : v[offset + k - 1] + 1;
            return Math.Max(down, right > n ? -1 : right);
        }

        // Whether the other search's path on that diagonal reaches x or beyond.
        private static bool reaches(int[] v, int index, int x)
        {
            return index >= 0 && index < v.Length && v[index] >= x;
        }
    }
}
