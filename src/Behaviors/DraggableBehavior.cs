/*
 * Makes a view draggable by a pan gesture. Attaching adds a PanGestureRecognizer, and each running
 * pan update moves the view's translation and reports the new offset through DragUpdated. The
 * start offset and the dragging flag are instance fields. If one behavior instance were attached
 * to several views, their drags would overwrite each other's start point.
 */
using Microsoft.Maui.Controls;
using SQLite;

namespace quaviza.Behaviors;

[Preserve(AllMembers = true)]
public class DraggableBehavior : Behavior<View>
{
    /// <summary>
    /// Translation at the moment the gesture started. The deltas a pan reports are cumulative from
    /// that moment, so they are added to this fixed start rather than to the current translation.
    /// </summary>
    private double _startX;
    private double _startY;
    private bool _isDragging;

    public event EventHandler<(double x, double y)>? DragUpdated;

    protected override void OnAttachedTo(View bindable)
    {
        base.OnAttachedTo(bindable);

        var panGesture = new PanGestureRecognizer();
        panGesture.PanUpdated += OnPanUpdated;
        bindable.GestureRecognizers.Add(panGesture);
    }

    protected override void OnDetachingFrom(View bindable)
    {
        base.OnDetachingFrom(bindable);

        // Takes the first pan recognizer found. If the view has others, it may not be the one
        // added in OnAttachedTo.
        var panGesture = bindable.GestureRecognizers.OfType<PanGestureRecognizer>().FirstOrDefault();
        if (panGesture is not null)
        {
            panGesture.PanUpdated -= OnPanUpdated;
            bindable.GestureRecognizers.Remove(panGesture);
        }
    }

    private void OnPanUpdated(object? sender, PanUpdatedEventArgs e)
    {
        // Events whose sender is not a View are ignored.
        if (sender is not View view)
            return;

        switch (e.StatusType)
        {
            case Microsoft.Maui.GestureStatus.Started:
                _startX = view.TranslationX;
                _startY = view.TranslationY;
                _isDragging = true;
                break;

            case Microsoft.Maui.GestureStatus.Running:
                // A Running update that arrives without a preceding Started is ignored.
                if (_isDragging)
                {
                    // Example: start 40 and TotalX 25 give a TranslationX of 65. A later update
                    // with TotalX 30 gives 70, not 95.
                    view.TranslationX = _startX + e.TotalX;
                    view.TranslationY = _startY + e.TotalY;

                    DragUpdated?.Invoke(this, (view.TranslationX, view.TranslationY));
                }
                break;

            case Microsoft.Maui.GestureStatus.Completed:
            case Microsoft.Maui.GestureStatus.Canceled:
                _isDragging = false;
                break;
        }
    }
}
