/*
 * Runs a bulk edit wizard over a set of contractors: the user picks contractors, one property and
 * a new value, and the change is written to each chosen contractor. The constructor loads the
 * contractors into a checklist, and GetColumns supplies the editable properties, including
 * dedicated ones. SavePanelData reacts to each wizard step. Leaving the intro panel copies the
 * checked contractors into m_accounts. At step 3 the chosen change is applied, and UpdateEntities
 * writes it to each contractor in that copy using the SQL and value it is given.
 */
using System.Collections.Generic;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using System;
using System.Data.SqlClient;

namespace magazyn.Forms.Accounts
{
    class frmUpdateAccountsWizard : frmUpdateEntityWizard
    {
        /// <summary>
        /// Filled only when the intro panel is saved, so contractors unchecked there are left out
        /// of the update.
        /// </summary>
        List<Contractor> m_accounts = new List<Contractor>();

        public frmUpdateAccountsWizard(List<object> ids)
        {
            EntityDbTableName = "Kontrahent";
            EntityDbIDColumnName = "IDKontrahenta";
            GenitiveEntityName = T.R("kontrahentów");

            this.Text = T.R("Grupowa zmiana kontrahentów");
            this.lblColumns.Text = T.R("Proszę wybrać właściwość kontrahenta która ma zostać zmodyfikowana:");
            this.lblQuestion2.Text = T.R("Dane następujących kontrahentów zostaną zmodyfikowane. Naciśnij 'Dalej' aby kontynuować:");

            // Each element is unboxed as int, so a list holding other boxed types throws
            // InvalidCastException here. Every contractor starts out checked.
            foreach(int id in ids)
            {
                Contractor contractor = ContractorDAO.Instance.GetContractor(id);
                lbEntities.Items.Add(contractor, true);
            }

            chkAllWarehouses.Visible = false;
        }

