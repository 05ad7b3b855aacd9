using System.Collections.Generic;
using System;
using System.Linq;

namespace SimulacniProstredi
{
    public class Vertex<inDataV, inDataE> : IEquatable<Vertex<inDataV, inDataE>>, IComparable<Vertex<inDataV, inDataE>> 
        where inDataV : IEquatable<inDataV>, IComparable<inDataV> where inDataE : IEquatable<inDataE>, IComparable<inDataE>
    {
        /// <summary>
        /// Static per closed generic type, so it is shared by every graph with the same type
        /// arguments; it records vertices flagged by searches so their flags can be reset.
        /// </summary>
        private static List<Vertex<inDataV, inDataE>> SearchedVertexes = new List<Vertex<inDataV, inDataE>>();
        
        private int id;
        /// <summary>
        /// Static per closed generic type as well, so ids are unique within that type and start at
        /// 1.
        /// </summary>
        private static int MaxVertexId = 0;
        public int ID { get { return id; } }

        public inDataV VertexData; // Instance Vertex-Dat

        private int GetVertexId()
        {
            MaxVertexId++;
            return MaxVertexId;
        }

        public bool searched = false; // Searching indikator pro uzly
        public List<Edge<inDataV, inDataE>> GetInputEdges { get { return InputEdges; } }
        public List<Edge<inDataV, inDataE>> GetOutputEdges { get { return OutputEdges; } }

        private List<Edge<inDataV, inDataE>> InputEdges = new List<Edge<inDataV, inDataE>>(); // Vstupni hrany
        private List<Edge<inDataV, inDataE>> OutputEdges = new List<Edge<inDataV, inDataE>>(); // Vystupni hrany

        


        public Vertex(inDataV a)
        {
            id = GetVertexId();
            this.VertexData = a;
        }


        /// <summary>
        /// Metoda pridava Vertex z VSTUPU do STROMU
        /// </summary>
        /// <param name="a">Vertex Data</param>
        /// <param name="b">Edge Data</param> 
        public void AddVertex(inDataV a, inDataE b)
        {
            Vertex<inDataV, inDataE> vertex = new Vertex<inDataV, inDataE>(a);
            // The edge reference isn't kept here; the link between the two vertices exists only
            // through what the Edge constructor records.
            new Edge<inDataV, inDataE>(b, this, vertex);
        }

        /// <summary>
        /// Metoda pridava Vertex pred dany vertex do STROMU
        /// </summary>
        /// <param name="a">Vertex Data</param>
        /// <param name="b">Edge Data</param>
        public void AddPrevVertex(inDataV a, inDataE b)
        {
            Vertex<inDataV, inDataE> vertex = new Vertex<inDataV, inDataE>(a);
            new Edge<inDataV, inDataE>(b, vertex, this);
        }

        public void ConnectVertex(Vertex<inDataV, inDataE> VertexToConnect, inDataE a, bool IsItNextVertex)
        {
            
            // False makes VertexToConnect the predecessor of this vertex; true makes it the
            // successor.
            if (IsItNextVertex == false)
            {
                new Edge<inDataV, inDataE>(a, VertexToConnect, this);
            }
            else
            {
                new Edge<inDataV, inDataE>(a, this, VertexToConnect);
            }
            
        }

        /// <summary>
        /// Output edges are handled before input edges. A successor whose only input is the removed
        /// edge is removed recursively first.
        /// </summary>
        public void RemoveVertex()
        {
            //pokud existuje nejaka vystupni hrana, smaze ji a prohleda vertex, kteremu vystupni hrana vede
            if (GetOutputEdges.Count() != 0)
            {
                //vymazani vystupnich hran
                foreach (Edge<inDataV, inDataE> item in GetOutputEdges.ToList())
                {
                    //vymazani outputEdge v odchazejicim vertexu pomoci Outvertexu v edge
                    item.GetOutVertex.OutputEdges.Remove(item);

                    //pokud je input edge v intovertexu jen 1, potom se jedna o jediny vstup do cile
                    //vymaze se tedy i cilovy VERTEX
                    if (item.GetIntoVertex.InputEdges.Count == 1)
                    {
                        item.GetIntoVertex.RemoveVertex();
                    }

                    //vymazani InputEdge v CILOVEM vertexu
                    if (item.GetIntoVertex != null)
                        item.GetIntoVertex.InputEdges.Remove(item);

                    //vymazani edge ze seznamu OutputEdges pro tento Vertex
                    item.RemoveEdge();
                }
            }
            //pokud je hrana pouze vstupni a jedna se o nejaky list, smaze ho
            else
            {
                // The count is taken once because every pass removes element 0 and shrinks the
                // list.
                int NumberOfInputEdges = GetInputEdges.Count(); 
                for (int i = 0; i < NumberOfInputEdges; i++)
                {
                    //vymazani OutputEdges edge v Predchozim Vertexu
                    GetInputEdges[0].GetOutVertex.OutputEdges.Remove(GetInputEdges[0]);

                    //vymazani InputEdges edge v listovem Vertexu
                    GetInputEdges.Remove(GetInputEdges[0]);
                }
            }


            //pokud se maze list, odpoji se od vsech predchozich vertexu
            if (GetOutputEdges.Count == 0)
                foreach (Edge<inDataV, inDataE> item in GetInputEdges)
                {
                    //v InputEdges hrane naleznu vertex(predchozi), ze ktereho vede input edge, v tomto vertexu smazu vsechny output edges
                    item.GetOutVertex.GetOutputEdges.Remove(item);

                    //smazu Edge s daty
                    item.RemoveEdge();
                }
        }

        /// <summary>
        /// Metoda vytvari Edge k danemu TargetVertexu
        /// </summary>
        /// <param name="a">Edge data</param>
        /// <param name="TargetVertex">Cilovy vertex</param>
        public void AddNextEdge(inDataE a, Vertex<inDataV, inDataE> TargetVertex)
        {
            new Edge<inDataV, inDataE>(a, this, TargetVertex);
        }


        /// <summary>
        /// Hledani v urcitem max. poctu patra hledaneho vertexu
        /// </summary>
        /// <param name="inDepth">Pocet patra</param>
        /// <param name="WantedVertex">Hledany vertex</param>
        /// <param name="Path">Cesta k danemu vertexu</param>
        /// <returns>Potvrzeni nalezeni vertexu</returns>

        public bool FindIt(int inDepth, Vertex<inDataV, inDataE> WantedVertex, List<Edge<inDataV, inDataE>> Path)
        {
            // The wanted vertex lies deeper than the allowed number of levels.
            if (inDepth < 0) return false;
            // Each vertex is entered at most once per search, which stops recursion on cycles. A
            // vertex left flagged by an earlier search reports false until ClearSearchedVertexes
            // runs.
            if (searched == true)
            {
                //Navstiveno
                return false;
            }
            searched = true;
            // Registered so ClearSearchedVertexes can reset this flag later.
            Vertex<inDataV, inDataE>.SearchedVertexes.Add(this);
            // Algoritmus je postaven na tom, ze jsem nasel potomka a nasel jsem vse co jsem hledal

            //Rekurze 
            if (this.Equals(WantedVertex))
            {
                //K potomkovi nevede zadna cesta.
                Path = new List<Edge<inDataV, inDataE>>(); //Path = {0} Count = 0;
                return true;
            }
            // Depth-first over successors in the order their edges were added; the first hit wins.
            foreach (var output in OutputEdges)
            {
                if (output.GetIntoVertex.FindIt(inDepth - 1, WantedVertex, Path))
                {
                    // Edges are prepended while the recursion unwinds, so the caller's list ends
                    // up ordered from this vertex toward the wanted one. Path must be a non-null
                    // list.
                    Path.Insert(0, output);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Metoda hleda vertex pomoci depth-first algoritmu do no limitu
        /// </summary>
        /// <param name="WantedVertex">Hledany vertex</param>
        /// <param name="Path">Cesta k danemu vertexu</param>
        /// <returns>Potvrzeni nalezeni vertexu</returns>
        public bool FindIt(Vertex<inDataV, inDataE> WantedVertex, List<Edge<inDataV, inDataE>> Path)
        {

            if (searched == true)
            {
                return false;
            }
            searched = true;
            Vertex<inDataV, inDataE>.SearchedVertexes.Add(this);
            // Matched by vertex id, not by data.
            if (this.Equals(WantedVertex))
            {
                Path = new List<Edge<inDataV, inDataE>>(); //Path = {0} Count = 0;
                return true;
            }

            foreach (var output in OutputEdges)
            {
                if (output.GetIntoVertex.FindIt(WantedVertex, Path))
                {
                    Path.Insert(0, output);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Metoda hleda Vertex zpetnym pruchodem ke koreni
        /// </summary>
        /// <param name="WantedVertex">Hledany vertex</param>
        /// <param name="Path">Cesta k danemu vertexu</param>
        /// <returns>Potvrzeni nalezeni vertexu</returns>
        public bool FindItBackwards(Vertex<inDataV, inDataE> WantedVertex, List<Edge<inDataV, inDataE>> Path)
        {
            if (searched == true)
            {
                //Navstiveno
                return false;
            }
            searched = true;
            Vertex<inDataV, inDataE>.SearchedVertexes.Add(this);

            if (this.Equals(WantedVertex))
            {
                Path = new List<Edge<inDataV, inDataE>>(); //Path = {0} Count = 0;
                return true;
            }
            //Rekurze.
            foreach (var output in InputEdges)
            {
                if (output.GetOutVertex.FindItBackwards(WantedVertex, Path))
                {
                    Path.Insert(0, output);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Metoda hleda vertex na zaklade jmena Vertex-Dat
        /// </summary>
        /// <param name="WantedData">Hledana Data</param>
        /// <param name="Path">Cesta k danemu vertexu</param>
        /// <returns>Potvrzeni nalezeni vertexu</returns>
        public bool FindItdata(inDataV WantedData, List<Edge<inDataV, inDataE>> Path)
        {
            if (searched == true)
            {
                //Navstiveno
                return false;
            }
            searched = true;
            Vertex<inDataV, inDataE>.SearchedVertexes.Add(this);

            // Matched by the data's own Equals; for grid states that means equal coordinates.
            if (this.VertexData.Equals(WantedData))
            {
                Path = new List<Edge<inDataV, inDataE>>(); //Path = {0} Count = 0;
                return true;
            }
            foreach (var output in OutputEdges)
            {
                if (output.GetIntoVertex.FindItdata(WantedData, Path))
                {
                    Path.Insert(0, output);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Resets every flag recorded so far and forgets the vertices; call it between independent
        /// searches.
        /// </summary>
        public static void ClearSearchedVertexes()
        {
            foreach (Vertex<inDataV, inDataE> item in SearchedVertexes)
            {
                item.searched = false;
            }
            SearchedVertexes.Clear();
        }

        /// <summary>
        /// Metoda hleda vertex na zaklade jeho Id
        /// </summary>
        /// <param name="WantedId">Hledane Id</param>
        /// <param name="Path">Cesta k danemu vertexu</param>
        /// <returns>Potvrzeni nalezeni vertexu</returns>
        public bool FindItId(int WantedId, List<Edge<inDataV, inDataE>> Path)
        {
            if (searched == true)
            {
                //Navstiveno
                return false;
            }
            searched = true;
            Vertex<inDataV, inDataE>.SearchedVertexes.Add(this);

            // Ids are unique only among vertices of the same generic type arguments.
            if (this.ID.Equals(WantedId))
            {
                Path = new List<Edge<inDataV, inDataE>>(); //Path = {0} Count = 0;
                return true;
            }
            foreach (var output in OutputEdges)
            {
                if (output.GetIntoVertex.FindItId(WantedId, Path))
                {
                    Path.Insert(0, output);
                    return true;
                }
            }
            return false;
        }



        


        /// <summary>
        /// Sorts by id, which is creation order. Ids are positive counters, so the subtraction
        /// stays in range.
        /// </summary>
        public int CompareTo(Vertex<inDataV, inDataE> other)
        {
            return this.id - other.ID;
        }

        /// <summary>
        /// Metoda porovnava Id dvou vertexu
        /// </summary>
        /// <param name="other">Porovnavany Vertex</param>
        /// <returns>Shoda Id</returns>
        public bool Equals(Vertex<inDataV, inDataE> other)
        {
            // Id equality only, so two vertices holding equal data are still different; a null
            // argument throws.
            if (this.id == other.id) 
                return true; //Vertex byl nalezen..
            return false; //Vertex nebyl nalezen...
        }

        public override string ToString()
        {
            // The data part uses VertexData's own ToString.
            string vertexinfo = string.Format("Id: {0}, {1}", id, VertexData);
            return vertexinfo;
        }


        /// <summary>
        /// Metoda vyhledava Id daneho vertexu, pomoci id edge
        /// </summary>
        /// <param name="vid">Id hledaneho vertexu</param>
        /// <returns>Hodnotu daneho vertexu</returns>

        public Edge<inDataV, inDataE> FindEdge_VertexId(int vid)
        {
            foreach (var item in this.GetOutputEdges)
            {
                // Compares the edge's source vertex id; when nothing is found below its target,
                // the next output edge is tried.
                if (item.GetOutVertex.ID.Equals(vid)) 
                {
                    return item;
                }
                var found = item.GetIntoVertex.FindEdge_VertexId(vid);
                if (found != null) return found;
            }
            return null;
        }


        /// <summary>
        /// Metoda vyhledava Id daneho edge, rekurzivne jsou prohledavany dalsi
        /// </summary>
        /// <param name="vid">Id hledane Edge</param>
        /// <returns>Vraci danou Edge</returns>
        public Edge<inDataV, inDataE> FindEdge_EdgeId(int vid)
        {
            foreach (var item in this.GetOutputEdges)
            {
                // Each output edge and the branch below it are examined in order.
                if (item.ID.Equals(vid))
                {
                    return item;
                }
                var found = item.GetIntoVertex.FindEdge_EdgeId(vid);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Metoda vyhledava Edge na zaklade jeji intomodnoty, rekurzivne jsou prohledavany dalsi
        /// </summary>
        /// <param name="vdata">Hodnota hledane edge</param>
        /// <returns>Nalezena Edge</returns>
        public bool FindEdge_EdgeData(inDataE vdata, int depth, ref Edge<inDataV, inDataE> Edge)
        {
            // Checks output edges in order and returns true on the first whose data equals vdata.
            foreach (var item in this.GetOutputEdges)
            {
                if (item.EdgeData.Equals(vdata))
                {
                    Edge = item;
                    return true;
                }

                // Depth bounds the recursion: at 0 only this vertex's output edges are checked.
                if (depth > 0 && item.GetIntoVertex.FindEdge_EdgeData(vdata, depth - 1, ref Edge))
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Metoda vyhledava Edge na zaklade jeji intomodnoty, rekurzivne jsou prohledavany predchozi vertexy
        /// </summary>
        /// <param name="vdata">Hodnota hledane edge</param>
        /// <returns>Nalezena Edge</returns>
        public bool FindEdge_EdgeData_backwards(inDataE vdata, int depth, ref Edge<inDataV, inDataE> Edge)
        {
            // Same as the forward version but over input edges.
            foreach (var item in this.GetInputEdges)
            {
                if (item.EdgeData.Equals(vdata))
                {
                    Edge = item;
                    return true;
                }

                if (depth > 0 && item.GetOutVertex.FindEdge_EdgeData_backwards(vdata, depth - 1, ref Edge))
                {
                    return true;
                }

            }
            return false;
        }
    }
}
