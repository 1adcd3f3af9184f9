/*
 * A paragraph that shows DefaultVisibleLines lines and expands to the whole text when tapped
 * (a second tap folds it again).
 */
using Xamarin.Forms;

namespace XamarinApp.Pages.Controls
{
    /// <summary>
    /// A label that shows the text, tapped to switch between DefaultVisibleLines lines and the
    /// whole text. Font and colour are passed to the inner label and cannot be bound.
    /// </summary>
    public class ExpandParagraphControl : ContentView
    {
        /// <summary>
        /// The new Text goes straight into the inner label. This callback is the only place that
        /// writes label.Text, so the label always shows the bound value.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ExpandParagraphControl), null,
            propertyChanged: (b, o, n) => ((ExpandParagraphControl)b).label.Text = (string)n);

        /// <summary>
        /// A new line count calls Fold at once, so a folded paragraph shrinks or grows to it. While
        /// the paragraph is expanded the count is kept and takes effect at the next fold.
        /// </summary>
        public static readonly BindableProperty DefaultVisibleLinesProperty = BindableProperty.Create(nameof(DefaultVisibleLines), typeof(int), typeof(ExpandParagraphControl), 1,
            propertyChanged: (b, o, n) => ((ExpandParagraphControl)b).Fold());

        readonly Label label = new Label { LineBreakMode = LineBreakMode.TailTruncation };
        bool expanded;

        public ExpandParagraphControl()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => { expanded = !expanded; Fold(); };
            GestureRecognizers.Add(tap);
            Content = label;
            // Applies the folded state before the first layout, so the paragraph starts with
            // DefaultVisibleLines lines.
            Fold();
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public int DefaultVisibleLines { get => (int)GetValue(DefaultVisibleLinesProperty); set => SetValue(DefaultVisibleLinesProperty, value); }
        public double TextFontSize { get => label.FontSize; set => label.FontSize = value; }
        public FontAttributes TextFontAttributes { get => label.FontAttributes; set => label.FontAttributes = value; }
        public Color TextColor { get => label.TextColor; set => label.TextColor = value; }

        void Fold()
        {
            // -1 lifts the line limit. Folded with DefaultVisibleLines 3, the label shows three
            // lines and cuts the third with an ellipsis.
            label.MaxLines = expanded ? -1 : DefaultVisibleLines;
            label.LineBreakMode = expanded ? LineBreakMode.WordWrap : LineBreakMode.TailTruncation;
        }
    }
}
