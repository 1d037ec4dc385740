/*
 * Adds an optional header to a FlowDocument from saved settings: a 36-point caption paragraph and
 * an image paragraph. Each is added only when its text or path setting is non-empty and its
 * alignment setting is not 0.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace QuestionBank.Class
{
    class clsHead
    {
        public FlowDocument GetHead(FlowDocument doc)
        {
            if (Properties.Settings.Default.capText != "" && Properties.Settings.Default.capAlign != 0)
            {
                doc.Blocks.Add(TextHead());
            }
            if (Properties.Settings.Default.imageParth != "" && Properties.Settings.Default.imageAlign != 0)
            {
                doc.Blocks.Add(ImageHead());
            }
            return doc;
        }
        private Paragraph TextHead()
        {
            // Indexed by capAlign: 1 is left, 2 is centre and 3 is right; 0 never reaches here
            // because GetHead skips it.
            TextAlignment[] alignments = { TextAlignment.Left, TextAlignment.Left, TextAlignment.Center, TextAlignment.Right };
            Run run = new();
            run.Text = Properties.Settings.Default.capText;
            Paragraph paragraph = new(run);
            paragraph.TextAlignment = alignments[Properties.Settings.Default.capAlign];
            paragraph.FontSize = 36;
            return paragraph;
        }

        private Paragraph ImageHead()
        {
            TextAlignment[] alignments = { TextAlignment.Left, TextAlignment.Left, TextAlignment.Center, TextAlignment.Right };
            // The stored path must form an absolute Uri, such as a full file path.
            BitmapImage bitmapImage = new(new Uri(Properties.Settings.Default.imageParth));
            Image image = new();
            // The height setting is multiplied by 3.78, so 50 becomes 189 units.
            image.Height = Properties.Settings.Default.imageHeight * 3.78;
            image.Source = bitmapImage;
            InlineUIContainer container = new(image);
            Paragraph paragraph = new(container);
            paragraph.TextAlignment = alignments[Properties.Settings.Default.imageAlign];
            return paragraph;
        }
    }
}
