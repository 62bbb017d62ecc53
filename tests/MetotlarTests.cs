/*
 * Tests metotlar's capitalisation under Turkish culture and its e-mail sending. The mail tests
 * check real delivery by reading messages from the "new" folder under the directory named by the
 * POSTA environment variable. The Posta helper finds the message for one recipient and returns its
 * decoded subject and body, so each assertion compares plain text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Arıza_Takip_Otomasyonu
{
    public class MetotlarTests
    {
        [Fact]
        public void IlkHarfleriBuyutTurkceKulturle()
        {
            CultureInfo eski = Thread.CurrentThread.CurrentCulture;
            // Under tr-TR, a lowercase dotted i capitalises to "İ", so the expected "İstanbul"
            // shows that the current culture is used. "KAYDI" stays unchanged, which shows that
            // letters after the first are not lowercased.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            Assert.Equal("İstanbul Arıza KAYDI", new metotlar().IlkHarfleriBuyut("istanbul arıza KAYDI"));
            Thread.CurrentThread.CurrentCulture = eski;
        }

        [Fact]
        public void EpostaGonderilirVeUlasir()
        {
            Assert.True(new metotlar().e_mail_gonder("teknik@firma.example", "Arıza kaydı", "Yazıcı çalışmıyor."));
            Assert.Equal(new[] { "Arıza kaydı", "Yazıcı çalışmıyor." }, Posta("teknik@firma.example"));
        }

        [Fact]
        public void GetIpGirisBildirimiGonderir()
        {
            new metotlar().GetIp("Giriş");
            string[] ileti = Posta("iletisim@firma.example");
            Assert.Equal("Giriş", ileti[0]);
            // The body must hold a dotted four-part IPv4 address and a non-empty date text inside
            // the fixed Turkish sentence.
            Assert.Matches(@"^Sisteme \d+\.\d+\.\d+\.\d+ numaralı ip adresinden .+ tarihinde giriş yapıldı\.\.\.$", ileti[1]);
        }

        static string[] Posta(string alici)
        {
            foreach (string dosya in Directory.GetFiles(Path.Combine(Environment.GetEnvironmentVariable("POSTA"), "new")))
            {
                string ileti = File.ReadAllText(dosya);
                // The To header must equal the recipient on a whole line, so an address that only
                // contains the recipient does not match.
                if (!ileti.Contains("\nTo: " + alici + "\n"))
                    continue;
                // The subject is read from a UTF-8 Q-encoded header, and the group captures the
                // text between "?Q?" and "?=".
                string konu = Regex.Match(ileti, @"^Subject: =\?utf-8\?Q\?(.*)\?=$", RegexOptions.Multiline).Groups[1].Value;
                // The headers end at the first blank line, so the body starts two characters after
                // the first "\n\n".
                string govde = ileti.Substring(ileti.IndexOf("\n\n") + 2);
                // Replacing "=" with "%" turns the Q-encoded "=XX" hex escapes into percent
                // escapes, which UnescapeDataString decodes as UTF-8. The body is decoded from
                // base64.
                return new[] { Uri.UnescapeDataString(konu.Replace('=', '%')), Encoding.UTF8.GetString(Convert.FromBase64String(govde)) };
            }
            // The helper returns null when no delivered message is addressed to the recipient.
            return null;
        }
    }
}
