#!/usr/bin/env python3
"""
Stand-in for a WHOIS server (RFC 3912, TCP port 43), for running the WHOIS tool and the WHOIS
test dialog here. It reads the query line (a domain), answers with the record stored for that
domain in a folder of record files (<folder>/<domain>.txt, the text the user wrote, sent with CRLF
line ends) or with "No match" when there is none, and closes the connection. A record that names
another server after "Whois Server:" refers the client there: run a second instance on another
loopback address with its own folder, e.g.
    python3 whois_server.py --address 127.0.0.1 --records records
    python3 whois_server.py --address 127.0.0.2 --records registrar
Port 43 needs root.
"""
import argparse
import os
import socketserver


class WhoisHandler(socketserver.StreamRequestHandler):
    def handle(self):
        query = self.rfile.readline(1024).decode("ascii", "replace").strip().lower()
        path = os.path.join(self.server.records, os.path.basename(query) + ".txt")
        found = query != "" and os.path.isfile(path)
        if found:
            with open(path, encoding="utf-8") as f:
                text = f.read()
        else:
            text = 'No match for "%s".\n' % query.upper()
        reply = "\r\n".join(text.splitlines()) + "\r\n"
        self.wfile.write(reply.encode("utf-8"))
        print("%s %s -> %s" % (self.client_address[0], query, "record" if found else "no match"), flush=True)


class WhoisServer(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    parser = argparse.ArgumentParser(description="WHOIS server stand-in answering from record files")
    parser.add_argument("--address", default="127.0.0.1", help="loopback address to listen on (port 43)")
    parser.add_argument("--records", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "records"),
                        help="folder of record files named <domain>.txt")
    args = parser.parse_args()
    server = WhoisServer((args.address, 43), WhoisHandler)
    server.records = args.records
    print("WHOIS stand-in on %s:43, records in %s" % (args.address, args.records), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
