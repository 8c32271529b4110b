/*
 * A settings panel whose grid is filled through AddAccount and read back through GetAllAcounts as
 * Account rows, each of which ToICUUserAccount turns into the gateway's own account type.
 * AddAccount checks each new name against what GetAllAcounts reads from the grid, so rows typed in
 * by hand count as duplicates too. The administrator password box is separate and is read as
 * typed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TurboVUi;

namespace ICU
{
    /// <summary>
    /// Edits the gateway's read-only logins (a user and password a row; the empty last row adds
    /// one) and takes a new administrator password.
    /// </summary>
    public class AccountsCtrl : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly TextBox adminPasswordTxt = new TextBox();

        /// <summary>
        /// One row of the list.
        /// </summary>
        public class Account
        {
            public string User;
            public string Password;

            public ICUUserAccount ToICUUserAccount()
            {
                return new ICUUserAccount { User = User, Pass = Password };
            }
        }

        public AccountsCtrl()
        {
            Label adminLabel = new Label();
            adminLabel.Text = "New administrator password (blank keeps the current one):";
            adminLabel.AutoSize = true;
            adminLabel.Location = new Point(0, 3);
            adminPasswordTxt.Location = new Point(330, 0);
            adminPasswordTxt.Width = 160;
            adminPasswordTxt.UseSystemPasswordChar = true;

            grid.Location = new Point(0, 30);
            // Width and Height are still the control's starting size here; the four-side anchor
            // then keeps the grid 30 px below the top as the control resizes.
            grid.Size = new Size(Width, Height - 30);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.Columns.Add("user", "User");
            grid.Columns.Add("password", "Password");
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.AddRange(new Control[] { adminLabel, adminPasswordTxt, grid });
        }

        public string AdminPassword
        {
            get { return adminPasswordTxt.Text; }
        }

        public void ClearAccounts()
        {
            grid.Rows.Clear();
        }

        /// <summary>
        /// Throws ArgumentException for a blank or repeated user name.
        /// </summary>
        public void AddAccount(string user, string password)
        {
            // Stored names are compared after trimming, so adding "bob" when a row holds " bob "
            // throws.
            if (String.IsNullOrWhiteSpace(user) || GetAllAcounts().Exists(account => account.User == user))
            {
                throw new ArgumentException("Blank or repeated user name: " + user);
            }
            grid.Rows.Add(user, password);
        }

        /// <summary>
        /// The rows with a user name, in list order.
        /// </summary>
        public List<Account> GetAllAcounts()
        {
            List<Account> accounts = new List<Account>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Convert.ToString gives an empty string for an empty cell, so Trim never sees
                // null.
                string user = Convert.ToString(row.Cells[0].Value).Trim();
                // The new-row placeholder is skipped even if text has been typed into it.
                if (!row.IsNewRow && user != "")
                {
                    // The password is kept untrimmed, unlike the user name.
                    accounts.Add(new Account { User = user, Password = Convert.ToString(row.Cells[1].Value) });
                }
            }
            return accounts;
        }
    }
}
