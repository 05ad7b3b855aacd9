/*
 * Holds the per-cell values of an LPA* grid state: coordinates, g, rhs, a heuristic h toward a
 * goal state, and a two-part priority key built from them. The three-argument constructor stores
 * the goal and computes h, and Expand passes the same goal to each neighbour, so every state made
 * from one goal shares it. HaveSmallerPriorityThanOther compares keys lexicographically, which is
 * the ordering the class offers, since CompareTo throws. States are equal by coordinates alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SimulacniProstredi.Grafy
{
    /// <summary>
    /// Data stavu vrcholu pro algoritmus LPA*.
    /// </summary>
    public class VertexData_State_LPA : IEquatable<VertexData_State_LPA>, IComparable<VertexData_State_LPA>
    {
        #region GLOBALVARIABLES
        /// <summary>
        /// Reused by every CalculateKey call: the same array is overwritten and returned, so a key
        /// read earlier changes when any later key of this state is computed.
        /// </summary>
        private int[] key = new int[2];
        private double x;
        private double y;

        private int rhs;
        private int g;
        private int h;

        /// <summary>
        /// Null for states made with the two-argument constructor; Geth then throws because it
        /// reads Goal's coordinates.
        /// </summary>
        private VertexData_State_LPA Goal;

        public double X
        {
            get { return x; }
        }
        public double Y
        {
            get { return y; }
        }
        /// <summary>
        /// Recomputes h as three times the Euclidean distance to Goal, rounded to the nearest
        /// integer, and caches it in the field that CalculateKey reads.
        /// </summary>
        public int Geth { get { h = Convert.ToInt32( (3 * (Math.Sqrt((Math.Pow((x - Goal.x), 2)) + (Math.Pow((y - Goal.y), 2)))))) ; return h; } }
        public int Getg { get { return g; } set { g = value; } }
        public int Getrhs { get { return rhs; } }
        public int Setrhs { set { rhs = value; } }

        /// <summary>
        /// First part is min(g, rhs + h), second min(g, rhs). Example: g = 10, rhs = 8, h = 5 gives
        /// [10, 8]; with g = 20 it gives [13, 8]. Uses the cached h, which is zero unless the
        /// three-argument constructor or Geth has set it.
        /// </summary>
        public int[] CalculateKey { get { key[0] = Math.Min(g, rhs + h); key[1] = Math.Min(g, rhs); return key; } }
        #endregion
        #region VERTEX_METHODS
        public void InitializeVertexData() { g =  715827882; rhs = 715827882; }
        public void InitializeVertexDataForSecondSearch() {
            rhs = 715827882;
        }
        /// <summary>
        /// True when this key sorts before OtherPriority: first part smaller, or first parts equal
        /// and second smaller. [12, 7] against [12, 9] gives true; equal keys give false.
        /// </summary>
        public bool HaveSmallerPriorityThanOther(int[] OtherPriority)
        {
            int[] thisPriority = this.CalculateKey;

            if (thisPriority[0] < OtherPriority[0] |
                (thisPriority[0] == OtherPriority[0] & thisPriority[1] < OtherPriority[1])
               )
                return true;
            else return false;
        }
        #endregion
        #region INSTANCES
        /// <summary>
        /// Konstruktor stavoveho prostoru, vyuzivajici uzel.
        /// </summary>
        public VertexData_State_LPA(double inX, double inY, VertexData_State_LPA inGoal)
        {
            x = inX;
            y = inY;
            Goal = inGoal;
            // Same formula as Geth, so h is ready for CalculateKey without a Geth call.
            h = Convert.ToInt32((3 * (Math.Sqrt((Math.Pow((x - Goal.x), 2)) + (Math.Pow((y - Goal.y), 2))))));
        }
        /// <summary>
        /// Konstruktor stavoveho prostoru, vyuzivajici souradnice.
        /// </summary>
        public VertexData_State_LPA(double inX, double inY)
        {
            x = inX;
            y = inY;
        }
        #endregion
        #region IMPLEMENTATIONS
        /// <summary>
        /// Eight neighbours at offsets of one, each given this state's Goal so its h is computed
        /// when it is made.
        /// </summary>
        public List<VertexData_State_LPA> Expand()
        {
            List<VertexData_State_LPA> nvert = new List<VertexData_State_LPA>();
            for (int i = -1; i <= 1; i++)
                for (int j = -1; j <= 1; j++)
                {
                    if (i == 0 & j == 0) continue;
                    nvert.Add(new VertexData_State_LPA(x + i, y + j, Goal));
                }

            return nvert;
        }

        /// <summary>
        /// Ordering through IComparable throws.
        /// </summary>
        int IComparable<VertexData_State_LPA>.CompareTo(VertexData_State_LPA other)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Metoda pro porovnani dvou hodnot vertexu v obecnem rozhrani.
        /// </summary>
        public bool Equals(VertexData_State_LPA other)
        {
            // Coordinates only; g, rhs, h and the key play no part.
            if (x == other.x & y == other.y)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
