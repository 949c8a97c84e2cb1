using System;

namespace Contracts
{
    /// <summary>
    /// Marks an interface as an add-in contract; MetadataViewType names the view its exports'
    /// metadata is read through.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ContractTypeAttribute : Attribute
    {
        public Type MetadataViewType { get; set; }
    }
}
