// Stand-in for Unity User Reporting's report types (Unity.Cloud.UserReporting) that the game fills in,
// beside the game's own copies under src/Unity/Cloud/UserReporting. Plain data.
using System.Collections.Generic;

namespace Unity.Cloud.UserReporting
{
    public struct UserReportNamedValue
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public UserReportNamedValue(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    public struct UserReportAttachment
    {
        public string Name { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public byte[] Data { get; set; }

        public UserReportAttachment(string name, string fileName, string contentType, byte[] data)
        {
            Name = name;
            FileName = fileName;
            ContentType = contentType;
            Data = data;
        }
    }

    public struct UserReportScreenshot
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class UserReport
    {
        public string ProjectIdentifier { get; set; }
        public List<UserReportAttachment> Attachments { get; set; } = new List<UserReportAttachment>();
        public List<UserReportNamedValue> DeviceMetadata { get; set; } = new List<UserReportNamedValue>();
        public List<UserReportNamedValue> Dimensions { get; set; } = new List<UserReportNamedValue>();
        public List<UserReportNamedValue> Fields { get; set; } = new List<UserReportNamedValue>();
        public List<UserReportScreenshot> Screenshots { get; set; } = new List<UserReportScreenshot>();
    }
}
