/*
 * Helpers for a Windows Forms app: send a plain e-mail over SMTP and report success as a bool,
 * mail a login notice with the machine's IPv4 address through that sender, and title-case text.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.Globalization;
using System.Threading;

namespace Arıza_Takip_Otomasyonu
{
    class metotlar
    {
        public bool e_mail_gonder(string p_eposta, string konu, string icerik)
        {

            MailMessage Mesaj = new MailMessage();

            Mesaj.From = new MailAddress("iletisim@firma.example");
            Mesaj.To.Add(p_eposta);
            Mesaj.Subject = konu;
            Mesaj.Body = icerik;


            SmtpClient Smtp = new SmtpClient();
            Smtp.Credentials = new NetworkCredential("SMTP_USERNAME", "SMTP_PASSWORD");
            Smtp.Port = 587;
            Smtp.Host = "smtp.gmail.com";
            Smtp.EnableSsl = true;


            // Starts true and flips only on SmtpException; other exception types propagate and
            // skip the Dispose calls below.
            bool gonder = true;
            try
            {
                Smtp.Send(Mesaj);
            }
            catch (SmtpException ex)
            {
                gonder = false;
                MessageBox.Show("E-Mail gönderilemedi. Hata Bilgisi: " + ex.Message, "Mail Gönderme Hatasi");
            }
            Smtp.Dispose();
            Mesaj.Dispose();


            return(gonder);
        }

        public void GetIp(string konu)
        {
            // Any exception is swallowed here, including the one raised when Array.Find finds no
            // IPv4 address and returns null.
            try
            {
                String hostname = Dns.GetHostName();
                IPHostEntry allIP = Dns.GetHostEntry(hostname);
                IPAddress[] localIP = allIP.AddressList;
           

                // Takes the host's first IPv4 address.
                string ipAddress = (Array.Find(localIP, ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToString());
                // Local time, concatenated using the current culture's format.
                DateTime date = DateTime.Now;

                e_mail_gonder("iletisim@firma.example ", konu, "Sisteme " + ipAddress + " numaralı ip adresinden " + date + " tarihinde giriş yapıldı...");

            }

            catch
            {
      
            }
        }
        public string IlkHarfleriBuyut(string metin)
        {

            CultureInfo info = Thread.CurrentThread.CurrentCulture;
            TextInfo textInfo = info.TextInfo;

            // ToTitleCase leaves all-uppercase words as they are, so "ABC def" becomes "ABC Def".
            return(textInfo.ToTitleCase(metin));
        }
    }
}
