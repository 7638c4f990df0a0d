/*
 * WCF service contract with a single operation. CalibrationInfo travels by ref, so the host's
 * changes return to the caller along with the integer result.
 */
using System.ServiceModel;
using Zentevik.DorlelioNm.Generic.Utilities;
using Zentevik.DorlelioMip.Public.Applications.ServiceToolkit;
using Zentevik.DorlelioMip.Public.Interfaces.Services.Base;

namespace Zentevik.RennoTec.Private.Services.HybridCalsService
{
    [ContractExceptionMarshalling]
    [ServiceContract]
    public interface IHybridCals : IApplicationServiceContract
    {
        [OperationContract]
        int UpdateCalibrationParamsToCamera(ref CalibrationInfo info);
    }
}
