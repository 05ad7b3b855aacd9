/*
 * Plans a path over a lattice of scene cells with a D* Lite style incremental search. The search
 * runs backwards from the goal toward the start and repairs itself when the scene's walkability
 * changes. The constructor only builds two separate start and goal vertices. UseDLite_FirstTime
 * must run first, because it creates the priority queue, runs ComputeShrotestPath and fills
 * Solution, which UseDLite and ScanForChangedEdgesOfGraph read. Graph vertices are created lazily
 * by ManagePreddecesors as vertices are popped and kept in AllNodesList so the change scans can
 * revisit their edges. UseDLite walks the start along cheapest successors, and on a detected
 * change it re-costs edges, raises mkey, replans and rebuilds Solution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Collections;
using SimulacniProstredi.Grafy;
using SimulacniProstredi.Sceny;


namespace SimulacniProstredi.Algoritmy
{
    /// <summary>
    /// Holds all search state between calls (queue, lazily built graph, mkey, current start), so
    /// the public methods must be called on one instance in order.
    /// </summary>
    class DLite
    {
        /// <summary>
        /// Cost given to an edge whose move the scene reports as not walkable. ReconstructPath and
        /// CheckEdgeForRemovedEdges recognise blocked edges by exact equality with this value, so a
        /// blocked edge must carry exactly this cost.
        /// </summary>
        const int VALUE_OF_INFINITY = 1073741823;

        /// <summary>
        /// Planned path from the current start vertex to the goal, rebuilt by ReconstructPath after
        /// each search; null until UseDLite_FirstTime runs.
        /// </summary>
        List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>> Solution;

        /// <summary>
        /// Cells stepped through during the last UseDLite call, in order; null until UseDLite first
        /// runs.
        /// </summary>
        List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>> CurrentSolution;

        /// <summary>
        /// StartVertex is swapped for the graph vertex with the same coordinates when
        /// ManagePreddecesors creates that cell, and it is moved along the path inside UseDLite.
        /// </summary>
        Vertex<VertexData_State_DLite, EdgeData_Heuristic> StartVertex;
        Vertex<VertexData_State_DLite, EdgeData_Heuristic> GoalVertex;

        /// <summary>
        /// Position at the last mkey update; the heuristic distance from it to the new start is
        /// added to mkey when a change is found.
        /// </summary>
        Vertex<VertexData_State_DLite, EdgeData_Heuristic> Last;
        /// <summary>
        /// Start saved on entry to UseDLite and restored on exit, so the moves made there do not
        /// change StartVertex for later calls.
        /// </summary>
        Vertex<VertexData_State_DLite, EdgeData_Heuristic> OriginalStart;
        /// <summary>
        /// Accumulated heuristic offset added into the first key component by CalculateKey;
        /// Initialize resets it to 0.
        /// </summary>
        int mkey;
        /// <summary>
        /// Scratch keys used only inside ComputeShrotestPath for the test that decides whether a
        /// popped vertex is requeued.
        /// </summary>
        int[] oldkey;
        int[] newkey;



        Scene ThisScene;
        /// <summary>
        /// Created anew in Initialize, so it is null before UseDLite_FirstTime.
        /// </summary>
        PriorityQueue_DLite Queue;
        /// <summary>
        /// Linear search with Edge.Equals, used to keep the change lists free of duplicates; each
        /// check costs time proportional to the list length.
        /// </summary>
        bool IsInEdgeList(Edge<VertexData_State_DLite, EdgeData_Heuristic> edge, List<Edge<VertexData_State_DLite, EdgeData_Heuristic>> Edges)
        {
            foreach (Edge<VertexData_State_DLite, EdgeData_Heuristic> item in Edges)
            {
                if (edge.Equals(item))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Matches by VertexData equality, not by reference, so two vertex objects for the same
        /// cell count as one entry; ReconstructPath relies on this to avoid revisiting a cell.
        /// </summary>
        bool IsInList(Vertex<VertexData_State_DLite, EdgeData_Heuristic> Vertex, List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>> Vertexes)
        {
            foreach (Vertex<VertexData_State_DLite, EdgeData_Heuristic> item in Vertexes)
            {
                if (Vertex.VertexData.Equals(item.VertexData))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Lexicographic less-than on two-element keys: the first components decide and the second
        /// only breaks a tie. For example [5,2] &lt; [5,3] is true, [5,3] &lt; [4,9] is false, and
        /// equal keys give false.
        /// </summary>
        bool LessVector(int[] a, int[] b)
        {
            if (a[0] < b[0] || (a[0] == b[0] && a[1] < b[1]))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The first component is the smaller of g and rhs + h + mkey, where h is the heuristic
        /// from this vertex to the current StartVertex; the second is the smaller of g and rhs.
        /// Example: g = 20, rhs = 3, h = 4, mkey = 2 gives [min(20, 9), min(20, 3)] = [9, 3].
        /// </summary>
        int[] CalculateKey(Vertex<VertexData_State_DLite, EdgeData_Heuristic> inVertex)
        {
            return new int[] { Math.Min(inVertex.VertexData.Getg, inVertex.VertexData.Getrhs + inVertex.VertexData.Geth(StartVertex.VertexData) + mkey), Math.Min(inVertex.VertexData.Getg, inVertex.VertexData.Getrhs) };

        }
        /// <summary>
        /// Vertices inserted into the queue by UpdateVertex since the list was last reset; UseDLite
        /// clears it before replanning, so it then holds only cells queued by the repair.
        /// </summary>
        List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>> CurrentNodesList = new List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>>();
        /// <summary>
        /// Every vertex created by ManagePreddecesors, searched by coordinates to reuse existing
        /// cells and scanned by the change checks; the two vertices built in the constructor are
        /// not added here.
        /// </summary>
        List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>> AllNodesList = new List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>>();
        /// <summary>
        /// Converts the scene's start and goal to lattice coordinates and wraps each in a vertex
        /// with no edges; no search state is set up until UseDLite_FirstTime.
        /// </summary>
        public DLite(Scene InScene)
        {
            ThisScene = InScene;

            Point start = ThisScene.DetectPoint(ThisScene.Start);
            Point goal = ThisScene.DetectPoint(ThisScene.Goal);


            GoalVertex = new Vertex< VertexData_State_DLite, EdgeData_Heuristic>(new VertexData_State_DLite(goal.X,goal.Y));

            StartVertex = new Vertex< VertexData_State_DLite, EdgeData_Heuristic>(new VertexData_State_DLite(start.X,start.Y));


        }

        /// <summary>
        /// Resets the search with a new empty queue, mkey 0 and freshly initialised goal and start
        /// data. It then sets goal rhs to 0 and queues only the goal, with its heuristic distance
        /// to the start as first priority component and 0 as second.
        /// </summary>
        void Initialize()
        {

            Queue = new PriorityQueue_DLite();

            mkey = 0;
            GoalVertex.VertexData.InitializeVertexData();
            StartVertex.VertexData.InitializeVertexData();

            GoalVertex.VertexData.Setrhs = 0;

            Queue.Insert(GoalVertex, QueueUnit_DLite.ToPriority(GoalVertex.VertexData.Geth(StartVertex.VertexData), 0));

        }

        /// <summary>
        /// For the given vertex, keeps queue membership in step with inconsistency (g != rhs). A
        /// queued inconsistent vertex gets a fresh key and a queued consistent one is removed. An
        /// unqueued inconsistent one is inserted and logged in CurrentNodesList, and an unqueued
        /// consistent one is left alone.
        /// </summary>
        void UpdateVertex(Vertex<VertexData_State_DLite, EdgeData_Heuristic> inVertex)
        {
            if (Queue.IsInQueue(inVertex) && inVertex.VertexData.Getg != inVertex.VertexData.Getrhs)
                Queue.Update(inVertex, CalculateKey(inVertex));
            else if (Queue.IsInQueue(inVertex) && inVertex.VertexData.Getg == inVertex.VertexData.Getrhs)
                Queue.Remove(inVertex);
            else if (!Queue.IsInQueue(inVertex) && inVertex.VertexData.Getg != inVertex.VertexData.Getrhs)
            {
                Queue.Insert(inVertex, CalculateKey(inVertex));
                CurrentNodesList.Add(inVertex);
            }
        }

        /// <summary>
        /// Builds the graph around a popped vertex, acting only when it has no input edges yet.
        /// Only this method adds input edges to the vertex being expanded, so each cell is expanded
        /// once. Each in-bounds neighbour from Expand gets an edge into inVertex costing 1 when the
        /// scene says the move is walkable, else VALUE_OF_INFINITY.
        /// </summary>
        void ManagePreddecesors(Vertex<VertexData_State_DLite, EdgeData_Heuristic> inVertex)
        {
            if (inVertex.GetInputEdges.Count() == 0)
            {
                List<VertexData_State_DLite> ExpandedNodes = inVertex.VertexData.Expand();
                foreach (VertexData_State_DLite v in ExpandedNodes)
                {
                    // Cells on row or column 0, and at or past MaxMapSize, are skipped, so
                    // accepted coordinates run from 1 to MaxMapSize - 1.
                    if (v.X >= ThisScene.MaxMapSize.X || v.Y >= ThisScene.MaxMapSize.Y || v.X <= 0 || v.Y <= 0)
                        continue;
                    Vertex<VertexData_State_DLite, EdgeData_Heuristic> VertexToConnect = new Vertex<VertexData_State_DLite, EdgeData_Heuristic>(v);
                    // Finds an existing vertex for the same cell, so a neighbour shared by several
                    // expansions stays one graph node instead of several.
                    Vertex<VertexData_State_DLite, EdgeData_Heuristic> AlreadyExpanded = AllNodesList.Find(delegate (Vertex<VertexData_State_DLite, EdgeData_Heuristic> Expanded) { return Expanded.VertexData.Equals(v); });

                    if (ThisScene.IsWalkable(inVertex.VertexData.X, inVertex.VertexData.Y, v.X, v.Y))
                    {

                        // An edge is added only if the existing vertex has no output edge into
                        // this cell yet, so repeated contact never duplicates an edge.
                        if (AlreadyExpanded != null)
                        {
                            bool ExistEdge = false;

                            foreach (Edge<VertexData_State_DLite, EdgeData_Heuristic> a in AlreadyExpanded.GetOutputEdges)
                            {
                                if (a.GetIntoVertex.VertexData.Equals(inVertex.VertexData))
                                    ExistEdge = true;
                            }
                            if (ExistEdge == false)
                            {
                                AlreadyExpanded.ConnectVertex(inVertex, new EdgeData_Heuristic(1), true);
                            }

                        }
                        else
                        {

                            // The new vertex is connected before its data is initialised. When it
                            // lies on the start cell it replaces StartVertex, so later key and
                            // termination checks read the graph node rather than the one from the
                            // constructor.
                            VertexToConnect.ConnectVertex(inVertex, new EdgeData_Heuristic(1), true);
                            VertexToConnect.VertexData.InitializeVertexData();
                            if (VertexToConnect.VertexData.Equals(StartVertex.VertexData))
                            {
                                StartVertex = VertexToConnect;
                            }

                            AllNodesList.Add(VertexToConnect);
                        }

                    }
                    else
                    {

                        // Same handling as the walkable branch, but the edge is created with the
                        // blocked cost.
                        if (AlreadyExpanded != null)
                        {

                            bool ExistEdge = false;

                            foreach (Edge<VertexData_State_DLite, EdgeData_Heuristic> a in AlreadyExpanded.GetOutputEdges)
                            {
                                if (a.GetIntoVertex.VertexData.Equals(inVertex.VertexData))
                                    ExistEdge = true;
                            }

                            if (ExistEdge == false)
                            {
                                AlreadyExpanded.ConnectVertex(inVertex, new EdgeData_Heuristic(VALUE_OF_INFINITY), true);
                            }



                        }
                        else
                        {
                            VertexToConnect.ConnectVertex(inVertex, new EdgeData_Heuristic(VALUE_OF_INFINITY), true);
                            VertexToConnect.VertexData.InitializeVertexData();
                            if (VertexToConnect.VertexData.Equals(StartVertex.VertexData)) StartVertex = VertexToConnect;

                            AllNodesList.Add(VertexToConnect);
                        }

                    }

                }

            }

        }

        /// <summary>
        /// Expands vertices in key order while the top queue key is below the start's key or the
        /// start's rhs exceeds its g. Each popped vertex is first expanded by ManagePreddecesors,
        /// so its predecessors exist before they are updated below.
        /// </summary>
        void ComputeShrotestPath()
        {
            while (LessVector(Queue.TopKey, CalculateKey(StartVertex)) || StartVertex.VertexData.Getrhs > StartVertex.VertexData.Getg)
            {
                Vertex<VertexData_State_DLite, EdgeData_Heuristic> u = Queue.Pop();


                ManagePreddecesors(u);
                // oldkey is the queue's top key after u was popped, compared with u's recomputed
                // key; if that top key is smaller, u is handed to Queue.Update with its new key
                // and nothing else is done for it.
                oldkey = Queue.TopKey;
                newkey = CalculateKey(u);

                if (LessVector(oldkey, newkey))
                {
                    Queue.Update(u, newkey);
                }
                else
                {
                    // Overconsistent case: g drops to rhs and each predecessor may lower its rhs
                    // through u. Example: rhs(u) = 5 and an edge of cost 1 from a predecessor with
                    // rhs 9 gives that predecessor min(9, 6) = 6.
                    if (u.VertexData.Getg > u.VertexData.Getrhs)
                    {
                        u.VertexData.Setg = u.VertexData.Getrhs;
                        Queue.Remove(u);

                        foreach (Edge<VertexData_State_DLite, EdgeData_Heuristic> e in u.GetInputEdges)
                        {
                            e.GetOutVertex.VertexData.Setrhs = Math.Min(e.GetOutVertex.VertexData.Getrhs, u.VertexData.Getg + e.EdgeData.GetCost);
                            UpdateVertex(e.GetOutVertex);
                        }
                    }
                    else
                    {
                        // Underconsistent case: g is raised to the large value Int32.MaxValue / 3,
                        // and the old g is kept so vertices whose rhs was derived from it can be
                        // found.
                        int gold = u.VertexData.Getg;
                        u.VertexData.Setg = Int32.MaxValue / 3;

                        foreach (Edge<VertexData_State_DLite, EdgeData_Heuristic> e in u.GetInputEdges)
                        {
                            // A predecessor whose rhs equals gold plus the edge cost got its best
                            // route through u, so its rhs is recomputed as the minimum g + cost
                            // over its output edges. The goal keeps its rhs and so does a vertex
                            // without output edges. Example: gold = 4, cost 1, rhs 5 is
                            // recomputed; rhs 3 is not.
                            if (e.GetOutVertex.VertexData.Getrhs == gold + e.EdgeData.GetCost)
                            {
                                if (e.GetOutVertex.VertexData.Equals(GoalVertex.VertexData) == false)
                                {

                                    if (e.GetOutVertex.GetOutputEdges.Count() > 0)
                                    {

                                        int MinInital = e.GetOutVertex.GetOutputEdges[0].GetIntoVertex.VertexData.Getg + e.GetOutVertex.GetOutputEdges[0].EdgeData.GetCost;

                                        for (int i = 1; i < e.GetOutVertex.GetOutputEdges.Count(); i++)
                                        {
                                            if (e.GetOutVertex.GetOutputEdges[i].GetIntoVertex.VertexData.Getg + e.GetOutVertex.GetOutputEdges[i].EdgeData.GetCost < MinInital)
                                            {
                                                MinInital = e.GetOutVertex.GetOutputEdges[i].GetIntoVertex.VertexData.Getg + e.GetOutVertex.GetOutputEdges[i].EdgeData.GetCost;
                                            }

                                        }

                                        e.GetOutVertex.VertexData.Setrhs = MinInital;
                                    }
                                }

                            }
                            // Every predecessor goes through UpdateVertex, whether or not its rhs
                            // changed.
                            UpdateVertex(e.GetOutVertex);
                        }

                        // u's own rhs is recomputed the same way only when it equalled gold, and
                        // then UpdateVertex requeues or removes u according to its new
                        // consistency.
                        if (u.VertexData.Getrhs == gold)
                        {
                            if (u.VertexData.Equals(GoalVertex.VertexData) == false)
                            {
                                if (u.GetOutputEdges.Count() > 0)
                                {
                                    int MinInital = u.GetOutputEdges[0].GetIntoVertex.VertexData.Getg + u.GetOutputEdges[0].EdgeData.GetCost;
                                    for (int i = 1; i < u.GetOutputEdges.Count(); i++)
                                    {
                                        if (u.GetOutputEdges[i].GetIntoVertex.VertexData.Getg + u.GetOutputEdges[i].EdgeData.GetCost < MinInital)
                                        {
                                            MinInital = u.GetOutputEdges[i].GetIntoVertex.VertexData.Getg + u.GetOutputEdges[i].EdgeData.GetCost;
                                        }

                                    }

                                    u.VertexData.Setrhs = MinInital;
                                }
                            }


                        }
                        UpdateVertex(u);
                    }
                }



            }
        }


        /// <summary>
        /// Greedy walk from Solution[0] to the goal. Each step picks the successor with the smallest
        /// rhs whose edge is not blocked and which is not already in Solution, so the walk cannot
        /// revisit a cell. It stops silently when no such successor exists. Each step appends the
        /// chosen successor, so the list runs from the start end to the goal.
        /// </summary>
        void ReconstructPath()
        {
            if (Solution == null)
                return;
            Vertex<VertexData_State_DLite, EdgeData_Heuristic> TempVertex = Solution[0];
            // The test compares coordinates, so the walk ends on any vertex whose data equals the
            // goal's, not only on the GoalVertex object.
            while (!TempVertex.VertexData.Equals(GoalVertex.VertexData))
            {

                int MinInitial = Int32.MaxValue;
                int MinIndex = 0;
                bool foundone = false;

                for (int i = 0; i < TempVertex.GetOutputEdges.Count(); i++)
                {


                    // Ties keep the earlier edge because the comparison is strict, and edges at
                    // the blocked cost are skipped even when their target has the lowest rhs.
                    if (TempVertex.GetOutputEdges[i].GetIntoVertex.VertexData.Getrhs < MinInitial && TempVertex.GetOutputEdges[i].EdgeData.GetCost != VALUE_OF_INFINITY && !IsInList(TempVertex.GetOutputEdges[i].GetIntoVertex, Solution))
                    {
                        MinInitial = TempVertex.GetOutputEdges[i].GetIntoVertex.VertexData.Getrhs;
                        MinIndex = i;
                        foundone = true;
                    }
                }
                if (foundone == false)
                {
                    return;

                }
                TempVertex = TempVertex.GetOutputEdges[MinIndex].GetIntoVertex;

                Solution.Add(TempVertex);

            }
        }

        /// <summary>
        /// First full plan. Last is set before Initialize so later mkey changes are measured from
        /// this start. After the search, Solution begins at StartVertex, which by then may be the
        /// graph node created during expansion.
        /// </summary>
        public void UseDLite_FirstTime()
        {
            Last = StartVertex;
            Initialize();
            ComputeShrotestPath();
            Solution = new List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>>();
            Solution.Add(StartVertex);
            ReconstructPath();
        }



        /// <summary>
        /// Moves the start one cheapest step at a time toward the goal, logging each step in
        /// CurrentSolution, until the goal is reached or a walkability change is seen. On the first
        /// change it repairs costs and rhs values, replans from the current position and leaves the
        /// loop, so one call handles at most one change.
        /// </summary>
        public void UseDLite()
        {


            CurrentSolution = new List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>>();

            OriginalStart = (StartVertex);
            while (StartVertex.VertexData.Equals(GoalVertex.VertexData) == false)
            {


                ////////////////////
                // Move to s'

                int MinInital = StartVertex.GetOutputEdges[0].GetIntoVertex.VertexData.Getg + StartVertex.GetOutputEdges[0].EdgeData.GetCost;
                // MinimumG holds an edge index, not a g value. The successor with the smallest g +
                // edge cost wins, ties going to the lower index; index 0 is read unconditionally,
                // so StartVertex must have at least one output edge.
                int MinimumG = 0;
                for (int i = 1; i < StartVertex.GetOutputEdges.Count(); i++)
                {
                    if (StartVertex.GetOutputEdges[i].GetIntoVertex.VertexData.Getg + StartVertex.GetOutputEdges[i].EdgeData.GetCost < MinInital)
                    {
                        MinInital = StartVertex.GetOutputEdges[i].GetIntoVertex.VertexData.Getg + StartVertex.GetOutputEdges[i].EdgeData.GetCost;
                        MinimumG = i;
                    }

                }

                StartVertex = (StartVertex.GetOutputEdges[MinimumG].GetIntoVertex);
                CurrentSolution.Add(StartVertex);
                // scaning graph for edges which has been modified
                // reseive edge which has been modified


                List<Edge<VertexData_State_DLite, EdgeData_Heuristic>> ListOfChangedEdges = new List<Edge<VertexData_State_DLite, EdgeData_Heuristic>>();
                List<Edge<VertexData_State_DLite, EdgeData_Heuristic>> ListOfChangedEdges2 = new List<Edge<VertexData_State_DLite, EdgeData_Heuristic>>();




                // The first list holds edges newly blocked but still at a finite cost, reported
                // only if a vertex on Solution is touched. The second holds edges at the blocked
                // cost whose move is walkable again.
                ListOfChangedEdges = ScanForChangedEdgesOfGraph(StartVertex);
                ListOfChangedEdges2 = CheckEdgeForRemovedEdges();
                if (ListOfChangedEdges.Count() > 0 | ListOfChangedEdges2.Count() > 0)
                {
                    // mkey grows by the heuristic distance from the position at the last change to
                    // the current one, keeping keys already in the queue comparable with new ones;
                    // Last then moves here.
                    mkey = mkey + StartVertex.VertexData.Geth(Last.VertexData);
                    Last = StartVertex;


                    // All new costs are written before any rhs is recomputed, so a vertex with
                    // several changed edges sees all of them at once.
                    ListOfChangedEdges.ForEach(delegate (Edge<VertexData_State_DLite, EdgeData_Heuristic> e)
                    {
                        e.EdgeData.SetCost = VALUE_OF_INFINITY;
                    });
                    // A newly blocked edge can only raise its out vertex's rhs, so that rhs is
                    // recomputed from all output edges rather than lowered with a min.
                    ListOfChangedEdges.ForEach(delegate (Edge<VertexData_State_DLite, EdgeData_Heuristic> e)
                    {

                        UpdateRhs_cOldSmaller(e.GetOutVertex);
                    });

                    ListOfChangedEdges.ForEach(delegate (Edge<VertexData_State_DLite, EdgeData_Heuristic> e)
                    {
                        UpdateVertex(e.GetOutVertex);
                    });

                    // Reopened edges return to cost 1, the same cost ManagePreddecesors gives a
                    // walkable move.
                    ListOfChangedEdges2.ForEach(delegate (Edge<VertexData_State_DLite, EdgeData_Heuristic> e)
                    {
                        e.EdgeData.SetCost = 1;
                    });
                    // A reopened edge can only lower its out vertex's rhs, so a single min with
                    // the new route is enough.
                    ListOfChangedEdges2.ForEach(delegate (Edge<VertexData_State_DLite, EdgeData_Heuristic> e)
                    {

                        UpdateRhs_cOldBigger(e);
                    });

                    ListOfChangedEdges2.ForEach(delegate (Edge<VertexData_State_DLite, EdgeData_Heuristic> e)
                    {
                        UpdateVertex(e.GetOutVertex);
                    });


                    // CurrentNodesList is cleared so ReturnNewlySearchedNodes reports only cells
                    // queued during this repair.
                    StartVertex.VertexData.InitializeVertexDataForSecondSearch();
                    CurrentNodesList = new List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>>();


                    ComputeShrotestPath();
                    Solution = new List<Vertex<VertexData_State_DLite, EdgeData_Heuristic>>();
                    Solution.Add(StartVertex);
                    ReconstructPath();
                    break;

                }




            }
            // StartVertex returns to its position on entry; Solution, CurrentSolution, mkey, Last
            // and the graph keep the effects of the moves.
            StartVertex = (OriginalStart);
        }


        /// <summary>
        /// Sets rhs to the minimum of successor g + edge cost over all output edges. Successors
        /// with g 4 and 6 over costs 1 and VALUE_OF_INFINITY give rhs 5. The vertex equal to
        /// StartVertex is skipped, and others need at least one output edge since index 0 is read
        /// unconditionally.
        /// </summary>
        void UpdateRhs_cOldSmaller(Vertex<VertexData_State_DLite, EdgeData_Heuristic> inVertex)
        {

            if (inVertex.VertexData.Equals(StartVertex.VertexData) == false)
            {
                int MinInital = inVertex.GetOutputEdges[0].GetIntoVertex.VertexData.Getg + inVertex.GetOutputEdges[0].EdgeData.GetCost;
                for (int i = 1; i < inVertex.GetOutputEdges.Count(); i++)
                {
                    if (inVertex.GetOutputEdges[i].GetIntoVertex.VertexData.Getg + inVertex.GetOutputEdges[i].EdgeData.GetCost < MinInital)
                    {
                        MinInital = inVertex.GetOutputEdges[i].GetIntoVertex.VertexData.Getg + inVertex.GetOutputEdges[i].EdgeData.GetCost;
                    }

                }

                inVertex.VertexData.Setrhs = MinInital;
            }

        }
        /// <summary>
        /// Lowers the out vertex's rhs to the route through this edge when that is cheaper.
        /// Example: rhs 8, target g 4 and cost 1 give min(8, 5) = 5, while rhs 3 stays 3.
        /// </summary>
        void UpdateRhs_cOldBigger(Edge<VertexData_State_DLite, EdgeData_Heuristic> inEdge)
        {



            inEdge.GetOutVertex.VertexData.Setrhs = Math.Min(inEdge.GetOutVertex.VertexData.Getrhs, inEdge.GetIntoVertex.VertexData.Getg + inEdge.EdgeData.GetCost);

        }

        /// <summary>
        /// Maps each vertex on Solution to its scene point by indexing PointsOfHexagonalLattice
        /// with X and Y; Solution must be set, so UseDLite_FirstTime has to run first.
        /// </summary>
        public List<Point> ReturnPoints()
        {
            List<Point> Points = new List<Point>();
            foreach (Vertex<VertexData_State_DLite, EdgeData_Heuristic> v in Solution)
            {
                Points.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(v.VertexData.X), Convert.ToInt32(v.VertexData.Y)]);
            }
            return Points;
        }

        /// <summary>
        /// Same mapping for the steps of the last UseDLite call; CurrentSolution is null until
        /// UseDLite has run.
        /// </summary>
        public List<Point> ReturnPointsCurrent()
        {
            List<Point> Points = new List<Point>();
            foreach (Vertex<VertexData_State_DLite, EdgeData_Heuristic> v in CurrentSolution)
            {
                Points.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(v.VertexData.X), Convert.ToInt32(v.VertexData.Y)]);
            }
            return Points;
        }

        /// <summary>
        /// Every cell created by expansion so far, across all searches of this instance.
        /// </summary>
        public List<Point> ReturnSearchedNodes()
        {
            List<Point> Points = new List<Point>();
            foreach (Vertex<VertexData_State_DLite, EdgeData_Heuristic> v in AllNodesList)
            {
                Points.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(v.VertexData.X), Convert.ToInt32(v.VertexData.Y)]);
            }
            return Points;
        }

        /// <summary>
        /// Cells inserted into the queue since CurrentNodesList was last cleared.
        /// </summary>
        public List<Point> ReturnNewlySearchedNodes()
        {
            List<Point> Points = new List<Point>();
            foreach (Vertex<VertexData_State_DLite, EdgeData_Heuristic> v in CurrentNodesList)
            {
                Points.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(v.VertexData.X), Convert.ToInt32(v.VertexData.Y)]);
            }
            return Points;
        }

        Int32 pocetrekurzi = 0;
        /// <summary>
        /// Scans every input edge of every known vertex and collects, without duplicates, those
        /// whose move the scene now reports as not walkable but whose cost is still finite. These
        /// are the edges UseDLite switches to the blocked cost.
        /// </summary>
        List<Edge<VertexData_State_DLite, EdgeData_Heuristic>> CheckEdge()
        {
            pocetrekurzi++;



            List<Edge<VertexData_State_DLite, EdgeData_Heuristic>> ListOfEdges = new List<Edge<VertexData_State_DLite, EdgeData_Heuristic>>();

            AllNodesList.ForEach(delegate (Vertex<VertexData_State_DLite, EdgeData_Heuristic> v)
            {
                foreach (Edge<VertexData_State_DLite, EdgeData_Heuristic> e in v.GetInputEdges)
                {





                    if (!ThisScene.IsWalkable(e.GetIntoVertex.VertexData.X, e.GetIntoVertex.VertexData.Y, e.GetOutVertex.VertexData.X, e.GetOutVertex.VertexData.Y))
                    {
                        if (e.EdgeData.GetCost < VALUE_OF_INFINITY)
                        {
                            if (!IsInEdgeList(e, ListOfEdges))
                                ListOfEdges.Add(e);
                        }


                    }


                }
            });          
            return ListOfEdges;
        }

        /// <summary>
        /// The reverse scan collects, without duplicates, edges still at the blocked cost whose
        /// move the scene now reports as walkable.
        /// </summary>
        List<Edge<VertexData_State_DLite, EdgeData_Heuristic>> CheckEdgeForRemovedEdges()
        {
            List<Edge<VertexData_State_DLite, EdgeData_Heuristic>> ListOfEdges = new List<Edge<VertexData_State_DLite, EdgeData_Heuristic>>();

            AllNodesList.ForEach(delegate (Vertex<VertexData_State_DLite, EdgeData_Heuristic> v)
            {
                foreach (Edge<VertexData_State_DLite, EdgeData_Heuristic> e in v.GetInputEdges)
                {

                    if (e.EdgeData.GetCost == VALUE_OF_INFINITY)
                    {
                        if (ThisScene.IsWalkable(e.GetIntoVertex.VertexData.X, e.GetIntoVertex.VertexData.Y, e.GetOutVertex.VertexData.X, e.GetOutVertex.VertexData.Y))
                        {
                            if (!IsInEdgeList(e, ListOfEdges))
                                ListOfEdges.Add(e);
                        }

                    }


                }
            });

           
            return ListOfEdges;
        }

        /// <summary>
        /// For each vertex on Solution with a newly blocked input edge, the full CheckEdge scan
        /// runs and its result replaces the list. Blocked edges anywhere in the graph are then
        /// reported, but only when some vertex on the planned path is touched; otherwise the list
        /// stays empty.
        /// </summary>
        List<Edge<VertexData_State_DLite, EdgeData_Heuristic>> ScanForChangedEdgesOfGraph(Vertex<VertexData_State_DLite, EdgeData_Heuristic> inVertex)
        {

            List<Edge<VertexData_State_DLite, EdgeData_Heuristic>> ListOfChanges = new List<Edge<VertexData_State_DLite, EdgeData_Heuristic>>();

            Solution.ForEach(delegate (Vertex<VertexData_State_DLite, EdgeData_Heuristic> v)
            {
                if (CheckEdgesOfVertex(v))
                {

                    ListOfChanges = (CheckEdge());


                }
            });

            return ListOfChanges;
        }
        /// <summary>
        /// Returns true at the first input edge whose move, checked from out vertex to into vertex,
        /// is no longer walkable while its cost is still finite.
        /// </summary>
        bool CheckEdgesOfVertex(Vertex<VertexData_State_DLite, EdgeData_Heuristic> inVertex)
        {

            foreach (Edge<VertexData_State_DLite, EdgeData_Heuristic> e in inVertex.GetInputEdges)
            {
                if (!ThisScene.IsWalkable( e.GetOutVertex.VertexData.X,e.GetOutVertex.VertexData.Y,e.GetIntoVertex.VertexData.X, e.GetIntoVertex.VertexData.Y  ))
                {
                    
                    if (e.EdgeData.GetCost < VALUE_OF_INFINITY)
                    {
                        return true;
                    }
                }


            }
             
            return false;
        }

    }
}
