/*
 * Document line model: DocumentElement holds a line's row number, order link, article, owning
 * document, quantities, price, dates, series, comment, measure, location, flags and serial
 * numbers. The other classes extend it: an emission line adds a delivery map, correction and
 * inventory lines inherit that map, an assembly line adds an assembly ID, and a reservation line
 * adds nothing. There are two copy paths: CopyFrom copies a fixed list of base fields, while Clone
 * makes a shallow copy of everything. The linked order line is loaded lazily through an OrderDAO
 * that each element creates for itself.
 */
using System;
using System.Collections.Generic;

namespace magazyn.Logika.Model.Elements;

public class EmissionElement : DocumentElement
{
    /// <summary>
    /// Null until assigned; CopyFrom does not copy it.
    /// </summary>
    private Dictionary<int, decimal> m_deliveriesMap;

    public Dictionary<int, decimal> DeliveriesMap
    {
        get { return m_deliveriesMap; }
        set { m_deliveriesMap = value; }
    }
}

public class ReservationElement : DocumentElement
{
}

public class AssemblyElement : DocumentElement
{
    private int m_assemblyID = -1;
    public int AssemblyID
    {
        get
        {
            return m_assemblyID;
        }
        set
        {
            m_assemblyID = value;
        }
    }
}

public class CorrectionElement : EmissionElement
{

}

public class DocumentElement
{
    /// <summary>
    /// Not among the fields CopyFrom copies, so a copy made that way keeps -1.
    /// </summary>
    private int m_rowNr = -1;
    public int RowNr
    {
        get
        {
            return m_rowNr;
        }
        set
        {
            m_rowNr = value;
        }
    }


    /// <summary>
    /// -1 means there is no linked order line, and RelatedOrderElement then returns null.
    /// </summary>
    public int OrderLineID { get; set; } = -1;

    public DocumentElement(int id)
    {
        m_ID = id;
    }

    /// <summary>
    /// CopyFrom is virtual, so when a subclass constructor chains here, the override of the runtime
    /// type runs.
    /// </summary>
    public DocumentElement(DocumentElement copy)
    {
        CopyFrom(copy);
    }

    /// <summary>
    /// Document is assigned before DocumentID and DocumentType, so the explicit copies win: if
    /// e.Document has ID 5 but e.DocumentID is 7, the result keeps 7. RowNr, SerialNumbers, the
    /// cached order element and subclass fields are not copied.
    /// </summary>
    public virtual void CopyFrom(DocumentElement e)
    {
        Amount = e.Amount;
        ArticleID = e.ArticleID;
        Comment = e.Comment;
        Created = e.Created;
        Document = e.Document;
        DocumentID = e.DocumentID;
        DocumentType = e.DocumentType;
        Emitted = e.Emitted;
        ID = e.ID;
        Location = e.Location;
        Measure = e.Measure;
        Modified = e.Modified;
        ParentID = e.ParentID;
        Price = e.Price;
        Series = e.Series;
        UserID = e.UserID;
        ValidityDate = e.ValidityDate;
        Flags = e.Flags;
        OrderLineID = e.OrderLineID;
    }

    public DocumentElement Clone()
    {
        // Shallow copy: the clone shares Document, SerialNumbers, the cached order element and the
        // OrderDAO with the original.
        return (DocumentElement)MemberwiseClone();
    }

    public DocumentElement()
    {}

    private magazyn.Logika.DAO.Documents.OrderDAO m_orderDAO;
    protected magazyn.Logika.DAO.Documents.OrderDAO OrderDao
    {
        // Creates the DAO on first use and keeps it for this element.
        get
        {
            if (m_orderDAO == null)
                m_orderDAO = new magazyn.Logika.DAO.Documents.OrderDAO();
            return m_orderDAO;
        }
    }

    private magazyn.Logika.Model.Documents.Document m_document;

    public magazyn.Logika.Model.Documents.Document Document
    {
        get { return m_document; }
        set
        {
            m_document = value;
            // Only a non-null document with a positive ID updates DocumentID and DocumentType.
            // Assigning null, or an unsaved document with ID -1, keeps the previous values even
            // though Document itself changes.
            if (value != null && value.ID > 0)
            {
                m_documentID = value.ID;
                m_documentType = value.Type;
            }
        }
    }

    private int m_ID;

    public int ID
    {
        get { return m_ID; }
        set { m_ID = value; }
    }

    private int m_articleID;

    public int ArticleID
    {
        get { return m_articleID; }
        set { m_articleID = value; }
    }

    private int m_documentID;

    public int DocumentID
    {
        get { return m_documentID; }
        set { m_documentID = value; }
    }

    private RRM m_documentType;

    public RRM DocumentType
    {
        get { return m_documentType; }
        set { m_documentType = value; }
    }

    private int m_userID;

    public int UserID
    {
        get { return m_userID; }
        set { m_userID = value; }
    }
    private int m_parentID;

    public int ParentID
    {
        get { return m_parentID; }
        set { m_parentID = value; }
    }
    private decimal m_amount;

    public decimal Amount
    {
        get { return m_amount; }
        set { m_amount = value; }
    }
    private decimal m_emitted;

    public decimal Emitted
    {
        get { return m_emitted; }
        set { m_emitted = value; }
    }
    private decimal m_price;

    public decimal Price
    {
        get { return m_price; }
        set { m_price = value; }
    }
    private DateTime m_created = DateTime.MinValue;

    public DateTime Created
    {
        get { return m_created; }
        set { m_created = value; }
    }
    private DateTime m_modified = DateTime.MinValue;

    public DateTime Modified
    {
        get { return m_modified; }
        set { m_modified = value; }
    }
    private DateTime m_validityDate = DateTime.MinValue;

    public DateTime ValidityDate
    {
        get { return m_validityDate; }
        set { m_validityDate = value; }
    }
    private string m_series = "";

    public string Series
    {
        get { return m_series; }
        set { m_series = value; }
    }
    private string m_comment = "";

    public string Comment
    {
        get { return m_comment; }
        set { m_comment = value; }
    }
    private string m_measure = "";

    public string Measure
    {
        get { return m_measure; }
        set { m_measure = value; }
    }
    private int m_location = -1;

    public int Location
    {
        get { return m_location; }
        set { m_location = value; }
    }
    private DocumentElementFlags m_flags;

    public DocumentElementFlags Flags
    {
        get { return m_flags; }
        set { m_flags = value; }
    }
    /// <summary>
    /// Null until assigned.
    /// </summary>
    private List<string> m_serialNumbers;

    public List<string> SerialNumbers
    {
        get { return m_serialNumbers; }
        set { m_serialNumbers = value; }
    }
    private OrderElement m_relatedOrderElement;

    public OrderElement RelatedOrderElement
    {
        // Queries OrderDAO only while the cache is null. A found element is kept and returned on
        // later reads, while a null result leads to a new query on the next read. The result is
        // cast to OrderElement.
        get
        {
            if (OrderLineID == -1)
                return null;

            if(m_relatedOrderElement == null)
                m_relatedOrderElement = (OrderElement)OrderDao.GetElement(OrderLineID);

            return m_relatedOrderElement;
        }
    }
}

public class InventoryElement : CorrectionElement
{
}
