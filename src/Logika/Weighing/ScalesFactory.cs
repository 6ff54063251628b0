/*
 * Builds IScales objects, always as IT1Scales, either from explicit settings or from a
 * WeighingMachines row found by ID.
 */
namespace magazyn.Logika.Weighing
{
    class ScalesFactory
    {
        public static IScales CreateScales(int id)
        {
            string query = "SELECT * FROM [dbo].[WeighingMachines] WHERE [IDWeighingMachine] = @ID";
            using (dbReader reader = new dbReader(dbReaderTypes.Query, query, db.Par("@ID",id)))
            {
                // Returns null when no row matches; the Factor column is read with one as its
                // default.
                if (reader.Read())
                    return CreateScales(reader.Column("Host"), reader.ColumnInt("Port"), reader.ColumnInt("LivePort"), reader.ColumnDec("Factor", decimal.One));
            }

            return null;
        }

        public static IScales CreateScales(string host, int port, int livePort, decimal factor)
        {
            return new IT1Scales(host, port, livePort, factor);
        }
    }
}
