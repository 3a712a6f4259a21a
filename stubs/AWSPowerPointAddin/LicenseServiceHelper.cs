// Stand-in for AWSPowerPointAddin.Helper.LicenseServiceHelper, the client of the vendor's licence server.
// No licence server is reachable here, so it refuses every request: nothing is activated, no subscription is valid.
using System;
using System.Xml;

namespace AWSPowerPointAddin.Helper
{
    public static class LicenseServiceHelper
    {
        public static XmlDocument Activate(string activationKey, string productToken)
        {
            throw new UnauthorizedAccessException("The licence service refused the activation.");
        }

        public static bool VerifyDesktopProductSubscription(string userName, string credentialsFile)
        {
            return false;
        }
    }
}
