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
            var page = Assert.IsType<NewLoginPage>(Start.App.MainPage);
            Assert.Equal("Login", page.Title);
            Assert.NotNull(page.FindByName<Entry>("Usuario"));
            Assert.NotNull(page.FindByName<Entry>("Contraseña"));
        }
    }
}
