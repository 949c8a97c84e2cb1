/*
 * The add-in host window. Its constructor composes a private MEF container over every DLL in the
 * addins folder to import one IWpfService, then initializes and starts it. It configures the tray
 * from the add-in's name, HideOnClose and icon, binds the add-in as data context, shows its status
 * updates as balloons and stops it on application exit. The window is exported as App's main
 * window and as IWpfHost for add-ins.
 */
using System;
using System.Windows;
using System.ComponentModel.Composition;
using Contracts;
using System.IO;
using System.Diagnostics;
using WpfAppHost;
using System.Windows.Controls;
using System.ComponentModel.Composition.Primitives;
using System.Windows.Threading;
using System.ComponentModel.Composition.Hosting;

namespace WpfAppHost
{
    [Export("MainWindow", typeof(Window))]
    [Export(typeof(IWpfHost))]
    public partial class MainAppWindow : ApplicationWindow, IWpfHost
    {
        private CompositionContainer _container;

        /// <summary>
        /// The import matches the literal contract name "IWpfService", so an add-in must export
        /// under that name. Exactly one such export is needed, or composition fails.
        /// </summary>
        [Import("IWpfService")]
        public IWpfService CurrentAddin { get; set; }

        // The add-in composed, initialized and started here. App's container sets CurrentAddin
        // again afterwards, to another instance from its own catalog.
        IWpfService startedAddin;

        public MainAppWindow()
            : base()
        {
            InitializeComponent();

            if (!Compose())
                throw new InvalidOperationException("The add-in could not be composed.");
            startedAddin = CurrentAddin;

            CurrentAddin.Initialize();
            CurrentAddin.Start();
            ApplicationName = CurrentAddin.Name;
            // This must follow ApplicationName, which sets the Title that ShowTrayIcon copies into
            // the tray name.
            ShowTrayIcon = true;
            HideOnClose = CurrentAddin.HideOnClose;

            // Without an add-in icon, the default resource icon set in the base constructor stays.
            if (CurrentAddin.TrayIcon != null)
            {
                TrayIcon = CurrentAddin.TrayIcon;
            }

            dockPanelAddinInfo.DataContext = CurrentAddin;
            SettingsControlRegion.DataContext = CurrentAddin;

            Application.Current.Exit += new ExitEventHandler(CurrentApp_Exit);

            CurrentAddin.StatusUpdated += new EventHandler(CurrentAddin_StatusUpdated);
        }

        void CurrentAddin_StatusUpdated(object sender, EventArgs e)
        {
            // The event may be raised on any thread. BeginInvoke queues the balloon on the
            // window's dispatcher without blocking the raiser, and Status is read when the queued
            // call runs, not when the event fired.
            Dispatcher.BeginInvoke(new System.Threading.ThreadStart(() =>
            {
                StatusUpdatedHandler();
            }), DispatcherPriority.Background);
        }

        private void StatusUpdatedHandler()
        {
            ShowBalloonMessage("Status Update", startedAddin.Status);
        }

        void CurrentApp_Exit(object sender, ExitEventArgs e)
        {
            startedAddin.Stop();
        }

        void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(e.Uri.AbsoluteUri);
            e.Handled = true;
        }

        bool Compose()
        {
            AggregateCatalog catalog = new AggregateCatalog();

            // load all addins in the "addins" folder
            string addinPath = Path.Combine(Environment.CurrentDirectory, "addins");
            // With no addins folder or no matching export, the catalog holds no IWpfService and
            // composition fails.
            if (Directory.Exists(addinPath))
            {
                string[] filenames = Directory.GetFiles(addinPath, "*.dll");
                foreach (string filename in filenames)
                {
                    catalog.Catalogs.Add(new AssemblyCatalog(filename));
                }
            }

            _container = new CompositionContainer(catalog);

            var batch = new CompositionBatch();
            // Adding the window as a part fills its import and also offers its IWpfHost export to
            // the add-ins in this container.
            batch.AddPart(this);
            
            try
            {
                // Returns false after showing the error; the constructor then throws, so App's
                // composition fails too and the app shuts down.
                this._container.Compose(batch);
            }
            catch (CompositionException compositionException)
            {
                System.Windows.MessageBox.Show(compositionException.ToString());
                return false;
            }

            return true;
        }

        #region IWpfHost Members

        public void RegisterForCallback()
        {
        }

        public void ShowNonModalMessage(string msg)
        {
            ShowBalloonMessage("Message", msg);
        }

        #endregion
    }
}
