/*
 * Reads what the dialogs show of a certificate: single attributes of its subject, the common name
 * of its issuer, and whether today lies within its validity period.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Lantevan.Lss.Common.Extensions
{
  public static class X509Certificate2Extensions
  {
    public static string GetIssuerCommonName(this X509Certificate2 certificate)
    {
      return GetAttribute(certificate.IssuerName, "CN");
    }

    /// <summary>
    /// The value of the first attribute with this short name (CN, G, SN and the like), or an empty
    /// string when the subject has none.
    /// </summary>
    public static string GetSubjectAttribute(this X509Certificate2 certificate, string name)
    {
      return GetAttribute(certificate.SubjectName, name);
    }

    public static bool IsValid(this X509Certificate2 certificate)
    {
      DateTime now = DateTime.Now;
      return certificate.NotBefore <= now && now <= certificate.NotAfter;
    }

    private static string GetAttribute(X500DistinguishedName distinguishedName, string name)
    {
      // One attribute a line and no quotes, so a comma inside a value does not split it.
      var lines = distinguishedName.Decode(X500DistinguishedNameFlags.UseNewLines |
                                           X500DistinguishedNameFlags.DoNotUseQuotes)
                                   .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
      var prefix = name + "=";
      var line = lines.FirstOrDefault(x => x.StartsWith(prefix, StringComparison.Ordinal));
      return line == null ? string.Empty : line.Substring(prefix.Length);
    }
  }
}
