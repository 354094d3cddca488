/*
 * Shows an animated skeleton placeholder on the hymn page and then puts the carousel into the same
 * grid. StartShimmer adds an SKCanvasView to ParentGrid. Its paint handler draws fixed rounded
 * blocks, each as a base fill with a moving gradient band over it, and a 100 ms timer shifts the
 * band and redraws. The method then posts the carousel build to the main thread, clears the flag
 * that the timer returns so the timer stops, and removes the canvas. The other helpers place a
 * view in a grid cell, build themed round buttons, and draw one skeleton block.
 */
using quaviza;
using quaviza.Platforms.Android;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Plugin.Maui.Audio;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

namespace quaviza;

public partial class ReadHymn : ContentPage
{
    private async Task StartShimmer()
    {
        // The paint handler and the timer callback both capture this local: the timer advances it,
        // and every redraw reads it.
        float shimmerOffset = 0f;
        var skiaView = new SKCanvasView();
        // The canvas joins ParentGrid before the carousel does, so the skeleton is what shows
        // while the carousel is built.
        ParentGrid.Children.Add(skiaView);
        System.Diagnostics.Debug.WriteLine("SKIA START");
        // The timer callback returns this flag, and a false return stops that timer.
        bool animate = true;

        skiaView.PaintSurface += (sender, args) =>
        {
            SKCanvas canvas = args.Surface.Canvas;
            // Every frame is cleared with the themed background, so earlier band positions do not
            // remain on screen.
            canvas.Clear(this.GetThemedColorFromResource("ReadScrollviewLight", "ReadScrollviewDark"));

            var info = args.Info;
            int width = info.Width;
            int height = info.Height;

            // The outer card is inset 30 canvas pixels on each side of the surface, which is
            // measured in pixels and not device units.
            var rect = new SKRect(30, 30, width - 30, height - 30);

            using var borderPaint = new SKPaint
            {
                Color = this.GetThemedColorFromResource("ReadInnerBorderLight", "ReadInnerBorderDark"),
                IsAntialias = true
            };

            var roundedRect = new SKRoundRect(rect, 40);
            canvas.DrawRoundRect(roundedRect, borderPaint);

            using var shimmerBasePaint = new SKPaint
            {
                Color = this.GetThemedColorFromResource("ShimmerBaseColorLight", "ShimmerBaseColorDark"),
                IsAntialias = true
            };

            SKColor shimmerColor = this.GetThemedColorFromResource("WhiteColor", "ShimmerLineColorDark");

            // An alpha of 180 out of 255 leaves the band partly see-through, so the base fill
            // under it still shows.
            var shimmerHighlightColor = shimmerColor.WithAlpha(180);

            // The gradient runs horizontally from shimmerOffset to shimmerOffset + 300. It is
            // transparent at both ends with the highlight in the middle, and Clamp keeps it
            // transparent beyond those ends. With an offset of 100, the visible band covers x 100
            // to 400 and peaks at 250.
            using var shimmerShader = SKShader.CreateLinearGradient(
                    new SKPoint(shimmerOffset, 0),
                    new SKPoint(shimmerOffset + 300, 0),
                    new[] { SKColors.Transparent, shimmerHighlightColor, SKColors.Transparent },
                    null,
                    SKShaderTileMode.Clamp
                );
            using var shimmerPaint = new SKPaint
            {
                Shader = shimmerShader,
                IsAntialias = true
            };

            // --- KONSTANTE ---
            int borderMargin = 15;
            int leftMargin1 = 60;
            int leftMargin2 = 80;
            int rightMargin = 60;
            // Blocks use this 25 px radius, while the outer card uses 40.
            float cornerRadius = 25f;

            // Helper za formirani border
            SKRoundRect CreateRoundRect(float left, float top, float right, float bottom) =>
                new SKRoundRect(new SKRect(left + borderMargin, top + borderMargin, right - borderMargin, bottom), cornerRadius);

            // 🔹 HEADER
            var header1 = CreateRoundRect(leftMargin1, leftMargin2 + 20, width - rightMargin, 160);
            // CreateRoundRect adds borderMargin to left and top and takes it off right, but it
            // leaves bottom as passed. So header1 spans left 75, top 115 (80 + 20 + 15), right
            // width − 75 and bottom 160. Each block paints its base first and then the band over
            // it.
            canvas.DrawRoundRect(header1, shimmerBasePaint);
            canvas.DrawRoundRect(header1, shimmerPaint);

            // 🔹 SUBHEADER
            var subHeader = CreateRoundRect(leftMargin1, 120, width - rightMargin - 80, 150);
            // The subheader spans top 135 to bottom 150, and its right edge ends 80 px short of
            // header1's.
            canvas.DrawRoundRect(subHeader, shimmerBasePaint);
            canvas.DrawRoundRect(subHeader, shimmerPaint);

            // 🔹 PARAGRAPH
            var paragraph = CreateRoundRect(leftMargin1, 160, width - rightMargin - 40, 190);
            canvas.DrawRoundRect(paragraph, shimmerBasePaint);
            canvas.DrawRoundRect(paragraph, shimmerPaint);

            var headerBr = CreateRoundRect(leftMargin1, 200, width - rightMargin - 30, 202);
            canvas.DrawRoundRect(headerBr, shimmerBasePaint);
            canvas.DrawRoundRect(headerBr, shimmerPaint);

            // VERSE
            var verse = CreateRoundRect(leftMargin1, 300, width - rightMargin, 460);
            // Block positions are fixed pixel values and do not scale with height. On a short
            // canvas, the lower blocks down to chorus2's bottom of 1300 are cut off at the surface
            // edge.
            canvas.DrawRoundRect(verse, shimmerBasePaint);
            canvas.DrawRoundRect(verse, shimmerPaint);

            // 🔹 PARAGRAPH
            var verseParagraph = CreateRoundRect(leftMargin1, 480, width - rightMargin, 520);
            canvas.DrawRoundRect(verseParagraph, shimmerBasePaint);
            canvas.DrawRoundRect(verseParagraph, shimmerPaint);

            // 🔹 PARAGRAPH
            var verseParagraphBr1 = CreateRoundRect(leftMargin1, 540, width - rightMargin, 580);
            canvas.DrawRoundRect(verseParagraphBr1, shimmerBasePaint);
            canvas.DrawRoundRect(verseParagraphBr1, shimmerPaint);

            // 🔹 PARAGRAPH
            var verseParagraphBr2 = CreateRoundRect(leftMargin1, 600, width - rightMargin, 640);
            canvas.DrawRoundRect(verseParagraphBr2, shimmerBasePaint);
            canvas.DrawRoundRect(verseParagraphBr2, shimmerPaint);

            // CHORUS
            var chorus = CreateRoundRect(leftMargin1, 700, width - rightMargin, 760);
            canvas.DrawRoundRect(chorus, shimmerBasePaint);
            canvas.DrawRoundRect(chorus, shimmerPaint);

            // 🔹 PARAGRAPH
            var chorusParagraph = CreateRoundRect(leftMargin1, 820, width - rightMargin, 860);
            canvas.DrawRoundRect(chorusParagraph, shimmerBasePaint);
            canvas.DrawRoundRect(chorusParagraph, shimmerPaint);

            // 🔹 PARAGRAPH
            var chorusParagraphBr1 = CreateRoundRect(leftMargin1, 880, width - rightMargin, 920);
            canvas.DrawRoundRect(chorusParagraphBr1, shimmerBasePaint);
            canvas.DrawRoundRect(chorusParagraphBr1, shimmerPaint);

            // 🔹 PARAGRAPH
            var chorusParagraphBr2 = CreateRoundRect(leftMargin1, 940, width - rightMargin, 980);
            canvas.DrawRoundRect(chorusParagraphBr2, shimmerBasePaint);
            canvas.DrawRoundRect(chorusParagraphBr2, shimmerPaint);

            // CHORUS
            var chorus2 = CreateRoundRect(leftMargin1, 1050, width - rightMargin, 1300);
            canvas.DrawRoundRect(chorus2, shimmerBasePaint);
            canvas.DrawRoundRect(chorus2, shimmerPaint);
        };

        // Fires every 100 ms and moves the band 50 px, so it sweeps at about 500 px per second.
        // Once the band is past the right edge by its own 300 px width, it restarts at -300 and
        // slides in again from fully off the left side. The timer keeps running as long as animate
        // is true. Both the offset and CanvasSize are canvas pixels.
        Microsoft.Maui.Controls.Device.StartTimer(TimeSpan.FromMilliseconds(100), () =>
        {
            shimmerOffset += 50;
            if (shimmerOffset > skiaView.CanvasSize.Width + 300)
            {
                shimmerOffset = -300;
            }
            skiaView.InvalidateSurface();
            return animate;
        });

        // Ažuriranje UI preko MainThread
        await Task.Run(async () =>
        {
            // BeginInvokeOnMainThread queues the delegate and returns, so the awaited Task.Run
            // finishes as soon as the delegate is queued.
            Microsoft.Maui.Controls.Device.BeginInvokeOnMainThread(() =>
            {
                CarouselView();

                // The carousel goes into the grid with Opacity 0, so it takes up layout space but
                // cannot be seen.
                carouselView.Opacity = 0;
                ParentGrid.Children.Add(carouselView);
            });
        });
        // The carousel is in place, so the timer stops and the shimmer leaves the grid.
        animate = false;
        RemoveShimmer();

        // C# allows a local function to be declared after the line that calls it.
        void RemoveShimmer()
        {
            ParentGrid.Children.Remove(skiaView);
        }
    }

