/*
 * Overrides three document lookups. Each loads its named SQL resource through db.R, passes it
 * through db.Arch and runs it with the document ID as parameter; everything else comes from
 * DocumentDAO.
 */
using System;
using System.Data.SqlClient;

using magazyn.Controls;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;

namespace magazyn.Logika.DAO.Documents.Archive {
    class ArchivedDocumentDAO : DocumentDAO {

        public override RRM GetDocumentType(int docID) {
            return (RRM)db.ThrowIf(db.SqlIntQ(db.Arch(db.R("RuchMagazynowy.IDRodzaju.sql")), db.Par("@IDRuchuMagazynowego", docID)));
        }

        public override DateTime GetDocumentDate(int docID) {
            return db.SqlDateQ(db.Arch(db.R("RuchMagazynowy.Data.sql")), db.Par("@IDRuchuMagazynowego", docID));
        }

        public override void FillDocument(Document doc) {
            using (var rd = new dbReader(dbReaderTypes.Query, db.Arch(db.R("RuchMagazynowy.Document.sql")), new SqlParameter("@DocumentID", doc.ID))) {
                // No row means no document with that ID, reported as DocumentNotExistsException
                // rather than as an empty document.
                if (!rd.Read()) {
                    throw new DocumentNotExistsException(doc.ID);
                }
                FillDocumentInternal(doc, rd);
            }
        }
    }
}
