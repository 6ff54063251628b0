/*
 * Exercises ContractorDAO directly on new contractors. It covers adding them to the supplier,
 * customer or worker groups, finding them by NIP and by name, editing, archiving, joining and
 * deleting. It also checks the NIP and postal code rules of ContractorsHelper. Each contractor
 * gets a unique name from Session.Unique, so rows left by earlier runs do not match the lookups.
 */
using System.Collections.Generic;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>Jobs: suppliers, customers and employees (frmAccounts and its editor).</summary>
    [Collection("Database")]
    public class ContractorsTests
    {
        public ContractorsTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>
        /// The three flags choose the groups, as the assertions below confirm; city, postal code
        /// and street are fixed, and the unique name lets a lookup by name find only this row.
        /// </summary>
        private static int NewContractor(bool supplier, bool receiver, bool worker, string nip)
        {
            return ContractorDAO.Instance.CreateContractor(supplier, receiver, worker, Session.Unique("Kontrahent"), "Kraków", "30-001", "Rynek 1", nip, "", "");
        }

        [Fact]
        public void ContractorIsAddedInItsGroupsAndFoundByNip()
        {
            // ToString("0000000") pads the random part to seven digits, for example 42 becomes
            // 0000042, so the NIP always has ten digits; the random part keeps it from matching an
            // earlier run's contractor.
            string nip = "526" + new System.Random().Next(1000000).ToString("0000000");
            int supplier = NewContractor(true, false, false, nip);
            Contractor c = ContractorDAO.Instance.GetContractor(supplier);
            Assert.True(c.Supplier);
            Assert.False(c.Receiver);
            Assert.False(c.Worker);
            Assert.Equal("Kraków", c.City);
            Assert.True(ContractorDAO.Instance.IsSupplier(supplier));
            Assert.Equal(supplier, ContractorDAO.Instance.FindContractorByNip(nip));
            Assert.Equal(supplier, ContractorDAO.Instance.FindContractorByName(c.Name));

            int worker = NewContractor(false, false, true, "");
            Assert.True(ContractorDAO.Instance.GetContractor(worker).Worker);
            Assert.False(ContractorDAO.Instance.IsSupplier(worker));
        }

        [Fact]
        public void EditedContractorIsSaved()
        {
            int id = NewContractor(false, true, false, "");
            Contractor c = ContractorDAO.Instance.GetContractor(id);
            c.Name = c.Name + " zm";
            c.StreetAddr = "Długa 5";
            // Only Supplier is switched on; the read-back checks that Receiver, set at creation,
            // is kept beside it.
            c.Supplier = true;
            ContractorDAO.Instance.SaveContractor(c);
            Contractor read = ContractorDAO.Instance.GetContractor(id);
            Assert.Equal(c.Name, read.Name);
            Assert.Equal("Długa 5", read.StreetAddr);
            Assert.True(read.Supplier);
            Assert.True(read.Receiver);
            ContractorDAO.Instance.SetAsArchive(id, true);
            Assert.True(ContractorDAO.Instance.IsArchive(id));
        }

        [Fact]
        public void JoinedContractorsLeaveOnlyTheTarget()
        {
            int src = NewContractor(false, true, false, "");
            int dst = NewContractor(false, true, false, "");
            ContractorDAO.Instance.JoinAccounts(new List<int> { src }, dst);
            Assert.False(ContractorDAO.Instance.Exists(src));
            Assert.True(ContractorDAO.Instance.Exists(dst));
        }

        [Fact]
        public void ContractorWithoutDocumentsIsDeleted()
        {
            int id = NewContractor(false, true, false, "");
            Assert.False(ContractorDAO.Instance.ExistRelatedDocuments(id));
            Assert.Empty(ContractorDAO.Instance.GetRelatedDocumentNumbers(id));
            Assert.Equal(0m, ContractorDAO.Instance.GetAccountDebt(id));
            Assert.True(ContractorDAO.Instance.DeleteAccount(id));
            Assert.False(ContractorDAO.Instance.Exists(id));
        }

        [Fact]
        public void NipIsCheckedAsTheEditorChecksIt()
        {
            var h = ContractorsHelper.Instance;
            // Dashes and a PL prefix are accepted around the same ten digits. For 5260001246 the
            // first nine digits weighted 6,5,7,2,3,4,5,6,7 sum to 127, and 127 mod 11 = 6 matches
            // the last digit. That is why 5260001247 fails.
            Assert.True(h.VerifyNipFormat("526-000-12-46"));
            Assert.True(h.VerifyNipFormat("PL 5260001246"));
            Assert.False(h.VerifyNipFormat("5260001247"));     // wrong check digit
            // Weighted the same way, the digits 1 to 9 sum to 230, which leaves remainder 10, and
            // no single check digit can match that.
            Assert.False(h.VerifyNipFormat("1234567890"));     // remainder 10
            Assert.False(h.VerifyNipFormat("DE123456789"));
            // Setting the second argument to false lets through a foreign number that the default
            // call refuses.
            Assert.True(h.VerifyNipFormat("DE123456789", false));
            Assert.False(h.VerifyNipFormat(""));
            Assert.True(h.CompareNIP("526-000-12-46", "PL5260001246"));
            Assert.False(h.CompareNIP("", ""));
            // Postal codes are expected in the form of two digits, a dash and three digits.
            Assert.True(h.VerifyPostalCode("30-001"));
            Assert.False(h.VerifyPostalCode("30001"));
        }
    }
}
