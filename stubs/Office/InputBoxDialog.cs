// Stand-in for Excel's InputBox with Type 8: a small dialog that asks for a cell address.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel
{
    public class InputBoxDialog : Form
    {
        private readonly TextBox txtAddress = new TextBox();

        private InputBoxDialog(string prompt, string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 100);
            Label lblPrompt = new Label { Text = prompt, Location = new Point(10, 10), AutoSize = true };
            txtAddress.Location = new Point(10, 35);
            txtAddress.Width = 280;
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 65) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 65) };
            Controls.AddRange(new Control[] { lblPrompt, txtAddress, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The address typed, or null when the dialog is cancelled.
        /// </summary>
        public static string Ask(string prompt, string title)
        {
            using (InputBoxDialog dlg = new InputBoxDialog(prompt, title))
            {
                // Gives the trimmed text, unchecked, or null on cancel; Excel's InputBox with Type
                // 8 returns a Range and gives False on cancel.
                return dlg.ShowDialog() == DialogResult.OK ? dlg.txtAddress.Text.Trim() : null;
            }
        }
    }
}
