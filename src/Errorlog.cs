/*
 * Maps one error-log row: an int key plus optional detail fields, with only LineNo and LogTime as
 * nullable value types.
 */
using System;

namespace TransportinfoWebApi.EFModels
{
    /// <summary>
    /// One row of the error log table, written through aLogContext.
    /// </summary>
    public class Errorlog
    {
        public int ErrorlogId { get; set; }
        public string ClassName { get; set; }
        public string ExtraInfo { get; set; }
        public string FileName { get; set; }
        public string IpAdress { get; set; }
        public int? LineNo { get; set; }
        public DateTime? LogTime { get; set; }
        public string MachineName { get; set; }
        /// <summary>
        /// The log tests expect a save without Message to fail, and the script test reads message,
        /// product_name and stack_trace as NOT NULL.
        /// </summary>
        public string Message { get; set; }
        public string MethodName { get; set; }
        public string ProductName { get; set; }
        public string Source { get; set; }
        public string StackTrace { get; set; }
        public string UserId { get; set; }
    }
}
