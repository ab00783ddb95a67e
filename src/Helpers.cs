/*
 * Offers two static helpers. One hashes a file's contents with SHA-256 into hex; the other appends
 * an escaped query string to a URL path.
 */
using System.IO;
using System.Security.Cryptography;

namespace NordaDor;

// Helper: compute sha256 from file
public static class Helpers
{
    public static async Task<string> ComputeSha256HexAsync(string filePath, CancellationToken ct)
    {
        await using var fs = File.OpenRead(filePath);
        using var sha = SHA256.Create();
        // Streams the file through the hasher instead of loading it whole, and the token can
        // cancel the read.
        var hash = await sha.ComputeHashAsync(fs, ct).ConfigureAwait(false);
        // Produces uppercase hex, 64 characters for a SHA-256 digest.
        return Convert.ToHexString(hash);
    }

    public static string BuildUrl(string path, IReadOnlyList<(string key, string value)>? qs)
    {
        // With no pairs, the path comes back unchanged and without a '?'.
        if (qs is null || qs.Count == 0) return path;
        var p = new System.Text.StringBuilder(path);
        p.Append('?');
        for (int i = 0; i < qs.Count; i++)
        {
            if (i > 0) p.Append('&');
            // Keys and values are percent-escaped, so ("q","a b") becomes "q=a%20b"; the path
            // itself is left unescaped.
            p.Append(Uri.EscapeDataString(qs[i].key)).Append('=').Append(Uri.EscapeDataString(qs[i].value));
        }
        return p.ToString();
    }
}
