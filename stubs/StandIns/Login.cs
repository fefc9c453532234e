// Stand-in for the sign-in library (namespace Lorlalia.Login), which cannot be had here. It is not a
// sign-in service: it asks for a name and a password and looks the name up among the service workers
// of the given server and catalog. It keeps no store of passwords to check against; the password only
// goes to the server as the password of the login.
namespace Lorlalia.Login
{
    using System;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    public class CheckUser
    {
        /// <summary>
        /// Returns the id of the worker whose name was typed, or 0 for an unknown name, a cancelled
        /// dialog or a failed connection.
        /// </summary>
        public int Check(string serverName, string catalogName)
        {
            string name;
            string password;
            using (Form form = new Form())
            {
                TextBox nameBox = new TextBox { Name = "NameBox", Location = new Point(90, 12), Width = 180 };
                TextBox passwordBox = new TextBox { Name = "PasswordBox", Location = new Point(90, 40), Width = 180, UseSystemPasswordChar = true };
                Button okButton = new Button { Text = "OK", Location = new Point(114, 72), DialogResult = DialogResult.OK };
                Button cancelButton = new Button { Text = "Mégse", Location = new Point(195, 72), DialogResult = DialogResult.Cancel };
                form.Text = "Bejelentkezés";
                form.ClientSize = new Size(282, 108);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Controls.AddRange(new Control[]
                {
                    new Label { Text = "Név:", Location = new Point(12, 15), AutoSize = true }, nameBox,
                    new Label { Text = "Jelszó:", Location = new Point(12, 43), AutoSize = true }, passwordBox,
                    okButton, cancelButton,
                });
                form.AcceptButton = okButton;
                form.CancelButton = cancelButton;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return 0;
                }

                name = nameBox.Text;
                password = passwordBox.Text;
            }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
            {
                DataSource = serverName,
                InitialCatalog = catalogName,
                UserID = name,
                Password = password,
            };
            try
            {
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                using (SqlCommand command = new SqlCommand("SELECT Id FROM [dbo].[ServiceWorker] WHERE Name = @Name", connection))
                {
                    command.Parameters.AddWithValue("@Name", name);
                    connection.Open();
                    object id = command.ExecuteScalar();
                    return id == null ? 0 : Convert.ToInt32(id);
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
