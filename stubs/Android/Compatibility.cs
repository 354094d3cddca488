// Stand-in for MAUI's Android-only pieces (no Android here): the compatibility LabelRenderer and its registration, ToAndroid colours, MauiAppCompatActivity.
using System.ComponentModel;
using Android.Content;
using Android.Widget;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Hosting;
using AColor = Android.Graphics.Color;
using MColor = Microsoft.Maui.Graphics.Color;

namespace Microsoft.Maui.Controls.Compatibility.Platform.Android
{
    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }
        void SetElement(VisualElement element);
    }

    public class LabelRenderer : IVisualElementRenderer
    {
        public LabelRenderer(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public Label Element { get; private set; }
        public TextView Control { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((Label)element);

        public void SetElement(Label element)
        {
            var oldElement = Element;
            if (oldElement != null)
                oldElement.PropertyChanged -= ElementPropertyChanged;
            Element = element;
            if (element != null)
                element.PropertyChanged += ElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<Label>(oldElement, element));
        }

        // Like the real renderer, the first element gets a plain TextView showing its text; the
        // control stays when the element is removed.
        protected virtual void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            if (e.NewElement != null && Control == null)
                SetNativeControl(new TextView(Context) { Text = e.NewElement.Text });
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        protected void SetNativeControl(TextView control)
        {
            Control = control;
        }

        void ElementPropertyChanged(object sender, PropertyChangedEventArgs e) => OnElementPropertyChanged(sender, e);
    }

    public static class ColorExtensions
    {
        // Like MAUI's, a null colour (a label without one set) throws NullReferenceException.
        public static AColor ToAndroid(this MColor color)
        {
            color.ToRgba(out byte r, out byte g, out byte b, out byte a);
            return new AColor(r, g, b, a);
        }
    }
}

namespace Microsoft.Maui.Controls.Compatibility.Hosting
{
    public static class AppHostBuilderExtensions
    {
        static readonly Dictionary<Type, Type> renderers = new();

        // Control type -> renderer type, as registered.
        public static IReadOnlyDictionary<Type, Type> Renderers
        {
            get { lock (renderers) return new Dictionary<Type, Type>(renderers); }
        }

        public static IMauiHandlersCollection AddCompatibilityRenderer(this IMauiHandlersCollection handlers, Type controlType, Type rendererType)
        {
            lock (renderers)
                renderers[controlType] = rendererType;
            return handlers;
        }

        // Uses the renderer registered for the element's type or its nearest base type; null when
        // there is none.
        public static IVisualElementRenderer CreateRenderer(Element element, Context context)
        {
            // As in MAUI, the app's ConfigureMauiHandlers runs when its handlers factory is first asked for.
            Controls.Application.Current?.Handler?.MauiContext?.Services.GetService(typeof(IMauiHandlersFactory));
            for (var type = element?.GetType(); type != null; type = type.BaseType)
            {
                Type rendererType;
                lock (renderers)
                    renderers.TryGetValue(type, out rendererType);
                if (rendererType == null)
                    continue;
                var renderer = (IVisualElementRenderer)Activator.CreateInstance(rendererType, context);
                renderer.SetElement((VisualElement)element);
                return renderer;
            }
            return null;
        }
    }
}

namespace Microsoft.Maui
{
    // MAUI's host activity; the Activity base records it as the current activity in OnCreate.
    public class MauiAppCompatActivity : global::Android.App.Activity
    {
    }
}
