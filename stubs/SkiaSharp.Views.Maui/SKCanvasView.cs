// Stand-in for SkiaSharp.Views.Maui.Controls (not served here): a renderer with no screen.
// InvalidateSurface paints on a real SkiaSharp raster surface of the view's size.
using SkiaSharp;
using SkiaSharp.Views.Maui;

namespace SkiaSharp.Views.Maui
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }
        public SKImageInfo Info { get; }
    }
}

namespace SkiaSharp.Views.Maui.Controls
{
    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>The last frame painted.</summary>
        public SKImage Snapshot { get; private set; }

        /// <summary>The size in pixels of the last frame painted.</summary>
        public SKSize CanvasSize { get; private set; }

        public void InvalidateSurface()
        {
            // An unlaid view (no size yet) paints on a phone-sized canvas.
            var info = new SKImageInfo(Width > 0 ? (int)Width : 411, Height > 0 ? (int)Height : 914);
            CanvasSize = info.Size;
            using var surface = SKSurface.Create(info);
            PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
            Snapshot?.Dispose();
            Snapshot = surface.Snapshot();
        }
    }
}
