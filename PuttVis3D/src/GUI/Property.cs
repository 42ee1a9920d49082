using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Disposables;

namespace PuttVis3D.GUI {
    /// <summary>
    /// A property that also meets the requirements of an observable sequence
    /// </summary>
    public class Property<T> : INotifyPropertyChanged, IDisposable {

        private T value_;
        private readonly BehaviorSubject<T> stream_;
        
        /// <summary>
        /// Creates a new Property
        /// </summary>
        /// <param name="initialValue"></param>
        public Property(T initialValue = default(T)) {
            stream_ = new BehaviorSubject<T>(value_ = initialValue);
        }

        #region Value

        public T Value {
            get { return value_; }
            set {
                // Setting an equal value raises nothing, so subscribers and bindings only see real
                // changes.
                if (!object.Equals(value_, value)) {
                    // The field is assigned before OnNext, so a subscriber reading Value inside
                    // its callback already sees the new value.
                    stream_.OnNext(value_ = value);
                    if(PropertyChanged != null) {
                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    }
                }
            }
        }

        /// <summary>
        /// New subscribers get the current value at once, then every later change.
        /// </summary>
        public IObservable<T> Stream {
            get { return stream_; }
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IDisposable

        /// <summary>
        /// Completes the stream and releases it
        /// </summary>
        public void Dispose() {
            // Completing first lets subscribers end cleanly before the subject is disposed.
            stream_.OnCompleted();
            stream_.Dispose();
        }

        #endregion

    }

}
