#!/usr/bin/python3
"""Stand-in for a grandMA2/grandMA3 console, a device these machines don't have.

Serves FOLDER as the console's disk on 127.0.0.1, with actual/gma2/macros and
actual/gma2/fixture_layers made at the start: FTP on port 21 and SFTP on port 22 for the user
"data" with the password "data", and the command port 30000, which writes each line it receives,
in order, to FOLDER/commands.log. It runs no macro and answers nothing.

Run as root with Debian's interpreter (python3-pyftpdlib, python3-asyncssh):
    /usr/bin/python3 stubs/console_standin.py FOLDER
"""
import asyncio
import os
import sys
import threading

import asyncssh
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

HOST = "127.0.0.1"


class SSHServer(asyncssh.SSHServer):
    def password_auth_supported(self):
        return True

    def validate_password(self, username, password):
        return username == "data" and password == "data"


def serve_ftp(folder):
    authorizer = DummyAuthorizer()
    authorizer.add_user("data", "data", folder, perm="elradfmw")
    FTPHandler.authorizer = authorizer
    FTPServer((HOST, 21), FTPHandler).serve_forever()


async def main(folder):
    for sub in ("macros", "fixture_layers"):
        os.makedirs(os.path.join(folder, "actual", "gma2", sub), exist_ok=True)
    log = open(os.path.join(folder, "commands.log"), "a", buffering=1)

    async def commands(reader, writer):
        while line := await reader.readline():
            log.write(line.decode("ascii", "replace").rstrip("\r\n") + "\n")
        writer.close()

    await asyncio.start_server(commands, HOST, 30000)
    # reuse_address: the sessions of a run before may still hold port 22 in TIME_WAIT.
    await asyncssh.listen(HOST, 22, server_factory=SSHServer, reuse_address=True,
                          server_host_keys=[asyncssh.generate_private_key("ssh-rsa")],
                          sftp_factory=lambda chan: asyncssh.SFTPServer(chan, chroot=folder))
    threading.Thread(target=serve_ftp, args=(folder,), daemon=True).start()
    print("console stand-in serving " + folder, flush=True)
    await asyncio.Future()


if __name__ == "__main__":
    asyncio.run(main(os.path.abspath(sys.argv[1])))
