/*
 * Picks a list-row template for a breakdown record from its registration flag alone.
 */
using XamarinApp.Models;
using Xamarin.Forms;

namespace XamarinApp.Models
{
    public class DesgloseDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate UnregisteredDesgloseNoSup { get; set; }
        public DataTemplate RegisteredDesgloseNoSup { get; set; }
        public DataTemplate UnregisteredDesgloseWSup { get; set; }
        public DataTemplate RegisteredDesgloseWSup { get; set; }

        /// <summary>
        /// The item must be a RegistroDesglose or the cast throws. Registered items get
        /// RegisteredDesgloseWSup and all others UnregisteredDesgloseWSup, whatever their
        /// equipment.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            RegistroDesglose desgloseServicio = (RegistroDesglose)item;
            if (desgloseServicio.IsRegistrado)
            {
                    return RegisteredDesgloseWSup;
            }
            else
            {
                    return UnregisteredDesgloseWSup;
            }

        }
    }
}
