/*
 * Converts a string of simple HTML into a FormattedString by scanning it with one regex that
 * matches either a tag or a run of text. Three flags carry the bold, italic and underline state
 * from tag to tag, and each text run becomes a span styled by the flags in force at that point.
 * Line breaks come from br tags and closing p tags.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace ElmeRo.Converters
{
    /// <summary>
    /// Turns simple HTML (b/strong, i/em, u, br and p) into a FormattedString for a label;
    /// other tags are dropped and their text kept.
    /// </summary>
    public class HtmlLabelConverter : IValueConverter
    {
        // Either a tag (closing slash, name, attributes) or a run of text.
        private static readonly Regex Parts = new Regex(@"<(/?)(\w+)[^>]*>|[^<]+");

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var formatted = new FormattedString();
            bool bold = false, italic = false, underline = false;

            // A null or non-string value yields an empty FormattedString.
            foreach (Match part in Parts.Matches(value as string ?? ""))
            {
                // Group 2 succeeds only for the tag alternative, so a failed group means a text
                // run; entities such as &amp; are decoded here.
                if (!part.Groups[2].Success)
                {
                    formatted.Spans.Add(MakeSpan(WebUtility.HtmlDecode(part.Value), bold, italic, underline));
                    continue;
                }
                // Group 1 holds the slash, so "<b>" sets bold and "</b>" clears it; flags do not
                // nest, and "<b><b>x</b>y" leaves y plain.
                bool opening = part.Groups[1].Value.Length == 0;
                switch (part.Groups[2].Value.ToLowerInvariant())
                {
                    case "b": case "strong": bold = opening; break;
                    case "i": case "em": italic = opening; break;
                    case "u": underline = opening; break;
                    // The tag pattern lets "<br>", "<br/>" and "</br>" all reach this case.
                    case "br": formatted.Spans.Add(new Span { Text = "\n" }); break;
                    // Only the closing tag adds a break, so "<p>a</p><p>b</p>" gives "a\nb\n";
                    // unmatched tag names change nothing.
                    case "p": if (!opening) formatted.Spans.Add(new Span { Text = "\n" }); break;
                }
            }
            return formatted;
        }

        private static Span MakeSpan(string text, bool bold, bool italic, bool underline)
        {
            var span = new Span { Text = text };
            // The two flags are OR-ed so that bold and italic can apply together.
            if (bold || italic)
                span.FontAttributes = (bold ? FontAttributes.Bold : FontAttributes.None) | (italic ? FontAttributes.Italic : FontAttributes.None);
            if (underline)
                span.TextDecorations = TextDecorations.Underline;
            return span;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
