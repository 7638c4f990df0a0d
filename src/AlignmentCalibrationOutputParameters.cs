namespace Zentevik.RennoTec.Private.Algorithms.ProcessingParams
{
    /// <summary>
    /// Results of the alignment calibration that the processing application hands to the service wrapper.
    /// </summary>
    public class AlignmentCalibrationOutputParameters
    {
        public float[] OutNewAverageDis_mm;
        public float[] OutNewMaxDist_mm;
        public float[] OutP6_4dof;
        public float[] OutP6_6dof;
        public float[] OutCalibrationLimits;
        public char[] Out_error_msg;
    }
}
