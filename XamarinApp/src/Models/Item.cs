/*
 * A settable data record for one entry: its category, its name, string references for its icon,
 * image and sound, and a locked flag.
 */
using XamarinApp.Managers;

namespace XamarinApp.Models
{
    public class Item
    {
        // CategoryId
        public CategoryId CategoryId { get; set; }

        // Name
        public string Name { get; set; }

        // Icon
        public string Icon { get; set; }

        // Image
        public string Image { get; set; }

        // Sound
        public string Sound { get; set; }

        // Locked
        public bool Locked { get; set; }
    }
}
