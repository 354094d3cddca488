using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;

using Android.Widget;
using Android.Content;
using Android.Text;
using Android.Graphics;

namespace quaviza.Platforms.Android
{
    /// <summary>
    /// Swaps the default label view for a single-line TextView that scrolls horizontally.
    /// </summary>
    public class MarqueeLabelRenderer : LabelRenderer
    {
        public MarqueeLabelRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.Label> e)
        {
            base.OnElementChanged(e);

            // NewElement is null when the element is detached, so nothing is built then.
            if (Control != null && e.NewElement != null)
            {
                // Create a new TextView with marquee properties
                var textView = new TextView(base.Context)
                {
                    Ellipsize = TextUtils.TruncateAt.Marquee,
                    Focusable = true,
                    FocusableInTouchMode = true,
                    Selected = true
                };

                // Set marquee properties
                textView.SetSingleLine(true);
                textView.SetHorizontallyScrolling(true);
                textView.SetMarqueeRepeatLimit(-1); // Infinite scrolling
                // Ensure other properties are kept
                textView.Text = e.NewElement.Text;
                // The replacement view starts with default styling, so colour, size and font style
                // are copied over from the element; a label without a colour keeps the view's default.
                if (Element.TextColor != null)
                    textView.SetTextColor(Element.TextColor.ToAndroid());
                textView.TextSize = (float)this.Element.FontSize;
                switch (Element.FontAttributes)
                {
                    case FontAttributes.None:
                        textView.SetTypeface(null, TypefaceStyle.Normal);
                        break;
                    case FontAttributes.Bold:
                        textView.SetTypeface(null, TypefaceStyle.Bold);
                        break;
                    case FontAttributes.Italic:
                        textView.SetTypeface(null, TypefaceStyle.Italic);
                        break;
                    case FontAttributes.Bold | FontAttributes.Italic:
                        textView.SetTypeface(null, TypefaceStyle.BoldItalic);
                        break;
                    default:
                        textView.SetTypeface(null, TypefaceStyle.Normal);
                        break;
                }

                // Set the new TextView as the native control
                SetNativeControl(textView);
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only text, colour, font attributes and size are synced after creation; other label
            // properties are not.
            if (e.PropertyName == Microsoft.Maui.Controls.Label.TextProperty.PropertyName)
            {
                // Update the text if the Label text changes
                Control.Text = Element.Text;
            }
            else if (e.PropertyName == Microsoft.Maui.Controls.Label.TextColorProperty.PropertyName)
            {
                // Update text color; with none set the view keeps the one it shows
                if (Element.TextColor != null)
                    Control.SetTextColor(Element.TextColor.ToAndroid());
            }
            else if (e.PropertyName == Microsoft.Maui.Controls.Label.FontAttributesProperty.PropertyName || e.PropertyName == Microsoft.Maui.Controls.Label.FontSizeProperty.PropertyName)
            {
                // Update font settings
                switch (Element.FontAttributes)
                {
                    case FontAttributes.None:
                        Control.SetTypeface(null, TypefaceStyle.Normal);
                        break;
                    case FontAttributes.Bold:
                        Control.SetTypeface(null, TypefaceStyle.Bold);
                        break;
                    case FontAttributes.Italic:
                        Control.SetTypeface(null, TypefaceStyle.Italic);
                        break;
                    case FontAttributes.Bold | FontAttributes.Italic:
                        Control.SetTypeface(null, TypefaceStyle.BoldItalic);
                        break;
                    default:
                        Control.SetTypeface(null, TypefaceStyle.Normal);
                        break;
                }
                // Both font style and size are reapplied whenever either one changes.
                Control.TextSize = (float)this.Element.FontSize;
            }
        }
    }
}
