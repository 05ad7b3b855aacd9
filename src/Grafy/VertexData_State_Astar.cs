/*
 * Grid state for an A* search, holding coordinates, the goal state, g and h. Expand yields the
 * eight surrounding cells, each one step from this state with diagonals counted the same, and
 * gives each an h scaled from its distance to the goal. Ordering uses g + h, and equality uses
 * only the coordinates.
 */
using System.Collections.Generic;

namespace SimulacniProstredi.Grafy
{
    public class VertexData_State_Astar : System.IEquatable<VertexData_State_Astar>, System.IComparable<VertexData_State_Astar>
    {
        private double x;
        private double y;
        private int h;
        private int g = 0;
        private VertexData_State_Astar Goal;
        public double X { get { return this.x; } }
        public double Y { get { return this.y; } }
        public int Cost { get { return this.h + this.g; } }


        
        /// <summary>
        /// Leaves g and h at 0, since no heuristic is computed here; suited to a start or goal
        /// state.
        /// </summary>
        public VertexData_State_Astar(double inX, double inY, VertexData_State_Astar inGoal)
        {
            this.x = inX;
            this.y = inY;

            this.Goal = inGoal;
        }

        /// <summary>
        /// The child's g is its parent's g plus one. h is three times the Euclidean distance to the
        /// goal, rounded to the nearest int: from (0, 0) to a goal at (3, 4) the distance is 5, so
        /// h is 15.
        /// </summary>
        public VertexData_State_Astar(double inX, double inY, int inParrentsG, VertexData_State_Astar inGoal)
        {
            this.x = inX;
            this.y = inY;

            this.g = inParrentsG + 1;

            this.Goal = inGoal;

            this.h = System.Convert.ToInt32(3*(System.Math.Sqrt(System.Math.Pow(this.x - this.Goal.x, 2) + System.Math.Pow(this.y - this.Goal.y, 2))));
        }

        public List<VertexData_State_Astar> Expand()
        {
            List<VertexData_State_Astar> Expandend = new List<VertexData_State_Astar>();

            for (int i = -1; i <= 1; i++)
            {
                for (int j = -1; j <= 1; j++)
                {
                    // Each child gets g one above this state's g; the state itself is no child.
                    if (!(i == 0 && j == 0)) Expandend.Add(new VertexData_State_Astar(this.x + i, this.y + j, this.g,this.Goal));
                }
            }

            return Expandend;
        }


        int System.IComparable<VertexData_State_Astar>.CompareTo(VertexData_State_Astar other)
        {
            return this.Cost - other.Cost;
        }

        public bool Equals(VertexData_State_Astar other)
        {
            if (this.x == other.x && this.y == other.y)
                return true;
            else
                return false;
        }
    }
}
