/*
 * Registers a newly generated self-signed certificate for party P1 and checks that the server
 * parses it into the same fields the .NET X509 classes report. The certificate is then followed
 * through update, lookup and unregistration on a feed filtered to P1.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SELLATIX.ClientAPI;
using SELLATIX.ClientAPI.Certificates;
using Xunit;

namespace ClientAPI.Tests;

public sealed class CertificatesTests(BackEndServer server) : IClassFixture<BackEndServer>
{
    [Fact]
    public async Task A_certificate_is_read_from_its_bytes_updated_listed_and_unregistered()
    {
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=trader1, O=Alfa Capital", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        using var x509 = request.CreateSelfSigned(new DateTimeOffset(2026, 1, 1, 0, 0, 0, TimeSpan.Zero), new DateTimeOffset(2028, 1, 1, 0, 0, 0, TimeSpan.Zero));
        var certificates = (await server.ConnectAsync()).Certificates;
        var rows = new Rows<CertificateContract>();
        // The feed is opened before registering, so the new certificate arrives as a row and its
        // later removal can be seen.
        await certificates.SubscribeAsync(rows, filter: new FilterParameters { PartyId = "P1" });
        await rows.EndOfStreamAsync();

        var registered = (await certificates.RegisterAsync("P1", x509.RawData)).Certificate;
        // A self-signed certificate has the same subject and issuer. The server must report these
        // and the serial exactly as they were parsed locally.
        Assert.Equal((x509.Thumbprint, x509.Subject, x509.Issuer, x509.SerialNumber), (registered.Thumbprint, registered.Subject, registered.Issuer, registered.Serial));
        Assert.Equal((new DateTime(2026, 1, 1), new DateTime(2028, 1, 1)), (registered.NotBefore, registered.NotAfter));
        // The certificate is tied to the account of the connection that registered it.
        Assert.Equal("trader1", registered.Account.Login);
        await rows.WaitAsync(r => r.Current.ContainsKey(registered.Id.ToString()));

        registered.CanSign = true;
        Assert.True((await certificates.UpdateAsync(registered.Id, registered)).Certificate.CanSign);
        Assert.True((await certificates.GetAsync(registered.Id)).Certificate.CanSign);
        Assert.Equal([x509.Thumbprint], (await certificates.GetOwnCertificatesAsync(1)).Thumbprints);
        await certificates.UnregisterAsync(registered.Id);
        await rows.WaitAsync(r => r.Current.Count == 0);

        // Three bytes are not a valid encoded certificate, so registration fails with an error
        // code instead of adding a row.
        var error = await Assert.ThrowsAsync<ApiErrorException>(() => certificates.RegisterAsync("P1", [1, 2, 3]));
        Assert.Equal("E_INVALID_CERTIFICATE", error.Error.ErrorCode);
    }
}
