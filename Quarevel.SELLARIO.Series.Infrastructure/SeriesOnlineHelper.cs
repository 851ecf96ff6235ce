/*
 * Holds one shared web-service proxy each for the online, legal and payment services and points
 * them at a host chosen at run time. Each accessor rewrites its proxy's Url from _HostUrl plus the
 * current service name before returning it, so host or name changes apply on the next accessor
 * call. CheckWebService reloads the host through LoadServerUrl, probes two access calls and, on an
 * exception, retries once with the Online host. The legal getters, Check4Marketplace and
 * BuildToken all go through these shared proxies, so they reach whatever host the last
 * LoadServerUrl call chose.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.LegalServices;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.Series.Infrastructure.PaymentServices;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
	public static class SeriesOnlineHelper
	{
		#region "Fields"

		/// <summary>
		/// Created once for the process; the accessors only change Url, so every caller shares
		/// these instances and their settings.
		/// </summary>
		private static OnlineServices.OnlineServices webProxy = new OnlineServices.OnlineServices();
        private static LegalServices.LegalServices legalProxy = new LegalServices.LegalServices();
        private static PaymentServices.PaymentServices paymentProxy = new PaymentServices.PaymentServices();

        /// <summary>
        /// Address of the text file whose content, with semicolons removed, becomes the service
        /// type in LoadServerUrl.
        /// </summary>
        private static string GlobalServerDir = "https://config-host.example/webservices/webservices.txt";

        /// <summary>
        /// Base address prefixed to each service name; it starts at the local address and is
        /// changed only by LoadServerUrl.
        /// </summary>
        private static string _HostUrl = "http://localhost/OnlineServices/";

        public static string WebServiceType { get { return _WebServiceType; } set { _WebServiceType = value; } }
        /// <summary>
        /// LoadServerUrl overwrites this from the remote file (or with Online) before it reads it,
        /// so a value set through the property is lost on the next load.
        /// </summary>
        private static string _WebServiceType = "Online";

        
        /// <summary>
        /// SetWebServiceUrl replaces this with the given name, and WebProxy prefixes _HostUrl.
        /// </summary>
        private static string _WebServiceUrl = "OnlineServices.asmx";
        private static string WebServiceUrl { get { return _WebServiceUrl; } }    
        
		private static string _LegalServiceUrl = "LegalServices.asmx";
        private static string LegalServiceUrl { get { return _LegalServiceUrl; } }
        
		private static string _PaymentServiceUrl = "PaymentServices.asmx";
        private static string PaymentServiceUrl { get { return _PaymentServiceUrl; } }

        #endregion

		#region "Properties"

		#endregion

		#region "Methods"

        public static OnlineServices.OnlineServices WebProxy()
        {
            if (webProxy != null)
            {
                webProxy.Url = _HostUrl + WebServiceUrl;
                return webProxy;
            }
            return null;
        }

        /// <summary>
        /// Same pattern as WebProxy, using the legal service name.
        /// </summary>
        public static LegalServices.LegalServices LegalProxy()
        {
            if (legalProxy != null)
            {
                legalProxy.Url = _HostUrl + LegalServiceUrl;
                return legalProxy;
            }
            return null;
        }

        /// <summary>
        /// Same pattern as WebProxy, using the payment service name.
        /// </summary>
        public static PaymentServices.PaymentServices PaymentProxy()
        {
            if (paymentProxy != null)
            {
                paymentProxy.Url = _HostUrl + PaymentServiceUrl;
                return paymentProxy;
            }
            return null;
        }

		/// <summary>
		/// These four getters return texts from the legal service at the current host; service
		/// errors are not caught and reach the caller.
		/// </summary>
		public static string GetConditions()
		{
			return LegalProxy().GetBusinessConditions();
		}

		public static string GetGuidance()
		{
			return LegalProxy().GetGuidance();
		}

		public static string GetImprint()
		{
			return LegalProxy().GetImprint();
		}

		public static string GetPrivacyPolicy()
		{
			return LegalProxy().GetPrivacyPolicy();
		}

        /// <summary>
        /// Sets _HostUrl in three steps: read the type from the remote file, let a non-empty server
        /// argument override it, then map the type to a host.
        /// </summary>
        private static void LoadServerUrl(string server = "")
        {
            
                try
                {
                    try
                    {
                        // Only semicolons are stripped, so content "Live;" yields Live, while any
                        // other extra characters miss every known type and fall to the default
                        // host.
                        _WebServiceType = SELLARIOFileIO.DownloadTextFileContent(GlobalServerDir, EncodingType.ASCII).Replace(";", string.Empty);
                    }
                    catch (Exception e)
                    {
                        _WebServiceType = "Online";
                        SELLARIOLogging.WriteError("Error while loading WebServiceType: " + e.Message, "Loading WebServiceType");
                        MessageBox.Show("WebService Type could not recognized.");
                    }
                    // An explicit server name wins over the downloaded value, which the Online
                    // retry in CheckWebService depends on.
                    if (!string.IsNullOrEmpty(server))
                    {
                        _WebServiceType = server;
                    }
                    try
                    {
                        // Comparisons are exact and case-sensitive: Local maps to the local
                        // address, Live to the test host, and Online, Productive and any other
                        // value to the portal host.
                        if (WebServiceType == "Local")
                        {
                            _HostUrl = "http://localhost/OnlineServices/";
                        }
                        else if (WebServiceType == "Online")
                        {
                            _HostUrl = "https://www.portal-host.example/";
                        }
                        else if (WebServiceType == "Live")
                        {
                            _HostUrl = "https://www.test-host.example/";
                        }
                        else if (WebServiceType == "Productive")
                        {
                            _HostUrl = "https://www.portal-host.example/";
                        }
                        else
                        {
                            _HostUrl = "https://www.portal-host.example/";
                        }
                    }
                    catch
                    {
                        _HostUrl = "https://www.portal-host.example/";
                    }
                    
                }
                catch (Exception e)
                {
                    SELLARIOLogging.WriteError("Error while loading WebServiceType: ", "Loading WebServiceType");
                    MessageBox.Show("WebService Type could not recognized.");
                }
            
        }

        /// <summary>
        /// Only the service names are stored; the proxies add _HostUrl. firmwareUrl is not used.
        /// </summary>
        public static void SetWebServiceUrl(string webUrl, string legalUrl, string firmwareUrl, string paymentUrl)
        {
            // Values are stored as given, so each must be a name relative to _HostUrl.
            _WebServiceUrl = webUrl;
            _LegalServiceUrl = legalUrl;
            _PaymentServiceUrl = paymentUrl;
        }

		/// <summary>
		/// Returns true only when RequestAccess and GetAccess, called with empty arguments, reply
		/// with their own method names. Only an exception triggers the Online retry; a wrong reply
		/// without an exception goes straight to the log and false.
		/// </summary>
		public static bool CheckWebService()
		{
		    // Reloads the host on every check, so a changed remote file takes effect here.
		    LoadServerUrl("");

            string requestTest;
            string getTest;

            try
            {
                requestTest = WebProxy().RequestAccess("", "");
                getTest = WebProxy().GetAccess("", "");
                if (requestTest == "RequestAccess" && getTest == "GetAccess")
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                try
                {
                    // Forces the Online type, which maps to the portal host.
                    LoadServerUrl("Online");
                    requestTest = WebProxy().RequestAccess("", "");
                    getTest = WebProxy().GetAccess("", "");
                    if (requestTest == "RequestAccess" && getTest == "GetAccess")
                    {
                        return true;
                    }
                }
                catch (Exception exc)
                {
                    // Sends the error text through the online proxy, now pointed at the Online
                    // host, before telling the user.
                    WebProxy().BuyOnlinePrincipalByLocalUserAsync("Error while Logon with WebService", "Message: " + exc.Message, 56473);
                    MessageBox.Show("Error while checking WebService - Request and Access");
                }
            }
		    

            // Reached whenever neither attempt returned true.
            SELLARIOLogging.WriteError("Error while checking WebService - Request and Access", "WebService Request Access");
		    return false;
		}

        /// <summary>
        /// Returns false only when the marketplace is closed and now lies between Start and End.
        /// Example: closed with Start tomorrow shows a notice and returns true; Start yesterday and
        /// End tomorrow shows a notice and returns false; null info or a past window returns true.
        /// </summary>
        public static bool Check4Marketplace()
        {
            var info = LegalProxy().GetMarketplaceStateInfo();

            if (info != null)
            {
                if (info.IsOpen)
                    return true;
                else
                {
                    // Tested before the in-window case, so when Start equals now this branch wins
                    // and true is returned.
                    if (info.Start >= DateTime.Now)
                    {
                        MessageBox.Show("Marketplace will be close from " + info.Start + " to " + info.End + " for maintenance.", "Marketplace Maintenance");
                        return true;
                    }
                    if (info.Start <= DateTime.Now && info.End >= DateTime.Now)
                    {
                        MessageBox.Show("Marketplace is closed from " + info.Start + " to " + info.End + ".", "Closed Marketplace");
                        return false;
                    }
                }
            }
            return true;
        }
		#endregion

        public static string GetToken()
        {
            // Always empty; server tokens come from BuildToken.
            return string.Empty;
        }

        /// <summary>
        /// Sends the action with the GUIDs of the current mandant and user from
        /// GlobalSecurityConfiguration and returns the online service's response token from the
        /// current host.
        /// </summary>
        public static SeriesResponseToken BuildToken(SeriesRequestAction action)
        {
            SeriesRequestToken requestToken = new SeriesRequestToken();
            requestToken.Action = action;
            requestToken.PrincipalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            requestToken.UserGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
            return WebProxy().GetToken(requestToken);
        }
	}
}
