/*
 * Connects any view event, found by name at run time, to an ICommand. On attach, the event is
 * looked up by reflection and OnEvent is wrapped in a delegate of the event's handler type and
 * added to the view. The behaviour's binding context follows the view's binding context until
 * detach, when the same delegate is removed.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace ElmeRo.Behaviors
{
    /// <summary>
    /// Runs Command when the view raises the event named EventName. The parameter is
    /// CommandParameter when set, else the tapped item of an ItemTapped event, else the event's
    /// arguments. The behaviour shares the view's binding context, so Command can bind to the
    /// view model.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        private EventInfo _event;
        private Delegate _handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            // Behaviours do not inherit the view's binding context, so it is copied here and kept
            // current by the handler below.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            // EventName must be set before attach and must name an event of the view's type,
            // because the lookup happens only once, here.
            _event = bindable.GetType().GetRuntimeEvent(EventName);
            // OnEvent takes (object, EventArgs), so it can be bound to handler types whose
            // arguments derive from EventArgs.
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this,
                                               typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent)));
            _event.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // Removes the same delegate instance that was added, which is why it is kept in a
            // field.
            _event.RemoveEventHandler(bindable, _handler);
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnViewBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = ((View)sender).BindingContext;
        }

        private void OnEvent(object sender, EventArgs eventArgs)
        {
            // For example, a ListView's ItemTapped with no CommandParameter passes the tapped
            // item, while a Button's Clicked passes its EventArgs.
            object parameter = CommandParameter ?? (eventArgs is ItemTappedEventArgs tapped ? tapped.Item : eventArgs);
            // If Command is unset or CanExecute returns false, the event is ignored.
            if (Command != null && Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }
}
