/*
 * Static helpers that open a DAO by connection-string name, convert database values, read today's
 * date and upload a file to S3-compatible storage.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Web;
using Amazon.S3;
using Amazon.S3.Model;
using COMPONENTS.Data;

namespace COMPONENTS.Util
{
	public static class Utility
	{
		public static DataAccessObject GetDAO(string DatabaseName)
		{
			// The name must exist in the connectionStrings configuration; otherwise the lookup
			// yields null and this line throws.
			return new DataAccessObject(ConfigurationManager.ConnectionStrings[DatabaseName].ConnectionString);
		}

		public static T FixValue<T>(object Value)
		{
			// Null and DBNull give default(T), such as 0 for int. Other values convert
			// invariantly, so "12" becomes 12.
			return Value == null || Value is DBNull ? default(T) : (T)Convert.ChangeType(Value, typeof(T), CultureInfo.InvariantCulture);
		}
	}

	public static class EnvironmentVariable
	{
		public static DateTime ActualDate
		{
			get { return DateTime.Today; }
		}
	}

	public static class S3Helper
	{
		public static string UploadFile(string ControlId, string FileName, string NewFileName, string Folder)
		{
			var Settings = ConfigurationManager.AppSettings;
			// The returned key is Folder/NewFileName, for example "docs/a.pdf".
			string Key = Folder + "/" + NewFileName;
			using (var Client = new AmazonS3Client(Settings["S3AccessKey"], Settings["S3SecretKey"], new AmazonS3Config { ServiceURL = Settings["S3ServiceURL"], ForcePathStyle = true }))
			{
				Client.PutObject(new PutObjectRequest { BucketName = Settings["S3Bucket"], Key = Key, FilePath = HttpContext.Current.Server.MapPath(FileName), UseChunkEncoding = false });
			}
			return Key;
		}
	}
}
