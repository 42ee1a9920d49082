using System;
using System.Threading;
using System.Windows.Threading;

namespace PuttVis3D.GUI.Dialogs
{
    public class LoadingScreen : IDisposable
    {
        private readonly ManualResetEvent threadInitDone_;
        private readonly Thread windowThread_;
        private readonly LoadingScreenForm form_;
        private readonly Dispatcher dispatcher_;

        public LoadingScreen()
        {
            LoadingScreenForm form = null;
            Dispatcher dispatcher = null;

            threadInitDone_ = new ManualResetEvent(false);

            // Mono posts every WindowsFormsSynchronizationContext (WebClient events, await) through
            // one control made by the first thread that uses the class: here the UI thread, not
            // the splash thread that ends.
            new System.Windows.Forms.WindowsFormsSynchronizationContext().Dispose();

            // The form needs its own STA thread with a running dispatcher so the splash stays
            // responsive while the main thread is busy starting up.
            windowThread_ = new Thread(() =>
                {
                    form = new LoadingScreenForm();
                    form.Show();
                    dispatcher = Dispatcher.CurrentDispatcher;

                    threadInitDone_.Set();

                    Dispatcher.Run();
                });
            windowThread_.SetApartmentState(ApartmentState.STA);
            // Background, so a splash never closed does not keep the process alive.
            windowThread_.IsBackground = true;
            windowThread_.Start();

            // Blocks until the form and dispatcher exist, so Close never sees them null.
            threadInitDone_.WaitOne();

            form_ = form;
            dispatcher_ = dispatcher;
        }

        public void Dispose()
        {
            // Only the event is released; Close must be called to end the splash thread.
            threadInitDone_.Dispose();
        }

        public void Close()
        {
            Utility.Invoke(dispatcher_, () =>
                {
                    form_.Close();
                    form_.Dispose();
                });

            // Ends Dispatcher.Run so the splash thread can exit (Mono has no BeginInvokeShutdown).
            dispatcher_.BeginInvoke(DispatcherPriority.Normal, (Action)Dispatcher.ExitAllFrames);
        }
    }
}
