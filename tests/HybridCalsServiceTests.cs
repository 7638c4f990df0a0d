/*
 * Tests the calibration service end to end: each test gets a new host on a free loopback port,
 * with the wrapper's static ServletUrl pointing at it. Standard error goes into a StringWriter so
 * the log lines can be checked. The failure test changes the inputs, the outputs and the URL one
 * step at a time and keeps each change.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;
using Zentevik.DorlelioMip.Private.ProcessingService.Base.Utilities;
using Zentevik.RennoTec.Private.Algorithms.ProcessingParams;
using Zentevik.RennoTec.Private.Services.HybridCalsService;

public class HybridCalsServiceTests : IDisposable
{
    private readonly HybridCalsServiceHost host = new HybridCalsServiceHost();
    private readonly StringWriter log = new StringWriter();
    private readonly AlignmentQAOutputParameters qa = new AlignmentQAOutputParameters
    {
        RefManufacturersStationName = "station", TargetTimeStamp = "stamp", OutNumberOfMarkers = new[] { 3 },
        OutspectMarkers = new float[] { 0, 0, 0, 10, 0, 0, 0, 10, 0 },
        // The SPECT markers shifted by (1, 2, 3); the last one 3 mm further in z.
        OutctMarkers = new float[] { 1, 2, 3, 11, 2, 3, 1, 12, 6 },
    };
    private readonly AlignmentCalibrationOutputParameters cal = new AlignmentCalibrationOutputParameters
    {
        OutNewAverageDis_mm = new float[1], OutNewMaxDist_mm = new float[1], OutP6_4dof = new float[6],
        OutP6_6dof = new float[6], OutCalibrationLimits = new float[4], Out_error_msg = new char[64],
    };

    /// <summary>
    /// ServletUrl is set first so the host and the wrapper share one base URL.
    /// </summary>
    public HybridCalsServiceTests()
    {
        HybridCalsServiceWrapper.ServletUrl = FreeUrl();
        host.Open(new Uri(ProcessingServiceConfiguration.CreateUri(HybridCalsServiceWrapper.ServletUrl, "HybridCalsService")));
        Console.SetError(log);
    }

    public void Dispose()
    {
        host.Close();
    }

    /// <summary>
    /// Port 0 lets the system pick a free port, and the listener is stopped so the host can bind
    /// it.
    /// </summary>
    private static string FreeUrl()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return "http://127.0.0.1:" + port + "/";
    }

    private int Update()
    {
        return HybridCalsServiceWrapper.UpdateCalibrationParamsToCamera(qa, cal);
    }

    [Fact]
    public void ReturnsTheComputedCalibration()
    {
        Assert.Equal(0, Update());
        // The centroids differ by (1, 2, 4): the markers stay 1, 1 and 2 mm apart.
        Assert.Equal(4f / 3, cal.OutNewAverageDis_mm[0], 5);
        Assert.Equal(2f, cal.OutNewMaxDist_mm[0], 5);
        // The last three values are 0 because the routine fits only a translation.
        Assert.Equal(new float[] { 1, 2, 4, 0, 0, 0 }, cal.OutP6_4dof);
        Assert.Equal(new float[] { 1, 2, 4, 0, 0, 0 }, cal.OutP6_6dof);
        Assert.Equal("station", qa.RefManufacturersStationName);
        Assert.Equal("stamp", qa.TargetTimeStamp);
        Assert.Equal(new[] { 3 }, qa.OutNumberOfMarkers);
    }

    [Fact]
    public void ReturnsTheRoutinesErrorStatusAndMessage()
    {
        // The arrays hold nine values, which is three markers, so a count of 4 makes the routine
        // return 1 with its message.
        qa.OutNumberOfMarkers = new[] { 4 };
        Assert.Equal(1, Update());
        Assert.StartsWith("Marker count 4", new string(cal.Out_error_msg));
    }

    [Fact]
    public void ReturnsMinusOneWithALogLine()
    {
        // The service's own message comes back in the fault.
        cal.OutP6_6dof = null;
        // Copying the translation into the null array throws ArgumentNullException inside the
        // routine, which is logged as FATAL with event 700182.
        AssertFailsLogging("FATAL 700182 HybridCalsService: Value cannot be null");

        // Nothing listens on the new URL, so the call cannot reach the service.
        HybridCalsServiceWrapper.ServletUrl = FreeUrl();
        AssertFailsLogging("FATAL 700182 HybridCalsService: ");

        qa.OutNumberOfMarkers = new int[0];
        AssertFailsLogging("FATAL 700182 HybridCalsService: Index was outside");

        // A null URL is logged at INFO, yet the call still returns -1.
        HybridCalsServiceWrapper.ServletUrl = null;
        AssertFailsLogging("INFO 700182 HybridCalsService: The service url for the HybridCalsService is not set");
    }

    private void AssertFailsLogging(string line)
    {
        // Clearing the writer afterwards limits each check to the lines of one call.
        Assert.Equal(-1, Update());
        Assert.StartsWith(line, log.ToString());
        log.GetStringBuilder().Clear();
    }
}
