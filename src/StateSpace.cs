using System;

namespace SimulacniProstredi
{
    /// <summary>
    /// Stavový prostor je objekt, který obsahuje stavy jako uzly a přechody mezi nimi jako ohodnocené orientované hrany.  
    /// Datová položka InitialVertex adresuje uzel s počátečním stavem.
    /// <param name="inDataV"> Datový typ posedující funkce IEquatable a IComparable</param>
    /// <param name="inDataE">Datový typ posedující funkce IEquatable a IComparable.</param>  
    /// </summary>
    public class StateSpace<inDataV, inDataE> where inDataV : IEquatable<inDataV>, IComparable<inDataV> where inDataE : IEquatable<inDataE>, IComparable<inDataE>
    {
        /// <summary>
        /// Vertex from which a search begins.
        /// </summary>
        public Vertex<inDataV, inDataE> InitialVertex;
        public Vertex<inDataV, inDataE> ActualVertex1;
        public Vertex<inDataV, inDataE> ActualVertex2;
    }
}
