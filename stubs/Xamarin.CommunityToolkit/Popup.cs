// Stand-in for Xamarin.CommunityToolkit (not served here): a popup is shown by
// Navigation.ShowPopup/ShowPopupAsync and closes when Dismiss is called; what the host
// would draw is not drawn.
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public class Popup : VisualElement
    {
        readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public View Content { get; set; }
        public Size Size { get; set; }
        public bool IsLightDismissEnabled { get; set; } = true;
        public bool IsOpen { get; internal set; }
        /// <summary>The popups shown, newest last, as the host would draw them.</summary>
        public static readonly List<Popup> Shown = new List<Popup>();
        public Task<object> Result => result.Task;

        public event EventHandler<object> Dismissed;

        public void Dismiss(object value)
        {
            IsOpen = false;
            if (result.TrySetResult(value))
                Dismissed?.Invoke(this, value);
        }
    }

    /// <summary>The header over the content, both in the expander's view; the content shows while expanded.</summary>
    public class Expander : ContentView
    {
        /// <summary>
        /// Unlike the toolkit's Expander, where tapping the header expands or collapses the
        /// content, nothing here responds to a tap; only setting IsExpanded shows or hides the
        /// content.
        /// </summary>
        readonly StackLayout layout = new StackLayout { Spacing = 0 };
        View header, content;
        bool isExpanded;

        public Expander() { base.Content = layout; }

        public View Header
        {
            get => header;
            set { if (header != null) layout.Children.Remove(header); header = value; if (value != null) layout.Children.Insert(0, value); }
        }

        public new View Content
        {
            get => content;
            set
            {
                if (content != null) layout.Children.Remove(content);
                content = value;
                if (value == null) return;
                value.IsVisible = isExpanded;
                layout.Children.Add(value);
            }
        }

        public bool IsExpanded
        {
            get => isExpanded;
            set { isExpanded = value; if (content != null) content.IsVisible = value; }
        }
    }

    public class Line
    {
        public List<Point> Points { get; } = new List<Point>();
    }

    public class DrawingView : View
    {
        public List<Line> Lines { get; } = new List<Line>();
        public bool ClearOnFinish { get; set; }
        public bool MultiLineMode { get; set; }
        public Color DefaultLineColor { get; set; }
        public float DefaultLineWidth { get; set; }

        // Writes the drawn points, one "x,y" pair per line, scaled to the asked size.
        public Stream GetImageStream(double width, double height)
        {
            // Unlike the toolkit, whose GetImageStream returns an image of the drawing, this stub
            // writes plain text: a "widthxheight" line, then each stored point as "x,y" exactly as
            // held, with no scaling.
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.WriteLine($"{width}x{height}");
            foreach (var line in Lines)
                foreach (var p in line.Points)
                    writer.WriteLine($"{p.X},{p.Y}");
            writer.Flush();
            stream.Position = 0;
            return stream;
        }
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    using Xamarin.CommunityToolkit.UI.Views;

    public static class NavigationExtensions
    {
        public static void ShowPopup(this INavigation navigation, Popup popup)
        {
            popup.IsOpen = true;
            Popup.Shown.Add(popup);
        }

        public static Task<object> ShowPopupAsync(this INavigation navigation, Popup popup)
        {
            popup.IsOpen = true;
            Popup.Shown.Add(popup);
            return popup.Result;
        }

        public static Task<object> ShowPopupAsync(this Page page, Popup popup) =>
            page.Navigation.ShowPopupAsync(popup);

        public static async Task<T> ShowPopupAsync<T>(this INavigation navigation, Popup popup) =>
            (T)await navigation.ShowPopupAsync(popup);

        public static Task<T> ShowPopupAsync<T>(this Page page, Popup popup) =>
            page.Navigation.ShowPopupAsync<T>(popup);
    }
}
