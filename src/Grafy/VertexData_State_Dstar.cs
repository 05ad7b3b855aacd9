/*
 * State for a D* style search, holding coordinates, the goal, a backpointer and an insertion
 * state, a tag, a two-value bias, and public key and f fields that other code sets. h comes from
 * Computeh and is what Cost and the ordering use; equality compares coordinates only. Expand
 * yields the eight surrounding cells, each sharing this state's goal.
 */
using System;
using System.Collections.Generic;
using SimulacniProstredi.Grafy;

namespace SimulacniProstredi.Grafy
{
    public class VertexData_State_Dstar : IEquatable<VertexData_State_Dstar>, IComparable<VertexData_State_Dstar>
    {
        double x;
        double y;

        int[] cost = new int[2];

        int h;

        VertexData_State_Dstar Goal;

        Vertex<VertexData_State_Dstar, EdgeData_Heuristic> Backpointer;

        Vertex<VertexData_State_Dstar, EdgeData_Heuristic> StateOfInsertion;

        public int key;

        public int f;
        public int fB;

        int[] bias;

        byte tag = 0;

        public double X { get { return this.x; } }
        public double Y { get { return this.y; } }

        public Vertex<VertexData_State_Dstar, EdgeData_Heuristic> SetBackpointer { set { this.Backpointer = value; } }
        public Vertex<VertexData_State_Dstar, EdgeData_Heuristic> GetBackpointer { get { return this.Backpointer; } }

        public Vertex<VertexData_State_Dstar, EdgeData_Heuristic> SetStateOfInsertion { set { this.StateOfInsertion = value; } }
        public Vertex<VertexData_State_Dstar, EdgeData_Heuristic> GetStateOfInsertion { get { return this.StateOfInsertion; } }

        public int GetH { get { return this.h; } }
        public int SetH { set { this.h = value; } }

        /// <summary>
        /// Each read overwrites the second slot with the unscaled, rounded distance to the goal and
        /// returns the array itself, so every caller shares it and can change it; slot 0 starts at
        /// 0 and is never set here.
        /// </summary>
        public int[] CostVector { get { this.cost[1] = Convert.ToInt32(1 * (Math.Sqrt(Math.Pow(this.x - Goal.x, 2) + Math.Pow(this.y - Goal.y, 2)))); return this.cost; } }

        public int Cost { get { return h; } }

        public int[] SetBias { set { this.bias = value; } }
        public int[] GetBias { get { return this.bias; } }

        public byte SetTag { set { this.tag = value; } }
        public byte GetTag { get { return this.tag; } }


        /// <summary>
        /// Ignores its argument and needs the bias set through SetBias first. The result is the
        /// larger bias value minus the smaller, plus √2 times the smaller: bias [3, 1] gives √2 + 2
        /// ≈ 3.41, which rounds to 3.
        /// </summary>
        public int Computeg(VertexData_State_Dstar AnotherVertexData)
        {
            if (bias[0] >= bias[1])
            {
                return Convert.ToInt32(1 * (Math.Sqrt(2) * bias[1] + bias[0] - bias[1]));
            }
            else
            {
                return Convert.ToInt32(1 * (Math.Sqrt(2) * bias[0] + bias[1] - bias[0]));
            }
        }

        /// <summary>
        /// h is three times the Euclidean distance to the goal, rounded: from (1, 1) to a goal at
        /// (4, 5) the distance is 5, so h is 15.
        /// </summary>
        public void Computeh()
        {
            h = Convert.ToInt32(3 * (Math.Sqrt(Math.Pow(this.x - Goal.x, 2) + Math.Pow(this.y - Goal.y, 2))));

        }

        private void ComputeBias()
        {
            int[] newBias = new int[2];

            newBias[0] = Math.Abs(Convert.ToInt32(this.x - this.y));
            newBias[1] = Math.Abs(Convert.ToInt32(this.StateOfInsertion.VertexData.X - this.StateOfInsertion.VertexData.Y));
        }

        public VertexData_State_Dstar(double inX, double inY, VertexData_State_Dstar inGoal)
        {
            this.x = inX;
            this.y = inY;

            this.Goal = inGoal;
        }

        /// <summary>
        /// Leaves Goal null, so Computeh and CostVector need a goal, which only the three-argument
        /// constructor sets.
        /// </summary>
        public VertexData_State_Dstar(double inX, double inY)
        {
            this.x = inX;
            this.y = inY;
        }

        public List<VertexData_State_Dstar> Expand()
        {
            List<VertexData_State_Dstar> Expandend = new List<VertexData_State_Dstar>();

            for (int i = -1; i <= 1; i++)
            {
                for (int j = -1; j <= 1; j++)
                {
                    if (!(i == 0 && j == 0))
                        Expandend.Add(new VertexData_State_Dstar(this.x + i, this.y + j, this.Goal));
                }
            }

            return Expandend;
        }


        /// <summary>
        /// Orders by h alone, since Cost returns h.
        /// </summary>
        int System.IComparable<VertexData_State_Dstar>.CompareTo(VertexData_State_Dstar other)
        {
            return this.Cost - other.Cost;
        }

        public bool Equals(VertexData_State_Dstar other)
        {
            if (this.x == other.x && this.y == other.y)
                return true;
            else
                return false;
        }
    }
}
