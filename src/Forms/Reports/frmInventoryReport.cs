using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Logika.DAO.Documents;

namespace magazyn.Forms.Reports
{
    /// <summary>
    /// Raport remanentu: dla każdego towaru ilość spisana na remanencie obok korekty stanu, którą
    /// zatwierdzenie remanentu wygenerowało, i jej wartości.
    /// </summary>
    public partial class frmInventoryReport : SelvaRioForm
    {
        private readonly int m_inventoryID;
        private readonly int m_correctionID;

        public frmInventoryReport(int inventoryID, int correctionID)
        {
            m_inventoryID = inventoryID;
            m_correctionID = correctionID;

            InitializeComponent();
            T.Translate(this);

            InventoryDAO dao = new InventoryDAO();
            lblInfo.Text = T.R("Remanent") + ": " + dao.GetNumber(inventoryID) + "    "
                + T.R("Korekta") + ": " + DocumentDAOFactory.CreateDAO(correctionID).GetNumber(correctionID);
        }

        private void frmInventoryReport_Load(object sender, EventArgs e)
        {
            // Items counted on the stocktake and items only on the correction (not counted) both
            // appear, hence the full join.
            // the grid wraps the query and sorts it itself (no ORDER BY in a derived table)
            grdResults.SortedColumn = "Towar";
            grdResults.BindFromSQL(
                "SELECT ISNULL(inv.IDTowaru, kor.IDTowaru) AS IDTowaru, t.Nazwa AS [Towar], " +
                "ISNULL(inv.Ilosc, 0) AS [Ilość spisana], ISNULL(kor.Ilosc, 0) AS [Korekta], ISNULL(kor.Wartosc, 0) AS [Wartość korekty] " +
                "FROM (SELECT IDTowaru, SUM(Ilosc) AS Ilosc FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @InventoryID GROUP BY IDTowaru) inv " +
                "FULL OUTER JOIN (SELECT IDTowaru, SUM(Ilosc) AS Ilosc, SUM(Ilosc * CenaJednostkowa) AS Wartosc FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @CorrectionID GROUP BY IDTowaru) kor " +
                "ON kor.IDTowaru = inv.IDTowaru " +
                "JOIN dbo.Towar t ON t.IDTowaru = ISNULL(inv.IDTowaru, kor.IDTowaru)",
                "IDTowaru",
                new SqlParameter("@InventoryID", m_inventoryID),
                new SqlParameter("@CorrectionID", m_correctionID));
        }
    }
}
