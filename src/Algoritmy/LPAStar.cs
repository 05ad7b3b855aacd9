/*
 * Plans a route on a hexagonal lattice scene with Lifelong Planning A*, and can replan after the
 * scene's walkability changes. The constructor fixes start and goal from the scene.
 * UseLPA_FirstTime creates the queue and runs the first search. UseLPA must come after it: it
 * re-costs edges whose walkability changed and searches again, reusing g and rhs values.
 * ManageSuccesors grows the graph lazily from the vertices popped in ComputeShrotestPath. The
 * Return* methods map the stored vertices to lattice points for drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SimulacniProstredi.Grafy;
using SimulacniProstredi.Sceny;
using System.Drawing;

namespace SimulacniProstredi.Algoritmy
{
    class LPAStar
    {
        /// <summary>
        /// Created only in Initialize, so it is null until UseLPA_FirstTime has run; UseLPA relies
        /// on that order.
        /// </summary>
        PriorityQueue_LPA Queue;

        VertexData_State_LPA Start;

        Scene ThisScene;

        /// <summary>
        /// Starts as a standalone vertex; ManageSuccesors swaps in the graph vertex at the same
        /// coordinates when it creates it through a walkable transition, so the search reads the
        /// connected vertex's g and rhs.
        /// </summary>
        Vertex<VertexData_State_LPA, EdgeData_Heuristic> GoalVertex;

        /// <summary>
        /// Vertices that UpdateVertex newly queued; UseLPA empties it before each replanning
        /// search, so it holds what that search added.
        /// </summary>
        List<Vertex<VertexData_State_LPA,EdgeData_Heuristic>> CurrentNodesList=new List<Vertex<VertexData_State_LPA, EdgeData_Heuristic>>();

        /// <summary>
        /// Every vertex ManageSuccesors has created; the initial vertex is not added here. UseLPA,
        /// CheckEdge and CheckEdgeForRemovedEdges walk this list.
        /// </summary>
        List<Vertex<VertexData_State_LPA,EdgeData_Heuristic>> AllNodesList=new List<Vertex<VertexData_State_LPA, EdgeData_Heuristic>>();

        /// <summary>
        /// Guards UpdateVertex against queueing the same vertex twice through its insert branch;
        /// UseLPA resets it after re-costing edges.
        /// </summary>
        List<Vertex<VertexData_State_LPA,EdgeData_Heuristic>> ExpandedNodesList=new List<Vertex<VertexData_State_LPA,EdgeData_Heuristic>>();

        /// <summary>
        /// Matches by VertexData.Equals rather than by vertex reference, so distinct vertex objects
        /// with equal data count as present.
        /// </summary>
        bool IsInList(Vertex<VertexData_State_LPA, EdgeData_Heuristic> Vertex, List<Vertex<VertexData_State_LPA, EdgeData_Heuristic>> Vertexes)
        {
            foreach (Vertex<VertexData_State_LPA,EdgeData_Heuristic> ItemV in Vertexes)
            {
                if (Vertex.VertexData.Equals(ItemV.VertexData))
                    return true;
            }
            return false;
        }

        bool IsInEdgeList(Edge<VertexData_State_LPA, EdgeData_Heuristic> edge,List<Edge<VertexData_State_LPA,EdgeData_Heuristic>> Edges)
        {
            foreach (Edge<VertexData_State_LPA,EdgeData_Heuristic> EItem in Edges)
            {
                if (edge.Equals(EItem)) return true;
            }
            return false;
        }

        StateSpace<VertexData_State_LPA, EdgeData_Heuristic> Graph=new StateSpace<VertexData_State_LPA,EdgeData_Heuristic>();

        List<Vertex<VertexData_State_LPA,EdgeData_Heuristic>> Solution=new List<Vertex<VertexData_State_LPA,EdgeData_Heuristic>>();

        public int NumberOfMathOperations=0;

        bool FirstRun=true;

        public LPAStar(Scene InScene)
        {
            ThisScene = InScene;

            Point StartPoint = ThisScene.DetectPoint(ThisScene.Start);

            Point GoalPoint = ThisScene.DetectPoint(ThisScene.Goal);

            GoalVertex = new Vertex<VertexData_State_LPA, EdgeData_Heuristic>(new VertexData_State_LPA(GoalPoint.X, GoalPoint.Y));

            // The start's data is built with the goal's data; Initialize later reads its Geth
            // value as the first queue priority.
            Start = new VertexData_State_LPA(StartPoint.X, StartPoint.Y, GoalVertex.VertexData);

            // the Start vertex can not be in the list ExpandedNodeList, because it has neighbours in the map
            Graph.InitialVertex = new Vertex<VertexData_State_LPA, EdgeData_Heuristic>(Start);
        }

        private void Initialize()
        {
            Queue = new PriorityQueue_LPA();

            // Reset before rhs is set to 0, so the start's rhs is 0 and its other values come from
            // InitializeVertexData.
            Graph.InitialVertex.VertexData.InitializeVertexData();

            Graph.InitialVertex.VertexData.Setrhs = 0;

            Queue.Insert(Graph.InitialVertex, QueueUnit_LPA.ToPriority(Graph.InitialVertex.VertexData.Geth, 0));

            GoalVertex.VertexData.InitializeVertexData();
        }

        /// <summary>
        /// Recomputes rhs as the smallest g(predecessor) + cost over all input edges; the start
        /// keeps its rhs. For example, inputs from A with g = 3, cost 1 and from B with g = 5, cost
        /// 1 give rhs = min(4, 6) = 4. Any vertex other than the start must have at least one input
        /// edge, because the first edge seeds the minimum.
        /// </summary>
        void UpdateVertex(Vertex<VertexData_State_LPA, EdgeData_Heuristic> inVertex)
        {

            if (!inVertex.VertexData.Equals(Start))
            {
                inVertex.VertexData.Setrhs = inVertex.GetInputEdges[0].GetOutVertex.VertexData.Getg + inVertex.GetInputEdges[0].EdgeData.GetCost ;

                int testValue;

                foreach (Edge<VertexData_State_LPA,EdgeData_Heuristic> Edge in inVertex.GetInputEdges)
                {
                    testValue = Edge.GetOutVertex.VertexData.Getg + Edge.EdgeData.GetCost;

                    if (testValue < inVertex.VertexData.Getrhs)
                        inVertex.VertexData.Setrhs = testValue;
                }
            }

            // Three cases keep the queue holding the inconsistent vertices: a queued vertex with g
            // ≠ rhs gets a new key; a queued one with g == rhs is dropped; an unqueued one with g
            // ≠ rhs is inserted.
            if (Queue.IsInQueue(inVertex)& inVertex.VertexData.Getg != inVertex.VertexData.Getrhs)
                Queue.Update(inVertex, inVertex.VertexData.CalculateKey);

            else if (Queue.IsInQueue(inVertex) & inVertex.VertexData.Getg == inVertex.VertexData.Getrhs)
                Queue.Remove(inVertex);

            else if (!Queue.IsInQueue(inVertex) && inVertex.VertexData.Getg != inVertex.VertexData.Getrhs&!IsInList(inVertex,this.ExpandedNodesList))
            {
                // Recorded before inserting so a later UpdateVertex call skips this branch for it
                // until UseLPA clears the list.
                ExpandedNodesList.Add(inVertex);
                Queue.Insert(inVertex, inVertex.VertexData.CalculateKey);
                CurrentNodesList.Add(inVertex);
            }
        }

        /// <summary>
        /// Pops vertices until the goal's key is no longer behind the queue's top key and the
        /// goal's rhs equals its g. It then rebuilds Solution from the goal backwards.
        /// </summary>
        void ComputeShrotestPath()  // The main function of the Algorithm
        {
            int ta=0;

            while (!GoalVertex.VertexData.HaveSmallerPriorityThanOther( Queue.TopKey) | GoalVertex.VertexData.Getrhs != GoalVertex.VertexData.Getg)
            {
                ta++;

                Vertex<VertexData_State_LPA, EdgeData_Heuristic> Ver = Queue.Pop();

                // Expands before relaxing, so a vertex popped for the first time has its successor
                // edges when the loops below iterate GetOutputEdges.
                ManageSuccesors(Ver);

                if (Ver.VertexData.Getg > Ver.VertexData.Getrhs) // locally over                          
                {
                    // When g exceeds rhs, g drops to rhs and each successor's rhs is recomputed
                    // from this new value.
                    Ver.VertexData.Getg = Ver.VertexData.Getrhs;

                    foreach (Edge<VertexData_State_LPA, EdgeData_Heuristic> edge in Ver.GetOutputEdges)
                    {

                        UpdateVertex(edge.GetIntoVertex);
                    }
                }

                else
                {
                    // Otherwise (g not greater than rhs) g is set to this constant. Then the
                    // successors and the vertex itself go back through UpdateVertex, so their rhs
                    // values and queue entries are recomputed.
                    Ver.VertexData.Getg = 715827882;

                    foreach (Edge<VertexData_State_LPA, EdgeData_Heuristic> edge in Ver.GetOutputEdges)
                    {
                        UpdateVertex(edge.GetIntoVertex);
                    }

                    UpdateVertex(Ver);
                }
            }

            // A fresh list, so a replanning run does not append to the previous route.
            Solution = new List<Vertex<VertexData_State_LPA, EdgeData_Heuristic>>();

            Solution.Add(GoalVertex);

            ReconstructPath();
        }

        void ReconstructPath()
        {
            if (Solution == null)
                return;

            Vertex<VertexData_State_LPA, EdgeData_Heuristic> n = Solution[0];

            // Stops at a vertex with no input edges, which is the initial vertex; each step puts the
            // chosen predecessor in front, so the returned route runs from Start to the goal.
            while (n.GetInputEdges.Count!=0)
            {
                // Picks the predecessor with the lowest rhs; ties keep the earlier edge, since
                // only a strictly smaller value replaces tVal.
                int tVal = n.GetInputEdges[0].GetOutVertex.VertexData.Getrhs; // if there is no cyclic, this should be the smallest value
                int m = 0;

                for (int i = 1; i < n.GetInputEdges.Count(); i++)
                {
                    if (n.GetInputEdges[i].GetOutVertex.VertexData.Getrhs < tVal)
                    {
                        tVal = n.GetInputEdges[i].GetOutVertex.VertexData.Getrhs;

                        m = i;
                    }
                }

                n = n.GetInputEdges[m].GetOutVertex;
                Solution.Insert(0, n);
            }
        }

        /// <summary>
        /// Expands a vertex only when it has no output edges yet, so each graph vertex is expanded
        /// once and later calls are no-ops.
        /// </summary>
        void ManageSuccesors(Vertex<VertexData_State_LPA, EdgeData_Heuristic> Vertex)
        {
            if (Vertex.GetOutputEdges.Count() == 0)
            {                
                List<VertexData_State_LPA> States = Vertex.VertexData.Expand();

                foreach (VertexData_State_LPA v in States)
                {

                    // Keeps states strictly inside the map. With MaxMapSize.X = 10, only X from 1
                    // to 9 passes; 0 and 10 are dropped.
                    if (v.X < ThisScene.MaxMapSize.X & v.Y < ThisScene.MaxMapSize.Y & v.X > 0 & v.Y > 0)
                    {

                        Vertex<VertexData_State_LPA,EdgeData_Heuristic> NewVertex = new Vertex<VertexData_State_LPA,EdgeData_Heuristic>(v);

                        // Reuses a vertex already in AllNodesList with equal data, so reaching the
                        // same cell from two sides links both sides to one vertex.
                        Vertex<VertexData_State_LPA,EdgeData_Heuristic> ExpandedVertex = AllNodesList.Find(AlreadyExpanded => AlreadyExpanded.VertexData.Equals(v));
                        // pokud prechody uz nemelo, pak budou, ale pokud jsou aktualizovany, tak se to nemeni..........probehla kontrola prechodu
                        if (ThisScene.IsWalkable(Vertex.VertexData.X, Vertex.VertexData.Y, v.X, v.Y))
                        {
                            if (ExpandedVertex != null) // pridani hrany v pripade, ze je prirazeni potreba
                            {
                                bool ExistEdge = false;

                                // Looks for an existing edge from the expanded vertex among the
                                // neighbour's input edges, so repeated expansion does not add
                                // parallel edges.
                                foreach (Edge<VertexData_State_LPA,EdgeData_Heuristic> Edge in ExpandedVertex.GetInputEdges)
                                {
                                    if (Edge.GetOutVertex.VertexData.Equals(Vertex.VertexData))
                                        ExistEdge = true;
                                }

                                if (!ExistEdge)
                                    ExpandedVertex.ConnectVertex(Vertex, new EdgeData_Heuristic(1), false);
                            }

                            else // pridani hrany i noveho vrholu v pripade, ze vrchol neexistuje
                            {
                                NewVertex.ConnectVertex(Vertex, new EdgeData_Heuristic(1), false);
                                NewVertex.VertexData.InitializeVertexData();

                                if (NewVertex.VertexData.Equals(GoalVertex.VertexData))
                                {
                                    GoalVertex = NewVertex;
                                }

                                AllNodesList.Add(NewVertex);

                            }
                        }

                        else
                        {
                            // A non-walkable transition is still stored, with the constant cost
                            // below, so UseLPA can later find it and lower it to 1 when the scene
                            // frees it.
                            if (ExpandedVertex != null) // pridani hrany v pripade, ze je prirazeni potreba
                            {
                                bool ExistEdge = false;

                                foreach (Edge<VertexData_State_LPA,EdgeData_Heuristic> Edge in ExpandedVertex.GetInputEdges)
                                {
                                    if(Edge.GetOutVertex.VertexData.Equals(Vertex.VertexData))
                                        ExistEdge = true;
                                }

                                if (!ExistEdge)
                                    ExpandedVertex.ConnectVertex(Vertex, new EdgeData_Heuristic(1073741823), false);
                            }

                            else // pridani hrany i noveho vrholu v pripade, ze vrchol neexistuje
                            {
                                NewVertex.ConnectVertex(Vertex, new EdgeData_Heuristic(1073741823), false);
                                AllNodesList.Add(NewVertex);
                                NewVertex.VertexData.InitializeVertexData();
                            }
                        }
                    }
                }
            }
        }

        public void UseLPA_FirstTime()
        {
            Initialize();

            ComputeShrotestPath();
        }

        public void UseLPA()
        {
            // Later calls reuse the g and rhs values left by earlier searches; only the goal is
            // reset for the second search.
            FirstRun = false;

            GoalVertex.VertexData.InitializeVertexDataForSecondSearch();

            List<Edge<VertexData_State_LPA, EdgeData_Heuristic>> ListOfEdges;

            List<Edge<VertexData_State_LPA, EdgeData_Heuristic>> ListOfEdges1 = new List<Edge<VertexData_State_LPA,EdgeData_Heuristic>>();

            // Both edge sets are collected before any cost changes. Otherwise an edge just raised
            // by one pass could be picked up again by the other's cost test.
            ListOfEdges = CheckEdge();

            ListOfEdges1 = CheckEdgeForRemovedEdges();

            ListOfEdges.ForEach(Edge => 
                Edge.EdgeData.SetCost = 1073741823);

            ListOfEdges1.ForEach(Edge =>
                Edge.EdgeData.SetCost = 1);

            ListOfEdges.AddRange(ListOfEdges1);

            // Recomputes the rhs of each target of a re-costed edge so the changed costs reach the
            // queue.
            ListOfEdges.ForEach(Edge=>
                this.UpdateVertex(Edge.GetIntoVertex));

            ExpandedNodesList = new List<Vertex<VertexData_State_LPA, EdgeData_Heuristic>>();

            // Queues every remaining inconsistent vertex, including those UpdateVertex skipped
            // because they were in the old ExpandedNodesList.
            AllNodesList.ForEach(v =>
            {
                if (v.VertexData.Getg != v.VertexData.Getrhs)
                    if (!Queue.IsInQueue(v)) Queue.Insert(v, v.VertexData.CalculateKey);
            });

            CurrentNodesList = new List<Vertex<VertexData_State_LPA, EdgeData_Heuristic>>();
            ComputeShrotestPath();
        }

        /// <summary>
        /// Finds stored edges that still carry the blocking cost but whose transition the scene now
        /// reports as walkable. Each edge is listed once.
        /// </summary>
        List<Edge<VertexData_State_LPA,EdgeData_Heuristic>> CheckEdgeForRemovedEdges()
        {
            List<Edge<VertexData_State_LPA,EdgeData_Heuristic>> ListOfEdges = new List<Edge<VertexData_State_LPA, EdgeData_Heuristic>>();

            this.AllNodesList.ForEach(v=>
            {
                foreach (Edge<VertexData_State_LPA,EdgeData_Heuristic> Edge in v.GetOutputEdges)
                {
                    if (Edge.EdgeData.GetCost == 1073741823)
                    {
                        if (ThisScene.IsWalkable(Edge.GetOutVertex.VertexData.X, Edge.GetOutVertex.VertexData.Y, Edge.GetIntoVertex.VertexData.X, Edge.GetIntoVertex.VertexData.Y))
                        {
                            if (!this.IsInEdgeList(Edge, ListOfEdges))
                                ListOfEdges.Add(Edge);
                        }
                    }
                }
            });

            return ListOfEdges;
        }

        /// <summary>
        /// Finds edges with a cost below the blocking constant whose transition the scene now
        /// reports as not walkable. Each edge is listed once.
        /// </summary>
        List<Edge<VertexData_State_LPA,EdgeData_Heuristic>> CheckEdge()
        {
            List<Edge<VertexData_State_LPA, EdgeData_Heuristic>> ListOfEdges = new List<Edge<VertexData_State_LPA, EdgeData_Heuristic>>();

            this.AllNodesList.ForEach(v =>
            {
                foreach (Edge<VertexData_State_LPA, EdgeData_Heuristic> Edge in v.GetOutputEdges)
                {
                    if (!ThisScene.IsWalkable(Edge.GetOutVertex.VertexData.X, Edge.GetOutVertex.VertexData.Y, Edge.GetIntoVertex.VertexData.X, Edge.GetIntoVertex.VertexData.Y))
                    {
                        if (Edge.EdgeData.GetCost < 1073741823)
                        {
                            if(!IsInEdgeList(Edge,ListOfEdges))
                            ListOfEdges.Add(Edge);
                        }
                    }
                }
            });

            return ListOfEdges;
        }

        /// <summary>
        /// Converts the route from Start to goal into lattice points by using each vertex's X and Y
        /// as indices into PointsOfHexagonalLattice.
        /// </summary>
        public List<Point> ReturnPoints()
        {
            List<Point> Points=new List<Point>();

            foreach (Vertex<VertexData_State_LPA,EdgeData_Heuristic> v in this.Solution)
            {
                Points.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(v.VertexData.X), Convert.ToInt32(v.VertexData.Y)]);
            }

            return Points;
        }

        /// <summary>
        /// Returns points for every vertex created so far, across all searches.
        /// </summary>
        public List<Point> ReturnSearchedNodes()
        {
            List<Point> Points = new List<Point>();

            foreach (Vertex<VertexData_State_LPA,EdgeData_Heuristic> v in this.AllNodesList)
            {
                Points.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(v.VertexData.X), Convert.ToInt32(v.VertexData.Y)]);
            }

            return Points;
        }

        /// <summary>
        /// Returns points for the vertices queued by UpdateVertex's insert branch since
        /// CurrentNodesList was last reset.
        /// </summary>
        public List<Point> ReturnNewlySearchedNodes()
        {
            List<Point> Points = new List<Point>();

            foreach (Vertex<VertexData_State_LPA, EdgeData_Heuristic> v in this.CurrentNodesList)
            {
                Points.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(v.VertexData.X), Convert.ToInt32(v.VertexData.Y)]);
            }

            return Points;
        }
    }
    
}
