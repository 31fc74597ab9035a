# A local stand-in for the outside mail host mail.company.example, written for this project's tests.
# SMTP on 127.0.0.1:25 with STARTTLS required (TLS 1.0 allowed: Mono's SmtpClient speaks no other)
# and AUTH required for the account the program signs in with; each message is kept as a file in
# <folder>/maildir/new. Usage: python3 smtp_server.py <folder>
import os, ssl, sys, threading
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

folder = sys.argv[1]
ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
ctx.minimum_version = ssl.TLSVersion.TLSv1
ctx.set_ciphers("DEFAULT:@SECLEVEL=0")
ctx.load_cert_chain(os.path.join(folder, "server-chain.pem"), os.path.join(folder, "server.key"))


def authenticate(server, session, envelope, mechanism, auth_data):
    ok = auth_data.login == b"postmaster@company.example" and auth_data.password == b"SMTP_PASSWORD"
    return AuthResult(success=ok)


Controller(Mailbox(os.path.join(folder, "maildir")), hostname="127.0.0.1", port=25, tls_context=ctx,
           require_starttls=True, auth_required=True, auth_require_tls=True, authenticator=authenticate).start()
threading.Event().wait()
