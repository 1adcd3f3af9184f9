/*
 * Checks that the app opens on a login page titled Login that holds Usuario and Contraseña
 * entries.
 */
using Xamarin.Forms;
using Xunit;
using XamarinApp.Pages;

namespace XamarinApp.Tests
{
    public class StartTests
    {
        [Fact]
        public void AppStartsOnTheLoginPage()
        {
            // Evaluated only for its effect, before FirstPage is read.
            _ = Start.App;
            var page = Assert.IsType<NewLoginPage>(Start.FirstPage);
            Assert.Equal("Login", page.Title);
            Assert.NotNull(page.FindByName<Entry>("Usuario"));
            Assert.NotNull(page.FindByName<Entry>("Contraseña"));
        }
    }
}