    /// <summary>
    /// The view is added first, and then its row and column are set as attached properties on the
    /// grid. Because the method is static internal, other types in the assembly can call it.
    /// </summary>
    static internal void AddToGrid(Grid grid, View view, int row, int column)
    {
        grid.Children.Add(view);
        Grid.SetRow(view, row);
        Grid.SetColumn(view, column);
    }


    /// <summary>
    /// The Frame uses the RoundFrameButton style and wraps a Button styled RoundButton. The
    /// button's Command calls onClick with this page as sender and EventArgs.Empty.
    /// </summary>
    private Frame CreateTextButton(string text, EventHandler onClick)
    {
        return new Frame { Style = (Style)Application.Current.Resources["RoundFrameButton"], Content = new Button { Style = (Style)Application.Current.Resources["RoundButton"], Text = text, Command = new Command(() => onClick(this, EventArgs.Empty)) } };
    }

    /// <summary>
    /// This matches CreateTextButton, but shows a font glyph instead of text: an 18-unit
    /// FontImageSource tinted with the Primary resource colour.
    /// </summary>
    private Frame CreateIconButton(string fontFamily, string glyph, EventHandler onClick)
    {
        return new Frame { Style = (Style)Application.Current.Resources["RoundFrameButton"], Content = new Button { Style = (Style)Application.Current.Resources["RoundButton"], ImageSource = new FontImageSource { FontFamily = fontFamily, Glyph = glyph, Color = (Color)Application.Current.Resources["Primary"], Size = 18 }, Command = new Command(() => onClick(this, EventArgs.Empty)) } };
    }

    /// <summary>
    /// Draws one skeleton block in the base shimmer colour, with the highlight band over it.
    /// </summary>
    private void DrawSkeletonElement(SKCanvas canvas, SKRect rect, float cornerRadius)
    {
        // Each call creates new paints with the same themed colours as StartShimmer. The single
        // cornerRadius is used for both the x and y radii, and the rect is drawn as passed,
        // without the borderMargin inset.
        using var basePaint = new SKPaint { Color = GetThemedColorFromResource("ShimmerBaseColorLight", "ShimmerBaseColorDark"), IsAntialias = true };
        canvas.DrawRoundRect(rect, cornerRadius, cornerRadius, basePaint);
        SKColor highlight = GetThemedColorFromResource("WhiteColor", "ShimmerLineColorDark").WithAlpha(180);
        using var shimmerPaint = new SKPaint
        {
            Shader = SKShader.CreateLinearGradient(new SKPoint(shimmerOffset, 0), new SKPoint(shimmerOffset + 300, 0),
                new[] { SKColors.Transparent, highlight, SKColors.Transparent }, null, SKShaderTileMode.Clamp),
            IsAntialias = true
        };
        canvas.DrawRoundRect(rect, cornerRadius, cornerRadius, shimmerPaint);
    }
}
