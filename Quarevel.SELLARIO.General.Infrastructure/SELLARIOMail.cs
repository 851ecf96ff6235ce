using System;
using System.Net;
using System.Net.Mail;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Mail notices of the marketplace (a purchase was sent to the server).
    /// </summary>
    public static class SELLARIOMail
    {
        /// <summary>
        /// Sends a plain text mail to the recipient through the given SMTP server, signed in with
        /// user and password. A failed send is logged and gives false; the purchase it reports is
        /// not touched by it.
        /// </summary>
        public static bool SendMarketplaceMail(string subject, string content, string recipient, string smtp, string user, string password)
        {
            try
            {
                MailMessage message = new MailMessage(recipient, recipient, subject, content);
                SmtpClient client = new SmtpClient(smtp);
                client.Credentials = new NetworkCredential(user, password);
                client.Send(message);
                return true;
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Marketplace mail not sent: " + ex.Message, "Marketplace Mail");
                return false;
            }
        }
    }
}
