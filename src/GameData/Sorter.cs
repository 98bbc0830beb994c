/*
 * Compares one pair of items by a chain of rules, each built from that pair's two values, and
 * returns the first result that is not zero, so rules added earlier take precedence. Number rules
 * use CompareTo, and bool rules place true before false when ascending. Clear removes the rules so
 * the instance can be filled again for the next pair.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    public class Sorter
    {
        private interface ISorter
        {
            int DoSort();
        }

        private interface ISortCompare<T>
        {
            int AscendingOrder(T cur, T other);
            int DescendingOrder(T cur, T other);
        }

        private class NumberSortBase<TNum> : ISorter, ISortCompare<TNum> where TNum : IComparable
        {
            private readonly TNum current;
            private readonly TNum other;
            private readonly bool isAscendingOrder;

            public NumberSortBase(TNum current, TNum other, bool isAscendingOrder)
            {
                this.current = current;
                this.other = other;
                this.isAscendingOrder = isAscendingOrder;
            }

            public int DoSort()
            {
                // Descending negates CompareTo, which flips the sign and leaves a tie at 0.
                return isAscendingOrder ? AscendingOrder(current, other) : DescendingOrder(current, other);
            }

            public virtual int AscendingOrder(TNum cur, TNum other)
            {
                return cur.CompareTo(other);
            }

            public virtual int DescendingOrder(TNum cur, TNum other)
            {
                return -cur.CompareTo(other);
            }
        }

        private class BoolSortBase : ISorter
        {
            private readonly bool condition;
            private readonly bool otherCondition;
            private readonly bool isAscendingOrder;

            public BoolSortBase(bool condition, bool otherCondition, bool isAscendingOrder)
            {
                this.condition = condition;
                this.otherCondition = otherCondition;
                this.isAscendingOrder = isAscendingOrder;
            }

            public int DoSort()
            {
                // Equal flags tie. Otherwise ascending returns -1 when the current flag is true,
                // placing it first, and descending reverses that.
                return condition == otherCondition
                    ? 0
                    : isAscendingOrder ? AscendingOrder() : DescendingOrder();
            }

            public virtual int AscendingOrder()
            {
                return condition ? -1 : 1;
            }

            public virtual int DescendingOrder()
            {
                return -AscendingOrder();
            }
        }


        private List<ISorter> sorterList;

        public Sorter()
        {
            sorterList = new List<ISorter>();
        }

        public void Clear()
        {
            sorterList.Clear();
        }

        public Sorter AddSortRule<T>(T cur, T other, bool isAscendingOrder) where T:IComparable
        {
            var ranker = new NumberSortBase<T>(cur, other, isAscendingOrder);
            sorterList.Add(ranker);
            // Returning this lets rules be chained in priority order.
            return this;
        }

        public Sorter AddSortRule(bool condition, bool otherCondition, bool isAscendingOrder)
        {
            var ranker = new BoolSortBase(condition, otherCondition, isAscendingOrder);
            sorterList.Add(ranker);
            return this;
        }

        public int DoSort()
        {
            for (int i = 0; i < sorterList.Count; i++)
            {
                var sorter = sorterList[i];
                if (sorter != null)
                {
                    int order = sorter.DoSort();
                    // For example, take rules (ready, otherReady, ascending) then (level,
                    // otherLevel, descending) with both items ready and levels 3 and 5. The first
                    // rule gives 0 and the second gives a positive value, so the level 5 item
                    // sorts first.
                    if (order != 0) return order;
                }
            }
            return 0;
        }
    }

}
