using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    /// <summary>
    /// Represents application *shortcut*.
    /// </summary>
    [Serializable]
    public sealed class Shortcut : IDisposable
    {
        /// <summary>
        /// Gets the hot key handler.
        /// </summary>
        private HotKeyFilter HotKeyApi { get; set; }

        /// <summary>
        /// Initializes a new instance of the *Shortcut* class. Defines default
        /// constructor for deserialization.
        /// </summary>
        public Shortcut()
        {
            // After deserialization the handler is null until SetHandler is called, so
            // HandleControl and TryUnhook do nothing before that.
            ;
        }

        /// <summary>
        /// Gets the hot key handler.
        /// </summary>
        public HotKeyFilter GetHandler()
        {
            return HotKeyApi;
        }

        /// <summary>
        /// Sets the hot key handler.
        /// </summary>
        /// <param name="hotKeyApi">Hot key handler to use.</param>
        public void SetHandler(HotKeyFilter hotKeyApi)
        {
            // The handler is private and never written by XmlSerializer, so it has to be set again
            // after every load.
            this.HotKeyApi = hotKeyApi;
        }

        /// <summary>
        /// ID of shortcut
        /// </summary>
        public int ID;

        /// <summary>
        /// Indicates *System.Windows.Forms.Keys* that create a *shortcut*.
        /// </summary>
        public System.Windows.Forms.Keys Keys;

        /// <summary>
        /// *Shortcut* action.
        /// </summary>
        public ShortcutAction Action;

        /// <summary>
        /// Internal marker.
        /// </summary>
        [XmlIgnore]
        public bool IsKeyModified;


        /// <summary>
        /// Dispose/finalize pattern implementation.
        /// </summary>
        [XmlIgnore]
        private bool IsDisposed;

        /// <summary>
        /// Implements finalizer.
        /// </summary>
        ~Shortcut()
        {
            // Finalizer path: it still tries to unregister the hot key when Dispose was never
            // called.
            this.Dispose(false);
        }

        /// <summary>
        /// Unregisters the hot key and releases this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // The hot key is already released, so finalization is not needed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Controls flow of unregistering the hot key
        /// depending to Dispose mode (called from Dispose or finalizer).
        /// </summary>
        /// <param name="explicitly">True if called from *Dispose*, false if * called from finalizer.</param>
        private void Dispose(bool explicitly)
        {
            // The guard means repeated Dispose calls unregister only once.
            if (!this.IsDisposed)
            {
                this.TryUnhook();
            }
            this.IsDisposed = true;
        }

        /// <summary>
        /// Registers global hot key combination.
        /// </summary>
        /// <param name="control">Parent window top-level control.</param>
        /// <returns>True if combination was successfully registered, otherwise false.</returns>
        public bool HandleControl(System.Windows.Forms.Control control)
        {
            bool ok = false;
            try
            {
                // Any exception from Register is swallowed and reported as false.
                if (GetHandler() != null)
                    ok = GetHandler().Register(control);
            }
            catch (Exception)
            {}
            return ok;
        }

        /// <summary>
        /// Unregisters global hot key combination (if registered).
        /// </summary>
        /// <returns>True if combination was successfully unregistered, otherwise false.</returns>
        public bool TryUnhook()
        {
            bool ok = false;
            try
            {
                if (GetHandler() != null)
                    GetHandler().Unregister();
                // Also true when no handler is set. It is false only when Unregister throws.
                ok = true;
            }
            catch (Exception)
            {}
            return ok;
        }
    }
}
