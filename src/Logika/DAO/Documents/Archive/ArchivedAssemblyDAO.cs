/*
 * Declares an AssemblyDAO subclass that adds no members and inherits all behaviour.
 */
using System.Data.SqlClient;

using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Elements;

namespace magazyn.Logika.DAO.Documents.Archive {
  class ArchivedAssemblyDAO : AssemblyDAO {
  }
}
