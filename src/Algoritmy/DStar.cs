/*
 * Plans a path on the scene's hexagonal lattice by searching backward from the goal, then repairs
 * costs as the robot walks. The graph grows lazily: ManageSuccesors creates the neighbour vertices
 * and costed edges of a vertex the first time it is taken off Open, and it looks up cells that
 * already exist in AllNodesList. MoveRobot puts the goal on Open and calls ProcessState until the
 * start is closed. It then follows backpointers, resetting the cost of blocked edges with
 * ModifyCost and processing again before each step. Insert and Delete keep tags, keys and Open in
 * step, and ReconstructPath and the Return methods turn the result into pixel points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using SimulacniProstredi.Sceny;
using SimulacniProstredi.Grafy;

namespace SimulacniProstredi.Algoritmy
{
    class DStar
    {
        /// <summary>
        /// Every vertex created so far, in creation order. ManageSuccesors searches it by value so
        /// that it reuses a cell instead of making a second vertex for it.
        /// </summary>
        List<Vertex<VertexData_State_Dstar, EdgeData_Heuristic>> AllNodesList = new List<Vertex<VertexData_State_Dstar, EdgeData_Heuristic>>();

        /// <summary>
        /// Gets an entry each time Insert puts a vertex on Open that was not already open, so a
        /// vertex reopened after closing is added again. Nothing here clears it.
        /// </summary>
        List<Vertex<VertexData_State_Dstar, EdgeData_Heuristic>> CurrentNodesList = new List<Vertex<VertexData_State_Dstar, EdgeData_Heuristic>>();
        /// <summary>
        /// Filled by ReconstructPath from the start end toward the goal, and read by ReturnPoints.
        /// </summary>
        List<Vertex<VertexData_State_Dstar, EdgeData_Heuristic>> Solution = new List<Vertex<VertexData_State_Dstar, EdgeData_Heuristic>>();
        /// <summary>
        /// The open set as a plain list. MinState scans it linearly, so each pick costs time
        /// proportional to its length. Insert and Delete keep a vertex's tag at 1 while it is
        /// listed here.
        /// </summary>
        List<Vertex<VertexData_State_Dstar, EdgeData_Heuristic>> Open = new List<Vertex<VertexData_State_Dstar, EdgeData_Heuristic>>();

        /// <summary>
        /// Start is swapped for the graph vertex of the same cell once expansion creates it. Only
        /// that vertex receives tags and backpointers from the search.
        /// </summary>
        Vertex<VertexData_State_Dstar, EdgeData_Heuristic> Start, Goal;
        Scene ThisScene;

        public int NumberOfMathOperations =0;

        /// <summary>
        /// Key of the vertex being processed, saved before ProcessState changes it. Comparing it
        /// with h tells a raised cost (key below h) from a lowered or settled one.
        /// </summary>
        int oldkey;
        /// <summary>
        /// Cost given to an edge that is not walkable. It is 2^20 - 1, far above any real path on
        /// the map, and small enough that a cost summed over blocked moves across the whole
        /// 700-cell map still fits in an int.
        /// </summary>
        int maxkey = 1048575;
        /// <summary>
        /// Returned by MinVal when Open is empty and by ProcessState on a null pick; MoveRobot's
        /// loops stop on it.
        /// </summary>
        int NoVal = -1073741824;
        Vertex<VertexData_State_Dstar, EdgeData_Heuristic> ThisState;
        Vertex<VertexData_State_Dstar, EdgeData_Heuristic> PrevState;

        /// <summary>
        /// Converts the scene's start and goal to lattice coordinates. The start vertex is built
        /// apart from the graph and given the goal's vertex data, and it stays outside AllNodesList
        /// until ManageSuccesors creates the matching cell.
        /// </summary>
        public DStar(Scene InScene)
        {
            ThisScene = InScene;
            
            Point StartPoint = ThisScene.DetectPoint(ThisScene.Start);
            Point GoalPoint = ThisScene.DetectPoint(ThisScene.Goal);

            Goal = new Vertex<VertexData_State_Dstar, EdgeData_Heuristic>(new VertexData_State_Dstar(GoalPoint.X, GoalPoint.Y, new VertexData_State_Dstar(GoalPoint.X, GoalPoint.Y)));
            Start = new Vertex<VertexData_State_Dstar, EdgeData_Heuristic>(new VertexData_State_Dstar(StartPoint.X, StartPoint.Y, Goal.VertexData));
            // The goal is a cell of the graph too, so expanding its neighbours reuses it.
            AllNodesList.Add(Goal);
            
        }


        /// <summary>
        /// Linear scan matching on VertexData.Equals, so two vertex objects for the same cell count
        /// as one. An empty list gives false.
        /// </summary>
        bool IsInList(Vertex<VertexData_State_Dstar, EdgeData_Heuristic> Vertex, List<Vertex<VertexData_State_Dstar, EdgeData_Heuristic>> Vertexes)
        {
            foreach (Vertex<VertexData_State_Dstar, EdgeData_Heuristic> InVertex in Vertexes)
            {
                if (Vertex.VertexData.Equals(InVertex.VertexData))
                {
                    return true;
                }

            }
            return false;

        }

        bool Less(int a, int b)
        {
            if (a < b) return true;
            else return false;
        }

        /// <summary>
        /// Lexicographic order on the first two entries: {2,9} is below {3,0}, and {3,1} is below
        /// {3,4}. Both arrays need at least two elements.
        /// </summary>
        bool LessVector(int[] a, int[] b)
        {
            if (a[0] < b[0] | (a[0] == b[0] & a[1] < b[1])) return true;
            else return false;
        }

        /// <summary>
        /// Returns the open vertex with the smallest key, and ties go to the one earliest in Open,
        /// so keys 5, 3, 3 give index 1. Expects Open to be non-empty; MinVal checks the count
        /// before calling.
        /// </summary>
        Vertex<VertexData_State_Dstar, EdgeData_Heuristic> MinState()
        {
            double MinStvalue = double.MaxValue;
            int count =0;
            int MinStIndex = -1;
            foreach (Vertex<VertexData_State_Dstar, EdgeData_Heuristic> n in Open)
            {
                if (n.VertexData.key < MinStvalue)
                {
                    MinStvalue = n.VertexData.key;
                    MinStIndex = count;
                }
                count++;
            }
            return Open[MinStIndex];
        }

        /// <summary>
        /// Smallest key on Open, or NoVal when nothing is open. Each processing step returns this
        /// value to drive MoveRobot's loops.
        /// </summary>
        int MinVal()
        {
            if (Open.Count() > 0) return MinState().VertexData.key;
            else return NoVal;
        }

        /// <summary>
        /// Closing keeps the vertex's h and key, so a later Insert can compare against the old h.
        /// </summary>
        void Delete(Vertex<VertexData_State_Dstar, EdgeData_Heuristic> inVertex)
        {
            inVertex.VertexData.SetTag = 2;
            Open.Remove(inVertex);
        }

        /// <summary>
        /// Puts a vertex on Open with new cost Hnew and picks its key by tag: a new vertex gets
        /// Hnew, an open one the lower of its key and Hnew, a closed one the lower of its old h and
        /// Hnew. A closed vertex with h 7 gets key 3 from Hnew 3, but key 7 from Hnew 12, so a
        /// raise is processed at the old cost level.
        /// </summary>
        void Insert(Vertex<VertexData_State_Dstar, EdgeData_Heuristic> inVertex, int Hnew)
        {
            // Removing first keeps each vertex in Open at most once, since Open.Add below always
            // runs.
            Open.Remove(inVertex);
            if (inVertex.VertexData.GetTag != 1) CurrentNodesList.Add(inVertex);
            // The key has to be set before SetH below, because the closed case reads the old h.
            if (inVertex.VertexData.GetTag == 0) inVertex.VertexData.key = Hnew;
            else if (inVertex.VertexData.GetTag == 1) inVertex.VertexData.key = Math.Min(inVertex.VertexData.key, Hnew);
            else if (inVertex.VertexData.GetTag == 2) inVertex.VertexData.key = Math.Min(inVertex.VertexData.GetH, Hnew);
            inVertex.VertexData.SetH = Hnew;
            inVertex.VertexData.SetTag = 1;
            Open.Add(inVertex);
            
           
        }

        /// <summary>
        /// Opens a vertex without touching its key or h, and without removing an earlier copy from
        /// Open.
        /// </summary>
        void PutState(Vertex<VertexData_State_Dstar, EdgeData_Heuristic> inVertex)
        {
            inVertex.VertexData.SetTag = 1;
            Open.Add(inVertex);
        }

        Vertex<VertexData_State_Dstar, EdgeData_Heuristic> GetState()
        {
            return null;
        }


        /// <summary>
        /// Builds a vertex's out-edges once, on its first processing; a vertex that already has
        /// output edges is left alone. Each in-bounds neighbour from Expand gets an edge from
        /// inVertex, costing 1 if the scene says the move is walkable and maxkey if not.
        /// </summary>
        void ManageSuccesors(Vertex<VertexData_State_Dstar, EdgeData_Heuristic> inVertex)
        {
            if (inVertex.GetOutputEdges.Count() == 0)
            {
                List<VertexData_State_Dstar> ExpandedNodes = inVertex.VertexData.Expand();
                foreach (VertexData_State_Dstar ExpandedNode in ExpandedNodes)
                {
                    // Coordinates must be strictly above zero and below MaxMapSize, so row and
                    // column 0 are never added.
                    if (ExpandedNode.X < ThisScene.MaxMapSize.X & ExpandedNode.Y < ThisScene.MaxMapSize.Y & ExpandedNode.X > 0 & ExpandedNode.Y > 0)
                    {
                        Vertex<VertexData_State_Dstar, EdgeData_Heuristic> NewVertex = new Vertex<VertexData_State_Dstar, EdgeData_Heuristic>(ExpandedNode);
                        // Lookup by value, so the goal that the constructor put in AllNodesList
                        // and every earlier cell are reused instead of duplicated.
                        Vertex<VertexData_State_Dstar, EdgeData_Heuristic> AlreadyExpanded = AllNodesList.Find(Candidate => Candidate.VertexData.Equals(ExpandedNode));
                        if (ThisScene.IsWalkable(inVertex.VertexData.X, inVertex.VertexData.Y, ExpandedNode.X, ExpandedNode.Y))
                        {
                            if (AlreadyExpanded != null)
                            {
                                // Skips adding a second edge when the neighbour already has an
                                // input edge from inVertex.
                                bool BackConnection = false;
                                foreach (var edge in AlreadyExpanded.GetInputEdges)
                                {
                                    if (edge.GetOutVertex.VertexData.Equals(inVertex.VertexData)) BackConnection = true;
                                }
                                if(!BackConnection)
                                    AlreadyExpanded.ConnectVertex(inVertex, new EdgeData_Heuristic(1), false);
                            }
                            else
                            {
                               

                                NewVertex.ConnectVertex(inVertex, new EdgeData_Heuristic(1), false);
                                // Redirects Start to the graph vertex of the same cell, so
                                // MoveRobot's tag test sees what the search does to it.
                                if (NewVertex.VertexData.Equals(Start.VertexData))
                                {
                                    Start = NewVertex;
                                }
                                AllNodesList.Add(NewVertex);

                            }
                        }
                        else
                        {
                            if (AlreadyExpanded != null)
                            {
                                bool BackConnection = false;
                                foreach (var edge in AlreadyExpanded.GetInputEdges)
                                {
                                    if (edge.GetOutVertex.VertexData.Equals(inVertex.VertexData)) BackConnection = true;
                                }
                                if(!BackConnection)
                                    AlreadyExpanded.ConnectVertex(inVertex, new EdgeData_Heuristic(maxkey), false);


                            }
                            else
                            {

                                // Same as the walkable branch but with the blocked cost. An
                                // unwalkable move still exists as an edge, so ModifyCost can find
                                // it later.
                                NewVertex.ConnectVertex(inVertex, new EdgeData_Heuristic(maxkey), false);
                                if (NewVertex.VertexData.Equals(Start.VertexData)) Start = NewVertex;
                                AllNodesList.Add(NewVertex);
                            }
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Processes the lowest-key open vertex in two phases. If its saved key is below its h, the
        /// cost has risen, and it first tries to lower h through a neighbour whose h is not above
        /// the old key. If the key then equals h, it pushes h plus edge cost to its neighbours.
        /// Otherwise it relinks only neighbours that are new or already point to it, and reopens
        /// itself or a closed neighbour when one could improve the other. Returns the new minimum
        /// key.
        /// </summary>
        int ProcessState2()
        {
            Vertex<VertexData_State_Dstar, EdgeData_Heuristic> ThisState = MinState();
            if (ThisState == null)   return NoVal;
            oldkey = ThisState.VertexData.key;
            Delete(ThisState);

            // Expansion has to come after the pick and before the loops, because the loops walk
            // the output edges it creates.
            ManageSuccesors(ThisState);

            if (oldkey < ThisState.VertexData.GetH)
            {
                foreach (var edge in ThisState.GetOutputEdges)
                {
                    if (edge.GetIntoVertex.VertexData.GetTag != 0)
                    {
                        if (edge.GetIntoVertex.VertexData.GetH <= oldkey)
                        {
                            // With h 10 and a neighbour of h 4 at edge cost 1, 5 is below 10, so
                            // the vertex points at the neighbour and takes h 5.
                            if (ThisState.VertexData.GetH > (edge.GetIntoVertex.VertexData.GetH + edge.EdgeData.GetCost))
                            {
                                
                                ThisState.VertexData.SetBackpointer = edge.GetIntoVertex;
                                ThisState.VertexData.SetH = (edge.GetIntoVertex.VertexData.GetH + edge.EdgeData.GetCost);
                                
                            }
                        }
                    }
                }
            }


            if (oldkey == ThisState.VertexData.GetH)
            {
                foreach (var Successor in ThisState.GetOutputEdges)
                {

                   
                    // A neighbour without a backpointer is inserted only when it is new; tagged
                    // vertices without one, like the goal, are left unchanged here.
                    if (Successor.GetIntoVertex.VertexData.GetBackpointer == null)
                    {
                        if (Successor.GetIntoVertex.VertexData.GetTag == 0)
                        {
                                                        
                            Successor.GetIntoVertex.VertexData.SetBackpointer = ThisState;
                            Insert(Successor.GetIntoVertex, (ThisState.VertexData.GetH + Successor.EdgeData.GetCost));
                        }
                    }
                    else
                    {
                        // Relinks when the neighbour is new, or already points here but its h no
                        // longer equals h plus cost, or points elsewhere at a higher cost. With h
                        // 4 and cost 1, a neighbour at h 7 through another parent has 7 above 5,
                        // so it is relinked with 5.
                        if ((Successor.GetIntoVertex.VertexData.GetTag == 0) | (Successor.GetIntoVertex.VertexData.GetBackpointer.VertexData.Equals(ThisState.VertexData) & Successor.GetIntoVertex.VertexData.GetH != ThisState.VertexData.GetH + Successor.EdgeData.GetCost) | (!Successor.GetIntoVertex.VertexData.GetBackpointer.VertexData.Equals(ThisState.VertexData) & Successor.GetIntoVertex.VertexData.GetH > (ThisState.VertexData.GetH + Successor.EdgeData.GetCost)))
                        {
                                
                                Successor.GetIntoVertex.VertexData.SetBackpointer = ThisState;
                                Insert(Successor.GetIntoVertex, (ThisState.VertexData.GetH + Successor.EdgeData.GetCost));
                            
                                                       
                        }
                    }

                }

            }
            else
            {
                foreach (var Successor in ThisState.GetOutputEdges)
                {
                    if (Successor.GetIntoVertex.VertexData.GetBackpointer == null)
                    {
                        if (Successor.GetIntoVertex.VertexData.GetTag == 0)
                        {
                                
                            Successor.GetIntoVertex.VertexData.SetBackpointer = ThisState;
                            Insert(Successor.GetIntoVertex, (ThisState.VertexData.GetH + Successor.EdgeData.GetCost));
                        }
                    }
                    else
                    {

                        if ((Successor.GetIntoVertex.VertexData.GetTag == 0) | (Successor.GetIntoVertex.VertexData.GetBackpointer.VertexData.Equals(ThisState.VertexData) & Successor.GetIntoVertex.VertexData.GetH != ThisState.VertexData.GetH + Successor.EdgeData.GetCost))
                        {
                            
                            Successor.GetIntoVertex.VertexData.SetBackpointer = ThisState;
                            Insert(Successor.GetIntoVertex, (ThisState.VertexData.GetH + Successor.EdgeData.GetCost));
                        }
                        else
                        {

                            // The neighbour could get cheaper through this vertex but is closed,
                            // so this vertex is reopened at its h to pass on the lower cost in a
                            // later step.
                            if ((!Successor.GetIntoVertex.VertexData.GetBackpointer.VertexData.Equals(ThisState.VertexData)) & (Successor.GetIntoVertex.VertexData.GetH > (ThisState.VertexData.GetH + Successor.EdgeData.GetCost)) & (Successor.GetIntoVertex.VertexData.GetTag == 2))
                            {
                                Insert(ThisState, ThisState.VertexData.GetH);
                            }
                            else
                            {
                                // This vertex could get cheaper through a closed neighbour whose h
                                // is above the old key, so that neighbour is reopened first.
                                if ((!Successor.GetIntoVertex.VertexData.GetBackpointer.VertexData.Equals(ThisState.VertexData)) & (ThisState.VertexData.GetH > (Successor.GetIntoVertex.VertexData.GetH + Successor.EdgeData.GetCost)) & (Successor.GetIntoVertex.VertexData.GetTag == 2) & (Successor.GetIntoVertex.VertexData.GetH > oldkey))
                                {
                                    Insert(Successor.GetIntoVertex, Successor.GetIntoVertex.VertexData.GetH);
                                }

                            }

                        }
                    }

                }
            }

            return MinVal();
        }



        /// <summary>
        /// The step MoveRobot runs: it takes the lowest-key vertex off Open, expands it if needed
        /// and checks each neighbour in one pass. A neighbour that points here with a stale h is
        /// relinked at h plus cost. A neighbour with a cheaper route through here is relinked
        /// unless this vertex was raised, in which case this vertex is reopened. When this vertex
        /// could route through a neighbour, it links to it if that neighbour's h is at most the old
        /// key, and otherwise reopens the neighbour. Returns MinVal.
        /// </summary>
        int ProcessState()
        {

            Vertex<VertexData_State_Dstar, EdgeData_Heuristic> ThisState = MinState();
            if (ThisState == null) return NoVal;
            oldkey = ThisState.VertexData.key;
            Delete(ThisState);

            ManageSuccesors(ThisState);
            
            

            foreach (var Successor in ThisState.GetOutputEdges)
            {

                // Neighbours without a backpointer are handled in the last branch, where only new
                // ones are opened.
                if (Successor.GetIntoVertex.VertexData.GetBackpointer != null)
                {
                    if ((Successor.GetIntoVertex.VertexData.GetTag == 0) | (Successor.GetIntoVertex.VertexData.GetBackpointer.VertexData.Equals(ThisState.VertexData) & Successor.GetIntoVertex.VertexData.GetH != ThisState.VertexData.GetH + Successor.EdgeData.GetCost))
                    {
                        
                        Successor.GetIntoVertex.VertexData.SetBackpointer = ThisState;
                        Insert(Successor.GetIntoVertex, (ThisState.VertexData.GetH + Successor.EdgeData.GetCost));

                    }
                    else
                    {

                        if ((!Successor.GetIntoVertex.VertexData.GetBackpointer.VertexData.Equals(ThisState.VertexData)) & (Successor.GetIntoVertex.VertexData.GetH > ThisState.VertexData.GetH + Successor.EdgeData.GetCost))
                        {
                            {
                                // An h above oldkey means this vertex was raised and its own cost
                                // is not settled, so it is reopened instead of passing its cost
                                // on. Its tag is 2 from Delete unless an earlier neighbour in this
                                // loop already reinserted it.
                                if (ThisState.VertexData.GetH > oldkey)
                                {

                                    if (ThisState.VertexData.GetTag == 2)
                                    {
                                        Insert(ThisState, ThisState.VertexData.GetH);
                                    }
                                }
                                else
                                {
                                    
                                    Successor.GetIntoVertex.VertexData.SetBackpointer = ThisState;
                                    Insert(Successor.GetIntoVertex, (ThisState.VertexData.GetH + Successor.EdgeData.GetCost));

                                }
                            }
                        }
                        else
                        {
                            // Take h 10, old key 10, a neighbour of h 3 and cost 1: 10 is above 4
                            // and 3 is not above 10, so this vertex points at the neighbour.
                            // Insert then sees tag 2 and sets key min(10, 4) = 4 and h 4, and
                            // later neighbours in the loop see the new h.
                            if ((!Successor.GetIntoVertex.VertexData.GetBackpointer.VertexData.Equals(ThisState.VertexData)) & (ThisState.VertexData.GetH > (Successor.GetIntoVertex.VertexData.GetH + Successor.EdgeData.GetCost)))
                            {
                                if (Successor.GetIntoVertex.VertexData.GetH > oldkey)
                                {
                                    if (Successor.GetIntoVertex.VertexData.GetTag == 2)
                                    {
                                        Insert(Successor.GetIntoVertex, Successor.GetIntoVertex.VertexData.GetH);
                                    }
                                }
                                else
                                {
                                    ThisState.VertexData.SetBackpointer = Successor.GetIntoVertex;
                                    Insert(ThisState, (Successor.GetIntoVertex.VertexData.GetH + Successor.EdgeData.GetCost));

                                }
                            }
                        }



                    }
                }
                else
                {
                    if (Successor.GetIntoVertex.VertexData.GetTag == 0)
                    {

                        Successor.GetIntoVertex.VertexData.SetBackpointer = ThisState;
                        Insert(Successor.GetIntoVertex, (ThisState.VertexData.GetH + Successor.EdgeData.GetCost));

                    }
                }
            }
            return MinVal();
        }

        /// <summary>
        /// Sets the cost of the edge from State_X to State_Y, found among State_Y's input edges, so
        /// that edge must exist. A closed State_X is reopened at its h so the change gets
        /// processed, and the new minimum key is returned.
        /// </summary>
        int ModifyCost(Vertex<VertexData_State_Dstar, EdgeData_Heuristic> State_X, Vertex<VertexData_State_Dstar, EdgeData_Heuristic> State_Y,int cval)
        {
            Edge<VertexData_State_Dstar, EdgeData_Heuristic> e = State_Y.GetInputEdges.Find(inEdge => inEdge.GetOutVertex.VertexData.Equals((State_X.VertexData)));
                e.EdgeData.SetCost = cval;
                if (State_X.VertexData.GetTag == 2) Insert(State_X, State_X.VertexData.GetH);

            return MinVal();
        }

        /// <summary>
        /// Putting the goal on Open at cost 0 makes h a cost to the goal and makes backpointers
        /// lead toward it. The search runs until the start vertex is closed or Open is empty; a
        /// start still tagged 0 was never reached, and no path is built.
        /// </summary>
        public void MoveRobot()
        {
            Insert(Goal, 0);
            int ks = 0;
            while (Start.VertexData.GetTag != 2 & ks != NoVal) ks =  ProcessState();
            if (Start.VertexData.GetTag == 0) return;
            ThisState = Start;

            while (!ThisState.VertexData.Equals(Goal.VertexData))
            {
                // Each edge leaving the current vertex is checked against the scene again before
                // the step, and blocked ones get maxkey. States are then processed while the
                // smallest open key is below the current vertex's Cost, so its backpointer is
                // repaired before it is followed.
                foreach (Edge<VertexData_State_Dstar, EdgeData_Heuristic> edge in ThisState.GetOutputEdges)
                {
                    if (!ThisScene.IsWalkable(ThisState.VertexData.X, ThisState.VertexData.Y, edge.GetIntoVertex.VertexData.X, edge.GetIntoVertex.VertexData.Y)) ks = ModifyCost(ThisState, edge.GetIntoVertex, maxkey);
                }

                while ( Less(ks, ThisState.VertexData.Cost) & ks != NoVal)  ks = ProcessState();

               // Advances one cell; the loop ends when this vertex's value equals the goal's cell.
               ThisState = ThisState.VertexData.GetBackpointer;

            }


            // Reached only once the walk arrives at the goal; the early return above leaves
            // Solution empty.
            ReconstructPath();
            

        }

        /// <summary>
        /// Follows backpointers from the start toward the goal and appends each vertex, so the list
        /// runs from the start end to the goal end. The goal, which has no backpointer, ends the
        /// loop and is not added.
        /// </summary>
        void ReconstructPath()
        {
            for (Vertex<VertexData_State_Dstar, EdgeData_Heuristic> i = Start; i.VertexData.GetBackpointer != null; i = i.VertexData.GetBackpointer)
            {

                Solution.Add(i);
                
            }
        }

        /// <summary>
        /// Maps each vertex's lattice coordinates to its pixel point in PointsOfHexagonalLattice,
        /// in Solution order from the start end toward the goal.
        /// </summary>
        public List<Point> ReturnPoints()
        {
            List<Point> ListOfPathPoints = new List<Point>();
            foreach (var Vertex in Solution)
            {    
                    ListOfPathPoints.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(Vertex.VertexData.X),Convert.ToInt32(Vertex.VertexData.Y)]);
            }
            return ListOfPathPoints;
        }

        /// <summary>
        /// One point for every vertex created, the goal first, in creation order.
        /// </summary>
        public List<Point> ReturnSearchedNodes()
        {
            List<Point> ListOfPathPoints = new List<Point>();
            foreach (var Vertex in AllNodesList)
            {
                ListOfPathPoints.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(Vertex.VertexData.X), Convert.ToInt32(Vertex.VertexData.Y)]);
            }
            return ListOfPathPoints;
            
             
        }

        /// <summary>
        /// One point per entry of CurrentNodesList, so a cell opened more than once is listed more
        /// than once.
        /// </summary>
        public List<Point> ReturnNewlySearchedNodes()
        {
            List<Point> ListOfPathPoints = new List<Point>();
            foreach (var Vertex in CurrentNodesList)
            {
                ListOfPathPoints.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(Vertex.VertexData.X), Convert.ToInt32(Vertex.VertexData.Y)]);
            }
            return ListOfPathPoints;
             
 
        }


    }
}
