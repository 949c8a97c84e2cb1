/*
 * Exposes the sample add-in to the host through MEF. The contract name and the WpfService metadata
 * let an importer find it, and composition fills Host. OptionsUserControl stays null until
 * Initialize runs. Start and Stop then change Status, and every Status assignment raises
 * StatusUpdated, even when the value is unchanged.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Controls;
using Contracts;

namespace SampleAddin
{
    /// <summary>
    /// The add-in the host loads from addins\SampleAddin.dll; its options set its status.
    /// </summary>
    [Export("IWpfService", typeof(IWpfService))]
    [WpfService(ServiceName)]
    public class SampleService : IWpfService
    {
        const string ServiceName = "Sample Addin";
        string status = "";
        UserControl optionsUserControl;

        public UserControl OptionsUserControl
        {
            get { return optionsUserControl; }
        }

        public string Name
        {
            get { return ServiceName; }
        }

        public Icon TrayIcon
        {
            get { return SystemIcons.Information; }
        }

        public string Description
        {
            get { return "Sets its status from its options and shows each change as a tray balloon."; }
        }

        public string Author
        {
            get { return "Sample Addin Authors"; }
        }

        public Uri AuthorUri
        {
            get { return new Uri("https://example.com/sampleaddin"); }
        }

        public Uri SupportEmail
        {
            get { return new Uri("mailto:support@example.com"); }
        }

        public Uri SupportPhone
        {
            get { return new Uri("tel:+1-555-555-0100"); }
        }

        // Filled by the host's window, which exports itself as IWpfHost.
        [Import]
        public IWpfHost Host { get; set; }

        public bool HideOnClose
        {
            get { return true; }
        }

        public Version Version
        {
            // Reports the version of the assembly this class lives in, not the host's version.
            get { return GetType().Assembly.GetName().Version; }
        }

        public string Status
        {
            get { return status; }
            set
            {
                status = value;
                // The null-conditional call skips raising the event when there are no subscribers.
                // The handler receives no value, so subscribers must read Status themselves.
                StatusUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Initialize()
        {
            // The control keeps this instance so its buttons can set Status and reach Host. Host
            // has to be composed before Show Message is clicked, or the call fails on null.
            optionsUserControl = new OptionsUserControl(this);
        }

        public void Start()
        {
            Status = "Running";
        }

        public void Stop()
        {
            Status = "Stopped";
        }

        public event EventHandler StatusUpdated;
    }
}
