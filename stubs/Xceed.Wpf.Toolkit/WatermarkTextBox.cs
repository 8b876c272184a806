// Stand-in for the Extended WPF Toolkit's WatermarkTextBox, which no package registry here serves.
// Only what LicenseDialog uses: a TextBox that shows its WatermarkTemplate while its Text is empty.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// The toolkit control hides the watermark on focus unless KeepWatermarkOnGotFocus is set; this
    /// stub shows it whenever Text is empty.
    /// </summary>
    public class WatermarkTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkTemplateProperty = DependencyProperty.Register(
            "WatermarkTemplate", typeof(DataTemplate), typeof(WatermarkTextBox),
            new PropertyMetadata(null, (d, e) => ((WatermarkTextBox)d).UpdateWatermark()));

        readonly ContentPresenter watermark_ = new ContentPresenter();

        public DataTemplate WatermarkTemplate
        {
            get { return (DataTemplate)GetValue(WatermarkTemplateProperty); }
            set { SetValue(WatermarkTemplateProperty, value); }
        }

        public WatermarkTextBox()
        {
            TextChanged += (s, e) => UpdateWatermark();
            SizeChanged += (s, e) => watermark_.Width = e.NewSize.Width;
        }

        void UpdateWatermark()
        {
            watermark_.ContentTemplate = WatermarkTemplate;
            if (WatermarkTemplate != null && string.IsNullOrEmpty(Text))
                Background = new VisualBrush(watermark_) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Top };
            else
                ClearValue(BackgroundProperty);
        }
    }
}
