/*
 * What the certificate dialogs read of a certificate, on certificates made here in code.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Lantevan.Lss.Common.Extensions;
using Xunit;

namespace Lantevan.Lss.Common.Tests
{
  public class X509Certificate2ExtensionsTests
  {
    [Fact]
    public void GetSubjectAttribute_ReadsEachAttributeWholeAndEmptyWhenAbsent()
    {
      // Quoted values contain commas; GetAttribute decodes one attribute per line without quotes,
      // so CN comes back as "Иванов, Иван" instead of being cut at the comma.
      var certificate = CreateSelfSigned("CN=\"Иванов, Иван\", G=Иван, SN=Иванов, O=\"Пример, ООО\"",
                                         DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));

      Assert.Equal("Иванов, Иван", certificate.GetSubjectAttribute("CN"));
      Assert.Equal("Иван", certificate.GetSubjectAttribute("G"));
      Assert.Equal("Иванов", certificate.GetSubjectAttribute("SN"));
      Assert.Equal("Пример, ООО", certificate.GetSubjectAttribute("O"));
      // The subject has no OU, so no line starts with "OU=" and the empty string is returned.
      Assert.Equal(string.Empty, certificate.GetSubjectAttribute("OU"));
    }

    [Fact]
    public void GetIssuerCommonName_ReadsTheIssuerNotTheSubject()
    {
      // Separate keys: issuerKey signs the certificate, and key supplies the subject's public key.
      using (var issuerKey = ECDsa.Create(ECCurve.NamedCurves.nistP256))
      using (var key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
      {
        var request = new CertificateRequest("CN=Иванов Иван", key, HashAlgorithmName.SHA256);
        // The issuer name differs from the subject, so a getter that read the subject's CN would
        // return "Иванов Иван" and fail; the four bytes are the serial number.
        var certificate = request.Create(new X500DistinguishedName("CN=Пример УЦ, O=Пример"),
                                         X509SignatureGenerator.CreateForECDsa(issuerKey),
                                         DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1),
                                         new byte[] { 1, 2, 3, 4 });

        Assert.Equal("Пример УЦ", certificate.GetIssuerCommonName());
      }
    }

    [Fact]
    public void IsValid_HoldsOnlyWhileNowLiesInTheValidityPeriod()
    {
      var current = CreateSelfSigned("CN=Действующий", DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));
      // current spans now by a day on each side; expired ended a day ago, so now is past NotAfter
      // and IsValid returns false.
      var expired = CreateSelfSigned("CN=Истёкший", DateTime.Now.AddDays(-3), DateTime.Now.AddDays(-1));

      Assert.True(current.IsValid());
      Assert.False(expired.IsValid());
    }

    /// <summary>
    /// Builds a self-signed P-256 certificate with the given subject and validity period; the tests
    /// read only its names and dates.
    /// </summary>
    private static X509Certificate2 CreateSelfSigned(string subject, DateTime notBefore, DateTime notAfter)
    {
      using (var key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
      {
        var request = new CertificateRequest(subject, key, HashAlgorithmName.SHA256);
        return request.CreateSelfSigned(notBefore, notAfter);
      }
    }
  }
}
