using SimulacniProstredi.Algoritmy;
using SimulacniProstredi.Grafy;

namespace SimulacniProstredi.Algoritmy
{
    /// <summary>
    /// A jednotka řídící fronty s prioritami pro algoritmus LPA
    /// </summary>
    public class QueueUnit_LPA
    {
        /// <summary>
        /// Prioprita
        /// </summary>
        private int[] priority;

        /// <summary>
        ///  Hlavní informace jednotky (samotný vrchol)
        /// </summary>
        public Vertex<VertexData_State_LPA, EdgeData_Heuristic> data;

        /// <summary>
        /// Prioprita
        /// </summary>
        public int[] Priority
        {
            get
            {
                return priority;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="inVertex"></param>
        /// <param name="inPriority"></param>
        public QueueUnit_LPA(Vertex<VertexData_State_LPA, EdgeData_Heuristic> inVertex, int[] inPriority)
        {
            data = inVertex;
            // The array is kept by reference. The queue's Pop finds a unit by comparing this exact
            // array instance with its stored top key.
            priority = inPriority;
        }

        /// <summary>
        /// PŘevede 2 čísla na spravný prioritní tvar
        /// </summary>
        /// <param name="inPriority1"></param>
        /// <param name="inPriority2"></param>
        /// <returns></returns>
        public static int[] ToPriority(int inPriority1, int inPriority2)
        {
            // A new array is made on each call, so two keys built from the same numbers are never
            // the same reference.
            return new int[] { inPriority1, inPriority2 };
        }



        /// <summary>
        /// Upradě daně jednotku
        /// </summary>
        /// <param name="inVertex"></param>
        /// <param name="inPriority"></param>
        public void UpdateUnit(Vertex<VertexData_State_LPA, EdgeData_Heuristic> inVertex, int[] inPriority)
        {
            // Both the vertex and the priority are replaced, and the priority array is kept by
            // reference.
            data = inVertex;
            priority = inPriority;
        }
    }
}
