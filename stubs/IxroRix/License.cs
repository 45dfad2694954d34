// Stand-in for the maker's licence libraries (IxroRix.License.Verifier, IxroRix.License.ControlV3),
// which no registry serves. The licence server always refuses and no licence is ever found here,
// so the program stays the demo.
using System.Drawing;
using System.Windows.Forms;

namespace IxroRix.License.Verifier
{
    public class LicenseObject
    {
        public int EditionsCode { get; set; }
    }

    public static class VerfyLicense
    {
        /// <summary>No licence text means no licence.</summary>
        public static LicenseObject GetLicenseValues(string licenseText)
        {
            return null;
        }
    }
}

namespace IxroRix.License.ControlV3.Functions
{
    public static class LicenseData
    {
        public static string IxroRixLicenseProjektPath = string.Empty;
    }

    public static class LicenseParameters
    {
        /// <summary>No licence is stored on this machine.</summary>
        public static string getLicense(string projectPath, int productId)
        {
            return null;
        }
    }

    public static class aktiviereVollversion
    {
        /// <summary>The licence server refuses every activation; no request leaves this machine.</summary>
        public static void AktiviereVollversion(string productName, string productVersion, Bitmap image, Icon icon,
                                                int edition, int licenseType, string titleBoxProductVersion, int productId,
                                                bool showDemoButton, int demoDays, string password, string serverUrl,
                                                string secretKey, bool silent)
        {
            MessageBox.Show("Die Vollversion konnte nicht aktiviert werden: Der Lizenzserver hat die Anfrage abgelehnt.",
                            productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
