using System;

namespace ClassLibraryNNTP
{
    /// <summary>
    /// Etat de la thread d'accès asynchrone
    /// </summary>
    internal class StateObject
    {
        /// <summary>
        /// Référence à la thread
        /// </summary>
        public int WorkerNumber;

        /// <summary>
        /// Index dans le modèle de collection des données du Nzb
        /// </summary>
        public int Index;

    }

}
