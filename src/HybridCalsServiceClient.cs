/*
 * Typed client proxy for IHybridCals. The wrapper creates it, connects it to get the contract, and
 * disconnects it when done.
 */
using Zentevik.DorlelioMip.Public.Applications.ServiceToolkit;

namespace Zentevik.RennoTec.Private.Services.HybridCalsService
{
    public class HybridCalsServiceClient : ApplicationServiceClient<IHybridCals>
    {
        public HybridCalsServiceClient()
        {
        }
    }
}
