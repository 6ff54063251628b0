/*
 * Checks, deletes and reads weighing machine records through WeighingMachines scripts and
 * BaseDAO's generic selects. Results of -1 or false are raised as soft exceptions carrying
 * db.LastError.
 */
using System.Data.SqlClient;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Managers;

namespace magazyn.Logika.DAO
{
    class WeighingMachineDAO : BaseDAO
    {
        private static WeighingMachineDAO m_instance;

        public static WeighingMachineDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new WeighingMachineDAO();
                return m_instance;
            }
        }

        private WeighingMachineDAO() { }


        internal bool Exists(string name, int id)
        {
            int ret = db.SqlInt("WeighingMachines.Exists.sql",
                db.Par("@ExcludeID", id),
                db.Par("@Name", name));
            if (ret == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return ret == 1;
        }

        internal void Delete(int id)
        {
            if (!db.SqlNonQuery("WeighingMachines.Delete.sql",
                db.Par("@ID", id)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        /// <summary>
        /// GetUnitID and GetFactor each read a single column by IDWeighingMachine through the base
        /// SelectInt and SelectDec.
        /// </summary>
        internal int GetUnitID(int id)
        {
            return SelectInt("WeighingMachines", "IDUnit", "IDWeighingMachine", id);
        }

        internal decimal GetFactor(int id)
        {
            return SelectDec("WeighingMachines", "Factor", "IDWeighingMachine", id);
        }
    }
}
