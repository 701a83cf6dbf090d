/*
 * Command-line driver for the activation control. The first argument picks one
 * IActivationInterface call, and the following arguments are parsed into its parameters. The
 * call's result, plus any out values, is written to standard output. A missing or unknown command,
 * too few arguments or a non-numeric number argument prints the usage text to standard error and
 * exits with 2. Otherwise the exit code is 0, whatever the call returned.
 */
using System;

namespace PrinoVo.Example
{
    /// <summary>
    /// The host program's part: one call of IActivationInterface per command, printing what the
    /// call returns.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Passed unchanged as the last argument to CheckStartApp, GetLicenseType and
        /// GetNoLicenses.
        /// </summary>
        private const ulong FirstCheckNum = 1073741823;

        [STAThread]
        private static int Main(string[] args)
        {
            IActivationInterface activation = new CActivationControll();
            // With no arguments the command is empty, which falls to the default case and so to
            // the usage text.
            string sCommand = args.Length > 0 ? args[0] : "";
            int nLicNum, nVerNum;
            string sExpireDate;
            char cVerChar;
            try
            {
                switch (sCommand)
                {
                    case "url":
                        Console.WriteLine(activation.SetServerURL(args[1]));
                        break;
                    case "product":
                        // ID and VERSION go through Int32.Parse, so "product 12 comp x name" ends
                        // in a FormatException and the usage text.
                        Console.WriteLine(activation.SetProductInfoInternal(Int32.Parse(args[1]), args[2], Int32.Parse(args[3]), args[4]));
                        break;
                    case "trial":
                        Console.WriteLine(activation.InstallTE(args[1], Int32.Parse(args[2]), Int32.Parse(args[3])));
                        break;
                    case "trial-id":
                        Console.WriteLine(activation.InstTL_Internal(Int32.Parse(args[1]), Int32.Parse(args[2]), Int32.Parse(args[3])));
                        break;
                    case "check":
                        // OPTIONS is optional: with only three arguments an empty string is
                        // passed.
                        Console.WriteLine(activation.CheckStartApp(args[1], args[2], args.Length > 3 ? args[3] : "", FirstCheckNum));
                        break;
                    case "type":
                        // Only the out licence number is printed; the call's own return value is
                        // dropped.
                        activation.GetLicenseType(args[1], args[2], "", out nLicNum, FirstCheckNum);
                        Console.WriteLine(nLicNum);
                        break;
                    case "info":
                        // Prints the result and then the out values, separated by spaces: result,
                        // licence number, expiry date, version number, version char.
                        Console.WriteLine(activation.GetLicenceInfo(args[1], args[2], "", out nLicNum, out sExpireDate, out nVerNum, out cVerChar)
                            + " " + nLicNum + " " + sExpireDate + " " + nVerNum + " " + cVerChar);
                        break;
                    case "info-id":
                        Console.WriteLine(activation.GetLicenceInfo_Internal(Int32.Parse(args[1]), out nLicNum, out sExpireDate, out nVerNum, out cVerChar)
                            + " " + nLicNum + " " + sExpireDate + " " + nVerNum + " " + cVerChar);
                        break;
                    case "count":
                        activation.GetNoLicenses(args[1], args[2], "", out nLicNum, FirstCheckNum);
                        Console.WriteLine(nLicNum);
                        break;
                    case "release":
                        Console.WriteLine(activation.ReleaseLicence(args[1], args[2], ""));
                        break;
                    case "release-id":
                        Console.WriteLine(activation.ReleaseLicence_Internal(Int32.Parse(args[1])));
                        break;
                    default:
                        // Thrown on purpose so that an unknown command shares the usage path of
                        // the catch below.
                        throw new IndexOutOfRangeException();
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
            {
                // Reached when args runs short (IndexOutOfRangeException) or a number doesn't
                // parse (FormatException); any other exception leaves Main uncaught.
                Console.Error.WriteLine("usage: url URL | product ID COMPONENT VERSION NAME | trial COMPONENT VERSION DAYS"
                    + " | trial-id ID VERSION DAYS | check COMPONENT VERSION [OPTIONS] | type|info|count|release COMPONENT VERSION"
                    + " | info-id ID | release-id ID");
                return 2;
            }
            // A false or error result from the call still exits with 0; it only shows in the
            // printed output.
            return 0;
        }
    }
}
