/*
 * Plain holder for one application setting: a numeric id plus four text fields.
 */
namespace Advance_Credit_Order
{
    class Settings
    {
        public int app_setting_id { get; set; }

        public string setting_name { get; set; }
        public string setting_access { get; set; }
        public string setting_type { get; set; }
        public string setting_title { get; set; }
    }
}
