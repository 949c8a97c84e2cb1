/*
 * Starts the WPF app and gets its main window through MEF. OnStartup passes the App itself to the
 * Compose extension, which builds a container over this assembly and the sample add-in assembly
 * and fills the MainWindow import. If that succeeds the imported window is shown; otherwise the
 * app shuts down. The container stays on the App so OnExit can dispose it.
 */
using System;
using System.Windows;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace WpfAppHost
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Assigned only after both catalogs load; it stays null when that step fails, hence the
        /// null check in OnExit.
        /// </summary>
        internal CompositionContainer _container;
        internal AggregateCatalog _catalog = new AggregateCatalog();

        [STAThread]
        public static void Main()
        {
            App app = new App();
            app.Run();
        }

        /// <summary>
        /// Hides Application.MainWindow so MEF can fill it, and the setter stores the window in the
        /// base property so WPF treats it as the main window.
        /// </summary>
        [Import("MainWindow")]
        public new Window MainWindow
        {
            get
            {
                return base.MainWindow;
            }
            set
            {
                base.MainWindow = value;
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (Application.Current.Compose(this))
            {
                this.MainWindow.Show();
            }
            else
            {
                Shutdown();
            }
        }
                
        protected override void OnExit(ExitEventArgs e)
        {
           base.OnExit(e);
           if (_container != null)
              _container.Dispose();
        }
    }

    public static class AppHelper
    {
        public static bool Compose(this Application a, Object o)
        {
            var app = a as App;
            if (a == null)
                return false;

            app._catalog.Catalogs.Add(new AssemblyCatalog(Assembly.GetExecutingAssembly()));
            try
            {
                // Resolved against the working directory. A missing file raises
                // FileNotFoundException, which derives from IOException, so Compose returns false.
                app._catalog.Catalogs.Add(new AssemblyCatalog(System.IO.Path.Combine(Environment.CurrentDirectory, @"addins\SampleAddin.dll")));
            }
            catch (System.IO.IOException ioException)
            {
                MessageBox.Show(ioException.ToString());
                return false;
            }

            app._container = new CompositionContainer(app._catalog);

            var batch = new CompositionBatch();
            batch.AddPart(o);
            try
            {
                app._container.Compose(batch);
            }
            catch (CompositionException compositionException)
            {
                MessageBox.Show(compositionException.ToString());
                return false;
            }
            return true;
        }
    }
}
