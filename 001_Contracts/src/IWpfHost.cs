/*
 * Contract type offering callback registration and display of a non-modal message string.
 */
using System.ComponentModel.Composition;

namespace Contracts
{
    [ContractType]
    public interface IWpfHost
    {
        void RegisterForCallback();
        void ShowNonModalMessage(string msg);
    }
}
