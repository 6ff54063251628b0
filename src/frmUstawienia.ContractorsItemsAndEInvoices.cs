/*
 * Loads, checks and saves several tabs of the settings form: contractor options with the document
 * types that require an account, account blockades, e-mail templates, the SMTP test, item and
 * lot-number options, network settings shared as a QR code or text, and the PEF and KSeF e-invoice
 * settings. Load methods copy values from the static Ustawienia members into controls. Verify
 * methods return false after switching to the tab that holds a bad field and marking it through
 * the shared errorProvider. Save methods copy control values back into Ustawienia and persist each
 * under a string key. The QR preview bitmap lives in m_imgToolTip between mouse-enter and click.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Accounts;
using magazyn.Forms.Mails;
using magazyn.Forms.Utils;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO;
using magazyn.Logika.eFaktury.KSeF;
using magazyn.Logika.Helpers;
using magazyn.Logika.Mail;
using magazyn.Logika.PEF;
using magazyn.MIRALIO.Utils;
using ZXing;
using static magazyn.Logika.DAO.AccountBlockadesDAO;

namespace magazyn
{
    public partial class frmUstawienia : Form
    {
        #region kontrahenci
        /// <summary>
        /// Fills the contractor tab: each stored boolean sets both radio buttons of its pair, so
        /// exactly one button of each pair ends up checked, and the document-type list is rebuilt
        /// from scratch on every call.
        /// </summary>
        private void WczytajUstawieniaKontrahentow()
        {
            Ustawienia.WczytajUstawieniaZBazy();

            rdoDostawcyTak.Checked = Ustawienia.KontrahenciDostawcy;
            rdoDostawcyNie.Checked = !Ustawienia.KontrahenciDostawcy;
            rdoOdbiorcyTak.Checked = Ustawienia.KontrahenciOdbiorcy;
            rdoOdbiorcyNie.Checked = !Ustawienia.KontrahenciOdbiorcy;
            rdoPracownicyTak.Checked = Ustawienia.KontrahenciPracownicy;
            rdoPracownicyNie.Checked = !Ustawienia.KontrahenciPracownicy;

            clbDocTypesWithMandatoryAccount.Items.Clear();
            using (var rtRodzajeRuchow = new dbReader(dbReaderTypes.FileWithQuery, "RodzajuRuchuMagazynowego.Select1.sql", new SqlParameter("@Lang",T.Language)))
            {
                while (rtRodzajeRuchow.Read())
                {
                    // The IsAccountMandatory column is read only if the query returns it; when it
                    // is absent every document type starts unchecked.
                    bool isAccountMandatory = false;
                    if (rtRodzajeRuchow.ContainsColumn("IsAccountMandatory"))
                    {
                        isAccountMandatory = rtRodzajeRuchow.ColumnBool("IsAccountMandatory");
                    }
                    // The ComboItem keeps the document type ID as Value;
                    // ZapiszUstawieniaKontrahentow reads it back to address the row it updates,
                    // and the second argument sets the initial check state.
                    clbDocTypesWithMandatoryAccount.Items.Add(new ComboItem(rtRodzajeRuchow.Column("TranslatedName"),rtRodzajeRuchow.ColumnInt("IDRodzajuRuchuMagazynowego")),isAccountMandatory);
                }
            }

            // Called without an argument, so the default -1 leaves no blockade selected.
            ReloadAccountBlockades();

            chkAutoValidateAccountInVies.Checked = Ustawienia.AutoValidateAccountInVies;
        }

        /// <summary>
        /// Stores the three contractor flags in Ustawienia and persists each as the string "Tak" or
        /// "Nie" under the keys "Dostawcy", "Odbiorcy" and "Pracownicy", then writes the
        /// mandatory-account state of every listed document type and finally the VIES flag.
        /// </summary>
        private void ZapiszUstawieniaKontrahentow()
        {
            Ustawienia.KontrahenciDostawcy = rdoDostawcyTak.Checked;
            Ustawienia.KontrahenciOdbiorcy = rdoOdbiorcyTak.Checked;
            Ustawienia.KontrahenciPracownicy = rdoPracownicyTak.Checked;
            if (rdoDostawcyTak.Checked)
            {
               ZapiszUstawienieCached("Tak","Dostawcy");
            }
            else
            {
                ZapiszUstawienieCached("Nie", "Dostawcy");
            }

            if (rdoOdbiorcyTak.Checked)
            {
                ZapiszUstawienieCached("Tak", "Odbiorcy");
            }
            else
            {
                ZapiszUstawienieCached("Nie", "Odbiorcy");
            }

            if (rdoPracownicyTak.Checked)
            {
                ZapiszUstawienieCached("Tak", "Pracownicy");
            }
            else
            {
                ZapiszUstawienieCached("Nie", "Pracownicy");
            }


            // Runs one UPDATE per item whether or not its check state changed, so a list of five
            // document types always sends five statements; the index is needed because the check
            // state is read from the list control, not from the ComboItem.
            for (int i = 0; i < clbDocTypesWithMandatoryAccount.Items.Count; i++)
            {
                ComboItem item = (ComboItem)clbDocTypesWithMandatoryAccount.Items[i];
                bool isChecked = clbDocTypesWithMandatoryAccount.GetItemChecked(i);
                db.SqlNonQuery("RodzajuRuchuMagazynowego.UpdateAccountMandatory.sql",new SqlParameter("@Mandatory",isChecked),new SqlParameter("@IDRodzajuRuchuMagazynowego",item.Value));
            }

            Ustawienia.AutoValidateAccountInVies = chkAutoValidateAccountInVies.Checked;
            // Unlike the contractor flags above, this value goes through ZapiszUstawienie rather
            // than ZapiszUstawienieCached, and it is passed as a boolean, not as "Tak"/"Nie".
            Ustawienia.ZapiszUstawienie(Ustawienia.AutoValidateAccountInVies,
                "AutoValidateAccountInVies");
        }


        /// <summary>
        /// On OK the dialog exposes the ID of the saved blockade, and the reload selects that entry
        /// in the freshly rebuilt list.
        /// </summary>
        private void btnAddBlockade_Click(object sender, EventArgs e)
        {
            frmAccountBlockade frmBlockade = new frmAccountBlockade();
            if (frmBlockade.ShowDialog() == DialogResult.OK)
            {
                ReloadAccountBlockades(frmBlockade.BlockadeID);
            }
        }

        private void btnEditBlockade_Click(object sender, EventArgs e)
        {
            // The 'as' cast yields null when nothing is selected, in which case the click does
            // nothing.
            ComboItem selectedBlockade = lbBlockades.SelectedItem as ComboItem;
            if (selectedBlockade != null)
            {
                frmAccountBlockade frmBlockade = new frmAccountBlockade(selectedBlockade.Value);
                if (frmBlockade.ShowDialog() == DialogResult.OK)
                {
                    ReloadAccountBlockades(frmBlockade.BlockadeID);
                }
            }
        }

        /// <summary>
        /// Deletes the selected blockade only after a Yes answer; any exception from the delete or
        /// reload is shown to the user and leaves the form open.
        /// </summary>
        private void btnDeleteBlockade_Click(object sender, EventArgs e)
        {
            if (lbBlockades.SelectedItem == null)
                return;
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć wybraną blokadę?") !=
                DialogResult.Yes)
                return;
            try
            {
                int blockadeID = (lbBlockades.SelectedItem as ComboItem).Value;

                AccountBlockadesDAO.Instance.Delete(blockadeID);
                // -1 is passed because the deleted entry no longer exists and cannot be
                // reselected.
                ReloadAccountBlockades(-1);

            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>
        /// Clears and rebinds the whole list from the AccountBlockades table, using
        /// IDAccountBlockade as the item value and Name as the shown text. -1 means that nothing is
        /// selected afterwards; any other value is searched for among the rebound items.
        /// </summary>
        private void ReloadAccountBlockades(int itemIdToBeSelected = -1)
        {
            lbBlockades.Items.Clear();
            db.BindListQ(lbBlockades,
              @"SELECT * FROM [dbo].[AccountBlockades]",
              "IDAccountBlockade", "Name");

            if (itemIdToBeSelected != -1)
                ListBoxHelper.SelectItemWithId(lbBlockades, itemIdToBeSelected);

        }

        #endregion

        #region eksportyimporty

        #region WczytajUstawieniaEksportow i WczytajUstawieniaEksportow


        /// <summary>
        /// Opens an empty template editor; only when it closes with OK is the row with the returned
        /// TemplateID selected in the grid.
        /// </summary>
        private void gtEMailTemplates_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            frmMailTemplate frmTemplate = new frmMailTemplate();
            if (frmTemplate.ShowDialog(this) == DialogResult.OK)
                dgEMailTemplates.SelectRowWithID(frmTemplate.TemplateID);
        }

        private void gtEMailTemplates_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // GetSelectedRowID gives -1 when no row is selected, and then nothing is deleted.
            int templateID = dgEMailTemplates.GetSelectedRowID();
            if (templateID == -1)
                return;
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć wybrany szablon?") != DialogResult.Yes)
                return;
            try
            {
                EMailTemplatesDAO.Instance.Delete(templateID);
                // After a delete the grid reloads in place, staying on the current page with no
                // row selected.
                dgEMailTemplates.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void gtEMailTemplates_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            int templateID = dgEMailTemplates.GetSelectedRowID();
            if (templateID == -1)
                return;
            frmMailTemplate frmTemplate = new frmMailTemplate(templateID);
            if (frmTemplate.ShowDialog(this) == DialogResult.OK)
                dgEMailTemplates.SelectRowWithID(frmTemplate.TemplateID);
        }
        #endregion
        #endregion

        /// <summary>
        /// Tests the SMTP settings in two stages: first a connection to the server and port, then
        /// sending a test message with the sender, login, password and SSL flag. Each failed stage
        /// marks the fields likely to be wrong and returns early. For example, port text "abc"
        /// fails TryParse, so txtPort is marked and no network call is made.
        /// </summary>
        private void btnTestSmtpConnection_Click(object sender, EventArgs e)
        {
           
            int port = 0;
            // Markers left by an earlier test are removed, so only the fields of the current
            // failure stay marked.
            errorProvider.Clear();
            if (!Int32.TryParse(txtPort.Text, out port))
            {
                errorProvider.SetError(txtPort, T.R("Niepoprawny numer portu"));
                MsgBox.ShowWarning("Niepoprawny numer portu");
                return;
            }
            // Only ports 587 and 465 trigger the prompt, and only while SSL is off; port 25 or any
            // other number goes straight to the test with the checkbox unchanged.
            if (port == 587 || port == 465)
            {
                if (!chkSSL.Checked
                    && MsgBox.ShowQuestion("Uwaga: wybrany port @1 sugeruje połączenie z usługą SMTP w trybie aktywnego szyfrowania. Czy chcesz włączyć szyfrowanie dla tego połączenia?", port) == DialogResult.Yes)
                {
                    chkSSL.Checked = true;
                }
            }

            // The wait cursor is reset in each failure branch before its message box, and again in
            // finally so that an exception thrown by the helpers also restores it.
            Cursor = Cursors.WaitCursor;
            try
            {
                string error;
                // On failure the out parameter carries the error detail that is inserted into the
                // warning.
                if (!SmtpHelper.TestConnection(txtServerAddress.Text, port, out error))
                {

                    Cursor = Cursors.Default;
                    errorProvider.SetError(txtServerAddress, T.R("Sprawdź poprawność adresu serwera."));
                    errorProvider.SetError(txtPort, T.R("Sprawdź nr portu. Najczęściej stosowane to: 587, 465, 25"));
                    MsgBox.ShowWarning("Brak połączenia z serwerem SMTP. Upewnij się że adres serwera oraz numer portu są poprawne. \n Szczegóły błędu: @1", error);
                    return;
                }
                // This stage is reached only after the plain connection test has succeeded.
                if (
                    !SmtpHelper.TestSendMail(txtEmailSender.Text, txtLogin.Text, txtPassword.Text, txtServerAddress.Text,
                        port, chkSSL.Checked, out error))
                {
                    Cursor = Cursors.Default;
                    string messageToShow = T.R("Wysyłanie wiadomości testowej nie powiodło się.") + Environment.NewLine +
                                           T.R("Upewnij się że login, hasło oraz nazwa nadawcy są poprawne.") + Environment.NewLine+Environment.NewLine
                                           + T.R("Szczegóły błędu: ")+error;

                    errorProvider.SetError(txtEmailSender, T.R("Sprawdź poprawność adresu e-mail"));
                    errorProvider.SetError(txtLogin, T.R("Sprawdź poprawność loginu. Niektóre serwery wymagają podania pełnej nazwy login@domena.com inne wymagają podania samego loginu"));
                    errorProvider.SetError(txtPassword, T.R("Upewnij się że podane hasło jest prawidłowe. Wielkość liter ma znaczenie!"));

                    MsgBox.ShowWarning(messageToShow);
                    return;
                }
                Cursor = Cursors.Default;
                MsgBox.ShowInfo("Połączenie OK. Wysłano wiadomość testową.");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #region ustawienia dokumentu
        /// <summary>
        /// The only rule checked is that an enabled lot-number generator needs a non-empty
        /// template; on failure the items tab is brought to front so the marked field is visible.
        /// </summary>
        private bool VerifyItemSettings()
        {
            if (chkGenerateLotNr.Checked)
            {
                if (Str.IsEmpty(txtLotNrTemplate.Text))
                {
                    tabMain.SelectedTab = tabItems;
                    errorProvider.SetError(txtLotNrTemplate, T.R("Pole nie może być puste."));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the item options into the controls. The lot-number group is enabled only when
        /// Ustawienia.Serie is set, and automatic serial numbers on PZ only when
        /// Ustawienia.NumerySeryjne is set.
        /// </summary>
        private void LoadItemSettings()
        {
            chkGenerateSeparateBarcodesForProducts.Checked = Ustawienia.GenerateSeparateBarcodesForProducts;

            chkItemBarcodeUniqueness.Checked = Ustawienia.ItemBarcodeUniqueness;

            chkBlockEmissionsOfReservedItems.Checked = Ustawienia.BlockEmissionsOfReservedItems;

            chkAutoAddItemsWhileImportDocs.Checked = Ustawienia.AutoAddItemsWhileImportDocs;

            chkIncludePriceListsWhileCopyingItem.Checked = Ustawienia.IncludePriceListsWhileCopyingItem;

            grpLotNr.Enabled = Ustawienia.Serie;
            chkRequireLotNr.Checked = Ustawienia.RequireLotNr;
            chkLotNrAsCombo.Checked = Ustawienia.LotNrAsCombo;
            // Set directly because assigning Checked raises CheckedChanged only when the value
            // actually changes, so the handler alone would not update the button for an unchanged
            // value.
            btnLotNrValues.Enabled = chkLotNrAsCombo.Checked;
            chkGenerateLotNr.Checked = Ustawienia.GenerateLotNumbers;
            txtLotNrTemplate.Enabled = Ustawienia.GenerateLotNumbers;
            txtLotNrTemplate.Text = Ustawienia.LotNumberPattern;

            chkHierarchicalItemGroups.Checked = Ustawienia.HierarchicalItemGroups;

            chkAutoGenerateSerialNumbersOnPZ.Checked = Ustawienia.AutoGenerateSerialNumbersOnPZ;
            chkAutoGenerateSerialNumbersOnPZ.Enabled = Ustawienia.NumerySeryjne;

            // -1 stands for "no fixed barcode length". For any other stored value the checkbox is
            // checked and the number copied; the NumericUpDown throws if that value lies outside
            // its Minimum..Maximum. When the value is -1 the number field keeps whatever value it
            // already had.
            chkItemBarcodeGeneratedLength.Checked = Ustawienia.ItemBarcodeGeneratedLength != -1;
            if (chkItemBarcodeGeneratedLength.Checked)
            {
                numItemBarcodeGeneratedLength.Value = Ustawienia.ItemBarcodeGeneratedLength;
            }
        }

        /// <summary>
        /// Writes every item option back to Ustawienia and persists it. Two keys differ from their
        /// property names: LotNrAsCombo is stored as "SeriesAsCombo" and RequireLotNr as
        /// "RequireSeries"; the strings passed here are the keys written.
        /// </summary>
        private void SaveItemSettings()
        {
            Ustawienia.GenerateSeparateBarcodesForProducts = chkGenerateSeparateBarcodesForProducts.Checked;
            ZapiszUstawienieCached(Ustawienia.GenerateSeparateBarcodesForProducts, "GenerateSeparateBarcodesForProducts");

            Ustawienia.ItemBarcodeUniqueness = chkItemBarcodeUniqueness.Checked;
            ZapiszUstawienieCached(Ustawienia.ItemBarcodeUniqueness, "ItemBarcodeUniqueness");

            Ustawienia.BlockEmissionsOfReservedItems = chkBlockEmissionsOfReservedItems.Checked;
            ZapiszUstawienieCached(Ustawienia.BlockEmissionsOfReservedItems, "BlockEmissionsOfReservedItems");

            Ustawienia.AutoAddItemsWhileImportDocs = chkAutoAddItemsWhileImportDocs.Checked;
            ZapiszUstawienieCached(Ustawienia.AutoAddItemsWhileImportDocs, "AutoAddItemsWhileImportDocs");

            Ustawienia.IncludePriceListsWhileCopyingItem = chkIncludePriceListsWhileCopyingItem.Checked;
            ZapiszUstawienieCached(Ustawienia.IncludePriceListsWhileCopyingItem, "IncludePriceListsWhileCopyingItem");

            Ustawienia.LotNrAsCombo = chkLotNrAsCombo.Checked;
            ZapiszUstawienieCached(Ustawienia.LotNrAsCombo, "SeriesAsCombo");
            Ustawienia.RequireLotNr = chkRequireLotNr.Checked;
            ZapiszUstawienieCached(Ustawienia.RequireLotNr, "RequireSeries");

            // Compared before the assignment below, since afterwards both sides would be equal; a
            // change of the group mode sets m_closeAllWindows.
            if (Ustawienia.HierarchicalItemGroups != chkHierarchicalItemGroups.Checked)
            {
                m_closeAllWindows = true;
            }
            Ustawienia.HierarchicalItemGroups = chkHierarchicalItemGroups.Checked;
            ZapiszUstawienieCached(Ustawienia.HierarchicalItemGroups, "HierarchicalItemGroups");

            Ustawienia.AutoGenerateSerialNumbersOnPZ = chkAutoGenerateSerialNumbersOnPZ.Checked;
            ZapiszUstawienieCached(Ustawienia.AutoGenerateSerialNumbersOnPZ, "AutoGenerateSerialNumbersOnPZ");

            Ustawienia.LotNumberPattern = txtLotNrTemplate.Text;
            ZapiszUstawienieCached(Ustawienia.LotNumberPattern, "LotNumberPattern");
            Ustawienia.GenerateLotNumbers = chkGenerateLotNr.Checked;
            ZapiszUstawienieCached(Ustawienia.GenerateLotNumbers, "GenerateLotNumbers");

            // Mirrors LoadItemSettings: unchecked is saved as -1, so the next load leaves the
            // checkbox unchecked; checked saves the number, e.g. 13.
            if (chkItemBarcodeGeneratedLength.Checked)
            {
                Ustawienia.ItemBarcodeGeneratedLength = (int)numItemBarcodeGeneratedLength.Value;
            }
            else
            {
                Ustawienia.ItemBarcodeGeneratedLength = -1;
            }
            ZapiszUstawienieCached(Ustawienia.ItemBarcodeGeneratedLength, "ItemBarcodeGeneratedLength");
        }

        /// <summary>
        /// Opens the editor for the values offered when lot numbers are chosen from a combo box,
        /// backed by LotNrValues with IDLotNrValue and LotNrValue as its columns.
        /// </summary>
        private void btnLotNrValues_Click(object sender, EventArgs e)
        {
            frmComboItemsEdit frm = new frmComboItemsEdit(T.R("Dostępne wartości numerów serii"),T.R("Wartość"), "LotNrValues", 50, "IDLotNrValue", "LotNrValue");
            frm.ShowDialog();
        }

        /// <summary>
        /// Choosing lot numbers from a list and generating them exclude each other: checking this
        /// box unchecks generation, which in turn disables the template box.
        /// </summary>
        private void chkLotNrAsCombo_CheckedChanged(object sender, EventArgs e)
        {
            btnLotNrValues.Enabled = chkLotNrAsCombo.Checked;
            if (chkLotNrAsCombo.Checked)
                chkGenerateLotNr.Checked = false;
        }

        /// <summary>
        /// The reverse of chkLotNrAsCombo_CheckedChanged: checking generation unchecks the combo
        /// option and so disables its values button.
        /// </summary>
        private void chkGenerateLotNr_CheckedChanged(object sender, EventArgs e)
        {
            txtLotNrTemplate.Enabled = chkGenerateLotNr.Checked;
            if (chkGenerateLotNr.Checked)
                chkLotNrAsCombo.Checked = false;
        }

        /// <summary>
        /// Only a CheckBox sender changes the group; its checked state enables or disables all
        /// lot-number controls together.
        /// </summary>
        private void ChkLotNr_Click(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                grpLotNr.Enabled = (sender as CheckBox).Checked;
            }
        }

        /// <summary>
        /// Typing '@' shows the list of template placeholders just below the text box for 5000 ms;
        /// any other key hides the hint at once.
        /// </summary>
        private void txtLotNrTemplate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '@')
            {
                string message = T.R("Możliwe wzorce numeracji:") + Environment.NewLine
                                 + T.R("@USER_NAME - nazwa użytkownika,") + Environment.NewLine
                                 + T.R("@USER_LOGIN - login użytkownika,") + Environment.NewLine
                                 + T.R("@COMPANY - nazwa konta firmowego.");
                toolTip1.Show(message, txtLotNrTemplate, new Point(0, txtLotNrTemplate.Height), 5000);
            }
            else
            { 
             toolTip1.Hide(txtLotNrTemplate);   
            }
        }

        private void chkArchiveXlsFilesAfterImport_CheckedChanged(object sender, EventArgs e)
        {
            txtArchiveXlsFilesDirName.Enabled = chkArchiveXlsFilesAfterImport.Checked;
        }

        private void chkSyncDb_CheckedChanged(object sender, EventArgs e)
        {
            txtSyncDbName.Enabled = chkSyncDb.Checked;
        }
        #endregion


        #region eksportyimporty
        #region praca w sieci
        /// <summary>
        /// Shows the network settings as a 300 by 300 QR code in a floating preview. In
        /// single-computer mode only a hint is set and no code is built. The preview is anchored at
        /// the picture's bottom-right corner in screen coordinates; past half the primary screen
        /// width it moves left by the picture width plus the bitmap width, e.g. X 1200 on a
        /// 1920-pixel screen becomes 1200 - (w + 300).
        /// </summary>
        private void picSettingsQR_MouseEnter(object sender, EventArgs e)
        {
            if (rdoSingle.Checked)
            {
                toolTip1.SetToolTip(picSettingsQR,
                    T.R("Aby wygenerować kod ustawień skonfiguruj komputer jako serwer."));
                return;
            }
            else
                toolTip1.SetToolTip(picSettingsQR, "");
            BarcodeWriter writer = QRUtils.GenerateBarcodeWriter(300, 300);
            Bitmap bmp = writer.Write(GenerateNetworkSettingsQRString());

            if (m_imgToolTip.Image != null)
                m_imgToolTip.Image.Dispose();
            // The bitmap from the writer becomes the preview image and is released on the next
            // mouse-enter.
            m_imgToolTip.Image = bmp;
            Point locationToShow = tabPracaWSieci.PointToScreen(picSettingsQR.Location + picSettingsQR.Size);
            if (locationToShow.X > Screen.PrimaryScreen.Bounds.Width/2)
            {
                locationToShow.X -= (picSettingsQR.Width + bmp.Width);
            }
            m_imgToolTip.Show(T.R("Ustawienia sieciowe SelvaRio"), this, this.PointToClient(locationToShow));
        }

        /// <summary>
        /// Builds six '|'-separated fields: server, login, password, database, port and instance.
        /// In server mode this computer's name and instance fields are used, otherwise the client
        /// fields, and an empty server name becomes Environment.MachineName. Login and password
        /// stay empty unless SQL authentication is chosen. Example: machine PC1, Windows
        /// authentication, database Baza, port 1433, instance I1 gives "PC1|||Baza|1433|I1".
        /// </summary>
        private string GenerateNetworkSettingsQRString()
        {
            string serverName = "";
            string serverInst = "";
            
            if (rdoServer.Checked)
            {
                serverInst = txtComputerInstance.Text;
                serverName = txtComputerName.Text;
            }
            else
            {
                serverInst = txtServerInst.Text;
                serverName = txtServer.Text;
            }

            if (Str.IsEmpty(serverName))
            {
                serverName = Environment.MachineName;
            }
            
            string pass = "";
            string login = "";
            if (rbSqlAuth.Checked)
            {
                pass = txtSqlPass.Text;
                login = txtSqlLogin.Text;
            }

            // The trace line holds the same fields, with the password replaced by a fixed mask.
            Trace.TraceInformation("Koduję ustawienia sieciowe: "+serverName+"|"+login+"|******PASS******|"+txtDbName.Text+"|"+numSqlPort.Text+"|"+serverInst);
            return serverName + "|" + login + "|" + pass + "|" + txtDbName.Text + "|" + numSqlPort.Text + "|" + serverInst;
        }

        private void KillSettingsQRTooltip()
        {
            m_imgToolTip.Hide(this);
        }

        private void picSettingsQR_MouseLeave(object sender, EventArgs e)
        {
            KillSettingsQRTooltip();
        }

        private void txtNetworkSettingsInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Return or Tab applies the pasted or scanned code at once.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                InputNetworkSettings();
            }
        }

        private void txtNetworkSettingsInput_Leave(object sender, EventArgs e)
        {
            // Leaving the box applies the code only when it holds non-blank text, so leaving an
            // empty box shows no warning.
            if (txtNetworkSettingsInput.Text.Trim().Length > 0)
            {
                InputNetworkSettings();
            }
        }

        /// <summary>
        /// The reverse of GenerateNetworkSettingsQRString. The text must split into exactly six
        /// parts with an integer port, otherwise a warning is shown and no control changes. A valid
        /// code switches the form to client mode and fills the client fields.
        /// </summary>
        private void InputNetworkSettings()
        {
            string[] parts = txtNetworkSettingsInput.Text.Split(new char[] { '|' });
            if (parts.Length != 6)
            {
                MsgBox.ShowWarning("Niepoprawny kod ustawień.");
                return;
            }
            int port = 0;
            if (!Int32.TryParse(parts[4],out port))
            {
                MsgBox.ShowWarning("Niepoprawny kod ustawień.");
                return;
            }
            rdoClient.Checked = true;
            txtServer.Text = parts[0];
            txtServerInst.Text = parts[5];
            txtDbName.Text = parts[3];
            numSqlPort.Value = port;
            txtSqlLogin.Text = parts[1];
            txtSqlPass.Text = parts[2];
            // SQL authentication is chosen when either login or password is non-empty; a code
            // built with Windows authentication has both fields empty, so it turns SQL
            // authentication off.
            if (!Str.IsEmpty(txtSqlLogin.Text) ||!Str.IsEmpty(txtSqlPass.Text))
            {
                rbSqlAuth.Checked = true;
            }
            else
            {
                rbSqlAuth.Checked = false;
            }

            // Checked only when there is a port and no instance name; "PC1|||Baza|1433|I1" leaves
            // it unchecked because the instance "I1" is present.
            chkSqlPort.Checked = !Str.IsEmpty(parts[4]) && Str.IsEmpty(parts[5]);
        }

        /// <summary>
        /// Acts only when a QR image exists from an earlier mouse-enter and the form is not in
        /// single-computer mode. A left click saves that bitmap as a JPEG and opens it; a right
        /// click opens the context menu at the click point.
        /// </summary>
        private void picSettingsQR_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_imgToolTip.Image == null || rdoSingle.Checked)
                return;
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    // Keeps only the base name of the generated temp file, adds ".jpg" so the file
                    // opens as an image, and places it in the temp folder.
                    string tempJpgFile = Path.GetFileNameWithoutExtension(FileUtils.GetTempFileName()) + ".jpg";
                    tempJpgFile = Path.Combine(Path.GetTempPath(), tempJpgFile);

                    m_imgToolTip.Image.Save(tempJpgFile, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // Registered in Program.TemporaryFiles; the file is not deleted here because
                    // the program started below may still be reading it.
                    Program.TemporaryFiles.Add(tempJpgFile);
                    System.Diagnostics.Process.Start(tempJpgFile);
                }
                catch (Exception ex)
                {
                    MsgBox.ShowWarning("Nie udało się otworzyć pliku: @1", ex.Message);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                ctxQRImage.Show(picSettingsQR.PointToScreen(e.Location));
            }
        }

        private void mnuCopyQRAsTextToClipboard_Click(object sender, EventArgs e)
        {
            // Rebuilt from the current controls, so the text can differ from the QR image if
            // fields changed since the last mouse-enter.
            string networkSettings = GenerateNetworkSettingsQRString();
            if (!Str.IsEmpty(networkSettings))
                Clipboard.SetText(networkSettings, TextDataFormat.Text);
        }

        #endregion


        #region pef
        /// <summary>
        /// Loads the PEF controls. rbPefExpert is checked only when the stored broker is PefExpert.
        /// The handler is called directly because setting Checked to an unchanged value raises no
        /// event, and the group's enabled state must still match.
        /// </summary>
        private void LoadPefSettings()
        {
            chkPEF.Checked = Ustawienia.UsePEF;
            txtPefLogin.Text = Ustawienia.PefLogin;
            txtPefPass.Text = Ustawienia.PefPass;
            numPefPopMsgTimeSpan.Value = Ustawienia.PefMsgCheckTimeSpan;
            chkUseTestPefServer.Checked = Ustawienia.PefUseTestServer;
            rbPefExpert.Checked = Ustawienia.PefBroker == PefBrokers.PefExpert;

            chkPEF_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Persists the PEF settings. The check interval goes through Ustawienia.Write and the
        /// other values through ZapiszUstawienie. Authorization is cleared when the test-server
        /// flag or the broker changes; both comparisons use the stored values, so they run before
        /// those values are overwritten.
        /// </summary>
        private void SavePefSettings()
        {
            Ustawienia.UsePEF = chkPEF.Checked;
            Ustawienia.ZapiszUstawienie(Ustawienia.UsePEF,"UsePEF");
            Ustawienia.PefLogin = txtPefLogin.Text;   
            Ustawienia.ZapiszUstawienie(Ustawienia.PefLogin,"PefLogin");
            Ustawienia.PefPass = txtPefPass.Text;
            Ustawienia.ZapiszUstawienie(Ustawienia.PefPass,"PefPass");
            Ustawienia.PefMsgCheckTimeSpan = (int) numPefPopMsgTimeSpan.Value;
            Ustawienia.Write("PefMsgCheckTimeSpan", Ustawienia.PefMsgCheckTimeSpan);
            if (Ustawienia.PefUseTestServer != chkUseTestPefServer.Checked)
            {
                PefService.Instance.ClearAuthorization();
            }
            Ustawienia.PefUseTestServer = chkUseTestPefServer.Checked;
            Ustawienia.ZapiszUstawienie(Ustawienia.PefUseTestServer,"PefUseTestServer");

            // Example: stored broker Infinite, user picks Expert, so true != false and the
            // authorization is cleared; an unchanged broker gives equal sides and keeps it.
            if ((Ustawienia.PefBroker == PefBrokers.Infinite) != rbPefInfinite.Checked)
            {
                PefService.Instance.ClearAuthorization();
            }

            if (rbPefExpert.Checked)
            {
                Ustawienia.PefBroker = PefBrokers.PefExpert;
            }
            else
            {
                Ustawienia.PefBroker = PefBrokers.Infinite;
            }

            // The broker is stored as its integer enum value.
            Ustawienia.Write("PefBroker", (int)Ustawienia.PefBroker);
        }

        /// <summary>
        /// Checks nothing while PEF is off. Otherwise login is checked before password, and only
        /// the first empty field is marked, with both tab levels switched to show it.
        /// </summary>
        private bool VerifyPefSettings()
        {
            if (!chkPEF.Checked)
                return true;
            if (Str.IsEmpty(txtPefLogin.Text))
            {
                tabMain.SelectedTab = tabEInvoices;
                tabsEInvoices.SelectedTab = tabPef;
                errorProvider.SetError(txtPefLogin, T.R("Pole nie może być puste."));
                return false;
            }
            if (Str.IsEmpty(txtPefPass.Text))
            {
                tabMain.SelectedTab = tabEInvoices;
                tabsEInvoices.SelectedTab = tabPef;
                errorProvider.SetError(txtPefPass, T.R("Pole nie może być puste."));
                return false;
            }
            return true;
        }
        #endregion

        

        private void chkPEF_CheckedChanged(object sender, EventArgs e)
        {
            grpPEF.Enabled = chkPEF.Checked;
        }



        #endregion

        /// <summary>
        /// The four optimization options are enabled only while the main option is checked. The
        /// row-limit number also needs its own checkbox, so unchecking the main option disables the
        /// number even if row limit stays checked.
        /// </summary>
        private void chkOptimizeSelvaRio_CheckedChanged(object sender, EventArgs e)
        {
            chkOptimizeRowLimit.Enabled = chkOptimizeHideColumns.Enabled = chkOptimizeForcePaging.Enabled =
                chkBlockDgcReloadOnTabChange.Enabled = chkOptimizeSelvaRio.Checked;
            numOptimizeRowLimit.Enabled = chkOptimizeRowLimit.Checked && chkOptimizeRowLimit.Enabled;
        }

        private void chkOptimizeRowLimit_CheckedChanged(object sender, EventArgs e)
        {
            numOptimizeRowLimit.Enabled = chkOptimizeRowLimit.Checked;
        }

        /// <summary>
        /// The test flag wins over the demo flag, and production is chosen when neither is set; if
        /// both are stored true, the test server button is checked.
        /// </summary>
        private void LoadKsefSettings()
        {
            chkKSEF.Checked = Ustawienia.UseKsef;
            txtKsefToken.Text = Ustawienia.KsefToken;
            if (Ustawienia.KsefUseTestServer)
            {
                rbKsefTest.Checked = true;
            }
            else if (Ustawienia.KsefUseDemoServer)
            {
                rbKsefDemo.Checked = true;
            }
            else
            {
                rbKsefProd.Checked = true;
            }

            chkKSEF_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs only when KSeF is on. KSeF cannot be active together with PEF, and the token must
        /// be non-empty and match exactly 64 characters of 0-9 or uppercase A-F. A 63-character
        /// token or one with a lowercase "a" is rejected. Choosing production while demo or test
        /// invoices exist asks the user, and a No answer stops the save.
        /// </summary>
        private bool VerifyKsefSettings()
        {
            if (!chkKSEF.Checked)
                return true;
            if (chkPEF.Checked)
            {
                tabMain.SelectedTab = tabEInvoices;
                tabsEInvoices.SelectedTab = tabKsef;
                errorProvider.SetError(chkKSEF, T.R("Aktywny może być tylko jeden system e-Faktur"));
                return false;
            }
            if (Str.IsEmpty(txtKsefToken.Text))
            {
                tabMain.SelectedTab = tabEInvoices;
                tabsEInvoices.SelectedTab = tabKsef;
                errorProvider.SetError(txtKsefToken, T.R("Pole nie może być puste."));
                return false;
            }
            if (!new Regex("^[0-9A-F]{64}$").IsMatch(txtKsefToken.Text))
            {
                tabMain.SelectedTab = tabEInvoices;
                tabsEInvoices.SelectedTab = tabKsef;
                errorProvider.SetError(txtKsefToken, T.R("Niepoprawny token."));
                return false;
            }
            if (rbKsefProd.Checked && KsefUtils.ExistDemoOrTestKsefInvoices() && MsgBox.ShowQuestion("Uwaga: będziesz się łączył z produkcyjnym środowiskiem KSeF. Adnotacje faktur dotyczące wysyłki do środowiska KSeF testowego i demonstracyjnego zostaną wyczyszczone. Czy chcesz kontynuować?") == DialogResult.No)
                return false;
            return true;
        }

        /// <summary>
        /// Persists the KSeF settings. Switching to production removes the demo and test invoice
        /// annotations, which VerifyKsefSettings has already asked about.
        /// KsefService.ClearInstances runs last, after every value above has been stored.
        /// </summary>
        private void SaveKsefSettings()
        {
            Ustawienia.UseKsef = chkKSEF.Checked;
            Ustawienia.ZapiszUstawienie(Ustawienia.UseKsef,"UseKsef");
            Ustawienia.KsefToken = txtKsefToken.Text;   
            Ustawienia.ZapiszUstawienie(Ustawienia.KsefToken,"KsefToken");
            if (rbKsefProd.Checked && KsefUtils.ExistDemoOrTestKsefInvoices())
            {
                KsefUtils.ClearDemoOrTestKsefInvoicesInfo();
            }
            Ustawienia.KsefUseTestServer = rbKsefTest.Checked;
            Ustawienia.ZapiszUstawienie(Ustawienia.KsefUseTestServer,"KsefUseTestServer");
            Ustawienia.KsefUseDemoServer = rbKsefDemo.Checked;
            Ustawienia.ZapiszUstawienie(Ustawienia.KsefUseDemoServer,"KsefUseDemoServer");
            KsefService.ClearInstances();
        }

        /// <summary>
        /// Opens the KSeF mapping dialog modally; its result is not used.
        /// </summary>
        private void btnKsefMapping_Click(object sender, EventArgs e)
        {
            new magazyn.Forms.KSeF.frmKsefMapping().ShowDialog();
        }

        /// <summary>
        /// The whole KSeF group follows the checkbox; LoadKsefSettings calls this directly so that
        /// the group's state is set even when Checked did not change.
        /// </summary>
        private void chkKSEF_CheckedChanged(object sender, EventArgs e)
        {
            grpKsef.Enabled = chkKSEF.Checked;
        }
    }
}
