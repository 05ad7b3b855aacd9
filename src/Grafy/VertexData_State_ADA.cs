using System;
using System.Collections.Generic;

namespace SimulacniProstredi.Grafy
{
    /// <summary>
    /// VertexData_State_ADA je třída reprezentující uzel v grafu, který obsahuje souřadnice X a Y, H, V, G.
    /// </summary>
    class VertexData_State_ADA : IEquatable<VertexData_State_ADA>, IComparable<VertexData_State_ADA>
    {
        private Vertex<VertexData_State_ADA, EdgeData_Heuristic> bp = null;
        private double x;
        private double y;
        /// <summary>
        /// v and g start at 715827882 as an "unreached" value, about a third of int.MaxValue, so
        /// adding a few of them stays below overflow.
        /// </summary>
        private int v = 715827882;
        private int g = 715827882;
        private int h;
        private int[] key = new int[2];
        private VertexData_State_ADA Goal;
        /// <summary>
        /// Souřadnice X.
        /// </summary>
        public double X { get { return x; } }
        /// <summary>
        /// Souřadnice Y.
        /// </summary>
        public double Y { get { return y; } }
        /// <summary>
        /// Délka cesty do aktuálního uzlu.
        /// </summary>
        public int Getg { get { return g; } }
        /// <summary>
        /// Délka cesty do aktuálního uzlu.
        /// </summary>
        public int Setg { set { g = value; } }
        /// <summary>
        /// Heuristika pro tento uzel k cíli.
        /// </summary>
        public int Geth { get { return h; } }
        /// <summary>
        /// Odhad délky nejkratší cesty ze startu do cíle.
        /// </summary>
        public int Getv { get { return v; } }
        /// <summary>
        /// Odhad délky nejkratší cesty ze startu do cíle.
        /// </summary>
        public int Setv { set { v = value; } }
        /// <summary>
        /// Klíč.
        /// </summary>
        public int[] GetKey { get { return key; } }
        /// <summary>
        /// Klíč.
        /// </summary>
        public int[] SetKey { set { key = value; } }
        /// <summary>
        /// Předchůdce pro rekonstrukci cesty.
        /// </summary>
        public Vertex<VertexData_State_ADA, EdgeData_Heuristic> GetBp { get { return bp; } }
        /// <summary>
        /// Předchůdce pro rekonstrukci cesty.
        /// </summary>
        public Vertex<VertexData_State_ADA, EdgeData_Heuristic> SetBp { set { bp = value; } }
        /// <summary>
        /// Inicializuje nový Vertex.
        /// </summary>
        /// <param name="inX">Souřadnice X.</param>
        /// <param name="inY">Souřadnice Y.</param>
        /// <param name="inGoal">Cíl.</param>
        public VertexData_State_ADA(double inX, double inY, VertexData_State_ADA inGoal)
        {
            x = inX;
            y = inY;
            Goal = inGoal;
            // h is three times the Euclidean distance to the goal, rounded. Example: an offset of
            // (3, 4) gives 3 * 5 = 15. Goal must not be null here.
            h = Convert.ToInt32(3 * Math.Sqrt(Math.Pow((x - Goal.x), 2) + Math.Pow((y - Goal.y), 2)));
        }
        /// <summary>
        /// Inicializuje nový Vertex.
        /// </summary>
        /// <param name="inX">Souřadnice X.</param>
        /// <param name="inY">Souřadnice Y.</param>
        public VertexData_State_ADA(double inX, double inY)
        {
            x = inX;
            y = inY;
        }
        /// <summary>
        /// Vygeneruje dostupné okolní uzly.
        /// </summary>
        /// <returns>Sousední uzly.</returns>
        public List<VertexData_State_ADA> Expand()
        {
            // Produces all 8 cells of the surrounding 3x3 block, skipping the centre, even though
            // the list starts with a capacity of 5. Each neighbour carries the same Goal.
            List<VertexData_State_ADA> packedNeighbour = new List<VertexData_State_ADA>(5);
            for (int i = -1; i <= 1; i++)
            {
                for (int j = -1; j <= 1; j++)
                {
                    if (!(i == 0 && j == 0)) packedNeighbour.Add(new VertexData_State_ADA(x + i, y + j, Goal));
                }
            }
            return packedNeighbour;
        }
        /// <summary>
        /// Porovná objekt s jiným objektem stejného typu podle klíče.
        /// </summary>
        /// <param name="other">Jakýkoliv objket.</param>
        /// <returns>Výsledek porovnání.</returns>
        int IComparable<VertexData_State_ADA>.CompareTo(VertexData_State_ADA other)
        {
            if (other == null)
            {
                return 1;
            }
            int result = key[0].CompareTo(other.key[0]);
            if (result != 0)
            {
                return result;
            }
            return key[1].CompareTo(other.key[1]);
        }
        /// <summary>
        /// Indikuje, zda je daný objekt a jiný objekt shodné.
        /// </summary>
        /// <param name="other">Jakýkoliv objket.</param>
        /// <returns>Boolean.</returns>
        public bool Equals(VertexData_State_ADA other)
        {
            if (x == other.x && y == other.y)
            {
                return true;
            }
            else return false;
        }             
    }
}
