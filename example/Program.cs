/*
 * Runs the hybrid calibration service in this process and calls it once through the wrapper with
 * markers read from standard input, then prints the status and the results. The host is opened on
 * the servlet URL given as the first argument, with the suffix HybridCalsService, and the
 * wrapper's static ServletUrl is set to the same base URL before the call. The input parameters
 * wrap the marker arrays in fixed station and time fields, and the caller allocates every output
 * array for the call to fill in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Zentevik.DorlelioMip.Private.ProcessingService.Base.Utilities;
using Zentevik.RennoTec.Private.Algorithms.ProcessingParams;
using Zentevik.RennoTec.Private.Services.HybridCalsService;

/// <summary>
/// Hosts the service at the servlet URL in args[0] and sends it the markers on standard input,
/// one a line: SPECT x y z, then CT x y z (mm).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // float.Parse follows the current culture, so the invariant culture keeps '.' as the
        // decimal point on any machine.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        HybridCalsServiceHost host = new HybridCalsServiceHost();
        host.Open(new Uri(ProcessingServiceConfiguration.CreateUri(args[0], "HybridCalsService")));
        HybridCalsServiceWrapper.ServletUrl = args[0];

        List<float> spect = new List<float>(), ct = new List<float>();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A null separator splits on whitespace, a blank line adds nothing, and a token that
            // is not a number throws FormatException. With six values, the first three go to SPECT
            // and the rest to CT. The marker count below is spect.Count / 3, so a line with other
            // than six values puts the arrays out of step with it.
            float[] values = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray();
            spect.AddRange(values.Take(3));
            ct.AddRange(values.Skip(3));
        }
        AlignmentQAOutputParameters qa = new AlignmentQAOutputParameters
        {
            RefManufacturersStationName = "SPECT1", RefManufacturersModelName = "SPECT", RefAcqStartDate = "20261213", RefAcqStartTime = "090000",
            TargetPixelSpacingX = 1, TargetManufacturersStationName = "CT1", TargetManufacturersModelName = "CT", TargetAcqStartDate = "20261213",
            TargetAcqStartTime = "091500", TargetTimeStamp = "20261213091500",
            OutNumberOfMarkers = new[] { spect.Count / 3 }, OutspectMarkers = spect.ToArray(), OutctMarkers = ct.ToArray(),
        };
        AlignmentCalibrationOutputParameters cal = new AlignmentCalibrationOutputParameters
        {
            OutNewAverageDis_mm = new float[1], OutNewMaxDist_mm = new float[1], OutP6_4dof = new float[6],
            OutP6_6dof = new float[6], OutCalibrationLimits = new float[6], Out_error_msg = new char[256],
        };

        Console.WriteLine("status: " + HybridCalsServiceWrapper.UpdateCalibrationParamsToCamera(qa, cal));
        Console.WriteLine("average distance (mm): " + cal.OutNewAverageDis_mm[0]);
        Console.WriteLine("largest distance (mm): " + cal.OutNewMaxDist_mm[0]);
        Console.WriteLine("P6 4dof: " + string.Join(" ", cal.OutP6_4dof));
        Console.WriteLine("P6 6dof: " + string.Join(" ", cal.OutP6_6dof));
        // Slots the call leaves unwritten stay '\0' and are trimmed off.
        Console.WriteLine("error message: " + new string(cal.Out_error_msg).TrimEnd('\0'));
        host.Close();
    }
}
