namespace Advance_Credit_Order
{
    public partial class MainForm : System.Windows.Forms.Form
    {
    }
}
