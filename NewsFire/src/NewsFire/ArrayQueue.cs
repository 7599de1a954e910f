using System;
using System.Collections;

namespace NewsFire
{
    /// <summary>
    /// ArrayList qui sert aussi de file FIFO : Enqueue ajoute en fin, Dequeue retire le premier.
    /// Non synchronisée : les utilisateurs verrouillent ((ICollection)queue).SyncRoot.
    /// </summary>
    public class ArrayQueue : ArrayList
    {
        public void Enqueue(object o)
        {
            Add(o);
        }

        public object Dequeue()
        {
            object o = this[0];
            RemoveAt(0);
            return o;
        }
    }
}
