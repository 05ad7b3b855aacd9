using System.Collections.Generic;
using SimulacniProstredi.Grafy;
using Xunit;

namespace SimulacniProstredi.Tests
{
    using V = Vertex<VertexData_State_Astar, EdgeData_Heuristic>;
    using E = Edge<VertexData_State_Astar, EdgeData_Heuristic>;

    public class GraphTests
    {
        static VertexData_State_Astar Cell(int x)
        {
            // A cell at (x, 0); test vertices differ only by x.
            return new VertexData_State_Astar(x, 0, null);
        }

        [Fact]
        public void BuildConnectSearchAndRemove()
        {
            // root -> child -> leaf, plus a vertex that nothing reaches
            var root = new V(Cell(0));
            root.AddVertex(Cell(1), new EdgeData_Heuristic(1));
            V child = root.GetOutputEdges[0].GetIntoVertex;
            var leaf = new V(Cell(2));
            // Called on the target: the edge runs from child into leaf.
            leaf.ConnectVertex(child, new EdgeData_Heuristic(2), false);
            var alone = new V(Cell(3));
            Assert.Same(child, leaf.GetInputEdges[0].GetOutVertex);

            var path = new List<E>();
            Assert.True(root.FindIt(leaf, path));
            Assert.Equal(new[] { root, child }, new[] { path[0].GetOutVertex, path[1].GetOutVertex });
            Assert.Same(leaf, path[1].GetIntoVertex);
            // Search marks are kept for the whole vertex type, so they are cleared before the next
            // search.
            V.ClearSearchedVertexes();
            Assert.False(root.FindIt(alone, new List<E>()));
            V.ClearSearchedVertexes();

            path = new List<E>();
            // The first argument caps the number of edges; leaf is two away.
            Assert.True(root.FindIt(5, leaf, path));
            Assert.Equal(2, path.Count);
            V.ClearSearchedVertexes();
            path = new List<E>();
            // A fresh Cell(2) still finds leaf, so vertex data is matched by value.
            Assert.True(root.FindItdata(Cell(2), path));
            Assert.Same(leaf, path[1].GetIntoVertex);
            V.ClearSearchedVertexes();
            path = new List<E>();
            Assert.True(root.FindItId(child.ID, path));
            Assert.Single(path);
            V.ClearSearchedVertexes();
            path = new List<E>();
            // Backwards searches follow input edges, so the path lists edges from the leaf side.
            Assert.True(leaf.FindItBackwards(root, path));
            Assert.Equal(new[] { child, root }, new[] { path[0].GetOutVertex, path[1].GetOutVertex });
            V.ClearSearchedVertexes();

            // A leaf is unhooked from its parent.
            root.AddVertex(Cell(4), new EdgeData_Heuristic(1));
            root.GetOutputEdges[1].GetIntoVertex.RemoveVertex();
            Assert.Same(child, root.GetOutputEdges[0].GetIntoVertex);
            Assert.Single(root.GetOutputEdges);
            // An inner vertex goes with the successor whose only input it was.
            child.RemoveVertex();
            Assert.Empty(root.GetOutputEdges);
            Assert.Empty(child.GetOutputEdges);
            Assert.Empty(leaf.GetInputEdges);
        }

        [Fact]
        public void SearchesAndRemovalCoverEveryBranch()
        {
            // top, top2 -> root; root -> a -> a1 (costs 1, 3) and root -> b -> b1 (costs 2, 4)
            var root = new V(Cell(0));
            var top = new V(Cell(9));
            var top2 = new V(Cell(8));
            root.ConnectVertex(top, new EdgeData_Heuristic(1), false);
            root.ConnectVertex(top2, new EdgeData_Heuristic(5), false);
            root.AddVertex(Cell(1), new EdgeData_Heuristic(1));
            root.AddVertex(Cell(2), new EdgeData_Heuristic(2));
            V a = root.GetOutputEdges[0].GetIntoVertex, b = root.GetOutputEdges[1].GetIntoVertex;
            a.AddVertex(Cell(3), new EdgeData_Heuristic(3));
            b.AddVertex(Cell(4), new EdgeData_Heuristic(4));
            E bToB1 = b.GetOutputEdges[0];
            V b1 = bToB1.GetIntoVertex;

            // b1 is two edges from root, so a limit of 1 misses it and 2 finds it.
            Assert.False(root.FindIt(1, b1, new List<E>()));
            V.ClearSearchedVertexes();
            var path = new List<E>();
            Assert.True(root.FindIt(2, b1, path));
            Assert.Equal(new[] { root.GetOutputEdges[1], bToB1 }, path);
            V.ClearSearchedVertexes();

            Assert.Same(bToB1, root.FindEdge_EdgeId(bToB1.ID));
            // Here this yields b's only output edge.
            Assert.Same(bToB1, root.FindEdge_VertexId(b.ID));
            E edge = null;
            // Edge data is matched by value within three edges; only a -> a1 costs 3.
            Assert.True(root.FindEdge_EdgeData(new EdgeData_Heuristic(3), 3, ref edge));
            Assert.Same(a.GetOutputEdges[0], edge);
            Assert.True(b1.FindEdge_EdgeData_backwards(new EdgeData_Heuristic(2), 3, ref edge));
            Assert.Same(root.GetOutputEdges[1], edge);

            // b and b1 had root as their only way in, so they go with it; top and top2 lose their
            // edges to root.
            root.RemoveVertex();
            Assert.Empty(root.GetOutputEdges);
            Assert.DoesNotContain(b.GetInputEdges, e => e.GetOutVertex == root);
            Assert.Empty(b.GetOutputEdges);
            Assert.Empty(b1.GetInputEdges);
            Assert.Empty(top.GetOutputEdges);
            Assert.Empty(top2.GetOutputEdges);
        }
    }
}
