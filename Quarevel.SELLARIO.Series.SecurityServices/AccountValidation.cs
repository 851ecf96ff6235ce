/*
 * Checks an encrypted local licence file against a copy downloaded from a licence server and, if
 * they match and pass field checks, creates or rekeys principal or user records.
 * ValidateAccountKey decrypts the local file and downloads the remote copy under the local file's
 * name. It compares hashes of both decrypted texts, then deserializes the remote copy into a
 * SELLARIOLicenceFile. The licence fields are joined into a key and checked by length, per-field
 * sums and a month range, and one field sum picks one of four actions. The static fields carry the
 * parsed licence, the joined key and the chosen action between these steps, and any call that gets
 * that far overwrites them.
 */
using System;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.SecurityServices.Properties;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using System.IO;
using Quarevel.SELLARIO.Series.Controls.Edit;
using System.Windows;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Has only static members, so values left in the fields persist from one call to the next.
    /// </summary>
    internal class AccountValidation
    {
        /// <summary>
        /// One shared SHA2 hasher, used only to compare the local and remote decrypted texts by
        /// their hash values.
        /// </summary>
        private static SELLARIOSecureHashing hash = new SELLARIOSecureHashing(SELLARIOHashType.SHA2);
        /// <summary>
        /// Taken from the licence's UeToLi field; each record's GetKey() is compared with it to
        /// pick the principals or users to rekey.
        /// </summary>
        private static string ToUpdateLicence = string.Empty;
        /// <summary>
        /// Ten licence fields joined in a fixed order; it must be exactly 52 characters, and the
        /// user-creation branch stores it on each new user.
        /// </summary>
        private static string remoteConstruatedKey = string.Empty;
        /// <summary>
        /// Filled by deserializing the .hxml file written next to the executable.
        /// </summary>
        private static SELLARIOLicenceFile remoteLicence;
        /// <summary>
        /// Action chosen from the TeWoP field sum; reset to 0 only when the switch finishes, not on
        /// early returns.
        /// </summary>
        private static int actionType = 0;

        #region get key info

        /// <summary>
        /// localFilename is the full path of the encrypted local licence; its last path segment
        /// names the remote file and becomes the new key of updated records. No result is returned:
        /// every stop either returns silently or shows a message box first.
        /// </summary>
        internal static void ValidateAccountKey(string localFilename)
        {
            #region extract SN

            // Splits on backslashes only and drops empty parts, e.g. C:\Lic\ABC123 gives the
            // identifier ABC123.
            string[] array = localFilename.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);

            string identifier = array[array.Length - 1];

            #endregion extract SN

            #region read local file

            // Writes the decrypted text beside the original with .xml appended; if decryption
            // fails, the method stops without a message.
            if (!SELLARIOFileCryptography.DecryptFileDES(localFilename, localFilename + ".xml"))
            {
                return;
            }

            string localText = File.ReadAllText(localFilename + ".xml");

            #endregion read local file

            #region try to get remote file

            // Tries two server locations in turn and saves the download in the working directory
            // as identifier.rxml; the user is told only when both fail.
            if (!SELLARIOFileIO.DonwloadFile("http://licence.example/beta_std_2011/" + identifier, identifier + ".rxml", "<download-user>", "<download-password>"))
            {
                if (!SELLARIOFileIO.DonwloadFile("http://licence.example/" + identifier, identifier + ".rxml", "<download-user>", "<download-password>"))
                {
                    System.Windows.MessageBox.Show("You need a valid internet connection to connect to the remoteLicence server.");
                    return;
                }
            }

            #endregion try to get remote file

            #region validate data

            // The download is decrypted the same way as the local file, so the two texts can be
            // compared.
            if (!SELLARIOFileCryptography.DecryptFileDES(identifier + ".rxml", identifier + ".hxml"))
            {
                System.Windows.MessageBox.Show("The file is corrupt. Please contact 'support@licence.example'.");
                return;
            }

            string remoteText = File.ReadAllText(identifier + ".hxml");

            // The remote licence is used only when its decrypted text hashes the same as the local
            // text; any difference ends the method silently.
            if (hash.Hash(localText) != hash.Hash(remoteText))
            {
                return;
            }

            #endregion validate data

            #region get key file

            // Adds a closing '>' when the text does not already end with one, before it is written
            // out and deserialized.
            if (!remoteText.EndsWith(">"))
            {
                remoteText = remoteText + ">";
            }

            // Writes identifier.hxml into the execution path; if that fails, a message is shown
            // but the method still goes on to deserialize from that path.
            if (!SELLARIOFileIO.CreateFile(remoteText, SELLARIOFileIO.GetExecutionPath(), identifier, "hxml"))
            {
                System.Windows.MessageBox.Show("You do not have administrator rights to complete this action.");
            }

            // Reads the copy in the execution path, not the working-directory file read above.
            remoteLicence = SELLARIOFileIO.DeSerialize(typeof(SELLARIOLicenceFile), SELLARIOFileIO.GetExecutionPath() + "\\" + identifier + ".hxml") as SELLARIOLicenceFile;

            #endregion get key file

            #region validate remote licence
            // The field order fixes the key's content; the key is checked by length here and
            // stored on users created in the last case.
            remoteConstruatedKey = remoteLicence.CeBcD + remoteLicence.TeWoP + remoteLicence.CgHeB + remoteLicence.CuZtChE + remoteLicence.CsErG + remoteLicence.YuFrM + remoteLicence.YHeTo + remoteLicence.CtVbA + remoteLicence.PwOpUeR + remoteLicence.CvDsC;

            ToUpdateLicence = remoteLicence.UeToLi;

            if (string.IsNullOrEmpty(remoteConstruatedKey))
            {
                return;
            }

            // Any total length other than 52 ends validation silently.
            if (remoteConstruatedKey.Length != 52)
            {
                return;
            }

            // Five fields must each give a CalculateQuerySumme result from 11 to 40 inclusive;
            // e.g. 10 fails, while 11 and 40 pass.
            if (SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CeBcD) > 40 || SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CeBcD) <= 10)
            {
                return;
            }

            if (SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CgHeB) > 40 || SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CgHeB) <= 10)
            {
                return;
            }

            if (SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CsErG) > 40 || SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CsErG) <= 10)
            {
                return;
            }

            if (SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CtVbA) > 40 || SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CtVbA) <= 10)
            {
                return;
            }

            if (SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CvDsC) > 40 || SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CvDsC) <= 10)
            {
                return;
            }

            // YHeTo and YuFrM are read as two month digits followed by four year digits. Day 28
            // only builds a valid date so the month's length can be looked up.
            DateTime YHeToDate = new DateTime(Convert.ToInt32(remoteLicence.YHeTo.Substring(2, 4)), Convert.ToInt32(remoteLicence.YHeTo.Substring(0, 2)), 28);

            int DaysInMonth = SeriesDateTimeHelper.GetDaysInMonth(YHeToDate);

            // The valid range starts on the first day of the YuFrM month.
            DateTime fromDate = new DateTime(Convert.ToInt32(remoteLicence.YuFrM.Substring(2, 4)), Convert.ToInt32(remoteLicence.YuFrM.Substring(0, 2)), 1);

            // The range ends on the last day of the YHeTo month, so the licence holds through that
            // whole month.
            DateTime toDate = new DateTime(Convert.ToInt32(remoteLicence.YHeTo.Substring(2, 4)), Convert.ToInt32(remoteLicence.YHeTo.Substring(0, 2)), DaysInMonth);

            // A range that ends before it starts, or one whose end is already before today, stops
            // the method silently.
            if (toDate.Date < fromDate.Date)
            {
                return;
            }

            if (toDate.Date < DateTime.Now.Date)
            {
                return;
            }

            // Number of records to create or update, taken from the CuZtChE field sum.
            int maxItemValue = Convert.ToInt32(SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.CuZtChE));

            // PwOpUeR passes only when ValidatePasswordType1 returns the same string as
            // GetValidatedString.
            if (SELLARIOSecureHashing.ValidatePasswordType1(remoteLicence.PwOpUeR) != SELLARIOSecureHashing.GetValidatedString())
            {
                return;
            }

            // A sum other than the four cases matches nothing, so no records change.
            actionType = SELLARIOThisHelper.CalculateQuerySumme(remoteLicence.TeWoP);
            switch (actionType)
            {
                case 12:
                    // Selects the principals whose current key equals UeToLi; their count must
                    // equal maxItemValue exactly, e.g. 3 requested and 2 found rejects the code.
                    var principal = SELLARIOPrincipal.GetAllPrincipal().Where(item => item.GetKey() == ToUpdateLicence).ToList<SELLARIOPrincipal>();

                    if (maxItemValue != principal.Count)
                    {
                        System.Windows.MessageBox.Show("This code is invalid. Please contact the distributor of this software or contact support@licence.example.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                        return;
                    }

                    // Two confirmations are needed, one for the count and one listing the titles;
                    // declining either leaves every principal unchanged.
                    if (System.Windows.MessageBox.Show("In order to update '" + maxItemValue + "' Principal(s) now click yes.", "Create Principal", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        string names = string.Empty;

                        foreach (var item in principal)
                        {
                            names = names + item.Title + "; ";
                        }

                        if (System.Windows.MessageBox.Show("The following principal will get an update: " + names + " In order to update this principal click yes.", "Question", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            foreach (var item in principal)
                            {
                                // Each selected principal gets the local file name as its new key.
                                item.UpdateKey(identifier);
                            }

                            System.Windows.MessageBox.Show("All principal are updated.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                    break;

                case 24:
                    if (System.Windows.MessageBox.Show("In order to create principal now click yes.", "Create Principal", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                    {
                        // Creates principals named 'new principal 1' up to maxItemValue, each with
                        // PwOpUeR; a count of 0 creates none.
                        for (int u = 1; u <= maxItemValue; u++)
                        {
                            SELLARIOPrincipal.CreatePrincipal("new principal " + u, string.Empty, string.Empty, remoteLicence.PwOpUeR);
                        }
                    }

                    break;

                case 36:
                    // Same selection and exact-count rule as the principal update, applied to
                    // users.
                    var items = SELLARIOUser.GetAllItems().Where(item => item.GetKey() == ToUpdateLicence).ToList<SELLARIOUser>();

                    if (maxItemValue != items.Count)
                    {
                        MessageBox.Show("This code is invalid. Please contact the distributor of this software or contact support@licence.example.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                        return;
                    }

                    if (System.Windows.MessageBox.Show("In order to update '" + maxItemValue + "' dbPrincipal(s) now click yes.", "Create User", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        string names = string.Empty;

                        foreach (var item in items)
                        {
                            SELLARIOUser principalItem = item;
                            names = names + principalItem.FullName + "; ";
                        }

                        if (System.Windows.MessageBox.Show("The following principal will get an update: " + names + " In order to update this principal click yes.", "Question", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            foreach (var item in items)
                            {
                                SELLARIOUser principalItem = item;
                                principalItem.UpdateKey(identifier);
                            }

                            System.Windows.MessageBox.Show("All principal are updated.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                    break;

                case 48:
                    var listOfPrincipals = SELLARIOUser.GetAllItems().ToList<SELLARIOUser>();

                    // Subtracts the users whose password equals PwOpUeR; e.g. a sum of 5 with 2
                    // matches leaves 3 to create. Only exactly 0 is rejected; a negative result
                    // passes and the loop creates none.
                    maxItemValue = maxItemValue - listOfPrincipals.Where(item => item.GetPW() == remoteLicence.PwOpUeR).Count();

                    if (maxItemValue == 0)
                    {
                        System.Windows.MessageBox.Show("This code is invalid. Please contact the distributor of this software or contact support@licence.example.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                        return;
                    }

                    if (System.Windows.MessageBox.Show("In order to create dbPrincipal now click yes.", "Create User", System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
                    {
                        string domain = GlobalSecurityConfiguration.Instance.CurrentMandant.Domain;

                        for (int u = 1; u <= maxItemValue; u++)
                        {
                            // Each address is checked just before its user is created, so a clash
                            // stops the loop but keeps the users already made for lower indices.
                            string email = "first.last_" + u + "_@" + domain;

                            if (listOfPrincipals.Where(user => user.EMail == email).FirstOrDefault() != null)
                            {
                                System.Windows.MessageBox.Show("There are principal with the same email in the current dbPrincipal store. Change e-mails from each dbPrincipal in store and try again.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                                return;
                            }

                            // The second address variant adds today's short date and the index,
                            // and the joined licence key is stored on the user.
                            var item = SELLARIOUser.CreateItem(domain, email, "first", "last", "first.last_" + DateTime.Now.Date.ToShortDateString() + "_" + u + "_@" + domain, remoteConstruatedKey, false, true);

                            // Every new user gets the same initial password, which the message
                            // below reports.
                            SELLARIOUser.SetPassword(item.GUID, "start1234");
                        }

                        System.Windows.MessageBox.Show("All principal have the standard password: 'start1234'. Every dbPrincipal has to log in and change his password. You will find them by the names 'first.last'.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }

                    break;
            }
            // Reached when the switch completes, including after declined prompts; a return inside
            // a case leaves actionType holding the chosen value.
            actionType = 0;
            #endregion validate remote licence
        }
        #endregion get ke info
    }
}
