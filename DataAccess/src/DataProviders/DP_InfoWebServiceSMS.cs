/*
 * Wraps private fields in explicit get/set properties that read and write them directly with no
 * checks, so they act like auto-properties; UseWebPanel alone is auto-implemented.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_InfoWebServiceSMS
    {
        /// <summary>
        /// The backing fields are private and start null, apart from isMain; the public property of
        /// the same name is the only way to reach each one from outside.
        /// </summary>
        string id;
        string providerId;
        string webServiceUrl;

        string signature;

        string userName;
        string password;
        /// <summary>
        /// The false initializer matches the bool default, so IsMain reads false until it is set.
        /// </summary>
        bool isMain = false;
        string commentWeb;
        string providerName;
        string providerText;
        string providerEnName;
        public Boolean UseWebPanel { get; set; }

        public string Id { get { return id; } set { id = value; } }
        public string ProviderId { get { return providerId; } set { providerId = value; } }
        public string WebServiceUrl { get { return webServiceUrl; } set { webServiceUrl = value; } }
        public string Signature { get { return signature; } set { signature = value; } }

        public string UserName { get { return userName; } set { userName = value; } }
        public string Password { get { return password; } set { password = value; } }
        public bool IsMain { get { return isMain; } set { isMain = value; } }
        public string CommentWeb { get { return commentWeb; } set { commentWeb = value; } }
        public string ProviderName { get { return providerName; } set { providerName = value; } }
        public string ProviderText { get { return providerText; } set { providerText = value; } }
        public string ProviderEnName { get { return providerEnName; } set { providerEnName = value; } }
    }
}
