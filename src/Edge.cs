/*
 * Directed edge between two vertices that carries data of type inDataE. The constructor registers
 * the edge in the input list of its target and in the output list of its source, so building an
 * Edge is what links the vertices. Each edge gets an id from a static counter, and equality and
 * ordering use only that id.
 */
using System;

namespace SimulacniProstredi
{
    public class Edge<inDataV, inDataE> : IEquatable<Edge<inDataV, inDataE>>, IComparable<Edge<inDataV, inDataE>>
        where inDataV : IEquatable<inDataV>, IComparable<inDataV>          
        where inDataE : IEquatable<inDataE>, IComparable<inDataE>
    {
        /// <summary>
        /// Because it is static in a generic class, this counter is kept per closed type, so ids
        /// are unique only among edges with the same type arguments; the first id handed out is 1.
        /// </summary>
        static int MaxEdgeId = 0;
        int id;// ID hrany
        Vertex<inDataV, inDataE> IntoVertex;// koncový vrchol
        Vertex<inDataV, inDataE> OutVertex;// počáteční vrchol
        public inDataE EdgeData;

        public int ID { get { return id; } }
        public Vertex<inDataV, inDataE> GetIntoVertex { get { return IntoVertex; } }
        public Vertex<inDataV, inDataE> GetOutVertex { get { return OutVertex; } }

        int GetIdHrany()
        {
            MaxEdgeId = MaxEdgeId + 1;
            return MaxEdgeId;
        }

        public Edge()
        {
            id = GetIdHrany();
        }

        public Edge(inDataE inEdgeData, Vertex<inDataV, inDataE> inOutVertex, Vertex<inDataV, inDataE> inIntoVertex) : this()
        {
            this.EdgeData = inEdgeData;

            this.IntoVertex = inIntoVertex;
            this.OutVertex = inOutVertex;

            GetIntoVertex.GetInputEdges.Add(this);
            GetOutVertex.GetOutputEdges.Add(this);
        }

        public void RemoveEdge()
        {
            this.OutVertex = null;
            this.IntoVertex = null;
        }

        public int CompareTo(Edge<inDataV, inDataE> other)
        {
            return this.id - other.ID;
        }

        public bool Equals(Edge<inDataV, inDataE> other)
        {           
            if (this.id == other.id)
                return true;
            else
                return false;
        }

        public override string ToString()
        {
            string s = string.Format("Id: {0}, {1}", this.id, this.EdgeData);
            return s;
        }
    }
}
