#!/usr/bin/env python3
# Licence-server stand-in. The real licence server can't be had here, so this small HTTPS
# server takes its place for ActivationHelper's four posts under /ecomap_v1/webservice/
# (checklicence, activation, deactivation, updatecheck). It always refuses: every answer is a
# <result> whose <error> is not empty, and it never hands out an activation id.
# Usage: licence_server.py CERT KEY  (listens on 127.0.0.1:443; stubs/start.sh starts it)
import ssl
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PREFIX = "/ecomap_v1/webservice/"
ERRORS = {
    "checklicence": "invalid licence",
    "activation": "invalid licence",
    "deactivation": "not activated",
    # UpdateCheck treats this value as a refused activation.
    "updatecheck": "activation fail",
}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length") or 0))
        name = self.path[len(PREFIX):].strip("/") if self.path.startswith(PREFIX) else ""
        if name not in ERRORS:
            self.send_error(404)
            return
        body = ('<?xml version="1.0" encoding="utf-8"?>'
                "<result><error>%s</error></result>" % ERRORS[name]).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(sys.argv[1], sys.argv[2])
    server = ThreadingHTTPServer(("127.0.0.1", 443), Handler)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
