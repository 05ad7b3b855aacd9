/*
 * Plans a route across the scene's hexagonal lattice with an anytime, replanning weighted search,
 * where keys scale the heuristic by InflationFactor, which starts at 15 and is lowered on each
 * UseADA call. The graph grows lazily: ComputePath repeatedly takes the lowest-key open state,
 * ManageSuccesors creates its neighbours with cost 1 or the blocked cost 1073741823 depending on
 * walkability, and UpdateSetMembership files every changed state into Open or Incons. After each
 * search ReconstructPath walks back from the goal along cheapest predecessors into Solution, which
 * ReturnPoints maps to lattice points. UseADA_FirstTime must run once before UseADA, because it
 * creates the lists and sets SmallestState. Once the factor is at most 1, UseADA looks for edges
 * that became blocked (full restart) or freed (local repair and replanning), and can set Ended
 * when neither is found.
 */
using SimulacniProstredi.Grafy;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SimulacniProstredi.Algoritmy
{
    class ADA
    {
        /// <summary>
        /// Matches by VertexData.Equals, not by reference, so a different Vertex object with equal
        /// data counts as present; each call is a linear scan of the list.
        /// </summary>
        bool IsInList(Vertex<VertexData_State_ADA, EdgeData_Heuristic> Vertex, List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>> Vertexes)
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
        /// Unlike IsInList this relies on Edge.Equals itself; CheckEdgeForRemovedEdges uses it to
        /// collect each edge only once.
        /// </summary>
        bool IsInEdgeList(Edge<VertexData_State_ADA, EdgeData_Heuristic> edge, List<Edge<VertexData_State_ADA, EdgeData_Heuristic>> Edges)
        {
            foreach (var item in Edges)
            {
                if (edge.Equals(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a two-element key; LessVector orders keys by the first element and breaks ties
        /// with the second.
        /// </summary>
        public static int[] ToPriority(int inPriority1, int inPriority2)
        {
            return new int[] { inPriority1, inPriority2 };
        }

        /// <summary>
        /// Multiplies the heuristic in Key; UseADA_FirstTime and restart set it to
        /// StartingInflationFactor, and DecreaseInflationFactor only ever lowers it.
        /// </summary>
        double InflationFactor;
        double StartingInflationFactor = 15;
        /// <summary>
        /// Every vertex made by ManageSuccesors; it is searched by coordinates so each lattice cell
        /// gets one vertex, and CheckEdge, CheckEdgeForRemovedEdges and ReturnSearchedNodes scan
        /// it.
        /// </summary>
        List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>> AllNodes;
        List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>> Open;
        List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>> Closed;
        /// <summary>
        /// States that became inconsistent after being closed in the current pass; they wait here
        /// until the next UseADA call moves them into Open.
        /// </summary>
        List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>> Incons;
        /// <summary>
        /// Set by UseADA when the factor is at most 1, no freed edge was found and no restart has
        /// happened.
        /// </summary>
        public bool Ended = false;
        public bool ADARestart = false;
        Vertex<VertexData_State_ADA, EdgeData_Heuristic> Start;
        Vertex<VertexData_State_ADA, EdgeData_Heuristic> Goal;
        /// <summary>
        /// Lowest-key open state, or Goal when Open has no candidate; ComputePath and
        /// DecreaseInflationFactor read it, so FindSmallestKey or UpdateKey must run first.
        /// </summary>
        Vertex<VertexData_State_ADA, EdgeData_Heuristic> SmallestState;
        List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>> Solution = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
        Sceny.Scene ThisScene;
        /// <summary>
        /// Every vertex passed to UpdateSetMembership since the last ClearCurrentNodesList, kept
        /// without duplicates for ReturnNewlySearchedNodes.
        /// </summary>
        List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>> CurrentNodesList = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();



        /// <summary>
        /// Keeps the lists consistent with a vertex's v and g: an inconsistent, unclosed vertex
        /// goes into Open with a fresh key, an inconsistent closed one into Incons at most once,
        /// and a consistent one leaves whichever list holds it.
        /// </summary>
        void UpdateSetMembership(Vertex<VertexData_State_ADA, EdgeData_Heuristic> Vertex)
        {
            if(!IsInList(Vertex, CurrentNodesList)) CurrentNodesList.Add(Vertex);

            // If v differs from g the state is inconsistent
            if (Vertex.VertexData.Getv != Vertex.VertexData.Getg) 
            {
                // If not yet expanded -> put it into open, otherwise into incons list
                if (!IsInList(Vertex, Closed))
                {
                    Key(Vertex);
                    // Removing the equal-data entry before adding keeps Open free of duplicates
                    // and makes it hold this exact object; when none exists Find gives null and
                    // the Remove changes nothing.
                    Open.Remove(Open.Find(v => v.VertexData.Equals(Vertex.VertexData)));
                    Open.Add(Vertex);
                }
                else if (!IsInList(Vertex, Incons))
                {
                    Key(Vertex);
                    Incons.Add(Vertex);
                }
            }
            // if it is consistent -> remove it from open or incons list
            else
            {
                if (IsInList(Vertex, Open))
                {
                    Open.Remove(Open.Find(v => v.VertexData.Equals(Vertex.VertexData)));
                }
                else if (IsInList(Vertex, Incons))
                {
                    Incons.Remove(Incons.Find(v => v.VertexData.Equals(Vertex.VertexData)));
                }
            }
        }

        /// <summary>
        /// For example [5,2] is less than [5,3] and [4,9] is less than [5,0], but equal keys give
        /// false.
        /// </summary>
        private bool LessVector(int[] a, int[] b)
        {
            if (a[0] < b[0] | (a[0] == b[0] & a[1] < b[1]))
                return true;
            else
                return false;
        }

        void FindSmallestKey()
        {
            int[] min;
            min = ToPriority(int.MaxValue, int.MaxValue);
            int j = 0;
            int index = -1;
            foreach (var item in Open)
            {

                // Strict comparison keeps the earliest of tied keys, and a key of exactly
                // [int.MaxValue, int.MaxValue] can never be chosen.
                if (LessVector(item.VertexData.GetKey, min))
                {
                    min = item.VertexData.GetKey;
                    index = j;
                }
                j++;
            }
            // If Open is empty, index stays -1 and the goal stands in as the smallest state, so
            // ComputePath stops and the goal is reported without a path.
            SmallestState = index == -1 ? Goal : Open[index];
        }

        void UpdateKey()
        {
            int[] min;
            min = ToPriority(int.MaxValue, int.MaxValue);
            int j = 0;
            int index = -1;
            foreach (var item in Open)
            {
                Key(item);
                
                if (LessVector(item.VertexData.GetKey, min))
                {
                    min = item.VertexData.GetKey;
                    index = j;
                }
                j++;
            }
            // UpdateKey recomputes every open key under the current InflationFactor before
            // choosing the minimum. It has to run after the factor changes, or the old inflated
            // keys will decide the order. An empty Open leaves the goal, as in FindSmallestKey.
            SmallestState = index == -1 ? Goal : Open[index];
        }

        void Key(Vertex<VertexData_State_ADA, EdgeData_Heuristic> inVertex)
        {
            // States with v at or above g get the inflated key [g + h·factor, g]; states with v
            // below g get the uninflated [v + h, v], so they come up before their inflated
            // neighbours.
            if (inVertex.VertexData.Getv >= inVertex.VertexData.Getg)
            {
                // With g = 4, h = 3 and factor 15 the key is [49, 4]; at factor 1 it is [7, 4].
                // Convert.ToInt32 rounds to nearest, with halves going to the even value.
                inVertex.VertexData.SetKey = ToPriority(inVertex.VertexData.Getg + Convert.ToInt32(inVertex.VertexData.Geth * InflationFactor), inVertex.VertexData.Getg);
            }
            else
            {
                inVertex.VertexData.SetKey = ToPriority(inVertex.VertexData.Getv + inVertex.VertexData.Geth, inVertex.VertexData.Getv);
            }
        }

        void ComputePath()
        {
            // The search runs while some open key is below the goal's key or while the goal's v is
            // below its g; an empty Open makes SmallestState the goal, whose key is not less than
            // itself.
            while (LessVector(SmallestState.VertexData.GetKey, Goal.VertexData.GetKey) | Goal.VertexData.Getv < Goal.VertexData.Getg)
            {
                // Removal comes first because both branches below may put this state back through
                // UpdateSetMembership.
                Open.Remove(SmallestState);

                // With v above g the state can settle: v takes g, it is closed, and successors are
                // relaxed.
                if (SmallestState.VertexData.Getv > SmallestState.VertexData.Getg)
                {
                    SmallestState.VertexData.Setv = SmallestState.VertexData.Getg;
                    Closed.Add(SmallestState);
                    // Output edges exist only after expansion, so this must precede the loop over
                    // GetOutputEdges.
                    ManageSuccesors(SmallestState);
                    foreach (Edge<VertexData_State_ADA, EdgeData_Heuristic> edge in SmallestState.GetOutputEdges)
                    {
                        // Relaxation: a successor with g = 10 reached over a cost-1 edge from a
                        // state with g = 4 drops to g = 5 and takes this state as back pointer.
                        if (edge.GetIntoVertex.VertexData.Getg > edge.EdgeData.GetCost + SmallestState.VertexData.Getg)
                        {
                            edge.GetIntoVertex.VertexData.SetBp = SmallestState;
                            edge.GetIntoVertex.VertexData.Setg = edge.EdgeData.GetCost + SmallestState.VertexData.Getg;
                            UpdateSetMembership(edge.GetIntoVertex);

                        }
                    }
                }


                else
                {
                    // The state is invalidated by raising v; int.MaxValue / 3 plus the blocked
                    // cost 1073741823 still fits in an int, so the sums below cannot overflow.
                    SmallestState.VertexData.Setv = int.MaxValue / 3;
                    ManageSuccesors(SmallestState);
                    // The state itself now has v above g, so it goes back into Open with a key
                    // from its g.
                    UpdateSetMembership(SmallestState);
                    foreach (Edge<VertexData_State_ADA, EdgeData_Heuristic> edge in SmallestState.GetOutputEdges)
                    {
                        // Only successors whose back pointer is this state depend on its old v, so
                        // only they are recomputed.
                        if (edge.GetIntoVertex.VertexData.GetBp != null)
                            if (edge.GetIntoVertex.VertexData.GetBp.VertexData.Equals(SmallestState.VertexData))
                            {

                                // g is rebuilt as the minimum of predecessor v plus edge cost over
                                // all input edges; the list has at least the edge from its back
                                // pointer, so index 0 exists.
                                int vsmallestTemp = edge.GetIntoVertex.GetInputEdges[0].GetOutVertex.VertexData.Getv + edge.GetIntoVertex.GetInputEdges[0].EdgeData.GetCost;
                                int ismallestTemp = 0;
                                for (int i = 1; i < edge.GetIntoVertex.GetInputEdges.Count(); i++)
                                {
                                    if (edge.GetIntoVertex.GetInputEdges[i].GetOutVertex.VertexData.Getv + edge.GetIntoVertex.GetInputEdges[i].EdgeData.GetCost < vsmallestTemp)
                                    {
                                        vsmallestTemp = edge.GetIntoVertex.GetInputEdges[i].GetOutVertex.VertexData.Getv + edge.GetIntoVertex.GetInputEdges[i].EdgeData.GetCost;
                                        ismallestTemp = i;
                                    }

                                }
                                edge.GetIntoVertex.VertexData.SetBp = edge.GetIntoVertex.GetInputEdges[ismallestTemp].GetOutVertex;
                                edge.GetIntoVertex.VertexData.Setg = edge.GetIntoVertex.VertexData.GetBp.VertexData.Getv + edge.GetIntoVertex.GetInputEdges[ismallestTemp].EdgeData.GetCost;


                                UpdateSetMembership(edge.GetIntoVertex);
                            }
                    }
                }
                // Choosing the next state after all updates lets newly opened successors compete.
                FindSmallestKey();
            }
        }

        /// <summary>
        /// DetectPoint gives the X, Y pairs used as vertex coordinates and as
        /// PointsOfHexagonalLattice indexes; the start's data is built with the goal's data. No
        /// search runs until UseADA_FirstTime.
        /// </summary>
        public ADA(Sceny.Scene InScene)
        {
            AllNodes = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
            ThisScene = InScene;
            Point pointOfStart = ThisScene.DetectPoint(ThisScene.Start);
            Point pointOfGoal = ThisScene.DetectPoint(ThisScene.Goal);
            Goal = new Vertex<VertexData_State_ADA, EdgeData_Heuristic>(new VertexData_State_ADA(pointOfGoal.X, pointOfGoal.Y, new VertexData_State_ADA(pointOfGoal.X, pointOfGoal.Y)));
            Start = new Vertex<VertexData_State_ADA, EdgeData_Heuristic>(
                new VertexData_State_ADA(pointOfStart.X, pointOfStart.Y, Goal.VertexData));
        }

        /// <summary>
        /// Neighbours are created only for a vertex with no output edges yet, so repeated expansion
        /// adds nothing; edges are joined with ConnectVertex on the neighbour, and later code reads
        /// them as output edges of this vertex.
        /// </summary>
        void ManageSuccesors(Vertex<VertexData_State_ADA, EdgeData_Heuristic> Vertex)
        {
            {
                if (Vertex.GetOutputEdges.Count() == 0)
                {
                    List<VertexData_State_ADA> ExpandedNeighbours = Vertex.VertexData.Expand();
                    foreach (var item in ExpandedNeighbours)
                    {
                        // Bounds are strict on both sides, so cells with X or Y equal to 0 or to
                        // MaxMapSize are never added.
                        if(item.X < ThisScene.MaxMapSize.X & item.Y < ThisScene.MaxMapSize.Y & item.X > 0 & item.Y > 0)
                        {
                            Vertex<VertexData_State_ADA, EdgeData_Heuristic> NeighbourVertex = new Vertex<VertexData_State_ADA, EdgeData_Heuristic>(item);
                            Vertex<VertexData_State_ADA, EdgeData_Heuristic> NewVertexNeighbour = AllNodes.Find(AlreadyExpanded => AlreadyExpanded.VertexData.Equals(item));
                            // if walkable
                            if(ThisScene.IsWalkable(Vertex.VertexData.X, Vertex.VertexData.Y, item.X, item.Y))
                            { 
                                if(NewVertexNeighbour != null)
                                {
                                    // True when an edge from this vertex already exists; it
                                    // prevents duplicate parallel edges.
                                    bool AlreadyInOutput = false;
                                    // Looks through the existing neighbour's input edges for one
                                    // coming from this vertex; only if none is found is a new edge
                                    // added.
                                    foreach (var edge in NewVertexNeighbour.GetInputEdges)
                                    {
                                        if (edge.GetOutVertex.VertexData.Equals(Vertex.VertexData)) AlreadyInOutput = true;
                                    }
                                    if (!AlreadyInOutput)
                                    {
                                        NewVertexNeighbour.ConnectVertex(Vertex, new EdgeData_Heuristic(1), false);
                                    }
                                }
                                else
                                {
                                    NeighbourVertex.ConnectVertex(Vertex, new EdgeData_Heuristic(1), false);
                                    // Once the goal cell is first created as part of the graph,
                                    // Goal points to that vertex, so ReconstructPath can walk its
                                    // input edges.
                                    if (NeighbourVertex.VertexData.Equals(Goal.VertexData))
                                    {
                                        Goal = NeighbourVertex;
                                    }
                                    AllNodes.Add(NeighbourVertex);
                                }
                            }
                            // if not walkable
                            else
                            {
                                if (NewVertexNeighbour != null)
                                {
                                    bool AlreadyInOutput = false;
                                    foreach (var edge in NewVertexNeighbour.GetInputEdges)
                                    {
                                        if (edge.GetOutVertex.VertexData.Equals(Vertex.VertexData)) AlreadyInOutput = true;
                                    }
                                    if (!AlreadyInOutput)
                                    {
                                        // Unwalkable links are still created, with cost
                                        // 1073741823; ReconstructPath skips them and
                                        // CheckEdgeForRemovedEdges reopens them when the cell
                                        // becomes walkable.
                                        NewVertexNeighbour.ConnectVertex(Vertex, new EdgeData_Heuristic(1073741823), false);
                                    }
                                }
                                else
                                {
                                    NeighbourVertex.ConnectVertex(Vertex, new EdgeData_Heuristic(1073741823), false);
                                    AllNodes.Add(NeighbourVertex);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lowers the factor toward the bound g(goal) / min(g + h) over the smallest open state and
        /// the Incons states. Math.Min means the factor never rises here. The division happens in
        /// integers before the conversion, so for example 10 / 12 gives 0, not 0.83.
        /// </summary>
        void DecreaseInflationFactor()
        {
            // Without Incons states only the smallest open state bounds the factor.
            if (Incons.Count() > 0)
            {
                double MinCost = double.MaxValue;
                int j = 0;
                int index = -1;
                foreach (var item in Incons)
                {
                    if (item.VertexData.Getg + item.VertexData.Geth < MinCost)
                    {
                        MinCost = item.VertexData.Getg + item.VertexData.Geth;
                        index = j;
                    }
                    j++;
                }
                // The list is non-empty and every int sum is below double.MaxValue, so index is
                // always set.
                Vertex < VertexData_State_ADA, EdgeData_Heuristic> testVert = Incons[index];
                // The smaller of the two g + h sums is used as the denominator, which gives the
                // larger bound before Math.Min.
                if (SmallestState.VertexData.Getg + SmallestState.VertexData.Geth < testVert.VertexData.Geth + testVert.VertexData.Getg)
                {
                    InflationFactor = Math.Min(InflationFactor,
                        Goal.VertexData.Getg / (SmallestState.VertexData.Getg + SmallestState.VertexData.Geth));
                }
                else
                {
                    InflationFactor = Math.Min(InflationFactor,
                        Goal.VertexData.Getg / (testVert.VertexData.Geth + testVert.VertexData.Getg));
                }
            }
            else
            {
                InflationFactor = Math.Min(InflationFactor,
                    Goal.VertexData.Getg / (SmallestState.VertexData.Getg + SmallestState.VertexData.Geth));

            }
        }
        /// <summary>
        /// Start's g must be 0 before Key(Start), and Goal needs a key before ComputePath compares
        /// against it; Solution then begins with Goal so ReconstructPath can prepend toward the
        /// start.
        /// </summary>
        public void UseADA_FirstTime()
        {
            Start.VertexData.Setg = 0;
            InflationFactor = StartingInflationFactor;

            Open = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
            Closed = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
            Incons = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
            Key(Goal);
            Key(Start);
            Open.Add(Start);
            FindSmallestKey();
            ComputePath();
            Solution.Add(Goal);
            ReconstructPath();
        }

        /// <summary>
        /// Throws away the whole graph and searches again from fresh start and goal vertices at the
        /// same coordinates; ADARestart then keeps UseADA from setting Ended.
        /// </summary>
        private void restart()
        {
            // Goal is rebuilt first because the new Start's data is created from it.
            Goal = new Vertex<VertexData_State_ADA, EdgeData_Heuristic>(new VertexData_State_ADA(Goal.VertexData.X, Goal.VertexData.Y, new VertexData_State_ADA(Goal.VertexData.X, Goal.VertexData.Y)));
            Start = new Vertex<VertexData_State_ADA, EdgeData_Heuristic>(
                new VertexData_State_ADA(Start.VertexData.X, Start.VertexData.Y, Goal.VertexData));
            Start.VertexData.Setg = 0;
            InflationFactor = StartingInflationFactor;
            AllNodes = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
            CurrentNodesList = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
            SmallestState = null;
            Open = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
            Closed = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
            Incons = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
            Solution = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
            Key(Goal);
            Key(Start);
            Open.Add(Start);
            FindSmallestKey();
            ComputePath();
            Solution.Add(Goal);
            ReconstructPath();
            ADARestart = true;
        }
        /// <summary>
        /// Needs UseADA_FirstTime first; each call either refines the path at a lower factor or, at
        /// factor 1 or below, reacts to map changes.
        /// </summary>
        public void UseADA()
        {
            // With the factor at 1 (or a bound below it) the current path is final, so this branch
            // only reacts to map changes. It handles newly blocked edges by a full restart and newly
            // freed edges by repairing g values and replanning.
            if (InflationFactor <= 1)
            {
                // May call restart, which resets the factor to 15 while this branch carries on.
                CheckEdge();

                // Freed edges get cost 1 in one pass before any g is recomputed, so every
                // recomputation below sees all the new costs.
                List<Edge<VertexData_State_ADA, EdgeData_Heuristic>> ListOfModifiedEdges = CheckEdgeForRemovedEdges(); 
                foreach (var item in ListOfModifiedEdges)
                {
                    item.EdgeData.SetCost = 1;
                }
                ListOfModifiedEdges.ForEach(e => 
                {
                    // Start keeps g = 0; other targets take the minimum of predecessor v plus
                    // cost, as in ComputePath's recompute.
                    if(!e.GetIntoVertex.VertexData.Equals(Start.VertexData))
                    {
                        int tempmin = e.GetIntoVertex.GetInputEdges[0].GetOutVertex.VertexData.Getv + e.GetIntoVertex.GetInputEdges[0].EdgeData.GetCost;
                        int index = 0;
                        for (int i = 1; i < e.GetIntoVertex.GetInputEdges.Count(); i++)
                        {
                            if (e.GetIntoVertex.GetInputEdges[i].GetOutVertex.VertexData.Getv + e.GetIntoVertex.GetInputEdges[i].EdgeData.GetCost < tempmin)
                            {
                                tempmin = e.GetIntoVertex.GetInputEdges[i].GetOutVertex.VertexData.Getv + e.GetIntoVertex.GetInputEdges[i].EdgeData.GetCost;
                                index = i;
                            }
                        }
                        e.GetIntoVertex.VertexData.SetBp = e.GetIntoVertex.GetInputEdges[index].GetOutVertex;
                        e.GetIntoVertex.VertexData.Setg = e.GetIntoVertex.VertexData.GetBp.VertexData.Getv + e.GetIntoVertex.GetInputEdges[index].EdgeData.GetCost;
                        Key(e.GetIntoVertex);
                    }
                });
                // Membership is updated in a separate pass after all g values and keys are final.
                ListOfModifiedEdges.ForEach(e => { UpdateSetMembership(e.GetIntoVertex); });

                // If there are modified edges, search again
                if (ListOfModifiedEdges.Count() > 0)
                {
                    // Replanning restarts at the starting factor, and the goal's g and v are
                    // raised so the loop in ComputePath must reach it again.
                    InflationFactor = StartingInflationFactor;
                    Goal.VertexData.Setg = int.MaxValue / 3;
                    Goal.VertexData.Setv = int.MaxValue / 3;
                    Key(Goal);

                    // Recomputes open keys under the reset factor and picks SmallestState before
                    // ComputePath.
                    UpdateKey();
                    ComputePath();

                    Solution = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
                    Solution.Add(Goal);
                    ReconstructPath();
                }
                // A restart searched anew at the starting factor, so its path is refined further.
                else if (!ADARestart) Ended = true;
            }
            else if (InflationFactor > 1)
            {
                // Decreasese the inflation factor fot next iteration

                DecreaseInflationFactor();

                // Copy inconsistend states into open
                Incons.ForEach(v => { Open.Add(v); });
                // Incons must be emptied after its states move to Open, or they would be added
                // again next time.
                Incons.Clear();
                // Must follow DecreaseInflationFactor and the move from Incons so that every open
                // key, including the moved ones, uses the new factor.
                UpdateKey();
                // Clearing Closed lets states be expanded again in this pass instead of going to
                // Incons.
                Closed.Clear();
                ComputePath();

                // Reconstruct path
                Solution = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
                Solution.Add(Goal);
                ReconstructPath();
            }
        }

        /// <summary>
        /// Looks for an edge still costed below 1073741823 whose cells are no longer walkable; the
        /// first one found triggers a single restart.
        /// </summary>
        void CheckEdge()
        {
            bool FoundSolution = false;
            AllNodes.ForEach(v =>
            {
                if(!FoundSolution)
                foreach (var item in v.GetOutputEdges)
                {
                    if(!ThisScene.IsWalkable(item.GetOutVertex.VertexData.X, item.GetOutVertex.VertexData.Y, item.GetIntoVertex.VertexData.X, item.GetIntoVertex.VertexData.Y))
                    {
                        if(item.EdgeData.GetCost < 1073741823 )
                        {
                            restart();
                            FoundSolution = true;
                            // return only leaves the lambda for this vertex; FoundSolution makes
                            // all remaining vertices skip their scan.
                            return;
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Collects blocked-cost edges whose cells have become walkable, each edge once.
        /// </summary>
        List<Edge<VertexData_State_ADA, EdgeData_Heuristic>> CheckEdgeForRemovedEdges()
        {
            List<Edge<VertexData_State_ADA, EdgeData_Heuristic>> ListOfEdges = new List<Edge<VertexData_State_ADA, EdgeData_Heuristic>>();
            AllNodes.ForEach(v =>
            {
                foreach (var item in v.GetOutputEdges)
                {
                    if (item.EdgeData.GetCost == 1073741823)
                    {
                        if (ThisScene.IsWalkable(item.GetOutVertex.VertexData.X, item.GetOutVertex.VertexData.Y, item.GetIntoVertex.VertexData.X, item.GetIntoVertex.VertexData.Y))
                        {
                            if (!IsInEdgeList(item, ListOfEdges))
                                ListOfEdges.Add(item);
                        }
                    }
                }
            });

            return ListOfEdges;
        }

        /// <summary>
        /// Builds Solution backwards from Solution[0] by picking, at each vertex, the predecessor
        /// with the smallest v plus edge cost, stopping at a vertex without input edges.
        /// </summary>
        void ReconstructPath()
        {
            if (Solution == null)
            { }


            else
            {
                Vertex<VertexData_State_ADA, EdgeData_Heuristic> last = Solution[0];

                while (last.GetInputEdges.Count != 0)
                {
                    int min = int.MaxValue;
                    int a = 0;

                    bool wasfound = false;

                    // FOREACH neighbor
                    for (int i = 0; i < last.GetInputEdges.Count(); i++)
                    {
                        // Blocked edges and predecessors already in Solution are skipped, which
                        // keeps the route from looping; inputs A with v = 4 and B with v = 3, both
                        // cost 1, give 5 and 4, so B is taken, and ties keep the lower index.
                        if ((last.GetInputEdges[i].GetOutVertex.VertexData.Getv + last.GetInputEdges[i].EdgeData.GetCost) < min &
                            last.GetInputEdges[i].EdgeData.GetCost != 1073741823 &
                            !IsInList(last.GetInputEdges[i].GetOutVertex, Solution))
                        {
                            min = last.GetInputEdges[i].GetOutVertex.VertexData.Getv + last.GetInputEdges[i].EdgeData.GetCost;
                            a = i;
                            wasfound = true;
                        }
                    }

                    // With no usable predecessor the route ends here, so Solution then holds only
                    // the part leading to the goal.
                    if (wasfound == false)
                    {
                        return;
                        
                    }
                    
                    // The route is built front-first: each chosen predecessor goes before the
                    // goal, down to the start, which has no input edges.
                    last = last.GetInputEdges[a].GetOutVertex;
                    Solution.Insert(0, last);

                }

            }
        }


        /// <summary>
        /// Maps each Solution vertex, from start to goal, to its point in PointsOfHexagonalLattice,
        /// using the vertex X and Y as indexes.
        /// </summary>
        public List<Point> ReturnPoints() 
        {
            List<Point> ListOfPoints = new List<Point>();
            foreach (var item in Solution) 
            {
                ListOfPoints.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(item.VertexData.X), Convert.ToInt32(item.VertexData.Y)]);
            }
            return ListOfPoints;
        }
        /// <summary>
        /// Covers every vertex in AllNodes, in creation order.
        /// </summary>
        public List<Point> ReturnSearchedNodes()
        {
            List<Point> ListOfPoints = new List<Point>();
            foreach (var item in AllNodes)
            {
                ListOfPoints.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(item.VertexData.X), Convert.ToInt32(item.VertexData.Y)]);
            }
            return ListOfPoints;
        }
        /// <summary>
        /// Covers only the vertices touched since the last ClearCurrentNodesList.
        /// </summary>
        public List<Point> ReturnNewlySearchedNodes()
        {
            List<Point> ListOfPoints = new List<Point>();
            foreach (var item in CurrentNodesList)
            {
                ListOfPoints.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(item.VertexData.X), Convert.ToInt32(item.VertexData.Y)]);
            }
            return ListOfPoints;
        }
        /// <summary>
        /// A new list is assigned, so point lists already returned are not affected.
        /// </summary>
        public void ClearCurrentNodesList()
        {
            CurrentNodesList = new List<Vertex<VertexData_State_ADA, EdgeData_Heuristic>>();
        }
    }
}
