# Stand-in for smtp.gmail.com:587: STARTTLS, AUTH with metotlar's login only, each message kept in a Maildir.
import ssl
import sys
import threading
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

sertifika, anahtar, posta = sys.argv[1:4]
tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
tls.load_cert_chain(sertifika, anahtar)
tls.set_ciphers("DEFAULT:@SECLEVEL=0")


def dogrula(sunucu, oturum, zarf, mekanizma, giris):
    return AuthResult(success=(giris.login, giris.password) == (b"SMTP_USERNAME", b"SMTP_PASSWORD"))


Controller(Mailbox(posta), hostname="127.0.0.1", port=587, tls_context=tls, require_starttls=True,
           auth_required=True, authenticator=dogrula).start()
threading.Event().wait()
