// Stand-in for the native alignment-calibration routine, which in the product updates the camera
// (a device). It fits only the translation between the SPECT and the CT markers, no rotation.
using System;

namespace Zentevik.RennoTec.Private.Algorithms.Wrappers
{
    public static class AlignmentCalibrationWrapper
    {
        /// <summary>
        /// Writes its results into the arrays it is handed; returns 0, or 1 with a message when the
        /// marker count and the marker arrays disagree.
        /// </summary>
        public static int Alignment_Cal_Api(string refManufacturersStationName, string refManufacturersModelName, string refAcqStartDate, string refAcqStartTime, float targetPixelSpacingX, string targetManufacturersStationName, string targetManufacturersModelName, string targetAcqStartDate, string targetAcqStartTime, string targetTimeStamp, int numberOfMarkers, float[] spectMarkers_XYZ, float[] ctMarkers_XYZ, float[] outNewAverageDis_mm, float[] outNewMaxDist_mm, float[] outP6_4dof, float[] outP6_6dof, float[] outCalibrationLimits, char[] out_error_msg)
        {
            int n = 3 * numberOfMarkers;
            if (numberOfMarkers < 1 || spectMarkers_XYZ?.Length != n || ctMarkers_XYZ?.Length != n)
            {
                string message = "Marker count " + numberOfMarkers + " does not fit the marker arrays";
                message.CopyTo(0, out_error_msg, 0, Math.Min(message.Length, out_error_msg.Length));
                return 1;
            }

            // The translation is the difference of the two centroids.
            float[] t = new float[3];
            for (int i = 0; i < n; i++)
                t[i % 3] += (ctMarkers_XYZ[i] - spectMarkers_XYZ[i]) / numberOfMarkers;

            float sum = 0, max = 0;
            for (int i = 0; i < n; i += 3)
            {
                double squared = 0;
                for (int k = 0; k < 3; k++)
                    squared += Math.Pow(spectMarkers_XYZ[i + k] + t[k] - ctMarkers_XYZ[i + k], 2);
                float distance = (float)Math.Sqrt(squared);
                sum += distance;
                max = Math.Max(max, distance);
            }
            outNewAverageDis_mm[0] = sum / numberOfMarkers;
            outNewMaxDist_mm[0] = max;
            foreach (float[] p6 in new[] { outP6_4dof, outP6_6dof })
            {
                t.CopyTo(p6, 0);
                p6[3] = p6[4] = p6[5] = 0;
            }
            return 0;
        }
    }
}
