/*
 * Static helpers that each start several animations on one view at once through Task.WhenAll, so
 * the returned task completes only when the slowest of them finishes. They share no state. Every
 * target passed to FadeTo, TranslateTo, RotateTo and ScaleTo is an absolute value, not an offset,
 * so the result depends on where the view already is.
 */
namespace quaviza.Animations;
using SQLite;

[Preserve(AllMembers = true)]
public class ViewAnimations
{
    /// <summary>
    /// The view fades to full opacity over 2000 ms and slides back to zero translation over 3000
    /// ms. The awaited task ends at 3000 ms. The slide only shows movement if the view's
    /// translation was nonzero beforehand.
    /// </summary>
    public static async Task FadeAnimY(View view)
    {
        await Task.WhenAll(
            view.FadeTo(1, 2000, Easing.CubicInOut),
            view.TranslateTo(0, 0, 3000, Easing.CubicInOut)
        );
    }

    public static async Task TranslateKeyPad(View view)
    {
        await Task.WhenAll(
            view.FadeTo(1, 1000, Easing.CubicInOut),
            view.TranslateTo(0, 0, 1500, Easing.CubicInOut)
        );
    }

    /// <summary>
    /// Finishes after 6000 ms, when the translation to (30, 20) completes. The fade ends at 2000 ms
    /// and the scale at 3000 ms.
    /// </summary>
    public static async Task FadeAnimX(View view)
    {
        await Task.WhenAll(
            view.TranslateTo(30, 20, 6000, Easing.CubicInOut),
            view.FadeTo(0.7, 2000, Easing.CubicInOut),
            view.RotateTo(30, 5000, Easing.CubicInOut),
            view.ScaleTo(0.8, 3000, Easing.CubicInOut)
        );
    }

    public static async Task AnimateObject(View view)
    {
        await Task.WhenAll(
            view.TranslateTo(100, 0, 15000, Easing.Linear),
            view.RotateTo(50, 15000, Easing.Linear)
        );
    }

    /// <summary>
    /// The -250 is an absolute TranslationX, so the distance travelled depends on the view's
    /// current offset.
    /// </summary>
    public static async Task AnimateObjectBackwards(View view)
    {
        await Task.WhenAll(
            view.TranslateTo(-250, 0, 18000, Easing.Linear),
            view.FadeTo(0.8, 18000, Easing.CubicInOut)
        );
    }
}
