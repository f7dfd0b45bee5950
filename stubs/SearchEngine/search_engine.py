#!/usr/bin/env python3
"""
Stand-in for an internet search engine (the Search engines tool's result pages), for runs here.

It serves a folder of HTML files on 127.0.0.1 and answers a results URL such as
    http://127.0.0.1:PORT/search?q=KEYWORD&start=0&num=10
with a page of absolute links to the files whose text holds every word of the keyword
(case-insensitive, tags stripped). `start` and `num` page through the results (defaults 0 and
10); --param names the keyword parameter when a template uses another one (e.g. text).
Any other path serves the file of that path; "/" serves the folder's index.html.

    python3 search_engine.py PORT FOLDER [--param q]
"""
import argparse
import html
import os
import re
from http.server import HTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs, unquote, quote

TAGS = re.compile(r"<[^>]*>")


def page_text(path):
    with open(path, encoding="utf-8", errors="replace") as f:
        return html.unescape(TAGS.sub(" ", f.read())).lower()


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        parts = urlsplit(self.path)
        query = parse_qs(parts.query)
        if self.server.param in query:
            self.results(query)
        else:
            self.serve_file(unquote(parts.path))

    def results(self, query):
        keyword = query[self.server.param][0]
        start = int(query.get("start", ["0"])[0])
        num = int(query.get("num", ["10"])[0])
        words = keyword.lower().split()
        found = []
        for folder, _, names in os.walk(self.server.folder):
            for name in sorted(names):
                if name.lower().endswith((".html", ".htm")):
                    path = os.path.join(folder, name)
                    text = page_text(path)
                    if words and all(w in text for w in words):
                        found.append(os.path.relpath(path, self.server.folder).replace(os.sep, "/"))
        found.sort()
        host = self.headers.get("Host", "127.0.0.1:%d" % self.server.server_port)
        items = "".join('<li><a href="http://%s/%s">%s</a></li>\n' % (host, quote(p), html.escape(p))
                        for p in found[start:start + num])
        body = ("<html><head><title>%s - search</title></head><body>\n<p>%d results</p>\n<ol>\n%s</ol>\n</body></html>\n"
                % (html.escape(keyword), len(found), items))
        self.send(200, body.encode("utf-8"))

    def serve_file(self, path):
        if path.endswith("/"):
            path += "index.html"
        full = os.path.realpath(os.path.join(self.server.folder, path.lstrip("/")))
        if not full.startswith(self.server.folder + os.sep) or not os.path.isfile(full):
            self.send(404, b"<html><body>Not found</body></html>")
            return
        with open(full, "rb") as f:
            self.send(200, f.read())

    def send(self, code, body):
        self.send_response(code)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    args = argparse.ArgumentParser(description="Search engine stand-in on 127.0.0.1")
    args.add_argument("port", type=int)
    args.add_argument("folder")
    args.add_argument("--param", default="q", help="keyword parameter of the results URL")
    a = args.parse_args()
    server = HTTPServer(("127.0.0.1", a.port), Handler)
    server.folder = os.path.realpath(a.folder)
    server.param = a.param
    print("search engine stand-in on http://127.0.0.1:%d/search?%s=%%s serving %s" % (a.port, a.param, server.folder), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
