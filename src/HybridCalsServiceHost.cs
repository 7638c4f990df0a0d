/*
 * Server side of the contract. It handles each call by passing every CalibrationInfo field, in a
 * fixed order, to the alignment calibration API and returning that API's integer result.
 */
using Zentevik.DorlelioMip.Public.Applications.ServiceToolkit;
using Zentevik.RennoTec.Private.Algorithms.Wrappers;

namespace Zentevik.RennoTec.Private.Services.HybridCalsService
{
    public class HybridCalsServiceHost : ApplicationServiceHost<IHybridCals>, IHybridCals
    {
        public int UpdateCalibrationParamsToCamera(ref CalibrationInfo info)
        {
            // The argument order must match the API's parameter list. Because info is a ref
            // parameter, any change made to its arrays here travels back to the caller.
            return AlignmentCalibrationWrapper.Alignment_Cal_Api(info.RefManufacturersStationName, info.RefManufacturersModelName, info.RefAcqStartDate, info.RefAcqStartTime, info.TargetPixelSpacingX, info.TargetManufacturersStationName, info.TargetManufacturersModelName, info.TargetAcqStartDate, info.TargetAcqStartTime, info.TargetTimeStamp, info.NumberOfMarkers, info.SpectMarkers_XYZ, info.CTMarkers_XYZ, info.OutNewAverageDis_mm, info.OutNewMaxDist_mm, info.OutP6_4dof, info.OutP6_6dof, info.OutCalibrationLimits, info.Out_error_msg);
        }
    }
}
