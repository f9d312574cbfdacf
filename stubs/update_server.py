#!/usr/bin/python3
"""Replacement for the update server behind https://api.updates.example/updatecheck/.

Answers POST /updatecheck/ by reversing the program's steps: the body is Base64 of raw deflate
of UTF-8 JSON that begins with a byte-order mark. It logs the decoded appName, appVersion and
licenseId, and answers "<latest version> <download url>" for that appName from the --app entries,
or the sent version itself when it knows no newer one.

HTTPS on port 443 with a certificate and key, or plain HTTP on a port of your choice:
    /usr/bin/python3 stubs/update_server.py --cert cert.pem --key key.pem \
        --app "DEP2GMA Converter" 1.1.0.0 https://downloads.example/dep2gma
    /usr/bin/python3 stubs/update_server.py --port 8080 --app "DEP2GMA Converter" 1.1.0.0 URL
"""
import argparse
import base64
import http.server
import json
import ssl
import zlib


def version(text):
    return tuple(int(part) for part in text.split("."))


class Handler(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path != "/updatecheck/":
            return self.send_error(404)
        body = self.rfile.read(int(self.headers["Content-Length"]))
        request = json.loads(zlib.decompress(base64.b64decode(body), -15).decode("utf-8-sig"))
        print("update check: appName=%(appName)s appVersion=%(appVersion)s licenseId=%(licenseId)s"
              % request, flush=True)
        sent = request["appVersion"]
        latest, url = APPS.get(request["appName"], (sent, ""))
        answer = (latest + " " + url if version(latest) > version(sent) else sent).encode()
        self.send_response(200)
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)


if __name__ == "__main__":
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--app", nargs=3, action="append", default=[], metavar=("NAME", "VERSION", "URL"))
    parser.add_argument("--port", type=int, help="plain HTTP on this port (default: HTTPS on 443)")
    parser.add_argument("--cert")
    parser.add_argument("--key")
    args = parser.parse_args()
    APPS = {name: (latest, url) for name, latest, url in args.app}
    server = http.server.HTTPServer(("127.0.0.1", args.port or 443), Handler)
    if not args.port:
        context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        context.load_cert_chain(args.cert, args.key)
        server.socket = context.wrap_socket(server.socket, server_side=True)
    print("update server on port %d" % server.server_port, flush=True)
    server.serve_forever()
