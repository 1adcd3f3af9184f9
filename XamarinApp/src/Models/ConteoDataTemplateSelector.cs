/*
 * Picks one of four list-row templates for a counted entry by two tests: whether the entry is
 * registered, and whether it carries any extra equipment.
 */
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using Xamarin.Forms;

namespace XamarinApp.Models
{
    internal class ConteoDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate UnregisteredConteoNoSup { get; set; }
        public DataTemplate RegisteredConteoNoSup { get; set; }
        public DataTemplate UnregisteredConteoWSup { get; set; }
        public DataTemplate RegisteredConteoWSup { get; set; }

        /// <summary>
        /// Any of the four equipment counts above zero selects the with-extras variant, so negative
        /// counts count as none. Example: Registrado true with Bici 1 gives RegisteredConteoWSup,
        /// and Registrado false with all counts zero gives UnregisteredConteoNoSup.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A non-null item of another type makes this cast throw, and a null item fails on the
            // next line.
            ConteoEntrada conteoEntrada = (ConteoEntrada)item;

            if (conteoEntrada.Registrado)
            {
                if (conteoEntrada.SillaBebe > 0 || conteoEntrada.Bici > 0 || conteoEntrada.SillaRuedas > 0 || conteoEntrada.Golf > 0)
                {
                    return RegisteredConteoWSup;
                }
                else
                {
                    return RegisteredConteoNoSup;
                }
            }
            else
            {
                if (conteoEntrada.SillaBebe > 0 || conteoEntrada.Bici > 0 || conteoEntrada.SillaRuedas > 0 || conteoEntrada.Golf > 0)
                {
                    return UnregisteredConteoWSup;
                }
                else
                {
                    return UnregisteredConteoNoSup;
                }
            }

        }
    }
}
