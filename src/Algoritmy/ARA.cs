/*
 * Searches a cell lattice from the scene's start to its goal in the anytime repairing A* manner:
 * it finds a first path quickly under an inflated heuristic, then better ones on later calls.
 * UseARA_FirstTime must run first, because it builds Open, Closed and Incons, seeds Open with
 * Start and runs ComputePath with the factor at 10. Each UseARA call then lowers the factor,
 * returns Incons to Open, recomputes keys, clears Closed and searches again. Vertices are made
 * only when a state is expanded, through ManageSuccesors, and are kept in AllNodes. After each
 * pass ReconstructPath walks back from Goal into Solution, which ReturnPoints maps to scene
 * points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SimulacniProstredi.Grafy;
using SimulacniProstredi.Sceny;

namespace SimulacniProstredi.Algoritmy
{
    class ARA
    {



        /// <summary>
        /// Every vertex ManageSuccesors creates, walkable or not, and the list it searches by
        /// coordinates for existing nodes; Start is never added, so ReturnSearchedNodes leaves it
        /// out.
        /// </summary>
        List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>> AllNodes;

        /// <summary>
        /// States waiting for expansion, scanned linearly for the smallest key rather than kept in
        /// a priority queue.
        /// </summary>
        List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>> Open;
        /// <summary>
        /// States expanded in the current pass; ComputePath checks it so that an improved state is
        /// not reopened within a pass, and UseARA clears it before the next pass.
        /// </summary>
        List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>> Closed;
        /// <summary>
        /// Closed states whose g dropped after their expansion; they wait here until UseARA moves
        /// them into Open, and they also bound the new inflation factor.
        /// </summary>
        List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>> Incons;

        Vertex<VertexData_State_ARA, EdgeData_Heuristic> Start;
        Vertex<VertexData_State_ARA, EdgeData_Heuristic> Goal;
        Vertex<VertexData_State_ARA, EdgeData_Heuristic> SmallestState; // kandidat do s1

        Scene ThisScene;

        /// <summary>
        /// Compares VertexData with Equals rather than comparing references, so a distinct vertex
        /// object for the same state still counts as a member; the cost grows with the list length.
        /// </summary>
        private bool IsInList(Vertex<VertexData_State_ARA, EdgeData_Heuristic> Vertex, List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>> Vertexes)
        {

            foreach (var item in Vertexes)
            {
                if (Vertex.VertexData.Equals(item.VertexData))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Start and Goal get their own vertices at the lattice cells DetectPoint returns; Start's
        /// data is given Goal's data, and Goal's data is given a state at its own coordinates.
        /// Neither is put in AllNodes.
        /// </summary>
        public ARA(Scene InScene)
        {
            this.AllNodes = new List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>>();

            this.ThisScene = InScene;

            Point p = ThisScene.DetectPoint(ThisScene.Start);
            Point p1 = ThisScene.DetectPoint(ThisScene.Goal);

            this.Goal = new Vertex<VertexData_State_ARA, EdgeData_Heuristic>(new VertexData_State_ARA(p1.X, p1.Y, new VertexData_State_ARA(p1.X, p1.Y)));
            this.Start = new Vertex<VertexData_State_ARA, EdgeData_Heuristic>(new VertexData_State_ARA(p.X, p.Y, Goal.VertexData));
        }

        /// <summary>
        /// On an empty Open the goal stands in as the smallest state, so ComputePath stops and the
        /// goal is reported without a path. On equal keys the strict comparison keeps the earliest
        /// entry.
        /// </summary>
        private void FindSmallestKey()
        {
            double CurrentMin = double.MaxValue;
            int j = 0;
            int index = -1;
            foreach (var item in Open)
            {
                if (item.VertexData.GetKey < CurrentMin)
                {
                    CurrentMin = item.VertexData.GetKey;
                    index = j;
                }
                j++;
            }

            SmallestState = index == -1 ? Goal : Open[index];
        }

        /// <summary>
        /// Runs the same scan as FindSmallestKey but first recomputes every key with Key, which
        /// UseARA needs after the inflation factor changes, since keys stored under the old factor
        /// would order Open wrongly.
        /// </summary>
        private void UpdateKey()
        {
            double CurrentMin = double.MaxValue;
            int j = 0;
            int index = -1;
            foreach (var item in Open)
            {
                Key(item);
                if (item.VertexData.GetKey < CurrentMin)
                {
                    CurrentMin = item.VertexData.GetKey;
                    index = j;
                }
                j++;
            }

            SmallestState = index == -1 ? Goal : Open[index];
        }

        /// <summary>
        /// The key is g plus the heuristic scaled by InflationFactor, rounded by Convert.ToInt32 to
        /// the nearest integer with ties to even. With g 4, h 6 and factor 10 the key is 4 + 60 =
        /// 64; at factor 2.5 and h 3, 7.5 rounds to 8.
        /// </summary>
        private void Key(Vertex<VertexData_State_ARA, EdgeData_Heuristic> inVertex)
        {
            inVertex.VertexData.SetKey = inVertex.VertexData.Getg + Convert.ToInt32(inVertex.VertexData.Geth * InflationFactor);
        }

        /// <summary>
        /// Expands the lowest key in Open until Goal's key is no larger, so the goal is reached
        /// within the current inflation bound. Each expanded state has v set to g, goes to Closed,
        /// gets its neighbours built, and then relaxes every output edge.
        /// </summary>
        private void ComputePath()
        {         
            while (Goal.VertexData.GetKey > SmallestState.VertexData.GetKey)
            {
                Open.Remove(SmallestState);
                SmallestState.VertexData.Setv = SmallestState.VertexData.Getg;

                Closed.Add(SmallestState);

                // Successors are built before the edge loop, so the loop below sees any edges made
                // on a first expansion.
                ManageSuccesors(SmallestState);

                foreach (var e in SmallestState.GetOutputEdges)
                {
                    // Relaxation: a neighbour with g 9 reached over cost 1 from a state with g 5
                    // drops to 6. Blocked edges cost int.MaxValue / 2, so they only win when the
                    // neighbour's g is larger still.
                    if (e.GetIntoVertex.VertexData.Getg > e.EdgeData.GetCost + SmallestState.VertexData.Getg)
                    {
                        e.GetIntoVertex.VertexData.Setg = e.EdgeData.GetCost + SmallestState.VertexData.Getg;

                        // A state already closed in this pass is not put back into Open; it waits
                        // in Incons for the next pass.
                        if(IsInList(e.GetIntoVertex, Closed))
                        {
                            Incons.Add(e.GetIntoVertex);
                        }
                        else
                        {
                            Key(e.GetIntoVertex);
                            // Any entry with the same coordinates is removed before the add, so
                            // Open holds the state with its new key; when Find matches nothing,
                            // Remove gets null and changes nothing.
                            Open.Remove(Open.Find((Vertex<VertexData_State_ARA, EdgeData_Heuristic> v) => { return (v.VertexData.Equals(e.GetIntoVertex.VertexData)); }));
                            Open.Add(e.GetIntoVertex);
                        }

                    }
                }

                FindSmallestKey();

            }

        }

        /// <summary>
        /// Builds neighbours only on a vertex's first expansion, when it has no output edges yet.
        /// Each Expand result inside the map is matched against AllNodes by coordinates. Cells
        /// passing IsWalkable get edge cost 1 and others get int.MaxValue / 2, which keeps cost
        /// plus any g below that half within int. An existing node is linked only if none of its
        /// input edges already starts at a vertex with this state, so expanding again does not
        /// double the edges.
        /// </summary>
        private void ManageSuccesors(Vertex<VertexData_State_ARA, EdgeData_Heuristic> Vertex)
        {
            if (Vertex.GetOutputEdges.Count() == 0)
            {
                List<VertexData_State_ARA> Expanded = Vertex.VertexData.Expand();

                foreach (var v in Expanded)
                {
                    // Bounds are strict on both sides, so cells with X or Y equal to 0 or to
                    // MaxMapSize never become vertices.
                    if (v.X < ThisScene.MaxMapSize.X && v.Y < ThisScene.MaxMapSize.Y && v.X > 0 && v.Y > 0)
                    {
                        var V = new Vertex<VertexData_State_ARA, EdgeData_Heuristic>(v);
                        Vertex<VertexData_State_ARA, EdgeData_Heuristic> AlreadyExpanded = AllNodes.Find((Vertex<VertexData_State_ARA, EdgeData_Heuristic> Node) => { return Node.VertexData.Equals(v); });

                        if (ThisScene.IsWalkable(Vertex.VertexData.X, Vertex.VertexData.Y, v.X, v.Y))
                        {
                            if (AlreadyExpanded != null)
                            {
                                bool SameEdge = false;
                                foreach (var edgeI in AlreadyExpanded.GetInputEdges)
                                {
                                    if (edgeI.GetOutVertex.VertexData.Equals(Vertex.VertexData))
                                        SameEdge = true;
                                }

                                if(!SameEdge)
                                {
                                    AlreadyExpanded.ConnectVertex(Vertex, new EdgeData_Heuristic(1), false);
                                }
                            }
                            else
                            {
                                V.ConnectVertex(Vertex, new EdgeData_Heuristic(1), false);

                                // A new vertex at the goal's coordinates replaces Goal, so
                                // ComputePath's stop test and ReconstructPath read the vertex that
                                // is linked into the graph.
                                if(V.VertexData.Equals(Goal.VertexData))
                                {
                                    Goal = V;
                                }

                                AllNodes.Add(V);
                            }


                        }
                        else
                        {


                            if (AlreadyExpanded != null)
                            {
                                bool SameEdge = false;
                                foreach (var edgeI in AlreadyExpanded.GetInputEdges)
                                {
                                    if (edgeI.GetOutVertex.VertexData.Equals(Vertex.VertexData))
                                        SameEdge = true;
                                }

                                if(!SameEdge)
                                {
                                    AlreadyExpanded.ConnectVertex(Vertex, new EdgeData_Heuristic(int.MaxValue / 2), false);
                                }
                            }
                            else
                            {
                                V.ConnectVertex(Vertex, new EdgeData_Heuristic(int.MaxValue / 2), false);
                                AllNodes.Add(V);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// With Incons empty the bound comes from the smallest open state alone. Math.Min means the
        /// factor never rises.
        /// </summary>
        private void DecreaseInflationFactor()
        {
            double MinCost = double.MaxValue;
            int j = 0;
            int index = -1;
            foreach (var item in Incons)
            {
                if((item.VertexData.Getg + item.VertexData.Geth) < MinCost)
                {
                    MinCost = item.VertexData.Getg + item.VertexData.Geth;
                    index = j;
                }
                j++;
            }

            var RelevantIncons = index == -1 ? SmallestState : Incons[index];

            if(SmallestState.VertexData.Getg + SmallestState.VertexData.Geth < RelevantIncons.VertexData.Geth + RelevantIncons.VertexData.Getg)
            {
                // The new factor is the goal's g divided by the lower g + h of SmallestState and
                // the best Incons entry; with goal g 40 and a bound of 20 it becomes min(10, 2) =
                // 2.
                this.InflationFactor = Math.Min(InflationFactor, Goal.VertexData.Getg / (SmallestState.VertexData.Getg + SmallestState.VertexData.Geth));
            }
            else
            {
                this.InflationFactor = Math.Min(InflationFactor, Goal.VertexData.Getg / (RelevantIncons.VertexData.Geth + RelevantIncons.VertexData.Getg));
            }
        }

        /// <summary>
        /// Set by UseARA once the factor is no longer above 1; nothing here resets it.
        /// </summary>
        public bool Ended = false;

        /// <summary>
        /// Starting inflation of the heuristic; Key multiplies h by it, and DecreaseInflationFactor
        /// only lowers it.
        /// </summary>
        double InflationFactor = 10;

        /// <summary>
        /// Must precede UseARA, which relies on the lists created here. Goal's key is set before
        /// the search because ComputePath compares against it from the first iteration.
        /// </summary>
        public void UseARA_FirstTime()
        {
            Start.VertexData.Setg = 0;

            Open = new List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>>();
            Closed = new List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>>();
            Incons = new List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>>();

            Key(Goal);
            Key(Start);

            Open.Add(Start);
            this.FindSmallestKey();


            ComputePath();

            // Solution was created empty along with its field, so it holds only Goal until
            // ReconstructPath prepends the path.
            Solution.Add(this.Goal);

            ReconstructPath();
        }

        /// <summary>
        /// One improvement pass. The factor is lowered before keys are recomputed, and Incons joins
        /// Open before UpdateKey so its states get keys under the new factor; Closed is emptied so
        /// states can be expanded again. Once the factor is not above 1 the call only sets Ended.
        /// </summary>
        public void UseARA()
        {
            if (this.InflationFactor > 1)
            {
                DecreaseInflationFactor();

                Incons.ForEach((Vertex<VertexData_State_ARA, EdgeData_Heuristic> v) => { Open.Add(v); });

                this.Incons.Clear();

                this.UpdateKey();

                this.Closed.Clear();

                ComputePath();

                // A fresh list replaces the previous path, since ReconstructPath prepends onto
                // whatever Solution already holds.
                Solution = new List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>>();
                Solution.Add(this.Goal);

                ReconstructPath();
            }
            else
                this.Ended = true;
        }

        /// <summary>
        /// Path from the start side to Goal, rebuilt after each pass; it starts empty so
        /// UseARA_FirstTime can add Goal to it.
        /// </summary>
        List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>> Solution = new List<Vertex<VertexData_State_ARA, EdgeData_Heuristic>>();

        /// <summary>
        /// Walks back from the first Solution entry, each time following the input edge whose
        /// source has the lowest g plus edge cost, and puts that source in front. On equal values
        /// the first edge wins.
        /// </summary>
        private void ReconstructPath()
        {
            if (Solution == null)
                return;

            var ActualVertex = Solution.First<Vertex<VertexData_State_ARA, EdgeData_Heuristic>>();

            // The walk ends at a vertex that has no input edges.
            while (ActualVertex.GetInputEdges.Count != 0)
            {
                int min = ActualVertex.GetInputEdges[0].GetOutVertex.VertexData.Getg + ActualVertex.GetInputEdges[0].EdgeData.GetCost;
                int index = 0;
                for (int i = 1; i < ActualVertex.GetInputEdges.Count(); i++)
                {
                    if (ActualVertex.GetInputEdges[i].GetOutVertex.VertexData.Getg + ActualVertex.GetInputEdges[i].EdgeData.GetCost < min)
                    {
                        min = ActualVertex.GetInputEdges[i].GetOutVertex.VertexData.Getg + ActualVertex.GetInputEdges[i].EdgeData.GetCost;
                        index = i;
                    }
                }

                ActualVertex = ActualVertex.GetInputEdges[index].GetOutVertex;

                Solution.Insert(0, ActualVertex);
            }
        }

        /// <summary>
        /// Maps each path state to its screen point by indexing PointsOfHexagonalLattice with X and
        /// Y rounded by Convert.ToInt32; the list keeps Solution's order, from the start side to
        /// the goal.
        /// </summary>
        public List<Point> ReturnPoints()
        {
            List<Point> ListPoints = new List<Point>();

            foreach (var item in this.Solution)
            {
                ListPoints.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(item.VertexData.X), Convert.ToInt32(item.VertexData.Y)]);
            }

            return ListPoints;
        }

        /// <summary>
        /// Same mapping for every vertex in AllNodes, blocked ones included, in creation order.
        /// </summary>
        public List<Point> ReturnSearchedNodes()
        {
            List<Point> ListPoints = new List<Point>();

            foreach (var item in this.AllNodes)
            {
                ListPoints.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(item.VertexData.X), Convert.ToInt32(item.VertexData.Y)]);
            }

            return ListPoints;
        }

    }
}
