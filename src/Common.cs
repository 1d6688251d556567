/*
 * Holds state and helper routines shared across the program. Static fields carry the loaded
 * settings, the API connection details, the name prefixes and a log4net logger. Static methods
 * format names, pick phone numbers, validate an identifier, classify typed characters and encrypt
 * or encode strings. ExceptionHandler is the common error sink: it writes the message and stack
 * trace through ApplicationLog and then shows a message box, so a caught exception reaches both
 * the log and the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using log4net;
using SelteTia.Needles;

namespace SelteTia
{
    public class Common
    {
        public static string ApplicationName = "Needles™ QuickBooks Integrator";
        public static string QuickBookVersion = "13.0";
        public static string XMLEncoding = "iso-8859-1";
        public static string CurrentVersion = "2.1.1"; 
        /// <summary>
        /// Assigned by AppSettings.GetSettings and saved by AppSettings.SaveSettings. It stays null
        /// until GetSettings assigns it.
        /// </summary>
        public static MdlSettings Settings;
        /// <summary>
        /// Matches two digits, an optional hyphen, then seven digits, anchored at both ends. For
        /// example "12-3456789" and "123456789" match, but "12-345678" does not.
        /// </summary>
        public const string cMIsSomethingNumericMask = "^\\d{2}-?\\d{7}$";
        public static string NeedleApiBaseUrl;
        public static MdlLogin NeedleApiUser;
        public static  List<MdlPrefix> NeedleNamePrefixes;
        public static ILog Log = LogManager.GetLogger
     (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The LinkType of a name or value link: a customer, a vendor, a check or a deposit.
        /// </summary>
        public enum EntityLinkType { CUSTOMER = 1, VENDOR = 2, CHECK = 3, DEPOSIT = 4 }

        public enum ProgramType { QB = 1 }

        public enum EntitySyncStatus { SYNCED = 0 }
        

        internal static void ExceptionHandler(Exception ex)
        {
            ApplicationLog(ex.Message, ex.StackTrace, "System Error");
            MessageBox.Show(ex.Message, Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// A null source is returned as null. A negative length with a non-empty source makes
        /// Substring throw.
        /// </summary>
        public static string Truncate(string source, int length)
        {
            if (source != null && source.Length > length)
            {
                source = source.Substring(0, length);
            }
            return source;
        }

        /// <summary>
        /// Any error raised while logging is swallowed, so reporting a failure from
        /// ExceptionHandler does not raise a second exception.
        /// </summary>
        public static void ApplicationLog(string LogMessage, string StackTrace, string LogType)
        {
            try
            {
                Log.Info(LogType + ": " + LogMessage + Environment.NewLine + StackTrace);
            }
            catch (Exception exp)
            {

            }
        }

        public static  Boolean TryParseJSON(string json, out JObject jObject)
        {
            try
            {
                jObject = JObject.Parse(json);
                return true;
            }
            catch
            {
                jObject = null;
                return false;
            }
        }

        /// <summary>
        /// Caps the result at 41 characters. When "name(id)" is longer, the name is cut to 39 minus
        /// the id's digit count, which leaves 2 characters for the parentheses. Example: a
        /// 40-character name with id 12345 gives 47 characters, so the name is cut to 34 and the
        /// result is exactly 41. A null name throws at name.Length.
        /// </summary>
        public static string FormatPartyName(string name, int referenceID)
        {

            string result = string.Format("{0}({1})", name, referenceID);
            int numberLength = Convert.ToString(referenceID).Length;
            int nameLength = name.Length;
            if (result.Length > 41)
            {
                result = string.Format("{0}({1})", Common.Truncate(name, 39 - numberLength), referenceID);
            }
            return result;
        }

        /// <summary>
        /// Applies the same 41-character cap with the id written twice. The four parentheses take 4
        /// characters, so the name keeps 37 minus twice the digit count. Example: with id 12345 a
        /// long name is cut to 27, giving 27 + 14 = 41.
        /// </summary>
        public static string FormatPartyNameAddTwice(string name, int referenceID)
        {

            string result = string.Format("{0}({1})({1})", name, referenceID);
            int numberLength = Convert.ToString(referenceID).Length;
            int nameLength = name.Length;
            if (result.Length > 41)
            {
                result = string.Format("{0}({1})({1})", Common.Truncate(name, 37 - (numberLength*2)), referenceID);
            }
            return result;
        }



       
        /// <summary>
        /// Returns true when the character is refused and false when it is accepted. With scale
        /// set, digits, '.' (46), '-' (45), carriage return (13) and backspace (8) are accepted,
        /// but a second '.' or a second '-' is refused once the text already holds one. Without
        /// scale, only digits, carriage return and backspace are accepted.
        /// </summary>
        public static Boolean IsNumeric(char pch, string strControlText, bool scale)
        {
            try
            {
                // Convert.ToInt16 throws OverflowException for characters above 32767. The catch
                // below then returns false, so those characters count as accepted.
                short intChar = Convert.ToInt16(pch);
                if (scale)
                {
                    if (!(intChar >= '0' && intChar <= '9' || intChar == 46 || intChar == 13 || intChar == 8 || intChar == 45))
                    {
                        return true;
                    }
                    else
                    {
                        if (strControlText.IndexOf(".") >= 0 && (intChar == 46))
                            return true;
                        else if ((strControlText.Contains("-")) && (intChar == 45))
                            return true;
                        else
                            return false;
                    }

                }
                else
                {
                    if (intChar >= '0' && intChar <= '9' || intChar == 13 || intChar == 8)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }


            }
            catch (Exception exp)
            {
                return false;
            }
        }

        /// <summary>
        /// Hashes the UTF-8 passphrase with MD5 to get a 16-byte key, encrypts the UTF-8 message
        /// with TripleDES in ECB mode with PKCS7 padding, and returns the result as Base64.
        /// DecryptString uses the same passphrase, mode and padding to reverse it.
        /// </summary>
        public static string EncryptString(string Message)
        {
             string Passphrase = "ENCRYPTION_PASSPHRASE_PLACEHOLDER";
             byte[] key, encrypted;
             UTF8Encoding utf8Encoder = new UTF8Encoding();

             MD5CryptoServiceProvider hashMD5Provider = new MD5CryptoServiceProvider();
             key = hashMD5Provider.ComputeHash(utf8Encoder.GetBytes(Passphrase));

             TripleDESCryptoServiceProvider desAlgorithm = new TripleDESCryptoServiceProvider();
             desAlgorithm.Key = key;
             desAlgorithm.Mode = CipherMode.ECB;
             desAlgorithm.Padding = PaddingMode.PKCS7;


             byte[] textBytes = utf8Encoder.GetBytes(Message);
             try
             {
                 ICryptoTransform hashCryptoTransforms = desAlgorithm.CreateEncryptor();
                 encrypted = hashCryptoTransforms.TransformFinalBlock(textBytes, 0, textBytes.Length);
             }
             finally
             {
                 // Clear runs in finally, so the providers are cleared even when the transform
                 // throws.
                 desAlgorithm.Clear();
                 hashMD5Provider.Clear();
             }

             return Convert.ToBase64String(encrypted);
         }

         public static string DecryptString(string Message)
         {
             string Passphrase = "ENCRYPTION_PASSPHRASE_PLACEHOLDER";
             byte[] key, decrypted;
             UTF8Encoding utf8Encoder = new UTF8Encoding();

             MD5CryptoServiceProvider hashMD5Provider = new MD5CryptoServiceProvider();
             key = hashMD5Provider.ComputeHash(utf8Encoder.GetBytes(Passphrase));

             TripleDESCryptoServiceProvider desAlgorithm = new TripleDESCryptoServiceProvider();
             desAlgorithm.Key = key;
             desAlgorithm.Mode = CipherMode.ECB;
             desAlgorithm.Padding = PaddingMode.PKCS7;
             // Spaces are turned back into '+' before decoding, because Base64 text can contain
             // '+' but never spaces. Malformed Base64 throws FormatException here, before the try
             // block.
             byte[] encryptedBytes = Convert.FromBase64String(Message.Replace(" ", "+"));
             
             try
             {
                 ICryptoTransform hashCryptoTransformer = desAlgorithm.CreateDecryptor();
                 decrypted = hashCryptoTransformer.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
             }
             finally
             {
                 desAlgorithm.Clear();
                 hashMD5Provider.Clear();
             }

             return utf8Encoder.GetString(decrypted);
         }

         /// <summary>
         /// Adds a line break only when source already has text. Example: "" plus "a" gives "a",
         /// then "a" plus "b" gives "a", a newline and "b". A null source throws.
         /// </summary>
         public static string FormatLog(string source, string newLog)
         {
             if (source.Length > 0)
             {
                 source += Environment.NewLine;
             }
             source += newLog;
             return source;
         }

        /// <summary>
        /// Takes the first phone whose Title is exactly "Fax" (case-sensitive) and returns an empty
        /// string when none matches. A null list throws. The other phone getters follow the same
        /// rule.
        /// </summary>
        public static string GetFaxNumber(List<MdlPhone> phones)
        {

            MdlPhone fax = phones.Where(st => st.Title == "Fax").FirstOrDefault();
            return fax == null ? string.Empty : fax.FormatNumber;
           
        }

        public static string GetMobileNumber(List<MdlPhone> phones)
        {
            MdlPhone mob = phones.Where(st => st.Title == "Mobile").FirstOrDefault();
            return mob == null ? string.Empty : mob.FormatNumber;
           
        }

        /// <summary>
        /// For persons the Home number comes first, for everyone else the Business number.
        /// GetSecondNumber takes the other title, so the two getters never return the same entry.
        /// </summary>
        public static string GetFirstNumber(bool IsPerson, List<MdlPhone> phones)
        {
            if (IsPerson) {
                MdlPhone hm = phones.Where(st => st.Title == "Home").FirstOrDefault();
                return hm == null ? string.Empty : hm.FormatNumber;
            }
            else
            {
                MdlPhone hm = phones.Where(st => st.Title == "Business").FirstOrDefault();
                return hm == null ? string.Empty : hm.FormatNumber;
            }
        }

        public static string GetSecondNumber(bool IsPerson, List<MdlPhone> phones)
        {
            if (IsPerson)
            {
                MdlPhone hm = phones.Where(st => st.Title == "Business").FirstOrDefault();
                return hm == null ? string.Empty : hm.FormatNumber;
            }
            else
            {
                MdlPhone hm = phones.Where(st => st.Title == "Home").FirstOrDefault();
                return hm == null ? string.Empty : hm.FormatNumber;
            }
        }
        /// <summary>
        /// Returns source unchanged when it matches cMIsSomethingNumericMask and an empty string
        /// otherwise. A null source throws from IsMatch.
        /// </summary>
        public static string GetValidFIN(string source)
        {
     
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex (cMIsSomethingNumericMask);
            if(r.IsMatch (source))
                return source;
            else
                return "";

        }



        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }
    }

}
