using SimulacniProstredi.Grafy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SimulacniProstredi.Algoritmy
{
    /// <summary>
    /// Fronta s prioritami pro algoritmus DLite
    /// </summary>
    public class PriorityQueue_DLite
    {
        /// <summary>
        /// Fronta s prvky
        /// </summary>
        public List<QueueUnit_DLite> queue = new List<QueueUnit_DLite>();

        /// <summary>
        /// Maximální možný priorita (řídící bit)
        /// </summary>
        private int[] maxkey = new int[] { Int32.MaxValue / 2, Int32.MaxValue / 2 };

        
        /// <summary>
        /// Nejvyšší priorita
        /// </summary>
        private int[] key = new int[] { Int32.MaxValue / 2, Int32.MaxValue / 2 };

        /// <summary>
        /// Nejvyšší priorita
        /// </summary>
        public int[] TopKey
        {
            get
            {
                // An empty queue always reports maxkey, whatever key holds.
                if (queue.Count == 0)
                    return maxkey;
                else
                    return key;
            }
            set
            {
                key = value;
            }
        }

        /// <summary>
        /// Porovnaní dvou priorit a komentář, která je větší
        /// </summary>
        /// <param name="inPriority"></param>
        private void CompareKey(int[] inPriority)
        {
            // Keys compare lexicographically: the first part decides, and the second only breaks
            // ties. For example, [3,5] < [3,7] < [4,0]. Strict "<" keeps the earlier key on a tie,
            // so the first such unit in list order wins.
            if (inPriority[0] < key[0] || (inPriority[0] == key[0] && inPriority[1] < key[1]))
                key = inPriority;
        }

        /// <summary>
        /// Najdi nejvyší prioritu
        /// </summary>
        private void CompareKey()
        {
            // The scan restarts from maxkey, so on an empty queue key ends as maxkey.
            key = maxkey;

            if (0 < queue.Count())
            {
                for (int i = 0; i < queue.Count(); i++)
                    CompareKey(queue[i].Priority);
            }
        }

        int smazat = 0;

        /// <summary>
        /// Je danný prvek ve frontě
        /// </summary>
        /// <param name="Vertex"></param>
        /// <returns></returns>
        public bool IsInQueue(Vertex<VertexData_State_DLite, EdgeData_Heuristic> Vertex)
        {
            foreach (QueueUnit_DLite unit in queue)
            {
                // Matching is by vertex data Equals, not by vertex reference. This lets a
                // different Vertex object holding equal data be found.
                if (Vertex.VertexData.Equals(unit.data.VertexData))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Vráat prvek z fronty
        /// </summary>
        /// <param name="Vertex"></param>
        /// <returns></returns>
        public Vertex<VertexData_State_DLite, EdgeData_Heuristic> GetFromQueue(Vertex<VertexData_State_DLite, EdgeData_Heuristic> Vertex)
        {
            foreach (QueueUnit_DLite unit in queue)
            {
                if (Vertex.VertexData.Equals(unit.data.VertexData))
                {
                    return unit.data;
                }
            }

            return null;
        }

        /// <summary>
        /// Updatuj prioritu daného prvku
        /// </summary>
        /// <param name="Vertex"></param>
        /// <param name="inPriority"></param>
        public void Update(Vertex<VertexData_State_DLite, EdgeData_Heuristic> Vertex, int[] inPriority)
        {
            // The placeholder has null data and marks "not found". If no equal vertex is queued,
            // nothing changes and no unit is added.
            QueueUnit_DLite unitTemp = new QueueUnit_DLite(null, null);

            foreach (QueueUnit_DLite unit in queue)
            {
                if (Vertex.VertexData.Equals(unit.data.VertexData))
                {
                    unitTemp = unit;
                    break;
                }
            }

            if (unitTemp.data != null)
            {
                // The unit also takes the passed Vertex object, replacing the one it held.
                unitTemp.UpdateUnit(Vertex, inPriority);
                // A full rescan, since a raised priority may no longer be the smallest one.
                CompareKey();
            }
        }

        /// <summary>
        ///  Vyber prvek z fronty s nejvyšší prioritou
        /// </summary>
        /// <returns></returns>
        public Vertex<VertexData_State_DLite, EdgeData_Heuristic> Pop()
        {
            smazat++;

            // A full rescan is needed here because TopKey's setter can leave key not equal to any
            // stored priority.
            CompareKey();
            // List.Find compares arrays by reference, so this matches the unit whose own array the
            // rescan stored in key. Equal values in another array would not match.
            QueueUnit_DLite unit = queue.Find(u => u.Priority == key);
            queue.Remove(unit);
            // The rescan after removal makes TopKey report the next smallest key, or maxkey once
            // the queue is empty.
            CompareKey();
            return unit.data;
        }

        /// <summary>
        /// Vlož do ní prvek
        /// </summary>
        /// <param name="inVertex"></param>
        /// <param name="inPriority"></param>
        public void Insert(Vertex<VertexData_State_DLite, EdgeData_Heuristic> inVertex, int[] inPriority)
        {
            // Inserting a smaller key updates key at once, with no rescan. Duplicates of a vertex
            // are not checked, and a second unit is added.
            CompareKey(inPriority);
            queue.Add(new QueueUnit_DLite(inVertex, inPriority));
        }

        /// <summary>
        /// Smaž daný prvek z fronty
        /// </summary>
        /// <param name="inVertex"></param>
        public void Remove(Vertex<VertexData_State_DLite, EdgeData_Heuristic> inVertex)
        {
            QueueUnit_DLite unit;

            // Here Find compares the vertex by reference, unlike the Equals match used in
            // IsInQueue, GetFromQueue and Update.
            unit = queue.Find(u => u.data == inVertex);
            queue.Remove(unit);
            CompareKey();        
        }

    }
}
