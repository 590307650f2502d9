// Stand-in for Telerik's RadDragAndDropManager (Telerik.Windows.Controls.dll), which no registry serves:
// raises its drag and drop events around WPF's own System.Windows.DragDrop, with only the members that src/ uses.
using System;
using System.Windows;
using System.Windows.Input;

namespace Telerik.Windows.Controls.DragDrop
{
    /// <summary>
    /// Routes drag and drop through WPF's System.Windows.DragDrop. Setting AllowDrag hooks
    /// PreviewMouseMove: while the left button is down, it raises DragQuery on the source and, only
    /// if a handler sets QueryResult to true, raises DragInfo with DragInProgress, starts a Move
    /// drag carrying the shared DragDropOptions, and raises DragInfo again with DragComplete when
    /// the drop returns Move. Setting AllowDrop hooks Drop, which sets Destination and raises
    /// DropQuery, then on a true QueryResult raises DropInfo with DropComplete and reports a Move
    /// effect. All four events bubble.
    /// </summary>
    public enum DragStatus
    {
        DragInProgress,
        DragComplete,
        DropComplete
    }

    public class DragDropOptions
    {
        public FrameworkElement Source { get; set; }
        public FrameworkElement Destination { get; set; }
        public object Payload { get; set; }
        public object DragCue { get; set; }
        public DragStatus Status { get; set; }
    }

    public class DragDropEventArgs : RoutedEventArgs
    {
        public DragDropEventArgs(RoutedEvent routedEvent, DragDropOptions options)
            : base(routedEvent)
        {
            this.Options = options;
        }

        public DragDropOptions Options { get; private set; }
    }

    public class DragDropQueryEventArgs : DragDropEventArgs
    {
        public DragDropQueryEventArgs(RoutedEvent routedEvent, DragDropOptions options)
            : base(routedEvent, options)
        {
        }

        public bool QueryResult { get; set; }
    }

    public static class RadDragAndDropManager
    {
        public static readonly RoutedEvent DragQueryEvent = Register<DragDropQueryEventArgs>("DragQuery");
        public static readonly RoutedEvent DragInfoEvent = Register<DragDropEventArgs>("DragInfo");
        public static readonly RoutedEvent DropQueryEvent = Register<DragDropQueryEventArgs>("DropQuery");
        public static readonly RoutedEvent DropInfoEvent = Register<DragDropEventArgs>("DropInfo");

        public static readonly DependencyProperty AllowDragProperty = DependencyProperty.RegisterAttached(
            "AllowDrag", typeof(bool), typeof(RadDragAndDropManager), new PropertyMetadata(false, OnAllowDragChanged));

        public static readonly DependencyProperty AllowDropProperty = DependencyProperty.RegisterAttached(
            "AllowDrop", typeof(bool), typeof(RadDragAndDropManager), new PropertyMetadata(false, OnAllowDropChanged));

        public static void AddDragQueryHandler(DependencyObject target, EventHandler<DragDropQueryEventArgs> handler) { ((UIElement)target).AddHandler(DragQueryEvent, handler); }
        public static void AddDragInfoHandler(DependencyObject target, EventHandler<DragDropEventArgs> handler) { ((UIElement)target).AddHandler(DragInfoEvent, handler); }
        public static void AddDropQueryHandler(DependencyObject target, EventHandler<DragDropQueryEventArgs> handler) { ((UIElement)target).AddHandler(DropQueryEvent, handler); }
        public static void AddDropInfoHandler(DependencyObject target, EventHandler<DragDropEventArgs> handler) { ((UIElement)target).AddHandler(DropInfoEvent, handler); }

        public static bool GetAllowDrag(DependencyObject obj) { return (bool)obj.GetValue(AllowDragProperty); }
        public static void SetAllowDrag(DependencyObject obj, bool value) { obj.SetValue(AllowDragProperty, value); }
        public static bool GetAllowDrop(DependencyObject obj) { return (bool)obj.GetValue(AllowDropProperty); }
        public static void SetAllowDrop(DependencyObject obj, bool value) { obj.SetValue(AllowDropProperty, value); }

        private static RoutedEvent Register<TArgs>(string name)
        {
            return EventManager.RegisterRoutedEvent(name, RoutingStrategy.Bubble, typeof(EventHandler<TArgs>), typeof(RadDragAndDropManager));
        }

        private static void OnAllowDragChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (UIElement)d;
            element.PreviewMouseMove -= OnMouseMove;
            if ((bool)e.NewValue)
            {
                element.PreviewMouseMove += OnMouseMove;
            }
        }

        private static void OnAllowDropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (UIElement)d;
            element.AllowDrop = (bool)e.NewValue;
            element.Drop -= OnDrop;
            if (element.AllowDrop)
            {
                element.Drop += OnDrop;
            }
        }

        private static void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            var source = (FrameworkElement)sender;
            var options = new DragDropOptions { Source = source };
            var query = new DragDropQueryEventArgs(DragQueryEvent, options);
            source.RaiseEvent(query);
            if (!query.QueryResult)
            {
                return;
            }

            options.Status = DragStatus.DragInProgress;
            source.RaiseEvent(new DragDropEventArgs(DragInfoEvent, options));
            if (System.Windows.DragDrop.DoDragDrop(source, options, DragDropEffects.Move) == DragDropEffects.Move)
            {
                options.Status = DragStatus.DragComplete;
                source.RaiseEvent(new DragDropEventArgs(DragInfoEvent, options));
            }
        }

        private static void OnDrop(object sender, DragEventArgs e)
        {
            var options = e.Data.GetData(typeof(DragDropOptions)) as DragDropOptions;
            if (options == null)
            {
                return;
            }

            options.Destination = (FrameworkElement)sender;
            var query = new DragDropQueryEventArgs(DropQueryEvent, options);
            options.Destination.RaiseEvent(query);
            e.Effects = DragDropEffects.None;
            if (query.QueryResult)
            {
                options.Status = DragStatus.DropComplete;
                options.Destination.RaiseEvent(new DragDropEventArgs(DropInfoEvent, options));
                e.Effects = DragDropEffects.Move;
            }

            e.Handled = true;
        }
    }
}
