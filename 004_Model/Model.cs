/*
 * Declares row shapes for the registration, sign-in, sign summary and image upload tables, plus
 * several classes that declare no members. Every member is a string, including times, counts,
 * flags and coordinates, so conversions happen wherever the values are read or written.
 */
using System.Collections.Generic;

namespace Model
{
    // 数据表实体，各只含调用方用到的成员

    public class Belrator_Register
    {
        public string RegisterTime { get; set; }

        public string RegisterEndTime { get; set; }

        /// <summary>
        /// RegisterUsercount is text and must be parsed before any numeric comparison.
        /// </summary>
        public string RegisterUsercount { get; set; }

        public string RegisterHardWareInfo { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// IsStop is a string rather than a bool, so its allowed values are set by the code that
        /// writes it, not by this type.
        /// </summary>
        public string IsStop { get; set; }

        public string Pchardware { get; set; }
    }

    public class Belrator_SignCount
    {
        public string EmployeeID { get; set; }

        public string EmployeeName { get; set; }

        public string DepartmentID { get; set; }

        public string DepartmentName { get; set; }

        public string Time { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Belrator_SignCount declares seven columns, obligate through obligate6, while
        /// Belrator_Signing declares only obligate through obligate3.
        /// </summary>
        public string obligate { get; set; }

        public string obligate1 { get; set; }

        public string obligate2 { get; set; }

        public string obligate3 { get; set; }

        public string obligate4 { get; set; }

        public string obligate5 { get; set; }

        public string obligate6 { get; set; }
    }

    public class Belrator_Signing
    {
        public string Time { get; set; }

        public string EmployeeID { get; set; }

        public string BtypeId { get; set; }

        public string OnLinetype { get; set; }

        public string EmployeeName { get; set; }

        public string Lodeid { get; set; }

        public string Mileage { get; set; }

        public string LeaveAddress { get; set; }

        public string DayMileage { get; set; }

        public string BetweenTime { get; set; }

        public string LoadTime { get; set; }

        public string DepartmentID { get; set; }

        public string DepartmentName { get; set; }

        /// <summary>
        /// longitude and latitude are lowercase here, while UserBaiduSignObject uses Longitude and
        /// Latitude, so a case-sensitive mapping between the two must name both spellings.
        /// </summary>
        public string longitude { get; set; }

        public string latitude { get; set; }

        public string Address { get; set; }

        public string Accuracy { get; set; }

        public string QianType { get; set; }

        public string Comment { get; set; }

        public string obligate { get; set; }

        public string obligate1 { get; set; }

        public string obligate2 { get; set; }

        public string obligate3 { get; set; }
    }

    public class Belrator_UserLimit
    {
    }

    public class Belrator_UserSignData
    {
    }

    public class InsertP
    {
    }

    public class InsertVip
    {
    }

    public class UpdatePFZ
    {
    }

    public class UploadImage
    {
        /// <summary>
        /// BillID and Deleted appear in both UploadImage and UploadImage_list; Isstop appears only
        /// in the list class, which has no address, device or GPS members.
        /// </summary>
        public string BillID { get; set; }

        public string BranchID { get; set; }

        public string BillDate { get; set; }

        public string Address { get; set; }

        public string ETypeID { get; set; }

        public string DeviceID { get; set; }

        public string GPS { get; set; }

        public string Comment { get; set; }

        public string Deleted { get; set; }
    }

    public class UploadImage_list
    {
        public string BillID { get; set; }

        public string ImgIn { get; set; }

        public string Detailrowid { get; set; }

        public string Comment { get; set; }

        public string ImageTypeid { get; set; }

        public string Times { get; set; }

        public string Deleted { get; set; }

        public string Isstop { get; set; }
    }
}
