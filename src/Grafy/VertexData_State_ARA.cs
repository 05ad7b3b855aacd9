using System;
using System.Collections.Generic;
using System.Linq;

namespace SimulacniProstredi.Grafy
{
    /// <summary>
    /// Represents individual vertex, which is a state.
    /// Vertex of GRAPH
    /// </summary>
    public class VertexData_State_ARA : IEquatable<VertexData_State_ARA>, IComparable<VertexData_State_ARA>
    {
        /// <summary>
        /// Coordinates are doubles, but Expand only ever steps by whole units, so states grown from
        /// integer coordinates stay on integer grid points.
        /// </summary>
        private double x; // State's x coordinate in grid world
        private double y; // State's y coordinate in grid world
        private int h; // heuristic = scaled euclidean distance from GOAL
        private VertexData_State_ARA Goal;
        private int key;

        public double X { get { return x; } }
        public double Y { get { return y; } }
        public int Getg { get { return g; } }
        public int Setg { set { g = value; } }

        /// <summary>
        /// A third of int.MaxValue stands for "unreached": two of them plus a small step cost still
        /// fit in an int without overflowing (2 × 715827882 ≈ 1.43e9).
        /// </summary>
        private int v = int.MaxValue / 3;

        public int Geth { get { return h; } }

        private int g = int.MaxValue / 3; // cost function = Cost from START

        public int Getv { get { return v; } }
        public int Setv { set { v = value; } }

        public int GetKey { get { return key; } }
        public int SetKey { set { key = value; } }

        /// <summary>
        /// Only states built here get a heuristic and a goal reference, and only these can be
        /// expanded.
        /// </summary>
        public VertexData_State_ARA(double inX, double inY, VertexData_State_ARA inGoal)
        {
            x = inX;
            y = inY;
            Goal = inGoal;
            // Rounded to the nearest int by Convert.ToInt32. With the goal at (0,0), the state
            // (3,4) gives 3·5 = 15 and the state (1,1) gives 3·1.414 = 4.24, which becomes 4.
            h = Convert.ToInt32(3 * Math.Sqrt(Math.Pow(x - Goal.x, 2) + Math.Pow(y - Goal.y, 2))); // scaled euclidean distance from GOAL
        }

        /// <summary>
        /// Leaves h at 0 and Goal null, so Expand on such a state throws when the children read
        /// Goal.x.
        /// </summary>
        public VertexData_State_ARA(double inX, double inY)
        {
            x = inX;
            y = inY;
        }


        /// <summary>
        /// Creates all possible connection options for this VertexData.
        /// </summary>
        /// <returns> List of connected VertexData to be implemented.</returns>
        public List<VertexData_State_ARA> Expand()
        {
            var children = new List<VertexData_State_ARA>();
            // Offsets -1..1 on both axes, skipping (0,0), give the eight neighbours; each child is
            // a new object sharing this state's goal.
            for (int i = -1; i <= 1; i++)
            {
                for (int j = -1; j <= 1; j++)
                {
                    if (!(i == 0 && j == 0))
                        children.Add(new VertexData_State_ARA(this.x + i, this.y + j, Goal));
                }
            }
            return children;
        }

        /// <summary>
        /// Ordering of states is unsupported; any sort through IComparable throws.
        /// </summary>
        int IComparable<VertexData_State_ARA>.CompareTo(VertexData_State_ARA other)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Identity is position only; g, v, key and h are ignored, and a null argument throws.
        /// </summary>
        public bool Equals(VertexData_State_ARA other)
        {
            if (this.x == other.x && this.y == other.y)
            {
                return true;
            }
            return false;
        }
    }
}
