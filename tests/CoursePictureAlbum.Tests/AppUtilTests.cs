/*
 * Checks AppUtil's helpers against known inputs: decrypting a stored proxy password,
 * round-tripping the template GUID dictionary through a file, and building a web client whose
 * proxy depends on the proxy settings. Each test writes AppUtil's static fields directly, so
 * values set in one test stay visible to later ones unless cleared, as the GUID test does in its
 * finally block.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Drabenex.Course.CoursePictureAlbum.Tests
{
    public class AppUtilTests
    {
        [Fact]
        public void DecryptGivesBackTheProxyPassword()
        {
            // Encrypted as the proxy password is stored: same salt, password and key derivation.
            byte[] derived = Rfc2898DeriveBytes.Pbkdf2("pwdValue", Encoding.UTF8.GetBytes("saltValue"), 1000, HashAlgorithmName.SHA1, 48);
            using (Aes aes = Aes.Create())
            {
                // The 48 derived bytes split into a 32-byte AES key and a 16-byte IV, so Decrypt
                // must derive and split the same way to match.
                aes.Key = derived[..32];
                aes.IV = derived[32..];
                // Non-ASCII text checks that the decrypted bytes are read back as UTF-8.
                byte[] plain = Encoding.UTF8.GetBytes("代理密码 p@ss");
                string cipher = Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));

                Assert.Equal("代理密码 p@ss", AppUtil.Decrypt(cipher));
            }
        }

        [Fact]
        public void DecryptGivesEmptyForNoInputAndThrowsOnBadBase64()
        {
            // Empty and null both give an empty string instead of throwing; only text that is not
            // valid Base64 fails.
            Assert.Equal("", AppUtil.Decrypt(""));
            Assert.Equal("", AppUtil.Decrypt(null));
            Assert.Throws<FormatException>(() => AppUtil.Decrypt("not base64!"));
        }

        [Fact]
        public void SavedGuidDicLoadsBack()
        {
            // A fresh temp folder per run keeps the saved file apart from any real image folder,
            // and the finally block removes it.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            AppUtil._AppoobImagePath = folder;
            try
            {
                AppUtil.AppGuidDic.Clear();
                AppUtil.AppGuidDic["templet-1"] = "0f8fad5b-d9cb-469f-a165-70867728950e";
                AppUtil.AppGuidDic["templet-2"] = "7c9e6679-7425-40de-944b-e07fc1f90ae7";
                AppUtil.SaveGuidDic();
                // An empty dictionary leaves the saved file as it was.
                AppUtil.AppGuidDic.Clear();
                AppUtil.SaveGuidDic();

                // Loading after the empty save shows the file still holds both entries from the
                // first save.
                AppUtil.LoadGuidDic();

                Assert.Equal(2, AppUtil.AppGuidDic.Count);
                Assert.Equal("0f8fad5b-d9cb-469f-a165-70867728950e", AppUtil.AppGuidDic["templet-1"]);
                Assert.Equal("7c9e6679-7425-40de-944b-e07fc1f90ae7", AppUtil.AppGuidDic["templet-2"]);
            }
            finally
            {
                AppUtil.AppGuidDic.Clear();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WebClientUsesTheProxyOnlyWhenAHostIsSet()
        {
            AppUtil.ProxyHost = "proxy.example";
            AppUtil.ProxyPort = "8080";
            AppUtil.ProxyUserName = "user";
            AppUtil.ProxyPassword = "secret";
            AppUtil.ProxyDomain = "corp";

            WebProxy proxy = Assert.IsType<WebProxy>(AppUtil.CreateWebClient().Proxy);
            Assert.Equal(new Uri("http://proxy.example:8080"), proxy.Address);
            NetworkCredential credential = Assert.IsType<NetworkCredential>(proxy.Credentials);
            Assert.Equal("user", credential.UserName);
            Assert.Equal("secret", credential.Password);
            Assert.Equal("corp", credential.Domain);

            // Clearing the host alone makes Proxy null, even with port and credentials still set.
            AppUtil.ProxyHost = "";
            Assert.Null(AppUtil.CreateWebClient().Proxy);
        }
    }
}
