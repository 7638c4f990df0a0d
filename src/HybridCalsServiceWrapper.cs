/*
 * Client-side entry point that sends alignment QA and calibration outputs to the HybridCals
 * service and writes the reply back into the same two parameter objects. It builds the endpoint
 * from ServletUrl plus a fixed suffix, connects a HybridCalsServiceClient, packs both objects into
 * one CalibrationInfo, and calls the ref operation. It then copies every field back. ServletUrl
 * must be set before calling. The result is the service's return code, or -1 when the url is
 * unset, no contract is obtained, or anything throws.
 */
using System;
using Zentevik.DorlelioMip.Public.Viewing.Foundation.Utilities.Models;
using Zentevik.DorlelioMip.Private.ProcessingService.Base.Utilities;
using Zentevik.DorlelioNm.Generic.Utilities;
using Zentevik.RennoTec.Private.Algorithms.ProcessingParams;
    
namespace Zentevik.RennoTec.Private.Services.HybridCalsService
{
    public static class HybridCalsServiceWrapper
    {
        /// <summary>
        /// CreateUri joins this to ServletUrl to address this service's endpoint.
        /// </summary>
        private const string uriSuffix = "HybridCalsService";

        public static string ServletUrl { get; set; }

        public static int UpdateCalibrationParamsToCamera(AlignmentQAOutputParameters alignmentQAOutputParameters, AlignmentCalibrationOutputParameters alignmentCalibrationOutputParameters)
        {
            // This check runs before any connection is attempted. A null or empty url is logged at
            // info level and reported as -1, the same value that a failure returns.
            if (string.IsNullOrEmpty(ServletUrl))
            {
                LogUtil.LogInfo(LogEvent.HybridCalsServiceEvent, "The service url for the HybridCalsService is not set");
                return -1;
            }

            int rtVal;
            HybridCalsServiceClient servCl = null;
            try
            {
                // An exception from building the uri, connecting, the remote call or the copy-back
                // is handled by the catch below.
                Uri uri = new Uri(ProcessingServiceConfiguration.CreateUri(ServletUrl, uriSuffix));
                ServiceLocationModel model = ServiceLocationModel.FromUri(uri);
                servCl = new HybridCalsServiceClient();

                IHybridCals iCals = servCl.Connect(model.DataObject, null);

                // A null contract skips the call and falls through to the final return of -1.
                if (iCals != null)
                {
                    CalibrationInfo info = new CalibrationInfo();
 
                    info.RefManufacturersStationName = alignmentQAOutputParameters.RefManufacturersStationName;
                    info.RefManufacturersModelName = alignmentQAOutputParameters.RefManufacturersModelName;
                    info.RefAcqStartDate = alignmentQAOutputParameters.RefAcqStartDate;
                    info.RefAcqStartTime = alignmentQAOutputParameters.RefAcqStartTime;
                    info.TargetPixelSpacingX = alignmentQAOutputParameters.TargetPixelSpacingX;
                    info.TargetManufacturersStationName = alignmentQAOutputParameters.TargetManufacturersStationName;
                    info.TargetManufacturersModelName = alignmentQAOutputParameters.TargetManufacturersModelName;
                    info.TargetAcqStartDate = alignmentQAOutputParameters.TargetAcqStartDate;
                    info.TargetAcqStartTime = alignmentQAOutputParameters.TargetAcqStartTime;
                    info.TargetTimeStamp = alignmentQAOutputParameters.TargetTimeStamp;
                    // Only the first element is sent. A null or empty OutNumberOfMarkers throws at
                    // this point, so the method logs the error and returns -1.
                    info.NumberOfMarkers = alignmentQAOutputParameters.OutNumberOfMarkers[0];
                    // These array references are assigned into info, not copied.
                    info.SpectMarkers_XYZ = alignmentQAOutputParameters.OutspectMarkers;
                    info.CTMarkers_XYZ = alignmentQAOutputParameters.OutctMarkers;

                    info.OutNewAverageDis_mm = alignmentCalibrationOutputParameters.OutNewAverageDis_mm;
                    info.OutNewMaxDist_mm = alignmentCalibrationOutputParameters.OutNewMaxDist_mm;
                    info.OutP6_4dof = alignmentCalibrationOutputParameters.OutP6_4dof;
                    info.OutP6_6dof = alignmentCalibrationOutputParameters.OutP6_6dof;
                    info.OutCalibrationLimits = alignmentCalibrationOutputParameters.OutCalibrationLimits;
                    info.Out_error_msg = alignmentCalibrationOutputParameters.Out_error_msg;

                    // Because info is passed by ref, the version returned by the service replaces
                    // the local one. The copy-back below therefore reads the service's values.
                    rtVal = iCals.UpdateCalibrationParamsToCamera(ref info);

                    alignmentQAOutputParameters.RefManufacturersStationName = info.RefManufacturersStationName;
                    alignmentQAOutputParameters.RefManufacturersModelName = info.RefManufacturersModelName;
                    alignmentQAOutputParameters.RefAcqStartDate = info.RefAcqStartDate;
                    alignmentQAOutputParameters.RefAcqStartTime = info.RefAcqStartTime;
                    alignmentQAOutputParameters.TargetPixelSpacingX = info.TargetPixelSpacingX;
                    alignmentQAOutputParameters.TargetManufacturersStationName = info.TargetManufacturersStationName;
                    alignmentQAOutputParameters.TargetManufacturersModelName = info.TargetManufacturersModelName;
                    alignmentQAOutputParameters.TargetAcqStartDate = info.TargetAcqStartDate;
                    alignmentQAOutputParameters.TargetAcqStartTime = info.TargetAcqStartTime;
                    alignmentQAOutputParameters.TargetTimeStamp = info.TargetTimeStamp;
                    // The count returns as a new one-element array, which mirrors how it was read
                    // from index 0. For example, a returned count of 4 becomes {4}.
                    alignmentQAOutputParameters.OutNumberOfMarkers = new int[1] { info.NumberOfMarkers };
                    alignmentQAOutputParameters.OutspectMarkers = info.SpectMarkers_XYZ;
                    alignmentQAOutputParameters.OutctMarkers = info.CTMarkers_XYZ;

                    alignmentCalibrationOutputParameters.OutNewAverageDis_mm = info.OutNewAverageDis_mm;
                    alignmentCalibrationOutputParameters.OutNewMaxDist_mm = info.OutNewMaxDist_mm;
                    alignmentCalibrationOutputParameters.OutP6_4dof = info.OutP6_4dof;
                    alignmentCalibrationOutputParameters.OutP6_6dof = info.OutP6_6dof;
                    alignmentCalibrationOutputParameters.OutCalibrationLimits = info.OutCalibrationLimits;
                    alignmentCalibrationOutputParameters.Out_error_msg = info.Out_error_msg;
                    // This is reached only on success; if the call or the copy-back throws,
                    // the catch disconnects.
                    servCl.Disconnect();
                    return rtVal;
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged, at fatal level. The method then returns -1
                // instead of rethrowing.
                LogUtil.LogFatalError(LogEvent.HybridCalsServiceEvent, e.Message);
                if (servCl != null)
                {
                    servCl.Disconnect();
                }
            }
            // Reached when the contract was null or after a caught exception.
            return -1;
        }
    }
}
