/*
 * Describes one application setting as text fields plus an int id. user_input deserializes a JSON
 * array of these and matches rows on exact setting_name and setting_access strings.
 */
namespace PointOfSales
{
    class Settings
    {
        public int app_setting_id
        {
            get;
            set;
        }
        public string setting_name
        {
            get;
            set;
        }
        public string setting_access
        {
            get;
            set;
        }
        public string setting_type
        {
            get;
            set;
        }
        public string setting_title
        {
            get;
            set;
        }
    }
}
