# A local stand-in for the outside FTP hosts files.example (backups, TLS required) and docs.example
# (documents, plain FTP), written for this project's tests: one server on 127.0.0.1:21 with one user
# each, homes <folder>/ftproot/files and <folder>/ftproot/docs. A file <folder>/refuse-<user> makes
# the server refuse that user's login. Usage: python3 ftp_server.py <folder>
import os, sys
from pyftpdlib.authorizers import AuthenticationFailed, DummyAuthorizer
from pyftpdlib.handlers import TLS_FTPHandler
from pyftpdlib.servers import FTPServer

folder = sys.argv[1]


class Authorizer(DummyAuthorizer):
    def validate_authentication(self, username, password, handler):
        if os.path.exists(os.path.join(folder, "refuse-" + username)):
            raise AuthenticationFailed("Login refused.")
        DummyAuthorizer.validate_authentication(self, username, password, handler)


class Handler(TLS_FTPHandler):
    def process_command(self, cmd, *args, **kwargs):
        # TLS on the control and data channels is mandatory for the backup user only.
        name = args[0] if cmd == "USER" and args else self.username
        self.tls_control_required = self.tls_data_required = name == "FTP_USERNAME"
        return TLS_FTPHandler.process_command(self, cmd, *args, **kwargs)


authorizer = Authorizer()
authorizer.add_user("FTP_USERNAME", "FTP_PASSWORD", os.path.join(folder, "ftproot", "files"), perm="elradfmwMT")
authorizer.add_user("docftp.docs.example", "<FTP_PASSWORD>", os.path.join(folder, "ftproot", "docs"), perm="elradfmwMT")
Handler.authorizer = authorizer
Handler.certfile = os.path.join(folder, "server-chain.pem")
Handler.keyfile = os.path.join(folder, "server.key")
Handler.passive_ports = range(60000, 60100)
FTPServer(("127.0.0.1", 21), Handler).serve_forever()
