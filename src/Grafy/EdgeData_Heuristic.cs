/*
 * Holds an integer edge cost; equality compares costs, and the ordering is reversed so that higher
 * costs sort first.
 */
using System;
using SimulacniProstredi.Grafy;

namespace SimulacniProstredi.Grafy
{
    public class EdgeData_Heuristic : System.IEquatable<EdgeData_Heuristic>, System.IComparable<EdgeData_Heuristic>
    {
        int cost;

        public int GetCost { get { return this.cost; } }
        public int SetCost { set { this.cost = value; } }
                             
        public EdgeData_Heuristic(int inCost)
        {
            this.cost = inCost;
        }

        /// <summary>
        /// Subtracts this from other: with costs 3 and 5 the result is 2, so the item with cost 3
        /// sorts after the one with cost 5.
        /// </summary>
        int System.IComparable<EdgeData_Heuristic>.CompareTo(EdgeData_Heuristic other)
        {
            return other.cost - this.cost;
        }

        public bool Equals(EdgeData_Heuristic other)
        {
            if (this.cost == other.cost)
                return true;
            else
                return false;
        }
    }
}
