/*
 * A base window that lives in the system tray through a Windows Forms NotifyIcon. Closing hides it
 * to the tray unless HideOnClose is false, and the tray menu or a double-click brings it back. Its
 * size and position go to user settings on every move or resize in the Normal state and are
 * applied again on Initialized. Derived windows set the tray name, icon and visibility through its
 * properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using Contracts;
using System.Windows.Interop;
using System.Drawing;
using System.Windows.Forms;

namespace WpfAppHost
{
    public class ApplicationWindow : Window
    {
        private bool designMode;
        bool showHiddenMessage = true;
        bool hideOnClose = true;

        public ApplicationWindow()
        {
            designMode = DesignerProperties.GetIsInDesignMode(this);
            // In design mode no tray menu or event wiring is set up, and only the field
            // initializers run.
            if (!designMode)
            {
                System.Windows.Forms.ContextMenu cm = new System.Windows.Forms.ContextMenu();

                var menuItem = cm.MenuItems.Add("Show Settings");
                menuItem.DefaultItem = true;
                menuItem.Click += delegate(object o, EventArgs e)
                {
                    this.Show();
                    // Show alone would leave a window that the Closing handler minimized still
                    // minimized, so the state is reset to Normal.
                    this.WindowState = System.Windows.WindowState.Normal;
                };

                menuItem = cm.MenuItems.Add("-");

                menuItem = cm.MenuItems.Add("Exit");
                menuItem.Click += delegate(object o, EventArgs e)
                {
                    System.Windows.Application.Current.Shutdown();
                };

                // appName still holds "Application" here, because field initializers run before
                // the constructor body; ApplicationName or ShowTrayIcon replace it later.
                _trayNotifyIcon.Icon = Properties.Resources.DefaultTrayIcon;
                _trayNotifyIcon.ContextMenu = cm;
                _trayNotifyIcon.Text = appName;
                _trayNotifyIcon.DoubleClick += delegate(object o, EventArgs e)
                {
                    this.Show();
                    this.WindowState = System.Windows.WindowState.Normal;
                };

                Initialized += new EventHandler(ApplicationWindow_Initialized);
                SizeChanged += new SizeChangedEventHandler(ApplicationWindow_SizeChanged);
                LocationChanged += new EventHandler(ApplicationWindow_LocationChanged);
                Closing += new System.ComponentModel.CancelEventHandler(ApplicationWindow_Closing);
                // Closed is raised only when the window really closes, also on Shutdown; the icon
                // would otherwise stay in the tray until the mouse passes over it.
                Closed += delegate(object o, EventArgs e)
                {
                    _trayNotifyIcon.Dispose();
                };
            }
        }
        void ApplicationWindow_Initialized(object sender, EventArgs e)
        {
            RestoreWindowState();
        }

        void ApplicationWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SaveWindowState();
        }

        void ApplicationWindow_LocationChanged(object sender, EventArgs e)
        {
            SaveWindowState();
        }

        public bool HideOnClose
        {
            get { return hideOnClose; }
            set { hideOnClose = value; }
        }

        void ApplicationWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // HideOnClose is read when the close happens, so it can change at any time. When it is
            // false the close proceeds and the bounds are saved one last time.
            if (hideOnClose)
            {
                e.Cancel = true;

                // The balloon appears on every hide until the user clicks it once. The flag is not
                // persisted, so it resets on each run.
                if (showHiddenMessage)
                {
                    // A new handler is added on every hide until the balloon is clicked, so
                    // repeated hides stack duplicate handlers that all clear the flag.
                    _trayNotifyIcon.BalloonTipClicked += delegate(object o, EventArgs e2)
                    {
                        showHiddenMessage = false;
                    };

                    _trayNotifyIcon.ShowBalloonTip(10000, appName + " - Minimized", appName + " has been minimized to the tray.  Click this message to hide this message in the future.", System.Windows.Forms.ToolTipIcon.Info);
                }

                this.WindowState = System.Windows.WindowState.Minimized;
                this.Hide();
            }
            else
                SaveWindowState();
        }

        internal void SaveWindowState()
        {
            // Only Normal bounds are stored, so a minimized or maximized window never overwrites
            // the last restorable ones. The int casts truncate, so a Left of 120.6 is saved as
            // 120.
            if (this.WindowState == System.Windows.WindowState.Normal)
            {
                Properties.Settings.Default.LastWindowPosition = new System.Drawing.Point((int)Left, (int)Top);
                Properties.Settings.Default.LastWindowSize = new System.Drawing.Size((int)this.Width, (int)this.Height);
                Properties.Settings.Default.Save();
            }
        }

        internal void RestoreWindowState()
        {
            // On first run the settings defaults apply: position 0, 0 and size 372 by 511.
            this.WindowState = System.Windows.WindowState.Normal;
            Left = Properties.Settings.Default.LastWindowPosition.X;
            Top = Properties.Settings.Default.LastWindowPosition.Y;
            this.Width = Properties.Settings.Default.LastWindowSize.Width;
            this.Height = Properties.Settings.Default.LastWindowSize.Height;
            this.Show();
        }



        string appName = "Application";
        public string ApplicationName
        { 
            get { return appName; }
            set
            {
                // Title and the tray tooltip are kept equal to the name because ShowTrayIcon
                // copies Title back into appName.
                appName = value;
                Title = value;
                _trayNotifyIcon.Text = value;
            }
        }

        /// <summary>
        /// Created by a field initializer, so it exists before the constructor body configures it,
        /// even in design mode.
        /// </summary>
        System.Windows.Forms.NotifyIcon _trayNotifyIcon = new System.Windows.Forms.NotifyIcon();

        public void ShowBalloonMessage(string title, string msg)
        {
            // The timeout is in milliseconds, and the title gets the name as a prefix, e.g.
            // "Application - Status Update".
            _trayNotifyIcon.ShowBalloonTip(10000, appName + " - " + title, msg, System.Windows.Forms.ToolTipIcon.Info);
        }

        public bool ShowTrayIcon 
        { 
            get {return _trayNotifyIcon.Visible;}
            set
            {
                // A name set through ApplicationName survives only while Title still equals it, so
                // set ApplicationName before this property.
                appName = this.Title;
                _trayNotifyIcon.Text = appName;
                _trayNotifyIcon.Visible = value; 
            }
        }

        public System.Drawing.Icon TrayIcon
        {
            get { return _trayNotifyIcon.Icon; }
            set { _trayNotifyIcon.Icon = value; }
        }

        public System.Windows.Forms.ContextMenu TrayIconMenu
        {
            get { return _trayNotifyIcon.ContextMenu; }
            // Replacing the menu drops the Show Settings and Exit items built in the constructor.
            set { _trayNotifyIcon.ContextMenu = value; }
        }
    }
}
