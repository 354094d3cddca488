/*
 * Builds the item template for a song list in code. Each item is a SwipeView whose right swipe
 * reveals a Favorite button, over a padded row showing "number. title" bound to hymn_numb and
 * title. Swipe start, swipe end and button clicks go to handlers on the owning MainPage passed to
 * the constructor. Background colours follow the app theme: an AppThemeBindingExtension is given a
 * small service provider that answers only IProvideValueTarget.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
namespace quaviza {
    public partial class MainPage : ContentPage, System.ComponentModel.INotifyPropertyChanged {
        
        private sealed partial class SongListTemplate {
            /// <summary>
            /// Every control built here subscribes its events to handlers on this page.
            /// </summary>
            private readonly MainPage root;

            internal SongListTemplate(MainPage root) {
                this.root = root;
            }

            /// <summary>
            /// Each call builds a separate control tree with its own event subscriptions.
            /// </summary>
            internal object LoadDataTemplate() {
                SwipeView swipe = new SwipeView();
                swipe.SwipeStarted += root.SwipeView_SwipeStarted;
                swipe.SwipeEnded += root.SwipeView_SwipeEnded;

                // The visual state manager matches these exact group and state names. The empty
                // Normal state lets the selected background be removed when the item is
                // deselected.
                VisualStateGroup commonStates = new VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(new VisualState { Name = "Normal" });
                VisualState selectedState = new VisualState { Name = "Selected" };
                Setter selectedBackground = new Setter { Property = VisualElement.BackgroundColorProperty };
                // The Setter's Value property is looked up by reflection and passed as the target,
                // so the extension produces a binding for that property.
                selectedBackground.Value = ThemeBinding("ShimmerBaseColorLight", "DrawerDark", selectedBackground, typeof(Setter).GetProperty("Value"));
                selectedState.Setters.Add(selectedBackground);
                commonStates.States.Add(selectedState);
                VisualStateManager.GetVisualStateGroups(swipe).Add(commonStates);

                Button swipeFavourite = new Button();
                swipeFavourite.Text = "Favorite";
                swipeFavourite.FontSize = 13.0;
                swipeFavourite.TextColor = Colors.White;
                swipeFavourite.SetDynamicResource(VisualElement.BackgroundColorProperty, "Primary");
                // The button's CommandParameter holds the item's hymn number, so the click handler
                // can tell which song was swiped.
                swipeFavourite.SetBinding(Button.CommandParameterProperty, new Binding("hymn_numb"));
                swipeFavourite.Clicked += root.swipeFavourite_Clicked;
                SwipeItemView swipeItem = new SwipeItemView { Content = swipeFavourite };
                SwipeItems rightItems = new SwipeItems();
                rightItems.Add(swipeItem);
                swipe.RightItems = rightItems;

                StackLayout layout = new StackLayout();
                // The same theme helper is used here, this time with the layout's bindable
                // BackgroundColor property as the target.
                layout.SetBinding(VisualElement.BackgroundColorProperty, ThemeBinding("WhiteColor", "DrawerDark", layout, VisualElement.BackgroundColorProperty));
                layout.Padding = new Thickness(20.0, 10.0);

                Label numberAndTitle = new Label();
                numberAndTitle.VerticalTextAlignment = TextAlignment.Center;
                numberAndTitle.LineBreakMode = LineBreakMode.TailTruncation;

                FormattedString formatted = new FormattedString();
                Span numberSpan = new Span();
                numberSpan.SetBinding(Span.TextProperty, new Binding("hymn_numb"));
                numberSpan.FontSize = 16.0;
                formatted.Spans.Add(numberSpan);
                // This is a literal separator, so hymn 12 titled "Grace" shows as "12. Grace".
                // Tail truncation cuts off long titles at the end.
                Span separatorSpan = new Span { Text = ". " };
                formatted.Spans.Add(separatorSpan);
                Span titleSpan = new Span();
                titleSpan.SetBinding(Span.TextProperty, new Binding("title"));
                titleSpan.FontSize = 16.0;
                formatted.Spans.Add(titleSpan);
                numberAndTitle.FormattedText = formatted;

                layout.Children.Add(numberAndTitle);
                swipe.Content = layout;
                return swipe;
            }

            /// <summary>
            /// Maps the light and dark theme resource keys to a binding for the given target object
            /// and property.
            /// </summary>
            private static BindingBase ThemeBinding(string lightKey, string darkKey, object targetObject, object targetProperty) {
                AppThemeBindingExtension extension = new AppThemeBindingExtension {
                    Light = new DynamicResource(lightKey),
                    Dark = new DynamicResource(darkKey)
                };
                return ((IMarkupExtension<BindingBase>)extension).ProvideValue(new ValueTargetProvider(targetObject, targetProperty));
            }

            /// <summary>
            /// GetService returns this object for IProvideValueTarget and null for any other
            /// service type.
            /// </summary>
            private sealed class ValueTargetProvider : IServiceProvider, IProvideValueTarget {
                public ValueTargetProvider(object targetObject, object targetProperty) {
                    TargetObject = targetObject;
                    TargetProperty = targetProperty;
                }

                public object TargetObject { get; }

                public object TargetProperty { get; }

                public object GetService(Type serviceType) {
                    return serviceType == typeof(IProvideValueTarget) ? this : null;
                }
            }
        }
    }
}
