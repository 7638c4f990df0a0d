using System;

namespace Zentevik.RennoTec.Private.Algorithms.ProcessingParams
{
    /// <summary>
    /// Results of the alignment QA that the processing application hands to the service wrapper.
    /// </summary>
    public class AlignmentQAOutputParameters
    {
        public String RefManufacturersStationName;
        public String RefManufacturersModelName;
        public String RefAcqStartDate;
        public String RefAcqStartTime;
        public float TargetPixelSpacingX;
        public String TargetManufacturersStationName;
        public String TargetManufacturersModelName;
        public String TargetAcqStartDate;
        public String TargetAcqStartTime;
        public String TargetTimeStamp;
        public int[] OutNumberOfMarkers;
        public float[] OutspectMarkers;
        public float[] OutctMarkers;
    }
}
