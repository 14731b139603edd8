/*
 * Holds three string settings for the client's appearance: logo, background and application icon.
 * Each is exposed as a plain get/set property with no validation.
 */
namespace SOLBELOR.ClientManager.Skin
{
    public class Skin
    {
        private string logo;        // logo
        private string background;  // background
        private string icon;        // application icon

        /// <summary>
        /// Logo
        /// </summary>
        public string Logo
        {
            get { return logo; }
            set { logo = value; }
        }

        /// <summary>
        /// Background
        /// </summary>
        public string Background
        {
            get { return background; }
            set { background = value; }
        }

        /// <summary>
        /// Application icon
        /// </summary>
        public string Icon
        {
            get { return icon; }
            set { icon = value; }
        }
    }
}
