#!/usr/bin/env python3
"""Stand-in for the head office's web services (Python standard library only), on 127.0.0.1:8089
(or the port given as the first argument):
- POST /sms_links?branch=<branch>: the SMS-link lookup that sms_data_load calls (the SMS_LINK setting's URL
  followed by the branch). Answers the JSON list of Item for that branch from sms_links.json, or null.
- GET /sms?...&to=<number>&message=<text>: the SMS gateway those links point at. Appends each message as a line
  "<date time>\t<to>\t<message>" to stubs/run/sms.log and answers OK.
"""
import json
import os
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
LINKS = os.path.join(HERE, "sms_links.json")
SMS_LOG = os.path.join(os.path.dirname(HERE), "run", "sms.log")


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, text, kind="text/plain"):
        body = text.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length") or 0))
        url = urlsplit(self.path)
        if url.path != "/sms_links":
            return self.answer(404, "not found")
        branch = parse_qs(url.query).get("branch", [""])[0]
        with open(LINKS, encoding="utf-8") as f:
            items = json.load(f).get(branch)
        self.answer(200, json.dumps(items), "application/json")

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != "/sms":
            return self.answer(404, "not found")
        # The till encodes the message as ISO-8859-1.
        query = parse_qs(url.query, encoding="latin-1")
        if "to" not in query or "message" not in query:
            return self.answer(400, "to and message are required")
        os.makedirs(os.path.dirname(SMS_LOG), exist_ok=True)
        with open(SMS_LOG, "a", encoding="utf-8") as log:
            log.write("%s\t%s\t%s\n" % (time.strftime("%Y-%m-%d %H:%M:%S"), query["to"][0],
                                        query["message"][0].replace("\n", " ")))
        self.answer(200, "OK")


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8089
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
