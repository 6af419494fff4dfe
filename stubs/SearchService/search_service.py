#!/usr/bin/env python3
"""Stand-in for the web search server that the program's search panel calls.

It listens on 127.0.0.1 at the port given as its one argument, answers the SOAP Search call
(document/literal, namespace urn:bookmarkmanager:search) and serves the HTML pages of the
folder pages/ beside it over plain HTTP at /pages/NAME. A search matches the query's words,
ignoring case, in each page's title and text; Total is the number of matching pages, and the
answer holds Count of them from Offset. A result's DisplayUrl is its Url without the scheme,
as a results page shows it.
"""
import html
import os
import re
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

NS = "urn:bookmarkmanager:search"
PAGES = os.path.join(os.path.dirname(os.path.abspath(__file__)), "pages")


def read_page(name):
    with open(os.path.join(PAGES, name), encoding="utf-8") as f:
        source = f.read()
    title = re.search(r"<title>(.*?)</title>", source, re.S | re.I)
    body = re.sub(r"<title>.*?</title>|<[^>]+>", " ", source, flags=re.S | re.I)
    text = " ".join(html.unescape(body).split())
    return (html.unescape(title.group(1)).strip() if title else name), text


def search(query, offset, count, base):
    words = query.lower().split()
    matches = []
    for name in sorted(os.listdir(PAGES)):
        title, text = read_page(name)
        if words and all(w in (title + " " + text).lower() for w in words):
            matches.append((title, text, base + "/pages/" + name))
    return len(matches), matches[offset:offset + count]


def field(request, name, default=""):
    for element in request.iter():
        if element.tag.split("}")[-1] == name:
            return element.text or default
    return default


def answer(total, results):
    items = "".join(
        "<Result><Title>%s</Title><Description>%s</Description><Url>%s</Url><DisplayUrl>%s</DisplayUrl></Result>"
        % (escape(title), escape(text[:200]), escape(url), escape(url.split("://", 1)[1])) for title, text, url in results)
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>'
            '<SearchResponse xmlns="%s"><SearchResult><Responses><SourceResponse>'
            '<Source>Web</Source><Total>%d</Total><Results>%s</Results>'
            '</SourceResponse></Responses></SearchResult></SearchResponse></soap:Body></soap:Envelope>'
            % (NS, total, items))


class Handler(BaseHTTPRequestHandler):
    def send(self, status, content_type, body):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        name = os.path.basename(self.path)
        if self.path.startswith("/pages/") and os.path.isfile(os.path.join(PAGES, name)):
            with open(os.path.join(PAGES, name), encoding="utf-8") as f:
                self.send(200, "text/html; charset=utf-8", f.read())
        else:
            self.send(404, "text/plain", "not found")

    def do_POST(self):
        request = ET.fromstring(self.rfile.read(int(self.headers["Content-Length"])))
        query = field(request, "Query")
        offset, count = int(field(request, "Offset", "0")), int(field(request, "Count", "10"))
        print("search %r safe=%s offset=%d count=%d" % (query, field(request, "SafeSearch"), offset, count), flush=True)
        total, results = search(query, offset, count, "http://127.0.0.1:%d" % self.server.server_port)
        self.send(200, "text/xml; charset=utf-8", answer(total, results))


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
