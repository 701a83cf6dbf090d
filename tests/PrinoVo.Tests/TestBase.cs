using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrinoVo.Tests
{
    /// <summary>
    /// Keeps the registry and the user settings apart from a real install (Mono keeps them in
    /// files) and starts each test with no product, key or setting recorded.
    /// </summary>
    public abstract class TestBase
    {
        protected const int ProdId = 4711;
        protected const string Component = "TESTCOMP";
        protected const string Version = "9.2";
        protected const int VerNum = 902;
        protected const string ProductName = "Test Product";
        protected const ulong FirstCheckNum = 1073741823;

        static TestBase()
        {
            string sDir = Path.Combine(Path.GetTempPath(), "PrinoVo.Tests." + Process.GetCurrentProcess().Id);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(sDir, "registry"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(sDir, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(sDir, "data"));
            Environment.SetEnvironmentVariable("HOME", sDir);
        }

        protected TestBase()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\TORDEREL", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\DATEVeG", false);
            Properties.Settings.Default.Reset();
            Utility.m_Constants.InitTexts();
        }

        protected static int FreePort()
        {
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int nPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return nPort;
        }

        protected static CActivationControll SetUpProduct()
        {
            CActivationControll activation = new CActivationControll();
            activation.SetProductInfoInternal(ProdId, Component, VerNum, ProductName);
            return activation;
        }

        /// <summary>
        /// The product's own trial: a test key (by product ID), then the wizard's test option and Exit.
        /// </summary>
        protected static ulong ActivateTrial(CActivationControll activation, int nDays)
        {
            activation.InstTL_Internal(ProdId, VerNum, nDays);
            using (Ui ui = new Ui(Ui.Next, Ui.Next))
            {
                return activation.CheckStartApp(Component, Version, "", FirstCheckNum);
            }
        }

        /// <summary>
        /// An activation key of this product for this machine with one field changed, so that it is
        /// refused; installed as the licence where a test needs a licence that is no test licence.
        /// </summary>
        protected static string RefusedKey(int nProdId = ProdId, ulong nHWAdd = 0, int nVerNum = VerNum,
            int nDays = 100, char cVerChar = Constants.coRegularVersionChar)
        {
            // Never a key that the licence check accepts.
            Assert.True(nProdId != ProdId || nHWAdd != 0 || nVerNum < VerNum || nDays < 0, "a key to be refused changes a field");
            return new CActivKey(nProdId, Utility.GetActHWId() + nHWAdd, 1, DateTime.Now.AddDays(nDays), false,
                nVerNum, cVerChar, 1).Encode();
        }
    }
}
