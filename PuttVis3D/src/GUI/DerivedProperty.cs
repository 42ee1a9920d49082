using System;
using System.ComponentModel;

namespace PuttVis3D.GUI
{
    /// <summary>
    /// Converts an observable value to an iNotifyPropertyChanged source suitable for binding within the GUI.
    /// </summary>
    public class DerivedProperty<T> : INotifyPropertyChanged
    {
        private T valueCache_;

        /// <summary>
        /// Subscribes for the lifetime of the source; the subscription is never disposed, so
        /// updates continue while the source emits.
        /// </summary>
        public DerivedProperty(IObservable<T> valueSourceStream)
        {
            Stream = valueSourceStream;
            // Errors from the source are rethrown on whichever thread the source notifies on.
            valueSourceStream.Subscribe(value => Value = value, exception => { throw exception; });
        }

        /// <summary> The property value. </summary>
        public T Value
        {
            get { return valueCache_; }
            // Raises a change notification on every value, even when equal to the cached one, on
            // the source's thread.
            private set
            {
                valueCache_ = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }

        /// <summary> The stream as tracked by the property. </summary>
        public IObservable<T> Stream { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public static class ObservableExtension
    {
        public static DerivedProperty<T> ToDerivedProperty<T>(this IObservable<T> source)
        {
            return new DerivedProperty<T>(source);
        }
    }
}
