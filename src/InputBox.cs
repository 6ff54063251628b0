/*
 * Shows a modal prompt with one text box and OK/Cancel buttons, and returns the button's
 * DialogResult. An optional validation delegate can keep the dialog open on OK by returning a
 * non-empty error message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using magazyn;

public class InputBox
{    
    public static DialogResult Show(string title, string promptText, ref string value)
    {
        // A null validation means no FormClosing handler is attached, so OK always closes.
        return Show(title, promptText, ref value, null);
    }


    public static DialogResult Show(string title, string promptText, ref string value, InputBoxValidation validation)
    {
        Form form = new Form();
        Label label = new Label();
        TextBox textBox = new TextBox();
        Button buttonOk = new Button();
        Button buttonCancel = new Button();

        form.Text = title;
        label.Text = promptText;
        textBox.Text = value;

        buttonOk.Text = "OK";
        buttonCancel.Text = "&Anuluj";
        buttonOk.DialogResult = DialogResult.OK;
        buttonCancel.DialogResult = DialogResult.Cancel;

        label.SetBounds(9, 20, 372, 13);
        textBox.SetBounds(12, 36, 372, 20);
        buttonOk.SetBounds(228, 72, 75, 23);
        buttonCancel.SetBounds(309, 72, 75, 23);

        label.AutoSize = true;
        textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
        buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        form.ClientSize = new Size(396, 107);

        form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
        // Widens the form to fit the label, never below 300; for example, a label ending at 450
        // gives a width of 460.
        form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
        form.FormBorderStyle = FormBorderStyle.FixedDialog;
        form.StartPosition = FormStartPosition.CenterScreen;
        form.MinimizeBox = false;
        form.MaximizeBox = false;
        form.AcceptButton = buttonOk;
        form.CancelButton = buttonCancel;
                                
        if(validation != null)
            form.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if(form.DialogResult == DialogResult.OK)
                {
                    string errorMsg = validation(textBox.Text);              
                    // The assignment sets Cancel; any non-empty message keeps the dialog open,
                    // shows the error and refocuses the box.
                    if ( e.Cancel = (errorMsg != "") )
                    {
                        MessageBox.Show(form, errorMsg, T.R("Błąd wartości"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        textBox.Focus();
                    }
                }
            };

        DialogResult dialogResult = form.ShowDialog();
        // The text is copied back whatever the result, so callers must check for OK before
        // trusting value.
        value = textBox.Text;
        return dialogResult;
    }
}
