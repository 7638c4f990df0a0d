/*
 * WCF data contract that carries alignment QA results and alignment calibration outputs together
 * in one message. The wrapper fills it from two parameter objects and sends it by ref. The host
 * hands every field to the calibration API, and the wrapper copies each field back afterwards.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Zentevik.RennoTec.Private.Services.HybridCalsService
{
    [DataContract]
    public class CalibrationInfo
    {
        // Alignment QA Out Parameters
        [DataMember]
        public String RefManufacturersStationName;
        [DataMember]
        public String RefManufacturersModelName;
        [DataMember]
        public String RefAcqStartDate;
        [DataMember]
        public String RefAcqStartTime;
        [DataMember]
        public float TargetPixelSpacingX;
        [DataMember]
        public String TargetManufacturersStationName;
        [DataMember]
        public String TargetManufacturersModelName;
        [DataMember]
        public String TargetAcqStartDate;
        [DataMember]
        public String TargetAcqStartTime;
        [DataMember]
        public String TargetTimeStamp;
        [DataMember]
        public int NumberOfMarkers;
        [DataMember]
        public float[] SpectMarkers_XYZ;
        [DataMember]
        public float[] CTMarkers_XYZ;

        // AlignmentCalibration Out Parameters
        [DataMember]
        public float[] OutNewAverageDis_mm;
        [DataMember]
        public float[] OutNewMaxDist_mm;
        [DataMember]
        public float[] OutP6_4dof;
        [DataMember]
        public float[] OutP6_6dof;
        [DataMember]
        public float[] OutCalibrationLimits;
        [DataMember]
        public char[] Out_error_msg;
    }
}
