// Stand-in for AWSPowerPointAddin.Helper.AmazonS3Helper: the S3 calls, each made with the keys that
// Utils.GetUserCredentials reads from the credentials file, handed on to the AWS SDK for .NET (AWSSDK.S3).
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon.S3.Util;
using AWSPowerPointAddin.Common;

namespace AWSPowerPointAddin.Helper
{
    public static class AmazonS3Helper
    {
        // "US" is the US Standard region; other locations name their region.
        public static string CreateBucket(string bucket, string location, SortedList headers, string credFile)
        {
            try
            {
                PutBucketRequest request = new PutBucketRequest { BucketName = bucket, UseClientRegion = true };
                if (location != "US")
                    request.BucketRegion = S3Region.FindValue(location);
                PutBucketResponse response;
                using (AmazonS3Client client = createClient(credFile))
                    response = client.PutBucket(request);
                if (headers != null)
                    headers["x-amz-request-id"] = response.ResponseMetadata.RequestId;
                return "";
            }
            catch (AmazonS3Exception ex)
            {
                return ex.Message;
            }
        }

        public static bool CheckBucketExists(string bucket, string credFile)
        {
            using (AmazonS3Client client = createClient(credFile))
                return AmazonS3Util.DoesS3BucketExistV2(client, bucket);
        }

        // The object is the data to send; its content headers go into metadataHeaders for PutObject.
        public static object CreateS3Object(byte[] data, SortedList metadataHeaders)
        {
            using (MD5 md5 = MD5.Create())
                metadataHeaders["Content-MD5"] = Convert.ToBase64String(md5.ComputeHash(data));
            metadataHeaders["Content-Type"] = "application/octet-stream";
            return data;
        }

        public static string PutObject(string bucket, string key, object s3Object, SortedList headers, string credFile)
        {
            try
            {
                PutObjectRequest request = new PutObjectRequest { BucketName = bucket, Key = key, InputStream = new MemoryStream((byte[])s3Object) };
                if (headers != null)
                    foreach (DictionaryEntry header in headers)
                        request.Headers[(string)header.Key] = (string)header.Value;
                using (AmazonS3Client client = createClient(credFile))
                    client.PutObject(request);
                return "";
            }
            catch (AmazonS3Exception ex)
            {
                return ex.Message;
            }
        }

        public static byte[] GetObject(string bucket, string key, SortedList headers, string credFile)
        {
            using (AmazonS3Client client = createClient(credFile))
            using (GetObjectResponse response = client.GetObject(bucket, key))
            using (MemoryStream ms = new MemoryStream())
            {
                response.ResponseStream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public static string DeleteObject(string bucket, string key, SortedList headers, string credFile)
        {
            try
            {
                using (AmazonS3Client client = createClient(credFile))
                    client.DeleteObject(bucket, key);
                return "";
            }
            catch (AmazonS3Exception ex)
            {
                return ex.Message;
            }
        }

        public static string[] ListAllMyBuckets(SortedList headers, string credFile)
        {
            using (AmazonS3Client client = createClient(credFile))
                return client.ListBuckets().Buckets.ConvertAll(b => b.BucketName).ToArray();
        }

        // Every key in the bucket that starts with prefix, page by page.
        public static ArrayList ListBucket(string bucket, SortedList headers, string prefix, string credFile)
        {
            ArrayList keys = new ArrayList();
            ListObjectsV2Request request = new ListObjectsV2Request { BucketName = bucket, Prefix = prefix };
            using (AmazonS3Client client = createClient(credFile))
            {
                ListObjectsV2Response response;
                do
                {
                    response = client.ListObjectsV2(request);
                    foreach (S3Object item in response.S3Objects)
                        keys.Add(item.Key);
                    request.ContinuationToken = response.NextContinuationToken;
                } while (response.IsTruncated);
            }
            return keys;
        }

        static AmazonS3Client createClient(string credFile)
        {
            string userName = null, accessKeyId = null, secretAccessKey = null;
            Utils.GetUserCredentials(ref userName, ref accessKeyId, ref secretAccessKey, credFile);
            return new AmazonS3Client(accessKeyId, secretAccessKey, RegionEndpoint.USEast1);
        }
    }
}
