// Stand-in of the back end server, for running the client library here: certificates, read from the
// X.509 bytes callers register. Not the real server.
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;

namespace BackEnd.Areas;

public static class Certificates
{
    public static void Map(Backend b)
    {
        var certificates = b["certificates"];

        b.Feeds.Bind("certificates", q => certificates.All.Where(x => q["party"] == null || (string)x["party"] == (string)q["party"]));
        b.Post("/api/certificate/get", c => new { certificate = certificates.Get(c["id"], "certificate") });
        // The certificate is linked to the account that registers it.
        b.Post("/api/certificate/register", c =>
        {
            X509Certificate2 x509;
            try
            {
                x509 = X509CertificateLoader.LoadCertificate(Convert.FromBase64String((string)c["certificate"] ?? ""));
            }
            catch (Exception e) when (e is CryptographicException or FormatException)
            {
                throw new ApiError("E_INVALID_CERTIFICATE", "Not an X.509 certificate", "Не сертификат X.509");
            }
            using (x509)
                return new
                {
                    certificate = certificates.Put(new JObject
                    {
                        ["party"] = c["party"], ["serial"] = x509.SerialNumber, ["thumbprint"] = x509.Thumbprint, ["issuer"] = x509.Issuer,
                        ["subject"] = x509.Subject, ["notBefore"] = Backend.Timestamp(x509.NotBefore.ToUniversalTime()), ["notAfter"] = Backend.Timestamp(x509.NotAfter.ToUniversalTime()),
                        ["isActive"] = true, ["canAuth"] = false, ["canVise"] = false, ["canSign"] = false, ["canSettle"] = false,
                        ["account"] = new JObject(c.User.Properties().Where(p => p.Name is "id" or "login" or "firstName" or "lastName")),
                    }),
                };
        });
        // The caller sets the flags; what was read from the certificate stays.
        b.Post("/api/certificate/update", c =>
        {
            var certificate = certificates.Get(c["id"], "certificate");
            foreach (var key in new[] { "isActive", "canAuth", "canVise", "canSign", "canSettle" })
                certificate[key] = c["certificate"]?[key] ?? certificate[key];
            return new { certificate, errors = new JObject() };
        });
        b.Post("/api/certificate/unregister", c => certificates.Remove(c["id"]) ? null : throw ApiError.NotFound("certificate " + c["id"]));
        b.Post("/api/certificate/ownCertificates", c => new
        {
            thumbprints = certificates.All.Where(x => (int)x["account"]["id"] == c.UserId).Select(x => x["thumbprint"]),
        });
    }
}
