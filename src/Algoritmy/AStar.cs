/*
 * Finds a path between the scene's start and goal cells and returns it as lattice points. The
 * constructor turns the scene's start and goal into state data and makes the start the graph's
 * initial vertex. FindPath repeatedly takes the open vertex with the lowest Cost, expands its
 * neighbours, and links each accepted neighbour back to the vertex it came from. When a neighbour
 * equals the goal, ReconstructPath follows those links back to the start to fill Solution.
 * ReturnPoints runs the search, and ReturnSearchedNodes reads the vertices recorded by the latest
 * run, so ReturnPoints must be called first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SimulacniProstredi.Grafy;
using SimulacniProstredi.Sceny;

namespace SimulacniProstredi.Algoritmy
{
    internal class AStar
    {
        /// <summary>
        /// Only InitialVertex is set on Graph; the other vertices are reached through the edges
        /// that ConnectVertex adds between them.
        /// </summary>
        private StateSpace<VertexData_State_Astar, EdgeData_Heuristic> Graph = new StateSpace<VertexData_State_Astar, EdgeData_Heuristic>();
        private List<Vertex<VertexData_State_Astar, EdgeData_Heuristic>> AllNodesList;
        private List<Vertex<VertexData_State_Astar, EdgeData_Heuristic>> Solution = new List<Vertex<VertexData_State_Astar, EdgeData_Heuristic>>();
        private VertexData_State_Astar Start;
        private VertexData_State_Astar Goal;
        private Scene ThisScene;
        public int NumberOfMathOperations = 0;
        /// <summary>
        /// Matches by VertexData.Equals rather than by reference, so a freshly built vertex for a
        /// state already seen counts as present; the scan is linear in the list length.
        /// </summary>
        private bool IsInList(Vertex<VertexData_State_Astar, EdgeData_Heuristic> Vertex, List<Vertex<VertexData_State_Astar, EdgeData_Heuristic>> Vertexes)
        {
            foreach (Vertex<VertexData_State_Astar, EdgeData_Heuristic> vertex in Vertexes)
            {
                if (Vertex.VertexData.Equals(vertex.VertexData))
                {
                    return true;
                }
            }
            return false;
        }
        public AStar(Scene InScene)
        {
            ThisScene = InScene;
            Point tmpStart = ThisScene.DetectPoint(ThisScene.Start);
            Point tmpEnd = ThisScene.DetectPoint(ThisScene.Goal);
            // The goal gets no goal of its own, while Start is given Goal so its state data can
            // refer to the target.
            Goal = new VertexData_State_Astar(tmpEnd.X, tmpEnd.Y, null);
            Start = new VertexData_State_Astar(tmpStart.X, tmpStart.Y, Goal);
            Graph.InitialVertex = new Vertex<VertexData_State_Astar, EdgeData_Heuristic>(Start);
        }
        private void FindPath()
        {
            List<Vertex<VertexData_State_Astar, EdgeData_Heuristic>> Open = new List<Vertex<VertexData_State_Astar, EdgeData_Heuristic>>();
            List<Vertex<VertexData_State_Astar, EdgeData_Heuristic>> Close = new List<Vertex<VertexData_State_Astar, EdgeData_Heuristic>>();
            AllNodesList = new List<Vertex<VertexData_State_Astar, EdgeData_Heuristic>>();
            bool Found = false;
            Open.Add(Graph.InitialVertex);
            while (!Found && Open.Count > 0)
            {
                double tmpLowest = Double.MaxValue;
                // j counts the position in Open and index keeps that of the cheapest entry; Open is
                // non-empty here, so index is set before Open[index] is read.
                int j = 0;
                int index = -1;
                foreach (Vertex<VertexData_State_Astar, EdgeData_Heuristic> O in Open)
                {
                    // The strict comparison keeps the first of equal costs. For Open costs 7, 4, 4
                    // the loop picks index 1.
                    if (O.VertexData.Cost < tmpLowest)
                    {
                        tmpLowest = O.VertexData.Cost;
                        index = j;
                    }
                    j++;
                }
                Vertex<VertexData_State_Astar, EdgeData_Heuristic> CurrentV = Open[index];
                Open.RemoveAt(index);
                Close.Add(CurrentV);
                List<VertexData_State_Astar> l = CurrentV.VertexData.Expand();
                foreach (VertexData_State_Astar p in l)
                {               
                    // The strict bounds reject coordinate 0 and MaxMapSize itself. IsWalkable is
                    // checked from the current cell to the candidate.
                    if (p.X < ThisScene.MaxMapSize.X && 
                        p.Y < ThisScene.MaxMapSize.Y &&
                        p.X > 0 && 
                        p.Y > 0 &&
                        ThisScene.IsWalkable(CurrentV.VertexData.X, CurrentV.VertexData.Y, p.X, p.Y))
                    {
                        Vertex<VertexData_State_Astar, EdgeData_Heuristic> Specimen = new Vertex<VertexData_State_Astar, EdgeData_Heuristic>(p);
                        // The goal is accepted as soon as it is generated, without entering Open
                        // or AllNodesList, and the break stops expanding the other neighbours.
                        if (p.Equals(Goal))
                        {
                            Solution = new List<Vertex<VertexData_State_Astar, EdgeData_Heuristic>>();
                            // The link from the goal back to CurrentV is the first input edge that
                            // ReconstructPath follows.
                            Specimen.ConnectVertex(CurrentV, null, false);
                            Solution.Add(Specimen);
                            Found = true;
                            break;
                        }
                        else if (!(IsInList(Specimen, AllNodesList)))
                        {
                            Specimen.ConnectVertex(CurrentV, null, false);
                            AllNodesList.Add(Specimen);
                            Open.Add(Specimen);
                        }
                    }
                }
            }
            Open.Clear();
            Close.Clear();
            // If the goal is never reached, Solution keeps its earlier contents, which is empty on
            // the first call.
            if (Found)
            {
                ReconstructPath();
            }
        }
        /// <summary>
        /// Walks parent links from the goal back to the start vertex, which is the only vertex with
        /// no input edge, and inserts each vertex, the start too, at the front so Solution ends up
        /// ordered start to goal.
        /// </summary>
        private void ReconstructPath()
        {
            if (Solution == null)
            {
                return;
            }
            // Solution[0] is the goal vertex, so the walk starts at its parent.
            Vertex<VertexData_State_Astar, EdgeData_Heuristic> CurrentVertex = Solution[0].GetInputEdges[0].GetOutVertex;
            while (CurrentVertex.GetInputEdges.Count != 0)
            {
                Solution.Insert(0, CurrentVertex);
                CurrentVertex = CurrentVertex.GetInputEdges[0].GetOutVertex;
            }
            Solution.Insert(0, CurrentVertex);
        }
        public List<Point> ReturnPoints()
        {
            List<Point> tmpPoints = new List<Point>();
            // Each call reruns the search and replaces AllNodesList, so the results reflect the
            // latest run.
            FindPath();
            foreach (Vertex<VertexData_State_Astar, EdgeData_Heuristic> V in Solution)
            {
                // The stored coordinates are doubles and are converted to ints to index the
                // scene's lattice of screen points.
                tmpPoints.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(V.VertexData.X), Convert.ToInt32(V.VertexData.Y)]);
            }
            return tmpPoints;
        }
        public List<Point> ReturnSearchedNodes()
        {
            List<Point> tmpPoints = new List<Point>();
            foreach (Vertex<VertexData_State_Astar, EdgeData_Heuristic> V in AllNodesList)
            {
                tmpPoints.Add(ThisScene.PointsOfHexagonalLattice[Convert.ToInt32(V.VertexData.X), Convert.ToInt32(V.VertexData.Y)]);
            }
            return tmpPoints;
        }  
    }
}
