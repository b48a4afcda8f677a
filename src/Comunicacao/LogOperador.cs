/*
 * Stores the three values given to its constructor in private fields of the same names.
 */
using System.Net.Sockets;

namespace SyraLix.Comunicacao
{
    class LogOperador
    {
        private int ID_ISEP;
        private string TypeConnection;
        private int ID_OPERADOR;

        /// <summary>
        /// Each parameter shares its field's name, so the assignments need "this." to set the field
        /// and not the parameter itself.
        /// </summary>
        public LogOperador(int ID_ISEP,string TypeConnection,int ID_OPERADOR)
        {
            this.ID_ISEP = ID_ISEP;
            this.TypeConnection = TypeConnection;
            this.ID_OPERADOR = ID_OPERADOR;
        }

        internal void setIDISEP(int id_isep)
        {}

        internal void InsertLog(string p, byte[] execbuf)
        {}
    }
}
