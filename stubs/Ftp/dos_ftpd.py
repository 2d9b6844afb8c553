#!/usr/bin/env python3
# Stand-in for an FTP server with MS-DOS style listings (what 010's FtpClient parses):
# Debian's python3-pyftpdlib on 127.0.0.1 with LIST lines as "MM-dd-yy  hh:mmtt  <DIR>|size name".
# Usage: dos_ftpd.py ROOT [PORT] [USER] [PASSWORD]   (PORT 0 = any free port; prints "PORT n" once listening)
import os, sys, time
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.filesystems import AbstractedFS
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class DosFS(AbstractedFS):
    def format_list(self, basedir, listing, ignore_err=True):
        for name in listing:
            try:
                st = self.lstat(os.path.join(basedir, name))
            except OSError:
                if ignore_err:
                    continue
                raise
            stamp = time.strftime("%m-%d-%y  %I:%M%p", time.localtime(st.st_mtime))
            isdir = self.isdir(os.path.join(basedir, name))
            kind, size = ("<DIR>", "") if isdir else ("", str(st.st_size))
            yield ("%s %11s %8s %s\r\n" % (stamp, kind, size, name)).encode("utf-8")


def main():
    root = sys.argv[1]
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 2121
    user = sys.argv[3] if len(sys.argv) > 3 else "user"
    password = sys.argv[4] if len(sys.argv) > 4 else "pw"
    auth = DummyAuthorizer()
    auth.add_user(user, password, root, perm="elr")
    handler = FTPHandler
    handler.authorizer = auth
    handler.abstracted_fs = DosFS
    handler.passive_ports = None
    server = FTPServer(("127.0.0.1", port), handler)
    print("PORT %d" % server.socket.getsockname()[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
