// Stand-in for Windows' Data Protection API provider (Mono's DpapiProtectedConfigurationProvider throws).
// Built into the editor off Windows only, and registered there under the name DataProtectionConfigurationProvider
// in ConfigEditor.exe.config (stubs/ConfigEditor.exe.config). Like DPAPI's machine store, it protects with
// ProtectedData in LocalMachine scope, so only this machine reads the section back.
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace System.Configuration
{
    public class DataProtectionConfigurationProvider : ProtectedConfigurationProvider
    {
        public override XmlNode Encrypt(XmlNode node)
        {
            var cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(node.OuterXml), null, DataProtectionScope.LocalMachine);

            var doc = new XmlDocument();
            doc.LoadXml("<EncryptedData><CipherData><CipherValue>" + Convert.ToBase64String(cipher) + "</CipherValue></CipherData></EncryptedData>");

            return doc.DocumentElement;
        }

        public override XmlNode Decrypt(XmlNode encryptedNode)
        {
            var cipher = Convert.FromBase64String(encryptedNode.SelectSingleNode("//CipherValue").InnerText);

            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(Encoding.UTF8.GetString(ProtectedData.Unprotect(cipher, null, DataProtectionScope.LocalMachine)));

            return doc.DocumentElement;
        }
    }
}
