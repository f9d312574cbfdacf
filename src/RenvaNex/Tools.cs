/*
 * Builds small modal input dialogs in code. Each method lays out a fixed-size form with a prompt,
 * a text box pre-filled from input and OK and Cancel buttons, and the second method adds a
 * drop-down list. Whichever button closes the form, the edited text, and in the second method the
 * selected index, are written back through the ref parameters, and the dialog result is returned
 * so the caller can decide whether to use them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace RenvaNex
{
    public class Tools
    {
        public static DialogResult ShowTextInputDialog(string title, ref string input)
        {
            // The client area is 250 by 90. Controls sit at a 5 px margin and span the width minus
            // 10, and the 75 px buttons sit at x = 250 - 160 = 90 and x = 250 - 80 = 170, which
            // leaves 5 px after Cancel.
            Size size = new Size(250, 90);
            Form inputBox = new Form();
            inputBox.FormBorderStyle = FormBorderStyle.FixedDialog;
            inputBox.ClientSize = size;
            inputBox.Text = Application.ProductName;
            inputBox.MinimizeBox = false;
            inputBox.MaximizeBox = false;
            inputBox.StartPosition = FormStartPosition.CenterParent;

            System.Windows.Forms.Label label = new Label();
            label.Size = new Size(size.Width - 10, 13);
            label.Location = new System.Drawing.Point(5, 5);
            label.Text = title;
            inputBox.Controls.Add(label);

            TextBox textBox = new TextBox();
            textBox.Size = new Size(size.Width - 10, 23);
            textBox.Location = new System.Drawing.Point(5, 23);
            textBox.Text = input;
            inputBox.Controls.Add(textBox);

            Button okButton = new Button();
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.Text = "&OK";
            okButton.Location = new System.Drawing.Point(size.Width - 80 - 80, 59);
            inputBox.Controls.Add(okButton);

            Button cancelButton = new Button();
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.Text = "&Cancel";
            cancelButton.Location = new System.Drawing.Point(size.Width - 80, 59);
            inputBox.Controls.Add(cancelButton);

            // Enter presses OK and Escape presses Cancel, and each button's DialogResult closes
            // the form and becomes the value returned by ShowDialog.
            inputBox.AcceptButton = okButton;
            inputBox.CancelButton = cancelButton;
            DialogResult dlgResult = inputBox.ShowDialog();
            // The text is copied back even after Cancel, so callers rely on the returned result to
            // ignore it.
            input = textBox.Text;
            // A form shown with ShowDialog is not disposed when it closes.
            inputBox.Dispose();
            return dlgResult;
        }

        public static DialogResult ShowTextInputAndSelectDialog(string title, string[] items, ref string input, ref int selection)
        {
            // The form is 25 px taller than the text-only dialog to fit the drop-down row at y =
            // 46, which moves the buttons from y = 59 to y = 82.
            Size size = new Size(250, 115);
            Form inputBox = new Form();

            inputBox.FormBorderStyle = FormBorderStyle.FixedDialog;
            inputBox.ClientSize = size;
            inputBox.Text = Application.ProductName;
            inputBox.MinimizeBox = false;
            inputBox.MaximizeBox = false;
            inputBox.StartPosition = FormStartPosition.CenterParent;

            Label label = new Label();
            label.Size = new Size(size.Width - 10, 13);
            label.Location = new System.Drawing.Point(5, 5);
            label.Text = title;
            inputBox.Controls.Add(label);

            TextBox textBox = new TextBox();
            textBox.Size = new Size(size.Width - 10, 23);
            textBox.Location = new System.Drawing.Point(5, 23);
            textBox.Text = input;
            inputBox.Controls.Add(textBox);

            ComboBox comboBox = new ComboBox();
            comboBox.Size = new Size(size.Width - 10, 23);
            comboBox.Location = new System.Drawing.Point(5, 46);
            // DropDownList limits the choice to the given items, and its text cannot be typed.
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Items.AddRange(items);
            // selection must be -1, meaning nothing is selected, or a valid index into items; any
            // other value makes this assignment throw ArgumentOutOfRangeException.
            comboBox.SelectedIndex = selection;
            inputBox.Controls.Add(comboBox);
            
            Button okButton = new Button();
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.Text = "&OK";
            okButton.Location = new System.Drawing.Point(size.Width - 80 - 80, 82);
            inputBox.Controls.Add(okButton);

            Button cancelButton = new Button();
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.Text = "&Cancel";
            cancelButton.Location = new System.Drawing.Point(size.Width - 80, 82);
            inputBox.Controls.Add(cancelButton);

            inputBox.AcceptButton = okButton;
            inputBox.CancelButton = cancelButton;
            DialogResult dlgResult = inputBox.ShowDialog();
            input = textBox.Text;
            // The index is copied back even after Cancel, and it is -1 only when selection came in
            // as -1 and the user picked nothing.
            selection = comboBox.SelectedIndex;
            inputBox.Dispose();
            return dlgResult;
        }
    }
}
