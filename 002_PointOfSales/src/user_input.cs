/*
 * Shows a borderless, rounded modal dialog where the user keys a number of at most two digits on
 * an on-screen keypad. The number must match a row in a local SQLite table before the dialog will
 * close. setting_list must hold a JSON array of Settings before user_input_panel is called,
 * because the panel reads it to pick the label text. The panel then builds the keypad and blocks
 * in ShowDialog. Keypad clicks go through btn_Click, textbox_validate trims invalid text, and the
 * FormClosing handler runs the lookup and stores a matching number in Class1.user_id.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Configuration;
using System.Data;

namespace PointOfSales
{

    /// <summary>
    /// The controls are shared fields, so the panel builder and both handlers all work on one form,
    /// one keypad table and one text box.
    /// </summary>
    class user_input
    {
        public Form form = new Form();
        public TableLayoutPanel tbl = new TableLayoutPanel();
        public Label label = new Label(), label2 = new Label();
        public TextBox textBox = new TextBox();
        public string setting_list;

        /// <summary>
        /// Builds a closed outline from four 90-degree corner arcs, each fitted in a square radius
        /// pixels wide. They are taken clockwise from the top-left (start angles 180, 270, 0, 90)
        /// and joined by straight edges.
        /// </summary>
        private GraphicsPath GetRoundPath(RectangleF Rect, int radius)
        {

            // This is how far each straight edge starts from its corner: radius 15 gives 5, and
            // radius 35 gives about 11.67.
            float r2 = radius / 3f;

            GraphicsPath GraphPath = new GraphicsPath();

            GraphPath.AddArc(Rect.X, Rect.Y, radius, radius, 180, 90);
            GraphPath.AddLine(Rect.X + r2, Rect.Y, Rect.Width - r2, Rect.Y);
            GraphPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y, radius, radius, 270, 90);
            GraphPath.AddLine(Rect.Width, Rect.Y + r2, Rect.Width, Rect.Height - r2);
            GraphPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y + Rect.Height - radius, radius, radius, 0, 90);
            GraphPath.AddLine(Rect.Width - r2, Rect.Height, Rect.X + r2, Rect.Height);
            GraphPath.AddArc(Rect.X, Rect.Y + Rect.Height - radius, radius, radius, 90, 90); ;
            GraphPath.AddLine(Rect.X, Rect.Height - r2, Rect.X, Rect.Y + r2);
            GraphPath.CloseFigure();

            return GraphPath;
        }
        /// <summary>
        /// Each call attaches handlers and adds controls to the same shared form again.
        /// </summary>
        public void user_input_panel()
        {
            form.BackColor = Color.LightGray;
            List<Settings> settingresl = JsonConvert.DeserializeObject<List<Settings>>(setting_list);
            {

                 // Every row before the matching setting sets CASHIER No:. The first row named
                 // SUPPLIER_OR_CASHIER_NO_DISPLAY sets SUPPLIER No: for access 1 or CASHIER No:
                 // for access 2 and ends the loop. If that row comes first with another access
                 // value, or the list is empty, the label text is left unchanged.
                 foreach (Settings setrslt in settingresl)
                {
                    if (setrslt.setting_name.ToString() == "SUPPLIER_OR_CASHIER_NO_DISPLAY")
                    {
                        if(setrslt.setting_access.ToString()=="1")
                        {
                            label.Text="SUPPLIER No:";
                        }
                        else if(setrslt.setting_access.ToString() == "2")
                        {
                            label.Text = "CASHIER No:";
                        }
                        break;
                    }
                    else
                    {
                        label.Text = "CASHIER No:";
                        
                    }
                }
            }



            textBox.Text = "";


            label.SetBounds(50, 130, 100, 15);
            textBox.SetBounds(150, 120, 150, 15);
            // MaxLength limits typing only; text that keypad clicks append from code is trimmed by
            // textbox_validate instead.
            textBox.MaxLength = 2;
            textBox.TextChanged += new EventHandler(textbox_validate);

            textBox.Font = new Font("Microsoft Sans Serif", 14.5F);
            label.AutoSize = true;
            label.ForeColor = Color.Black;
            textBox.Anchor |= AnchorStyles.Right;



           PictureBox pictureBox = new PictureBox();

             pictureBox.Location = new Point(0, 0); 
            pictureBox.Size = new Size(346, 110);
            // Image.FromFile throws if the file is missing from the startup folder, which stops
            // the panel before the form appears.
            pictureBox.Image = Image.FromFile(Application.StartupPath + "/logo-gravity.PNG");
            pictureBox.Visible = true;
            // Finally add the picture to you form, panel or whatever suits your needs
           form.Controls.Add(pictureBox);

            // sample panel
          tbl.BackColor = Color.White;
            tbl.SetBounds(10, 150, 370, 200);
            tbl.RowCount = 4; tbl.ColumnCount = 3;

              // Keys 1 to 9 become digits, and keys 10, 11 and 12 become CLEAR, 0 and ENTER, so 0
              // sits in the middle of the bottom row.
              for (int x = 1; x <= 12; x++)
                {
                    Button tbl_btn = new Button();
                    tbl_btn.TextAlign = ContentAlignment.MiddleCenter;
                    tbl_btn.Font = new System.Drawing.Font("Georgia",14);
                    tbl_btn.FlatStyle = FlatStyle.Flat;
                    tbl_btn.BackColor = ColorTranslator.FromHtml("#1E90FF");
                    tbl_btn.ForeColor = ColorTranslator.FromHtml("#FAFAFA");
                    tbl_btn.TextAlign = ContentAlignment.MiddleCenter;
                    // Integer division gives 200/4 = 50 and 370/3 = 123 pixels. The rounded Region
                    // below is built from these values.
                    tbl_btn.Height = tbl.Height / 4;
                    tbl_btn.Width = tbl.Width / 3;
                    tbl_btn.Text = x.ToString();
                    tbl_btn.Margin = new Padding(0);
                    tbl_btn.Name = "num";
                    if (x > 9)
                    {
                        if (x == 10)
                        {
                            tbl_btn.Text ="CLEAR";
                        tbl_btn.BackgroundImage = Image.FromFile(Application.StartupPath + "/cancel_bg.PNG");
                        tbl_btn.BackgroundImageLayout = ImageLayout.Stretch;
                        tbl_btn.ForeColor = ColorTranslator.FromHtml("#FAFAFA");
                    }
                        else if (x == 11)
                        {
                            tbl_btn.Text = "0";
                        tbl_btn.BackgroundImage = Image.FromFile(Application.StartupPath + "/panel_btn.PNG");
                        tbl_btn.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                        else if (x == 12)
                        {
                            tbl_btn.Text = "ENTER";
                        tbl_btn.BackgroundImage = Image.FromFile(Application.StartupPath + "/eneter_bg.PNG");
                        tbl_btn.BackgroundImageLayout = ImageLayout.Stretch;
                        tbl_btn.ForeColor = ColorTranslator.FromHtml("#FAFAFA");
                    }

                    }
                    else
                    {
                    tbl_btn.BackgroundImage = Image.FromFile(Application.StartupPath + "/panel_btn.PNG");
                    tbl_btn.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    tbl_btn.Text.ToUpper();
                    tbl_btn.Dock = DockStyle.Fill;

               
                using (GraphicsPath GraphPath = GetRoundPath(new RectangleF(1f, 2f, tbl_btn.Width, tbl_btn.Height), 15))
                {
                    tbl_btn.Region = new Region(GraphPath);
                }
                tbl.Controls.Add(tbl_btn);
                    tbl_btn.Click += new EventHandler(btn_Click);

                }
        
            // sample form
            form.ClientSize = new Size(390, 360);
            form.Controls.AddRange(new Control[] {  label, textBox, tbl });
            // Clips the 390 by 360 window to rounded 35-pixel corners; with no border, this shape
            // is the visible outline.
            using (GraphicsPath GraphPath = GetRoundPath(new RectangleF(2f, 2f, 390, 360), 35))
            {
                form.Region = new Region(GraphPath);
            }
            form.FormBorderStyle = FormBorderStyle.None;
            form.BackColor = Color.White;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;

            // The ENTER key is found by its text and made the CancelButton, so pressing Escape
            // also clicks it.
            foreach (Control c in tbl.Controls)
            {
                if (c.Text == "ENTER")
                {
                    form.CancelButton = (IButtonControl)c;
                }
            }
            // Only a Cancel result is checked. Setting f.Cancel to true keeps the dialog open for
            // another try.
            form.FormClosing += delegate(object sender1, FormClosingEventArgs f)
            {
                if (form.DialogResult == DialogResult.OK)
                {
                }
                else if (form.DialogResult == DialogResult.Cancel)
                {
                    int r = 0;
                    if (textBox.Text == "")
                    {
                        // "invalid" != "" is always true, so this assigns true to f.Cancel, and
                        // the block always runs; the same pattern repeats below.
                        if (f.Cancel = "invalid" != "")
                        {
                            MessageBox.Show("Enter a valid ID");
                            textBox.Focus();
                        }
                    }
                    else
                    {
                        // Non-digits or more than two characters keep the dialog open and drop the
                        // last character; for example, 1a becomes 1.
                        if (Regex.IsMatch(textBox.Text, "[^0-9]") || textBox.Text.Length > 2)
                        {
                            if (f.Cancel = "invalid" != "")
                            {
                                textBox.Text = textBox.Text.Remove(textBox.Text.Length - 1);
                            }
                        }
                        else
                        {
                            using (SQLiteConnection con1 = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                            {
                                con1.Open();
                                // Loads every master_details value with status Waiter_no or
                                // Cashier_no. The match against the input happens in the loop
                                // below, not in SQL.
                                using (SQLiteCommand cmd = new SQLiteCommand("select master_details from masters_creation where masters_status='Waiter_no' or masters_status='Cashier_no'", con1))
                                {

                                    DataTable dt_que = new DataTable();
                                    SQLiteDataAdapter rdr1 = new SQLiteDataAdapter(cmd);

                                    rdr1.Fill(dt_que);
                                    foreach (DataRow ques in dt_que.Rows)
                                    {
                                        // Matching is on exact text after trimming, so 05 does not
                                        // match a stored 5. A match parses the number into
                                        // Class1.user_id.
                                        if (ques[0].ToString() == textBox.Text.Trim())
                                        {
                                            Class1.user_id = Convert.ToInt32(textBox.Text);
                                             r = 1;
                                        }
                                           
                                    }
                                    // With no match, the dialog stays open, shows a message and
                                    // clears the entry.
                                    if(r==0)
                                    {
                                        if (f.Cancel = "invalid" != "")
                                        {
                                            MessageBox.Show("Enter Valid ID To Continue..");
                                            textBox.Text = "";
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            };
            DialogResult dlgResult = form.ShowDialog();
        }
        /// <summary>
        /// Runs on every TextChanged. Removing a character changes Text again, so it re-runs until
        /// the text is at most two digits. Example: pressing keypad 1, 2, 3 gives 123, which is cut
        /// back to 12.
        /// </summary>
        public void textbox_validate(Object sender, EventArgs e)
        {
            TextBox txtBox_emailid_vaidate = (TextBox)sender;
            if (Regex.IsMatch(textBox.Text, "[^0-9]") || textBox.Text.Length > 2)
            {
                textBox.Text = textBox.Text.Remove(textBox.Text.Length - 1);
            }
        }

        /// <summary>
        /// Branches on the button text. CLEAR deletes one character and does nothing on empty text.
        /// ENTER sets the CancelButton again. Any other key appends its digit.
        /// </summary>
        public void btn_Click(Object sender, EventArgs e)
        {
            Button buttonclicked = (Button)sender;
            if (buttonclicked.Text == "CLEAR")
            {
                if (textBox.Text != "")
                {
                    textBox.Text = textBox.Text.Remove(textBox.Text.Length - 1);
                }
            }
            else if (buttonclicked.Text == "ENTER")
            {
                form.CancelButton = (IButtonControl)buttonclicked;
            }
            else
            {

                textBox.Text = textBox.Text + buttonclicked.Text;
            }
        }
    }
}
