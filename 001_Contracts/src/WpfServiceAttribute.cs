/*
 * Metadata attribute storing its constructor argument as ServiceName for IWpfServiceMetadata; the
 * private setter fixes the name once constructed.
 */
using System.ComponentModel.Composition;
using System;

namespace Contracts
{
    [MetadataAttribute]
    public sealed class WpfServiceAttribute : Attribute, IWpfServiceMetadata
    {
        public WpfServiceAttribute( string ServiceName )
        {
            this.ServiceName = ServiceName;
        }
        public string ServiceName { get; private set; }
    }
}