        /// <summary>
        /// Builds the properties offered on the column selection step: the fixed contractor fields
        /// first, then the dedicated columns defined for Kontrahent.
        /// </summary>
        protected override List<EntityColumn> GetColumns()
        {
            var columns = new List<EntityColumn>();
            columns.Add(new EntityColumn("Uwagi", T.R("Uwagi"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("Nazwa", T.R("Nazwa"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("NIP", T.R("NIP"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("Regon", T.R("Regon"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("KodPocztowy", T.R("Kod pocztowy"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("Miejscowosc", T.R("Miejscowość"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("UlicaLokal", T.R("Ulica i numer lokalu"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("AdresWWW", T.R("Adres WWW"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("Email", T.R("e-mail"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("Telefon", T.R("Telefon"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("Fax", T.R("Fax"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("OsobaKontaktowa", T.R("Osoba kontaktowa"), EntityColumnTypes.String ));
            columns.Add(new EntityColumn("SupplyCity", T.R("Miejscowość dostawy"), EntityColumnTypes.String));
            columns.Add(new EntityColumn("UlicaDostawy", T.R("Ulica i nr lokalu dostawy"), EntityColumnTypes.String));
            columns.Add(new EntityColumn("KodPocztowyDostawy", T.R("Kod pocztowy dostawy"), EntityColumnTypes.String));
            columns.Add(new EntityColumn("NazwaAdresuDostawy", T.R("Nazwa adresu dostawy"), EntityColumnTypes.String));
            columns.Add(new EntityColumn("OsobaKontaktowaDostawy", T.R("Osoba kontaktowa dostawy"), EntityColumnTypes.String));
            columns.Add(new EntityColumn("TelefonDostawy", T.R("Telefon dostawy"), EntityColumnTypes.String));
            columns.Add(new EntityColumn("Archiwalny", T.R("Archiwalny"), EntityColumnTypes.Bool ));
            columns.Add(new EntityColumn("Odbiorca", T.R("Odbiorca"), EntityColumnTypes.Bool ));
            columns.Add(new EntityColumn("Dostawca", T.R("Dostawca"), EntityColumnTypes.Bool ));
            columns.Add(new EntityColumn("Pracownik", T.R("Pracownik"), EntityColumnTypes.Bool ));
            // The country lookup is the only one here that receives the current language as @Lang.
            columns.Add(new EntityColumn("IDKraju", T.R("Kraj"), EntityColumnTypes.ForeignKey, "Kraj.Combo.sql", "Nazwa", "IDKraju", new SqlParameter("@Lang", T.Language)));
            columns.Add(new EntityColumn("IDPaymentType", T.R("Rodzaj płatności"), EntityColumnTypes.ForeignKey, "PaymentTypes.PaymentsNull.sql", "Name", "IDPaymentType"));
            // The transport type column is offered only when this setting is on.
            if (Ustawienia.RodzajeTransportu)
            {
                columns.Add(new EntityColumn("IDRodzajuTransportu", T.R("Rodzaj transportu"), EntityColumnTypes.ForeignKey, "RodzajTransportu.SelectLORMENEX.sql", "Nazwa", "IDRodzajuTransportu"));
            }

            //Pobierz kolumny dedykowane
            List<DedicatedColumn> dedicatedColumns =
                DedicatedColumnsDAO.Instance.GetDedicatedColumns("Kontrahent", true);

            //Konwertuj kolumny dedykowane na kolumny
            foreach (DedicatedColumn dedicatedColumn in dedicatedColumns)
            {
                // Dedicated column types map onto four editors. "Link" is edited as a string,
                // "ComboDef" as a combo, and any other type is left out of the list.
                if (dedicatedColumn.Type == "Bool")
                {
                    columns.Add(new EntityColumn(dedicatedColumn.Column, dedicatedColumn.Name, EntityColumnTypes.Bool, dedicatedColumn));
                }
                else if (dedicatedColumn.Type == "Decimal")
                {
                    columns.Add(new EntityColumn(dedicatedColumn.Column, dedicatedColumn.Name, EntityColumnTypes.Decimal, dedicatedColumn));
                }
                else if (dedicatedColumn.Type == "String" ||
                         dedicatedColumn.Type == "Link")
                {
                    columns.Add(new EntityColumn(dedicatedColumn.Column, dedicatedColumn.Name, EntityColumnTypes.String, dedicatedColumn));
                }
                else if (dedicatedColumn.Type == "Combo" ||
                         dedicatedColumn.Type == "ComboDef")
                {
                    columns.Add(new EntityColumn(dedicatedColumn.Column, dedicatedColumn.Name, EntityColumnTypes.Combo, dedicatedColumn));
                }
            }

            return columns;
        }

        protected override void SavePanelData()
        {
            base.SavePanelData();

            // Leaving the intro panel rebuilds the list from scratch, so a user who goes back and
            // changes the ticks before step 3 updates the new selection.
            if (ucWizard1.ActivePanel == pnlIntro)
            {
                m_accounts = new List<Contractor>();
                foreach (Contractor item in lbEntities.CheckedItems)
                {
                    m_accounts.Add(item);
                }
            }
            else if (ucWizard1.NrKroku == 3) //wykonaj akcje
            {
                // The closing log entry is written in the finally block, so it appears even when
                // an update throws.
                LogsDAO.Instance.AddCustomLog(T.R("Rozpoczęcie grupowej zmiany kontrahentów."));

                try
                {
                    // Only the first checked property is applied.
                    EntityColumn column = (EntityColumn)lbColumns.CheckedItems[0];

                    if (ucWizard1.ActivePanel == pnlModifyBool)
                    {
                        UpdateEntitiesNewValue(column, chkNewValue.Checked);
                    }
                    else if (ucWizard1.ActivePanel == pnlModifyLORMENEX)
                    {
                        // The LORMENEX panel passes the selected ID rather than the text shown.
                        UpdateEntitiesNewValue(column, lormenexNewValue.SelectedID);
                    }
                    else if (ucWizard1.ActivePanel == pnlModifyValue)
                    {
                        if (rbNewValue.Checked)
                        {
                            decimal dec = txtNewValue.DecValue;
                            if (column.Type == EntityColumnTypes.Integer)
                            {
                                // decimal.Round rounds halves to even, so 2.5 becomes 2 and 3.5
                                // becomes 4.
                                UpdateEntitiesNewValue(column, (int)decimal.Round(dec));
                            }
                            else
                            {
                                UpdateEntitiesNewValue(column, dec);
                            }
                        }
                        else if (rbPercentChange.Checked)
                        {
                            // Percent changes and amount changes are passed to the base helpers
                            // along with the spinner value.
                            UpdateEntitiesPercentChange(column, numPercentChange.Value);
                        }
                        else if (rbValueChange.Checked)
                        {
                            UpdateEntitiesValueChange(column, numValueChange.Value);
                        }
                    }
                    else if (ucWizard1.ActivePanel == pnlModifyString)
                    {
                        UpdateEntitiesNewValue(column, txtNewStringValue.Text);
                    }
                    else if (ucWizard1.ActivePanel == pnlModifyCombo)
                    {
                        // Combo columns receive the text of the chosen entry rather than an ID.
                        UpdateEntitiesNewValue(column, cmbNewValue.Text);
                    }
                }
                finally
                {
                    LogsDAO.Instance.AddCustomLog(T.R("Zakończenie grupowej zmiany towarów"));
                }
            }
        }

        protected override void UpdateEntities(string sqlUpdate, object value, EntityColumn column)
        {
            // An exception from one contractor stops the loop, so the contractors after it in
            // m_accounts are not reached.
            foreach (Contractor contractor in m_accounts)
            {
                UpdateContractor(contractor, sqlUpdate, value, column);
            }
        }

        private bool UpdateContractor(Contractor account, string sqlUpdate, object value, EntityColumn column)
        {
            // When the column has a verification query and it returns 0 for this contractor's @ID,
            // the contractor is skipped without a message and the method returns false.
            if (!string.IsNullOrEmpty(column.VerifyUpdateSql) && db.SqlIntQ(column.VerifyUpdateSql,
                    new SqlParameter("@ID", account.Id)) == 0)
            {
                return false;
            }

            if (!db.SqlNonQueryQ(sqlUpdate, new SqlParameter("@Val", value), new SqlParameter("@ID", account.Id)))
            {
                // A failed update throws with the database's last error. The exception leaves
                // SavePanelData after the finally block has written its log entry.
                throw new Exception(db.LastError);
            }

            return true;
        }
    }
}
