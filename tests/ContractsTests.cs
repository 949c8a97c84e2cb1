/*
 * Checks that the WpfService attribute's name survives MEF composition. A catalog holding only
 * NamedPart is queried by contract name, and the export's metadata is read through
 * IWpfServiceMetadata.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Contracts;
using Xunit;

namespace WpfAppHost.Tests
{
    public class ContractsTests
    {
        // Not an IWpfService: no PresentationFramework type loads under Mono.
        [Export("IWpfService", typeof(object))]
        [WpfService("Sample Service")]
        public class NamedPart
        {
        }

        [Fact]
        public void WpfServiceNameIsReadBackThroughTheMetadataView()
        {
            var container = new CompositionContainer(new TypeCatalog(typeof(NamedPart)));

            // Assert.Single fails if the part is exported zero times or more than once.
            var export = Assert.Single(container.GetExports<object, IWpfServiceMetadata>("IWpfService"));

            Assert.Equal("Sample Service", export.Metadata.ServiceName);
        }
    }
}
