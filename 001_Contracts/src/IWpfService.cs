using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Controls;

namespace Contracts
{
    /// <summary>
    /// Exports are read with IWpfServiceMetadata as their metadata view, so ServiceName is
    /// available before a service is created.
    /// </summary>
    [ContractType(MetadataViewType = typeof(IWpfServiceMetadata))]
    public interface IWpfService
    {
        UserControl OptionsUserControl { get; }
        // Name used to find proper metadata in IWpfServiceMetadata
        string Name { get; }
        Icon TrayIcon { get; }
        string Description { get; }
        string Author { get; }
        Uri AuthorUri { get; }
        // mailto: and tel: links shown in the host's About panel
        Uri SupportEmail { get; }
        Uri SupportPhone { get; }
        bool HideOnClose { get; }
        Version Version { get; }
        /// <summary>
        /// Status is settable from outside, so implementations should raise StatusUpdated on every
        /// change.
        /// </summary>
        string Status { get; set; }
        void Initialize();
        void Start();
        void Stop();
        // Fire whenenver status is updated so UI can update as appropriate
        event EventHandler StatusUpdated;
    }

    // Used to "match" IWpfService with its proper metadata (used for naming Meta.* in xaml)
    public interface IWpfServiceMetadata
    {
        /// <summary>
        /// Must match the service's Name for the metadata to be paired with it.
        /// </summary>
        string ServiceName { get; }
    }
}
