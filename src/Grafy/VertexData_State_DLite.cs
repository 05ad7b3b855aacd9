/*
 * Holds the per-cell search values of a D*-Lite grid state: its coordinates, a g and an rhs cost,
 * and a heuristic measured to a start state that the caller passes in. Equals compares coordinates
 * alone, so an object made by Expand equals any other object for the same cell. g and rhs are zero
 * until InitializeVertexData is called.
 */
using System;
using System.Collections.Generic;
using SimulacniProstredi.Sceny;

namespace SimulacniProstredi.Grafy
{
    /// <summary>
    /// Data stavu vrcholu pro algoritmus D*-Lite.
    /// </summary>
    public class VertexData_State_DLite : IEquatable<VertexData_State_DLite>, IComparable<VertexData_State_DLite>
    {
        #region GLOBALVARIABLES
        private double x;
        private double y;
        private int rhs;
        private int g;


        public double X
        {
            get { return x; }
        }
        public double Y
        {
            get { return y; }
        }
        public int Getg { get { return g; } }
        public int Setg { set { g = value; } }
        public int Getrhs { get { return rhs; } }
        public int Setrhs { set { rhs = value; } }
        #endregion
        #region VERTEX_METHODS
        /// <summary>
        /// Both costs get the same large value; the second-search reset below sets only rhs and
        /// leaves g as the last search left it.
        /// </summary>
        public void InitializeVertexData() { g = 715827882; rhs = 715827882; }

        /// <summary>
        /// Heuristic is three times the Euclidean distance to StartState, rounded by
        /// Convert.ToInt32 to the nearest integer, halves to even. Offsets 3 and 4 give distance 5,
        /// so h = 15; one diagonal step gives 4.24, so 4.
        /// </summary>
        public int Geth(VertexData_State_DLite StartState)
        {
            int h = Convert.ToInt32(3 * (Math.Sqrt((Math.Pow((StartState.x - x), 2)) + (Math.Pow((StartState.y - y), 2)))));
            return h;
        }
        public void InitializeVertexDataForSecondSearch()
        {
            rhs = 715827882;
        }
        #endregion
        #region INSTANCES
        public VertexData_State_DLite(double inX, double inY)
        {
            x = inX;
            y = inY;
        }
        #endregion
        #region IMPLEMENTATIONS
        /// <summary>
        /// Yields the eight cells around this one, offset by one in x, y or both, in column order
        /// from (x-1, y-1) to (x+1, y+1). No bounds or obstacle check is made, and the new states
        /// have g and rhs at zero.
        /// </summary>
        public List<VertexData_State_DLite> Expand()
        {
            List<VertexData_State_DLite> nvert = new List<VertexData_State_DLite>();
            for (int i = -1; i <= 1; i++)
                for (int j = -1; j <= 1; j++)
                {
                    if (i == 0 & j == 0) continue;
                    nvert.Add(new VertexData_State_DLite(x + i, y + j));
                }

            return nvert;
        }

        /// <summary>
        /// Ordering through the IComparable interface throws, so states cannot be sorted by it.
        /// </summary>
        int IComparable<VertexData_State_DLite>.CompareTo(VertexData_State_DLite other)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Metoda pro porovnani dvou hodnot vertexu v obecnem rozhrani.
        /// </summary>
        public bool Equals(VertexData_State_DLite other)
        {
            // Exact double comparison of both coordinates; g and rhs play no part, and other must
            // not be null.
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
