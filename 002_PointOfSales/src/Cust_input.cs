/*
 * Shows a modal dialog that asks for a customer name and a phone number, and checks both while the
 * dialog closes. When the details pass, it writes them to the open Form1 and calls its
 * print_insert. The checks run inside the FormClosing handler. They clear a name holding anything
 * but letters or spaces, block the close on an empty name or a phone that is not exactly 10
 * characters, and trim a phone holding a non-digit. Cancel either runs the same checks (when
 * Class1.cust_det is 2, 3 or 4) or sends "0" for both fields.
 */
using Advance_Credit_Order;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Drawing.Printing;

namespace PointOfSales
{
    class cust_input
    {
        /// <summary>
        /// Each call builds a new dialog and blocks in ShowDialog until the closing handler lets it
        /// close. Nothing is returned: the outcome reaches the caller only through the fields set
        /// on Form1 and the print_insert call.
        /// </summary>
        public void cust_input_panel()
        {

            // Looked up by form name. A form named Form1 must be open, because every path that
            // lets the dialog close writes to frm.
            Form1 frm = (Form1)Application.OpenForms["Form1"];
            Form form = new Form();
            form.BackColor = Color.LightGray;
            Label customername = new Label();
            Label customerphone = new Label();
            TextBox custtextnamebox = new TextBox();
            TextBox custtextphonebox = new TextBox();
            Button ok = new Button();
            Button cancel = new Button();

            form.Text = "Customer Details";
            customername.Text = "Customer Name";
            customerphone.Text = "Customer Phone";
            custtextnamebox.Text = "";
            custtextphonebox.Text = "";
            ok.Text = "OK";
            cancel.Text = "Cancel";

            // Specify the dialog result of OK and Cancel button.
            // This means if user clicks on OK button, the dialog result will be set
            // to OK
            ok.DialogResult = DialogResult.OK;

            // Similarly if user clicks on Cancel button, the dialog result will bes et
            // to Cancel
            cancel.DialogResult = DialogResult.Cancel;

            ok.BackColor = Color.LightGreen;
            cancel.BackColor = Color.Red;

            customername.SetBounds(9, 20, 372, 10);
            custtextnamebox.SetBounds(12, 36, 372, 30);
            customerphone.SetBounds(9, 70, 372, 10);
            custtextphonebox.SetBounds(12, 85, 372, 30);
            // Typing stops at 10 characters, so the closing check for exactly 10 mostly catches
            // numbers that are too short.
            custtextphonebox.MaxLength = 10;
            custtextnamebox.Font = new Font("Microsoft Sans Serif", 14.5f);
            custtextphonebox.Font = new Font("Microsoft Sans Serif", 14.5f);
            ok.SetBounds(228, 122, 75, 40);
            cancel.SetBounds(309, 122, 75, 40);

            customername.AutoSize = true;
            customername.ForeColor = Color.White;
            custtextnamebox.Anchor = custtextnamebox.Anchor | AnchorStyles.Right;

            customerphone.AutoSize = true;
            customerphone.ForeColor = Color.White;
            custtextphonebox.Anchor = custtextphonebox.Anchor | AnchorStyles.Right;
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 170);
            form.Controls.AddRange(new Control[] { customername, custtextnamebox, customerphone, custtextphonebox, ok, cancel });
            // Widens the dialog past 396 only if the name label's right edge plus a 10 margin goes
            // beyond it. With AutoSize on, the label's width follows its text.
            form.ClientSize = new Size(Math.Max(396, customername.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.BackColor = Color.DimGray;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;


            // Enter acts as OK and Escape as Cancel, so both keys run the same closing checks as
            // the buttons.
            form.AcceptButton = ok;
            form.CancelButton = cancel;

            

            // Runs after a button has set DialogResult. Setting f.Cancel keeps the dialog open so
            // the entry can be corrected; only a path that leaves it false lets ShowDialog return.
            form.FormClosing += (sender1, f) => {

                if (form.DialogResult == DialogResult.OK)
                {

                    // Any character other than a letter or space clears the whole name, so "Ann2"
                    // becomes empty and the next check reports a missing name.
                    if (System.Text.RegularExpressions.Regex.IsMatch(custtextnamebox.Text, "[^a-zA-Z ]"))
                    {
                        custtextnamebox.Text = "";
                    }
                    if (custtextphonebox.TextLength != 10 || custtextnamebox.Text == "")
                    {


                        // The name is checked first, so when both fields are wrong only the name
                        // message shows; the phone message comes on the next try.
                        if (custtextnamebox.Text == "")
                        {


                            f.Cancel = true;
                            MessageBox.Show("Enter a customer name to continue");
                            custtextnamebox.Focus();



                        }
                        else if (custtextphonebox.TextLength != 10)
                        {

                            string validstate = "invalid";

                            // validstate is always non-empty here, so the close is blocked
                            // whenever the phone is not 10 characters long.
                            f.Cancel = validstate != "";

                            if (f.Cancel == true)
                            {

                                MessageBox.Show("Enter a valid mobile number to continue");
                                custtextphonebox.Focus();



                            }
                            else
                            {
                            }
                        }


                    }
                    else
                    {
                        // Reached only with a 10-character phone and a non-empty name. A non-digit
                        // blocks the close and drops the last character, so "98765abc12" becomes
                        // "98765abc1", and the next OK reports an invalid mobile number.
                        if (System.Text.RegularExpressions.Regex.IsMatch(custtextphonebox.Text, "[^0-9]"))
                        {
                            f.Cancel = true;
                            custtextphonebox.Text = custtextphonebox.Text.Remove(custtextphonebox.Text.Length - 1);


                        }
                        else
                        {

                            // print_insert is called only after both checks pass, with the name
                            // and phone already stored on Form1.
                            frm.c_name = custtextnamebox.Text;
                            frm.c_phone = custtextphonebox.Text;
                            frm.print_insert();

                        }
                    }

                }
                else if (form.DialogResult == DialogResult.Cancel)
                {

                    // When Class1.cust_det is 2, 3 or 4, Cancel does not skip the details: the
                    // same checks as for OK run, and a valid entry goes to Form1 the same way.
                    // Closing with the title bar button also lands here, since a modal form closed
                    // that way gets DialogResult.Cancel.
                    if (Class1.cust_det == 2 || Class1.cust_det == 3 || Class1.cust_det == 4)
                    {

                        if (System.Text.RegularExpressions.Regex.IsMatch(custtextnamebox.Text, "[^a-zA-Z ]"))
                        {
                            custtextnamebox.Text = "";
                        }
                        if (custtextphonebox.TextLength != 10 || custtextnamebox.Text == "")
                        {


                            if (custtextnamebox.Text == "")
                            {


                                f.Cancel = true;
                                MessageBox.Show("Enter a customer name to continue");
                                custtextnamebox.Focus();



                            }
                            else if (custtextphonebox.TextLength != 10)
                            {

                                string validstate = "invalid";

                                f.Cancel = validstate != "";

                                if (f.Cancel == true)
                                {

                                    MessageBox.Show("Enter a valid mobile number to continue");
                                    custtextphonebox.Focus();



                                }
                                else
                                {
                                }
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                            if (System.Text.RegularExpressions.Regex.IsMatch(custtextphonebox.Text, "[^0-9]"))
                            {
                                f.Cancel = true;
                                custtextphonebox.Text = custtextphonebox.Text.Remove(custtextphonebox.Text.Length - 1);


                            }
                            else
                            {

                                frm.c_name = custtextnamebox.Text;
                                frm.c_phone = custtextphonebox.Text;
                                frm.print_insert();

                            }
                        }

                    }
                    else
                    {

                        // For any other cust_det value the dialog closes at once. Form1 gets "0"
                        // as both name and phone and owner_sms set to 1 before print_insert runs.
                        frm.c_name = "0";
                        frm.c_phone = "0";
                        frm.owner_sms = 1;
                        frm.print_insert();


                    }


                }

            };

            // Blocks until the closing handler allows the close. The returned result is not read,
            // because the handler has already acted on it.
            DialogResult dialogResult = form.ShowDialog();

        }

    }
}
