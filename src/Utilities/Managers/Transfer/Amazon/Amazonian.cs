/*
 * Handles license activation and storage of files in Amazon S3 for the app. Activation fetches
 * license XML, encrypts it and writes it to the path in NetworkMate.AmazonS3CredentialsFile, and
 * every later S3 and subscription call is given that same path. File operations work on one fixed
 * bucket, and upload creates that bucket first if the check reports it missing. The account
 * methods read the user's credentials through that path and check the subscription before going
 * further. validate is the only method that sets the access key behind UserAccessKey.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FortitudeITUtilities;
using AWSPowerPointAddin.Helper;
using System.IO;
using System.Xml;
using AWSPowerPointAddin.Common;

namespace SyncroKnightApp.Utilities.Managers.Transfer.Amazon
{
    public class Amazonian
    {
        #region Fields

        /// <summary>
        /// Region used when uploadFile has to create the fixed bucket.
        /// </summary>
        const string LOCATION_US = "US";

        /// <summary>
        /// Bucket used by every file operation and by getUserKeys; createBucket alone takes a
        /// bucket name from the caller.
        /// </summary>
        const string BUCKET_NAME = "syncroknight";

        /// <summary>
        /// Set only by validate, so it stays null until validate has read the credentials.
        /// </summary>
        string userAccessKey;

        #endregion

        #region Properties

        public string UserAccessKey
        {
            get { return userAccessKey; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Trims the key, gets the license XML, encrypts it with Utils.Encrypt and writes the bytes
        /// over the credentials file. Errors go to AppMate.HandleException and are then thrown
        /// again, so the caller also sees the failure.
        /// </summary>
        public void activate(string activationKey)
        {
            FileStream fs = null;
            try
            {
                XmlDocument license = LicenseServiceHelper.Activate(activationKey.Trim(), "{ProductToken}YOUR_PRODUCT_TOKEN".Trim());

                string xmlString = license.InnerXml;

                byte[] data = Utils.Encrypt(xmlString, "YOUR_ENCRYPTION_KEY");

                //Save file
                string filename = NetworkMate.AmazonS3CredentialsFile;    //License file 

                // Removes any earlier license so the file holds only the newly written bytes.
                if (File.Exists(filename))
                    File.Delete(filename);

                fs = new FileStream(filename, FileMode.Create);

                fs.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                AppMate.HandleException(ex);
                throw ex;
            }
            finally
            {
                // fs is still null if Activate, Encrypt or the delete fails before the stream
                // opens, so this check keeps finally from throwing a second exception.
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// A non-empty response from CreateBucket is printed as a message. Exceptions are handled
        /// and not rethrown, and nothing is returned, so the caller cannot tell success from
        /// failure.
        /// </summary>
        public void createBucket(string bucketName)
        {
            try
            {
                SortedList responseHeaders = new SortedList();

                string response = AmazonS3Helper.CreateBucket(bucketName, "US", responseHeaders, NetworkMate.AmazonS3CredentialsFile);
              
                if (response != null && response.Length > 0)
                {
                    Console.WriteLine(response);
                    return;
                }

            }
            catch (Exception ex)
            {
                AppMate.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the response string from PutObject, or null when bucket creation produced
        /// non-empty response text. Exceptions are rethrown without going through AppMate.
        /// </summary>
        public string uploadFile(byte[] fileData, string keyName)
        {
            try
            {
                //check bucket first
                string response = null;
                // Existence is checked first so the bucket is only created when it is missing.
                if (!AmazonS3Helper.CheckBucketExists(BUCKET_NAME, NetworkMate.AmazonS3CredentialsFile))
                {
                    response = AmazonS3Helper.CreateBucket(BUCKET_NAME, LOCATION_US, null, NetworkMate.AmazonS3CredentialsFile);
                    if (response != null && response.Length > 0)
                    {
                        Console.WriteLine(response);
                        return null;
                    }
                }



                // The same SortedList is passed to CreateS3Object and then to PutObject, so any
                // headers the first call adds reach the upload.
                SortedList responseMetadataHeaders = new SortedList();

                Object s3Object = AmazonS3Helper.CreateS3Object(fileData, responseMetadataHeaders);


                string resp = AmazonS3Helper.PutObject(BUCKET_NAME, keyName, s3Object, responseMetadataHeaders, NetworkMate.AmazonS3CredentialsFile);

                return resp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Downloads the named object from the fixed bucket. Errors are rethrown to the caller.
        /// </summary>
        public byte[] getFile(string remoteFileName)
        {
            try
            {
                byte[] fileContent = AmazonS3Helper.GetObject(BUCKET_NAME, remoteFileName, null, NetworkMate.AmazonS3CredentialsFile);
                return fileContent;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Errors are rethrown to the caller, just as in getFile.
        /// </summary>
        public void deleteFile(string remoteFileName)
        {
            try
            {
                AmazonS3Helper.DeleteObject(BUCKET_NAME, remoteFileName, null, NetworkMate.AmazonS3CredentialsFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Downloads the whole object to test for it. Null content, empty content or any exception
        /// counts as missing, so a zero-byte object reports false.
        /// </summary>
        public bool fileExists(string remoteFileName)
        {
            try
            {
                byte[] fileContent = getFile(remoteFileName);
                bool status = fileContent != null && fileContent.Length > 0;
                return status;
            }
            catch (Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// Writes results to the console. After "Subscription invalid" it returns without listing,
        /// and exceptions are handled and not rethrown.
        /// </summary>
        public void getUserBuckets()
        {
            string userName = null, accessKeyId = null, secretAccessKey = null;

            try
            {
                Utils.GetUserCredentials(ref userName, ref accessKeyId, ref secretAccessKey, NetworkMate.AmazonS3CredentialsFile);

                if (!LicenseServiceHelper.VerifyDesktopProductSubscription(userName, NetworkMate.AmazonS3CredentialsFile))
                {
                    Console.WriteLine("Subscription invalid");
                    return;
                }


                string[] bucketNames = AmazonS3Helper.ListAllMyBuckets(null, NetworkMate.AmazonS3CredentialsFile);

                foreach (string bucketName in bucketNames)
                {
                    Console.WriteLine(bucketName);
                }

            }
            catch (Exception ex)
            {   
                AppMate.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the subscription result. Unlike validate, it rethrows errors after handling
        /// them.
        /// </summary>
        public bool verifyAccount()
        {
            string userName = null, accessKeyId = null, secretAccessKey = null;

            try
            {
                Utils.GetUserCredentials(ref userName, ref accessKeyId, ref secretAccessKey, NetworkMate.AmazonS3CredentialsFile);

                if (LicenseServiceHelper.VerifyDesktopProductSubscription(userName, NetworkMate.AmazonS3CredentialsFile))
                {
                    return true;
                }

                return false;
                
            }
            catch (Exception ex)
            {
                AppMate.HandleException(ex);
                throw ex;
            }
        }

        public bool validate()
        {
            string userName = null, accessKeyId = null, secretAccessKey = null;

            try
            {
                Utils.GetUserCredentials(ref userName, ref accessKeyId, ref secretAccessKey, NetworkMate.AmazonS3CredentialsFile);

                // Stored before the subscription check, so UserAccessKey is set even when validate
                // returns false.
                userAccessKey = accessKeyId;

                if (!LicenseServiceHelper.VerifyDesktopProductSubscription(userName, NetworkMate.AmazonS3CredentialsFile))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                AppMate.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Lists keys that start with prefix in the fixed bucket. Null means either an invalid
        /// subscription or a handled error.
        /// </summary>
        public ArrayList getUserKeys(string prefix)
        {

            string userName = null, accessKeyId = null, secretAccessKey = null;

            try
            {
                Utils.GetUserCredentials(ref userName, ref accessKeyId, ref secretAccessKey, NetworkMate.AmazonS3CredentialsFile);

                if (!LicenseServiceHelper.VerifyDesktopProductSubscription(userName, NetworkMate.AmazonS3CredentialsFile))
                {
                    Console.WriteLine("Subscription invalid");
                    return null;
                }

                return AmazonS3Helper.ListBucket(BUCKET_NAME, null, prefix, NetworkMate.AmazonS3CredentialsFile);
            }
            catch (Exception ex)
            {
                AppMate.HandleException(ex);
                return null;
            }
        }

        
        #endregion

    }
}
